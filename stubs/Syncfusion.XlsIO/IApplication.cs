// Stand-in for Syncfusion XlsIO (paid; not to use): the members 005 calls, handed on to ClosedXML.

namespace Syncfusion.XlsIO
{
    public interface IApplication
    {
        IWorkbooks Workbooks { get; }
    }

    internal class Application : IApplication
    {
        internal readonly Workbooks Books = new Workbooks();

        public IWorkbooks Workbooks
        {
            get { return Books; }
        }
    }
}
