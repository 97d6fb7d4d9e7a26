// Stand-in for DevExpress XtraReports (not served): the bands of a report. Margin, header and footer bands
// print once; detail bands print once per row of the data they are bound to.
using System.Collections.ObjectModel;

namespace DevExpress.XtraReports.UI
{
    public abstract class Band : XRControl
    {
        public Collection<XRControl> Controls { get; } = new Collection<XRControl>();
    }

    public class TopMarginBand : Band
    {
    }

    public class BottomMarginBand : Band
    {
    }

    public class ReportHeaderBand : Band
    {
    }

    public class PageHeaderBand : Band
    {
    }

    public class PageFooterBand : Band
    {
    }

    public class GroupHeaderBand : Band
    {
    }

    public class GroupFooterBand : Band
    {
    }

    public class DetailBand : Band
    {
    }

    public class VerticalHeaderBand : Band
    {
    }

    public class VerticalDetailBand : Band
    {
    }

    /// <summary>
    /// A nested report inside a report: its own bands print once per row of its data member, which is
    /// a table of the report's data set or a relation path such as "Game.Game_Team" (then the rows
    /// are the child rows of the row printing around it).
    /// </summary>
    public class DetailReportBand : Band
    {
        public Collection<Band> Bands { get; } = new Collection<Band>();

        /// <summary>
        /// When null, the data source of the report around the band is used.
        /// </summary>
        public object DataSource { get; set; }

        public string DataMember { get; set; }

        /// <summary>
        /// A condition of the form [Column] = 'value' (or Column=value, or a ?Parameter on the right)
        /// keeps the rows that meet it; other conditions leave the rows unfiltered.
        /// </summary>
        public string FilterString { get; set; }
    }
}
