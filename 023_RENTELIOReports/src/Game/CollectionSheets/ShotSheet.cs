/*
 * Report whose constructor loads its layout from an embedded repx resource.
 */
namespace RENTELIO.Reports.Game.CollectionSheets
{
    public partial class ShotSheet : DevExpress.XtraReports.UI.XtraReport
    {
        public ShotSheet()
        {
            InitializeComponent();
        }
    }
}
