// Stand-in for Syncfusion XlsIO (paid; not to use): the members 005 calls, handed on to ClosedXML.
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    public interface IFont
    {
        bool Bold { get; set; }

        bool Italic { get; set; }

        /// <summary>
        /// Size in points.
        /// </summary>
        double Size { get; set; }
    }

    internal class Font : IFont
    {
        private readonly IXLFont font;

        internal Font(IXLFont font)
        {
            this.font = font;
        }

        public bool Bold
        {
            get { return font.Bold; }
            set { font.Bold = value; }
        }

        public bool Italic
        {
            get { return font.Italic; }
            set { font.Italic = value; }
        }

        public double Size
        {
            get { return font.FontSize; }
            set { font.FontSize = value; }
        }
    }
}
