/*
 * A report layout loaded from an embedded report definition; each BeforePrint handler passes its
 * own picture box to the inherited SetImage.
 */
namespace RENTELIO.Reports.Media.Common
{
    public partial class Header : ImageReportBase
    {
        public Header()
        {
            // Must run first: it assigns the picture box fields that the handlers below use.
            InitializeComponent();
        }

        private void imgTournament_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.SetImage(this.imgTournament);
        }

        private void imgGuestLogo_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.SetImage(this.imgGuestLogo);
        }

        private void imgHomeLogo_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.SetImage(this.imgHomeLogo);
        }
    }
}
