// Stand-in for DevExpress XtraReports (not served): a printed page of a report document, held as the text
// lines printed on it, and the list of pages of a document.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.XtraPrinting
{
    public class Page
    {
        internal Page(IEnumerable<string> lines)
        {
            Lines = new List<string>(lines);
        }

        internal IList<string> Lines { get; }
    }

    public class PageList : Collection<Page>
    {
        /// <summary>
        /// Appends the pages of another document in their order; the pages are shared, not copied.
        /// </summary>
        public void AddRange(IEnumerable pages)
        {
            foreach (Page page in pages)
            {
                Add(page);
            }
        }
    }
}
