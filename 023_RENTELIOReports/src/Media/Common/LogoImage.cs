/*
 * Prints one logo picture whose address comes from the first report parameter, and hides the
 * picture when no address is given.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Media.Common
{
  public class LogoImage : ImageReportBase
  {
    private TopMarginBand TopMargin;
    private BottomMarginBand BottomMargin;
    private DetailBand Detail;
    private XRPictureBox imgLogo;
    private DevExpress.XtraReports.Parameters.Parameter imgUri;

    public LogoImage()
    {
      InitializeComponent();
    }

    private void imgLogo_BeforePrint(object sender, CancelEventArgs e)
    {
      // The parameter is read by position, not by name, and any value that is not a string becomes
      // null and hides the logo.
      var u = Parameters[0]?.Value as string;
      if (u == null || u == string.Empty)
      {
        imgLogo.Visible = false;
        return;
      }

      imgLogo.Visible = true;
      // The address is put in Tag because SetImage receives only the picture box.
      imgLogo.Tag = u;
      SetImage(imgLogo);
    }

    #region Designer generated code

    private void InitializeComponent()
    {
      var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Media.Common.LogoImage.vsrepx");
      TopMargin = resources.GetControl<TopMarginBand>("TopMargin");
      BottomMargin = resources.GetControl<BottomMarginBand>("BottomMargin");
      Detail = resources.GetControl<DetailBand>("Detail");
      imgLogo = resources.GetControl<XRPictureBox>("imgLogo");
      imgUri = resources.GetParameter("imgUri");
    }

    #endregion
  }
}
