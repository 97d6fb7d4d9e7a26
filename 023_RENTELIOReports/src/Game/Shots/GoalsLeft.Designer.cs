#pragma warning disable 1591

using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Game.Shots {
    public class GoalsLeft : global::DevExpress.XtraReports.UI.XtraReport {
        private global::DevExpress.XtraReports.UI.DetailBand Detail;
        private global::DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private global::DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private global::DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private global::DevExpress.XtraReports.UI.DetailBand Detail1;
        private global::DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel15;
        private global::DevExpress.XtraReports.UI.XRLine xrLine1;
        private global::DevExpress.XtraReports.UI.XRLabel lblTeamId;
        private global::DevExpress.XtraReports.UI.XRSubreport Team;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel12;
        private global::DevExpress.XtraReports.UI.DetailBand Detail2;
        private global::DevExpress.XtraReports.UI.DetailReportBand DetailReport2;
        private global::DevExpress.XtraReports.UI.DetailBand Detail3;
        private global::DevExpress.XtraReports.UI.XRSubreport subreport1;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel14;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private global::DevExpress.XtraReports.UI.XRSubreport Goalie;
        private global::DevExpress.XtraReports.UI.XRLabel lblScorer;
        private CalculatedField ScoredBy;
        private CalculatedField ShotLabel;
        private global::DevExpress.XtraReports.Parameters.Parameter pPeriod;

        public GoalsLeft() {
            InitializeComponent();
        }

        private void InitializeComponent() {
            global::DevExpress.XtraReports.ReportInitializer d = new global::DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.Shots.GoalsLeft.repx");
            Detail = d.GetControl<DetailBand>("Detail");
            TopMargin = d.GetControl<TopMarginBand>("TopMargin");
            BottomMargin = d.GetControl<BottomMarginBand>("BottomMargin");
            DetailReport = d.GetControl<DetailReportBand>("DetailReport");
            Detail1 = d.GetControl<DetailBand>("Detail1");
            DetailReport1 = d.GetControl<DetailReportBand>("DetailReport1");
            xrLabel15 = d.GetControl<XRLabel>("xrLabel15");
            xrLine1 = d.GetControl<XRLine>("xrLine1");
            lblTeamId = d.GetControl<XRLabel>("lblTeamId");
            Team = d.GetControl<XRSubreport>("Team");
            Team.ReportSource = new RENTELIO.Reports.Game.Common.GameTeamBold();
            xrLabel2 = d.GetControl<XRLabel>("xrLabel2");
            xrLabel1 = d.GetControl<XRLabel>("xrLabel1");
            xrLabel3 = d.GetControl<XRLabel>("xrLabel3");
            xrLabel4 = d.GetControl<XRLabel>("xrLabel4");
            xrLabel5 = d.GetControl<XRLabel>("xrLabel5");
            xrLabel6 = d.GetControl<XRLabel>("xrLabel6");
            xrLabel7 = d.GetControl<XRLabel>("xrLabel7");
            xrLabel8 = d.GetControl<XRLabel>("xrLabel8");
            xrLabel9 = d.GetControl<XRLabel>("xrLabel9");
            xrLabel10 = d.GetControl<XRLabel>("xrLabel10");
            xrLabel11 = d.GetControl<XRLabel>("xrLabel11");
            xrLabel12 = d.GetControl<XRLabel>("xrLabel12");
            Detail2 = d.GetControl<DetailBand>("Detail2");
            DetailReport2 = d.GetControl<DetailReportBand>("DetailReport2");
            Detail3 = d.GetControl<DetailBand>("Detail3");
            subreport1 = d.GetControl<XRSubreport>("subreport1");
            subreport1.ReportSource = new GoalieImage();
            xrLabel14 = d.GetControl<XRLabel>("xrLabel14");
            xrLabel13 = d.GetControl<XRLabel>("xrLabel13");
            Goalie = d.GetControl<XRSubreport>("Goalie");
            Goalie.ReportSource = new RENTELIO.Reports.Game.Common.PlayerInfoShort();
            lblScorer = d.GetControl<XRLabel>("lblScorer");
            pPeriod = d.GetParameter("pPeriod");
            ScoredBy = d.GetCalculatedField("ScoredBy");
            ShotLabel = d.GetCalculatedField("ShotLabel");
        }
    }
}

#pragma warning restore 1591
