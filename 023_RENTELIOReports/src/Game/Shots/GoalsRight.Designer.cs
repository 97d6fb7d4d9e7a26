#pragma warning disable 1591

using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Game.Shots {
    public class GoalsRight : global::DevExpress.XtraReports.UI.XtraReport {
        private global::DevExpress.XtraReports.UI.DetailBand Detail;
        private global::DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private global::DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private global::DevExpress.XtraReports.UI.DetailReportBand DetailReport3;
        private global::DevExpress.XtraReports.UI.DetailBand Detail4;
        private global::DevExpress.XtraReports.UI.DetailReportBand DetailReport4;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel15;
        private global::DevExpress.XtraReports.UI.XRLine xrLine1;
        private global::DevExpress.XtraReports.UI.XRSubreport Team;
        private global::DevExpress.XtraReports.UI.XRLabel lblTeamId;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel12;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private global::DevExpress.XtraReports.UI.DetailBand Detail5;
        private global::DevExpress.XtraReports.UI.DetailReportBand DetailReport5;
        private global::DevExpress.XtraReports.UI.DetailBand Detail6;
        private global::DevExpress.XtraReports.UI.XRSubreport subreport1;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel14;
        private global::DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private global::DevExpress.XtraReports.UI.XRLabel lblImageUri;
        private global::DevExpress.XtraReports.UI.XRLabel lblScorer;
        private global::DevExpress.XtraReports.UI.XRSubreport Goalie;
        private CalculatedField ScoredBy;
        private CalculatedField ShotLabel;
        private global::DevExpress.XtraReports.Parameters.Parameter pPeriod;

        public GoalsRight() {
            InitializeComponent();
        }

        private void InitializeComponent() {
            global::DevExpress.XtraReports.ReportInitializer d = new global::DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.Shots.GoalsRight.repx");
            Detail = d.GetControl<DetailBand>("Detail");
            TopMargin = d.GetControl<TopMarginBand>("TopMargin");
            BottomMargin = d.GetControl<BottomMarginBand>("BottomMargin");
            DetailReport3 = d.GetControl<DetailReportBand>("DetailReport3");
            Detail4 = d.GetControl<DetailBand>("Detail4");
            DetailReport4 = d.GetControl<DetailReportBand>("DetailReport4");
            xrLabel8 = d.GetControl<XRLabel>("xrLabel8");
            xrLabel10 = d.GetControl<XRLabel>("xrLabel10");
            xrLabel2 = d.GetControl<XRLabel>("xrLabel2");
            xrLabel6 = d.GetControl<XRLabel>("xrLabel6");
            xrLabel15 = d.GetControl<XRLabel>("xrLabel15");
            xrLine1 = d.GetControl<XRLine>("xrLine1");
            Team = d.GetControl<XRSubreport>("Team");
            Team.ReportSource = new RENTELIO.Reports.Game.Common.GameTeamBold();
            lblTeamId = d.GetControl<XRLabel>("lblTeamId");
            xrLabel5 = d.GetControl<XRLabel>("xrLabel5");
            xrLabel1 = d.GetControl<XRLabel>("xrLabel1");
            xrLabel4 = d.GetControl<XRLabel>("xrLabel4");
            xrLabel3 = d.GetControl<XRLabel>("xrLabel3");
            xrLabel11 = d.GetControl<XRLabel>("xrLabel11");
            xrLabel12 = d.GetControl<XRLabel>("xrLabel12");
            xrLabel7 = d.GetControl<XRLabel>("xrLabel7");
            xrLabel9 = d.GetControl<XRLabel>("xrLabel9");
            Detail5 = d.GetControl<DetailBand>("Detail5");
            DetailReport5 = d.GetControl<DetailReportBand>("DetailReport5");
            Detail6 = d.GetControl<DetailBand>("Detail6");
            subreport1 = d.GetControl<XRSubreport>("subreport1");
            subreport1.ReportSource = new GoalieImage();
            xrLabel14 = d.GetControl<XRLabel>("xrLabel14");
            xrLabel13 = d.GetControl<XRLabel>("xrLabel13");
            lblImageUri = d.GetControl<XRLabel>("lblImageUri");
            lblScorer = d.GetControl<XRLabel>("lblScorer");
            Goalie = d.GetControl<XRSubreport>("Goalie");
            Goalie.ReportSource = new RENTELIO.Reports.Game.Common.PlayerInfoShort();
            pPeriod = d.GetParameter("pPeriod");
            ScoredBy = d.GetCalculatedField("ScoredBy");
            ShotLabel = d.GetCalculatedField("ShotLabel");
        }
    }
}

#pragma warning restore 1591
