using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Game.OfficialEvaluation
{
    public class Consistency : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell22;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell23;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell24;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell25;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell26;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox1;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox3;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox4;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox5;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox6;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox7;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox8;
        private DevExpress.XtraReports.UI.XRCheckBox xrCheckBox2;
        private DevExpress.XtraReports.UI.DetailBand Detail2;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell16;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;
        private DevExpress.XtraReports.UI.CalculatedField vRate1;
        private DevExpress.XtraReports.UI.CalculatedField vRate2;
        private DevExpress.XtraReports.UI.CalculatedField vRate3;
        private DevExpress.XtraReports.UI.CalculatedField vRate4;
        private DevExpress.XtraReports.UI.CalculatedField vRate5;
        private DevExpress.XtraReports.UI.CalculatedField vRate6;
        private DevExpress.XtraReports.UI.CalculatedField vRate7;
        private DevExpress.XtraReports.UI.CalculatedField vRate0;
        private DevExpress.XtraReports.UI.CalculatedField DisplayMC;

        public Consistency()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.OfficialEvaluation.Consistency.repx");
            Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            DetailReport = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            DetailReport1 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
            xrTable2 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable2");
            xrTableRow4 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow4");
            xrTableCell22 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell22");
            xrTableCell23 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell23");
            xrTableCell24 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell24");
            xrTableCell25 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell25");
            xrTableCell26 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell26");
            Detail1 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            xrTable1 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable1");
            xrTableRow1 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow1");
            xrTableCell1 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell1");
            xrTableCell2 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell2");
            xrTableCell3 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell3");
            xrTableCell7 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell7");
            xrTableCell6 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell6");
            xrTableCell4 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell4");
            xrTableCell8 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell8");
            xrTableCell9 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell9");
            xrTableCell5 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell5");
            xrCheckBox1 = resources.GetControl<DevExpress.XtraReports.UI.XRCheckBox>("xrCheckBox1");
            xrCheckBox3 = resources.GetControl<DevExpress.XtraReports.UI.XRCheckBox>("xrCheckBox3");
            xrCheckBox4 = resources.GetControl<DevExpress.XtraReports.UI.XRCheckBox>("xrCheckBox4");
            xrCheckBox5 = resources.GetControl<DevExpress.XtraReports.UI.XRCheckBox>("xrCheckBox5");
            xrCheckBox6 = resources.GetControl<DevExpress.XtraReports.UI.XRCheckBox>("xrCheckBox6");
            xrCheckBox7 = resources.GetControl<DevExpress.XtraReports.UI.XRCheckBox>("xrCheckBox7");
            xrCheckBox8 = resources.GetControl<DevExpress.XtraReports.UI.XRCheckBox>("xrCheckBox8");
            xrCheckBox2 = resources.GetControl<DevExpress.XtraReports.UI.XRCheckBox>("xrCheckBox2");
            Detail2 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
            xrTable3 = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable3");
            xrTableRow2 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow2");
            xrTableCell16 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell16");
            xrTableCell17 = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell17");
            vRate1 = resources.GetCalculatedField("vRate1");
            vRate2 = resources.GetCalculatedField("vRate2");
            vRate3 = resources.GetCalculatedField("vRate3");
            vRate4 = resources.GetCalculatedField("vRate4");
            vRate5 = resources.GetCalculatedField("vRate5");
            vRate6 = resources.GetCalculatedField("vRate6");
            vRate7 = resources.GetCalculatedField("vRate7");
            vRate0 = resources.GetCalculatedField("vRate0");
            DisplayMC = resources.GetCalculatedField("DisplayMC");
        }
    }
}
