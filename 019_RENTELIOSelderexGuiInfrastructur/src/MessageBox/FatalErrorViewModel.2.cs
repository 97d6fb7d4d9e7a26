/*
 * Holds a message and a multi-line error report, built once from an IException, as two string
 * properties for a fatal error window to bind to.
 */
using System;

namespace RENTELIO.Selderex.Gui.Infrastructure.MessageBox
{
    public class FatalErrorViewModel
    {
        private string _exception;
        private string _message;
        /// <summary>
        /// Setting Exception replaces the whole built report.
        /// </summary>
        public string Exception
        {
            get => _exception;
            set
            {
                _exception = value;
            }
        }

        public string Message
        {
            get => _message;
            set => _message = value;
        }

        public FatalErrorViewModel(string message, IException ex)
        {
            _message = message;

            // Each field goes on its own labelled, CRLF-terminated line; this first assignment
            // starts the report and the rest append, so twelve lines result, with a null field
            // giving an empty value after its label.
            _exception = "User Id: " + ex.UserId + "\r\n";
            _exception += "Station Id: " + ex.StationId + "\r\n";
            _exception += "Order Id: " + ex.OrderId + "\r\n";
            _exception += "Order Job Id: " + ex.OrderJobID + "\r\n";
            _exception += "Device Model: " + ex.DeviceModel + "\r\n";
            _exception += "Timestamp: " + ex.Timestamp + "\r\n";
            _exception += "Type: " + ex.Type + "\r\n";
            _exception += "Severity: " + ex.Severity + "\r\n";
            _exception += "Message: " + ex.Message + "\r\n";
            _exception += "Method Name: " + ex.MethodName + "\r\n";
            _exception += "Project Name: " + ex.ProjectName + "\r\n";
            _exception += "Line Number: " + ex.LineNumber + "\r\n";
        }

        
    }
}
