// Stand-in for DevExpress XtraReports (not served): the base of every band and control of a report, with
// the print events the report raises around printing it.
using System;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.XtraReports.UI
{
    public abstract class XRControl
    {
        private string _Text = string.Empty;

        public string Name { get; set; }

        /// <summary>
        /// Never null: setting null gives an empty text. Bracketed names in it, such as [Name] or
        /// [Parameters.ReportName], are replaced by their values when the control prints.
        /// </summary>
        public string Text
        {
            get { return _Text; }
            set { _Text = value ?? string.Empty; }
        }

        public bool Visible { get; set; } = true;

        public object Tag { get; set; }

        public Color ForeColor { get; set; } = Color.Black;

        /// <summary>
        /// Raised before the control prints, once per data row; setting Cancel leaves it out.
        /// </summary>
        public event CancelEventHandler BeforePrint;

        public event EventHandler AfterPrint;

        internal void OnBeforePrint(CancelEventArgs e)
        {
            BeforePrint?.Invoke(this, e);
        }

        internal void OnAfterPrint()
        {
            AfterPrint?.Invoke(this, EventArgs.Empty);
        }
    }
}
