// Stand-in for Syncfusion XlsIO (paid; not to use): the members 005 calls, handed on to ClosedXML.
using System;
using System.Collections.Generic;

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// Entry point: holds the application and, through it, every workbook still open.
    /// </summary>
    public class ExcelEngine : IDisposable
    {
        private readonly Application application;

        public ExcelEngine()
        {
            application = new Application();
            ThrowNotSavedOnDestroy = true;
        }

        public IApplication Excel
        {
            get { return application; }
        }

        /// <summary>
        /// When true, Dispose throws if a workbook that was never saved is still open.
        /// </summary>
        public bool ThrowNotSavedOnDestroy { get; set; }

        public void Dispose()
        {
            List<Workbook> open = application.Books.TakeOpen();
            bool unsaved = false;
            foreach (Workbook book in open)
            {
                unsaved |= !book.Saved;
                book.Close();
            }

            if (unsaved && ThrowNotSavedOnDestroy)
                throw new InvalidOperationException("A workbook was destroyed without being saved.");
        }
    }
}
