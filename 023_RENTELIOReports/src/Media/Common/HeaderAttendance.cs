/*
 * Builds an attendance header report whose bands, tables, labels, parameters and calculated fields
 * are defined in an embedded layout resource rather than in code. The constructor loads that
 * layout. Just before each of the three picture boxes prints, its BeforePrint handler passes that
 * box to the inherited SetImage.
 */
using System.ComponentModel;
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Media.Common
{
  public class HeaderAttendance : ImageReportBase
  {
    private DetailBand Detail;
    private TopMarginBand TopMargin;
    private BottomMarginBand BottomMargin;
    private DetailReportBand DetailReport;
    private XRLabel xrLabel3;
    private XRLabel xrLabel2;
    private XRPictureBox imgTournament;
    private XRPictureBox imgGuestLogo;
    private XRPictureBox imgHomeLogo;
    private XRTable xrTable1;
    private XRTableRow xrTableRow1;
    private XRTableCell xrTableCell1;
    private XRTableCell xrTableCell2;
    private XRTableCell xrTableCell3;
    private VerticalDetailBand VerticalDetail;
    private VerticalHeaderBand VerticalHeader;
    private DetailReportBand DetailReport1;
    private XRTable table1;
    private XRTableRow tableRow1;
    private XRTableRow tableRow2;
    private XRTableCell tableCell1;
    private XRTableCell tableCell2;
    private DetailBand Detail1;
    private DetailReportBand DetailReport2;
    private XRTable table4;
    private XRTableRow tableRow5;
    private XRTableCell tableCell5;
    private XRTableCell tableCell6;
    private VerticalDetailBand VerticalDetail1;
    private XRTable table3;
    private XRTableRow tableRow4;
    private XRTableCell tableCell4;
    private CalculatedField Teams;
    private CalculatedField Fullname;
    private CalculatedField SpectatorsLabel;
    private CalculatedField DisplayGameDate;
    private DevExpress.XtraReports.Parameters.Parameter pReportHeader;
    private DevExpress.XtraReports.Parameters.Parameter TypeReferee;
    private DevExpress.XtraReports.Parameters.Parameter TypeLinesmen;

    public HeaderAttendance()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Each of the three image handlers differs only in which picture box it hands to the base
    /// class, so adding another image control needs a matching handler.
    /// </summary>
    private void imgTournament_BeforePrint(object sender, CancelEventArgs e)
    {
      SetImage(imgTournament);
    }

    private void imgGuestLogo_BeforePrint(object sender, CancelEventArgs e)
    {
      SetImage(imgGuestLogo);
    }

    private void imgHomeLogo_BeforePrint(object sender, CancelEventArgs e)
    {
      SetImage(imgHomeLogo);
    }

    #region Designer generated code

    /// <summary>
    /// Each field is filled by looking up its name as a string in the layout resource, so renaming
    /// a control, parameter or calculated field in the layout requires changing the matching string
    /// here.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Media.Common.HeaderAttendance.repx");
      Detail = resources.GetControl<DetailBand>("Detail");
      TopMargin = resources.GetControl<TopMarginBand>("TopMargin");
      BottomMargin = resources.GetControl<BottomMarginBand>("BottomMargin");
      DetailReport = resources.GetControl<DetailReportBand>("DetailReport");
      xrLabel3 = resources.GetControl<XRLabel>("xrLabel3");
      xrLabel2 = resources.GetControl<XRLabel>("xrLabel2");
      imgTournament = resources.GetControl<XRPictureBox>("imgTournament");
      imgGuestLogo = resources.GetControl<XRPictureBox>("imgGuestLogo");
      imgHomeLogo = resources.GetControl<XRPictureBox>("imgHomeLogo");
      xrTable1 = resources.GetControl<XRTable>("xrTable1");
      xrTableRow1 = resources.GetControl<XRTableRow>("xrTableRow1");
      xrTableCell1 = resources.GetControl<XRTableCell>("xrTableCell1");
      xrTableCell2 = resources.GetControl<XRTableCell>("xrTableCell2");
      xrTableCell3 = resources.GetControl<XRTableCell>("xrTableCell3");
      VerticalDetail = resources.GetControl<DevExpress.XtraReports.UI.VerticalDetailBand>("VerticalDetail");
      VerticalHeader = resources.GetControl<DevExpress.XtraReports.UI.VerticalHeaderBand>("VerticalHeader");
      DetailReport1 = resources.GetControl<DetailReportBand>("DetailReport1");
      table1 = resources.GetControl<XRTable>("table1");
      tableRow1 = resources.GetControl<XRTableRow>("tableRow1");
      tableRow2 = resources.GetControl<XRTableRow>("tableRow2");
      tableCell1 = resources.GetControl<XRTableCell>("tableCell1");
      tableCell2 = resources.GetControl<XRTableCell>("tableCell2");
      Detail1 = resources.GetControl<DetailBand>("Detail1");
      DetailReport2 = resources.GetControl<DetailReportBand>("DetailReport2");
      table4 = resources.GetControl<XRTable>("table4");
      tableRow5 = resources.GetControl<XRTableRow>("tableRow5");
      tableCell5 = resources.GetControl<XRTableCell>("tableCell5");
      tableCell6 = resources.GetControl<XRTableCell>("tableCell6");
      VerticalDetail1 = resources.GetControl<DevExpress.XtraReports.UI.VerticalDetailBand>("VerticalDetail1");
      table3 = resources.GetControl<XRTable>("table3");
      tableRow4 = resources.GetControl<XRTableRow>("tableRow4");
      tableCell4 = resources.GetControl<XRTableCell>("tableCell4");
      pReportHeader = resources.GetParameter("pReportHeader");
      TypeReferee = resources.GetParameter("TypeReferee");
      TypeLinesmen = resources.GetParameter("TypeLinesmen");
      Teams = resources.GetCalculatedField("Teams");
      Fullname = resources.GetCalculatedField("Fullname");
      SpectatorsLabel = resources.GetCalculatedField("SpectatorsLabel");
      DisplayGameDate = resources.GetCalculatedField("DisplayGameDate");
    }

    #endregion
  }
}
