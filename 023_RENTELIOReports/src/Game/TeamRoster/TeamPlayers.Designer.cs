#pragma warning disable 1591

using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Game.TeamRoster {
    public class TeamPlayers : global::DevExpress.XtraReports.UI.XtraReport {
        private global::DevExpress.XtraReports.UI.DetailBand Detail;
        private global::DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private global::DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private global::DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private global::DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private global::DevExpress.XtraReports.UI.GroupFooterBand GroupFooter2;
        private global::DevExpress.XtraReports.UI.DetailBand Detail1;
        private global::DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
        private global::DevExpress.XtraReports.UI.DetailBand Detail2;
        private global::DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader2;
        private global::DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private global::DevExpress.XtraReports.UI.XRTable tablePlayer;
        private global::DevExpress.XtraReports.UI.XRTableRow tableRowPlayer;
        private global::DevExpress.XtraReports.UI.XRTableCell tableCell13;
        private global::DevExpress.XtraReports.UI.XRTableCell tableCell14;
        private global::DevExpress.XtraReports.UI.XRTableCell tableCell7;
        private global::DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private global::DevExpress.XtraReports.UI.XRTableCell tableCell8;
        private global::DevExpress.XtraReports.UI.XRTableCell tableCell9;
        private global::DevExpress.XtraReports.UI.XRLabel label1;
        private global::DevExpress.XtraReports.UI.XRLabel label2;
        private global::DevExpress.XtraReports.UI.XRLabel label3;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private global::DevExpress.XtraReports.UI.XRLabel label4;
        private global::DevExpress.XtraReports.UI.XRCheckBox cbStarts;
        private global::DevExpress.XtraReports.UI.XRTable TableLine;
        private global::DevExpress.XtraReports.UI.XRTableRow tableRowLine;
        private global::DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private global::DevExpress.XtraReports.UI.XRTable xrTable3;
        private global::DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private global::DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private global::DevExpress.XtraReports.UI.XRControlStyle xrControlStyle1;
        private DevExpress.XtraReports.UI.CalculatedField PlayerName;
        private DevExpress.XtraReports.UI.CalculatedField PlayerNameTeam;
        private DevExpress.XtraReports.UI.CalculatedField OfficialNameTeam;
        private DevExpress.XtraReports.UI.CalculatedField DisplayNameTeam;
        private DevExpress.XtraReports.UI.CalculatedField DisplayLine;
        private DevExpress.XtraReports.UI.CalculatedField DisplayCA;
        private DevExpress.XtraReports.Parameters.Parameter teamType;
        private XRTable tableHeader;
        private XRTableRow tableRow1;
        private XRTableCell tableCell1;
        private XRLabel label12;
        private XRLabel label5;
        private XRTableRow tableRow2;
        private XRTableCell tableCell4;
        private XRLabel label6;
        private XRTableCell tableCell2;
        private XRLabel label8;
        private XRTableCell tableCell3;
        private XRLabel label7;
        private XRTableCell tableCell5;
        private XRLabel label9;
        private XRTableCell tableCell6;
        private XRLabel label10;

        public TeamPlayers() {
            InitializeComponent();
        }

        private void InitializeComponent() {
            global::DevExpress.XtraReports.ReportInitializer d = new global::DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.TeamRoster.TeamPlayers.repx");
            Detail = d.GetControl<DetailBand>("Detail");
            TopMargin = d.GetControl<TopMarginBand>("TopMargin");
            BottomMargin = d.GetControl<BottomMarginBand>("BottomMargin");
            DetailReport = d.GetControl<DetailReportBand>("DetailReport");
            PageHeader = d.GetControl<PageHeaderBand>("PageHeader");
            GroupFooter2 = d.GetControl<GroupFooterBand>("GroupFooter2");
            Detail1 = d.GetControl<DetailBand>("Detail1");
            DetailReport1 = d.GetControl<DetailReportBand>("DetailReport1");
            Detail2 = d.GetControl<DetailBand>("Detail2");
            GroupHeader2 = d.GetControl<GroupHeaderBand>("GroupHeader2");
            GroupFooter1 = d.GetControl<GroupFooterBand>("GroupFooter1");
            tablePlayer = d.GetControl<XRTable>("tablePlayer");
            tableRowPlayer = d.GetControl<XRTableRow>("tableRowPlayer");
            tableCell13 = d.GetControl<XRTableCell>("tableCell13");
            tableCell14 = d.GetControl<XRTableCell>("tableCell14");
            tableCell7 = d.GetControl<XRTableCell>("tableCell7");
            xrTableCell2 = d.GetControl<XRTableCell>("xrTableCell2");
            tableCell8 = d.GetControl<XRTableCell>("tableCell8");
            tableCell9 = d.GetControl<XRTableCell>("tableCell9");
            label1 = d.GetControl<XRLabel>("label1");
            label2 = d.GetControl<XRLabel>("label2");
            label3 = d.GetControl<XRLabel>("label3");
            xrLabel2 = d.GetControl<XRLabel>("xrLabel2");
            label4 = d.GetControl<XRLabel>("label4");
            cbStarts = d.GetControl<XRCheckBox>("cbStarts");
            TableLine = d.GetControl<XRTable>("TableLine");
            tableRowLine = d.GetControl<XRTableRow>("tableRowLine");
            xrTableCell1 = d.GetControl<XRTableCell>("xrTableCell1");
            xrLabel1 = d.GetControl<XRLabel>("xrLabel1");
            xrTable3 = d.GetControl<XRTable>("xrTable3");
            xrTableRow3 = d.GetControl<XRTableRow>("xrTableRow3");
            xrTableCell7 = d.GetControl<XRTableCell>("xrTableCell7");
            tableHeader = d.GetControl<XRTable>("tableHeader");
            tableRow1 = d.GetControl<XRTableRow>("tableRow1");
            tableCell1 = d.GetControl<XRTableCell>("tableCell1");
            label12 = d.GetControl<XRLabel>("label12");
            label5 = d.GetControl<XRLabel>("label5");
            tableRow2 = d.GetControl<XRTableRow>("tableRow2");
            tableCell4 = d.GetControl<XRTableCell>("tableCell4");
            label6 = d.GetControl<XRLabel>("label6");
            tableCell2 = d.GetControl<XRTableCell>("tableCell2");
            label8 = d.GetControl<XRLabel>("label8");
            tableCell3 = d.GetControl<XRTableCell>("tableCell3");
            label7 = d.GetControl<XRLabel>("label7");
            tableCell5 = d.GetControl<XRTableCell>("tableCell5");
            label9 = d.GetControl<XRLabel>("label9");
            tableCell6 = d.GetControl<XRTableCell>("tableCell6");
            label10 = d.GetControl<XRLabel>("label10");
            teamType = d.GetParameter("teamType");
            PlayerName = d.GetCalculatedField("PlayerName");
            PlayerNameTeam = d.GetCalculatedField("PlayerNameTeam");
            OfficialNameTeam = d.GetCalculatedField("OfficialNameTeam");
            DisplayNameTeam = d.GetCalculatedField("DisplayNameTeam");
            DisplayLine = d.GetCalculatedField("DisplayLine");
            DisplayCA = d.GetCalculatedField("DisplayCA");
            xrControlStyle1 = d.GetStyle("xrControlStyle1");
        }
    }
}

#pragma warning restore 1591
