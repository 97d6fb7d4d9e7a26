/*
 * Report whose constructor loads its layout from an embedded repx resource.
 */
namespace RENTELIO.Reports.Game.CollectionSheets
{
    public partial class FaceoffSheet : DevExpress.XtraReports.UI.XtraReport
    {
        public FaceoffSheet()
        {
            InitializeComponent();
        }
    }
}
