/*
 * Base class for exports that build an Excel workbook in memory and return it as a file. Run
 * creates the engine and workbook, calls the subclass's Process to fill it, saves it to a byte
 * array, and releases the engine. It then wraps the bytes in an ExportContainer named from GetName
 * and an extension chosen by GetVersion. Unity injects the translator through SetServices.
 */
using Syncfusion.XlsIO;
using System.IO;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Types.Contracts;

namespace RENTELIO.Selderex.Client.AdminTool.Reports.Types
{
    using Unity;

    internal abstract class XlsBase
    {
        /// <summary>
        /// Created in Init and disposed at the end of Run, so each Run uses a fresh engine.
        /// </summary>
        private ExcelEngine excelEngine;

        protected ITranslator Translator { get; private set; }

        protected IWorkbook WorkBook { get; private set; }

        private string getExtension()
        {
            // Example: Excel97to2003 gives "report.xls", and the default Excel2007 gives
            // "report.xlsx".
            return GetVersion() == Syncfusion.XlsIO.ExcelVersion.Excel97to2003 ? "xls" : "xlsx";
        }

        [InjectionMethod]
        public void SetServices(ITranslator t)
        {
            Translator = t;
        }

        private void Init()
        {
            excelEngine = new ExcelEngine();
            IApplication application = excelEngine.Excel;
            // A count of zero or less falls back to the library's default Create(), and a positive
            // count creates that many sheets.
            var count = InitialWorksheetCount();     
            WorkBook = count > 0 ? application.Workbooks.Create(count) : application.Workbooks.Create();      
            WorkBook.Version = GetVersion();
        }

        /// <summary>
        /// Init must run before Process, because Process works on the WorkBook that Init creates.
        /// </summary>
        public ExportContainer Run()
        {
            Init();
            Process();

            MemoryStream stream = new MemoryStream();
            WorkBook.SaveAs(stream);
            // Rewinds the stream after SaveAs so that Read copies the workbook from its first
            // byte.
            stream.Position = 0;
            byte[] excelData = new byte[stream.Length];
            stream.Read(excelData, 0, (int)stream.Length);
            WorkBook.Close();
            // Stops the engine from throwing when it is disposed while the workbook is treated as
            // unsaved.
            excelEngine.ThrowNotSavedOnDestroy = false;
            excelEngine.Dispose();

            ExportContainer container = new ExportContainer
            {
                Data = excelData,
                Format = ExportFormat.Excel,
                Filename = string.Format("{0}.{1}", GetName(), getExtension())
            };

            return container;
        }

        protected abstract string GetName();

        protected abstract void Process();

        protected virtual ExcelVersion GetVersion()
        {
            return ExcelVersion.Excel2007;
        }

        /// <summary>
        /// Subclasses override this to start with more sheets.
        /// </summary>
        protected virtual int InitialWorksheetCount()
        {
            return 1;
        }
    }
}
