namespace RENTELIO.Reports.Game.Shots
{
	public class ShotAnalysis : DevExpress.XtraReports.UI.XtraReport
	{
		private DevExpress.XtraReports.UI.DetailBand Detail;
		private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
		private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
		private DevExpress.XtraReports.UI.DetailReportBand DetailReport5;
		private DevExpress.XtraReports.UI.DetailReportBand DetailReport6;
		private DevExpress.XtraReports.UI.DetailBand Detail6;
		private DevExpress.XtraReports.UI.DetailReportBand DetailReport8;
		private DevExpress.XtraReports.UI.DetailBand Detail9;
		private DevExpress.XtraReports.UI.DetailReportBand DetailReport9;
		private DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
		private DevExpress.XtraReports.UI.DetailBand Detail10;
		private DevExpress.XtraReports.UI.DetailReportBand DetailReport10;
		private DevExpress.XtraReports.UI.XRLabel xrLabel2;
		private DevExpress.XtraReports.UI.XRLabel xrLabel5;
		private DevExpress.XtraReports.UI.XRLabel xrLabel6;
		private DevExpress.XtraReports.UI.XRLabel xrLabel10;
		private DevExpress.XtraReports.UI.DetailBand Detail11;
		private DevExpress.XtraReports.UI.XRLabel xrLabel1;
		private DevExpress.XtraReports.UI.XRLabel xrLabel3;
		private DevExpress.XtraReports.UI.XRLabel xrLabel4;
		private DevExpress.XtraReports.UI.XRLabel xrLabel11;
		private DevExpress.XtraReports.UI.DetailBand Detail2;
		private DevExpress.XtraReports.UI.DetailReportBand DetailReport3;
		private DevExpress.XtraReports.UI.XRLabel xrLabel7;
		private DevExpress.XtraReports.UI.XRLabel xrLabel8;
		private DevExpress.XtraReports.UI.XRLabel xrLabel9;
		private DevExpress.XtraReports.UI.XRLabel xrLabel12;
		private DevExpress.XtraReports.UI.DetailBand Detail4;
		private DevExpress.XtraReports.UI.XRLabel xrLabel13;
		private DevExpress.XtraReports.UI.XRLabel xrLabel14;
		private DevExpress.XtraReports.UI.XRLabel xrLabel16;
		private DevExpress.XtraReports.UI.XRLabel xrLabel15;
		private DevExpress.XtraReports.UI.DetailBand Detail7;
		private DevExpress.XtraReports.UI.DetailReportBand DetailReport7;
		private DevExpress.XtraReports.UI.DetailBand Detail8;
		private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
		private DevExpress.XtraReports.UI.DetailBand Detail1;
		private DevExpress.XtraReports.UI.DetailReportBand DetailReport2;
		private DevExpress.XtraReports.UI.XRLabel xrLabel19;
		private DevExpress.XtraReports.UI.XRLabel xrLabel20;
		private DevExpress.XtraReports.UI.XRLabel xrLabel17;
		private DevExpress.XtraReports.UI.XRLabel xrLabel18;
		private DevExpress.XtraReports.UI.DetailBand Detail3;
		private DevExpress.XtraReports.UI.XRLabel xrLabel23;
		private DevExpress.XtraReports.UI.XRLabel xrLabel24;
		private DevExpress.XtraReports.UI.XRLabel xrLabel21;
		private DevExpress.XtraReports.UI.XRLabel xrLabel22;
		private DevExpress.XtraReports.UI.CalculatedField HomeDistanceSVSPrc;
		private DevExpress.XtraReports.UI.CalculatedField HomeTypeSVSPrc;
		private DevExpress.XtraReports.UI.CalculatedField GuestTypeSVSPrc;
		private DevExpress.XtraReports.Parameters.Parameter pTeamId;
		private DevExpress.XtraReports.Parameters.Parameter pGoalieId;

		public ShotAnalysis()
		{
			InitializeComponent();

		}
		private void InitializeComponent()
		{
			DevExpress.XtraReports.ReportInitializer resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.Shots.ShotAnalysis.repx");
			this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
			this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
			this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
			this.DetailReport5 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport5");
			this.DetailReport6 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport6");
			this.Detail6 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail6");
			this.DetailReport8 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport8");
			this.Detail9 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail9");
			this.DetailReport9 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport9");
			this.DetailReport1 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
			this.Detail10 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail10");
			this.DetailReport10 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport10");
			this.xrLabel2 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel2");
			this.xrLabel5 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel5");
			this.xrLabel6 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel6");
			this.xrLabel10 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel10");
			this.Detail11 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail11");
			this.xrLabel1 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
			this.xrLabel3 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel3");
			this.xrLabel4 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel4");
			this.xrLabel11 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel11");
			this.Detail2 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
			this.DetailReport3 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport3");
			this.xrLabel7 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel7");
			this.xrLabel8 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel8");
			this.xrLabel9 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel9");
			this.xrLabel12 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel12");
			this.Detail4 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail4");
			this.xrLabel13 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel13");
			this.xrLabel14 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel14");
			this.xrLabel16 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel16");
			this.xrLabel15 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel15");
			this.Detail7 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail7");
			this.DetailReport7 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport7");
			this.Detail8 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail8");
			this.DetailReport = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
			this.Detail1 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
			this.DetailReport2 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport2");
			this.xrLabel19 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel19");
			this.xrLabel20 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel20");
			this.xrLabel17 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel17");
			this.xrLabel18 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel18");
			this.Detail3 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail3");
			this.xrLabel23 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel23");
			this.xrLabel24 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel24");
			this.xrLabel21 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel21");
			this.xrLabel22 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel22");
			this.pTeamId = resources.GetParameter("pTeamId");
			this.pGoalieId = resources.GetParameter("pGoalieId");
			this.HomeDistanceSVSPrc = resources.GetCalculatedField("HomeDistanceSVSPrc");
			this.HomeTypeSVSPrc = resources.GetCalculatedField("HomeTypeSVSPrc");
			this.GuestTypeSVSPrc = resources.GetCalculatedField("GuestTypeSVSPrc");
		}
	}
}
