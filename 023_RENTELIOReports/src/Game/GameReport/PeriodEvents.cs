/*
 * Defines a DevExpress report whose constructor sets up its layout and whose BeforePrint handler
 * reads the first entry in its Parameters collection.
 */
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;

namespace RENTELIO.Reports.Game.GameReport
{
   
    public partial class PeriodEvents : XtraReport
    {
        public PeriodEvents()
        {
            InitializeComponent();
        }

        private void PeriodEvents_BeforePrint(object sender, PrintEventArgs e)
        {
            var parameter = Parameters[0];
        }
    }
}
