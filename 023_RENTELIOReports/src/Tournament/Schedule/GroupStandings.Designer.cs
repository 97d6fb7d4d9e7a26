namespace RENTELIO.Reports.Tournament.Schedule
{
    using System;
    using System.Linq;
    using DevExpress.XtraReports.UI;

    public class GroupStandings : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private PageHeaderBand PageHeader;
        private PageFooterBand PageFooter;
        private DetailReportBand DetailReport1;
        private DetailReportBand DetailReport2;
        private XRSubreport ReportHeader;
        private DevExpress.XtraReports.UI.DetailBand Detail2;
        private DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DetailReportBand DetailReport5;
        private DevExpress.XtraReports.UI.DetailBand Detail6;
        private XRLabel lblTeamName;
        private XRLabel lblTeamId;
        private DevExpress.XtraReports.UI.DetailBand Detail3;
        private DetailReportBand DetailReport9;
        private DevExpress.XtraReports.UI.DetailBand Detail10;
        private DetailReportBand DetailReport10;
        private DetailReportBand DetailReport11;
        private GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.DetailBand Detail11;
        private DetailReportBand DetailReport12;
        private DevExpress.XtraReports.UI.DetailBand Detail13;
        private XRLabel lblType;
        private XRLabel lblPosition;
        private DevExpress.XtraReports.UI.DetailBand Detail12;
        private DetailReportBand DetailReport3;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell13;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell11;
        private XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.DetailBand Detail4;
        private XRLine BreakLine;
        private XRTable xrTable2;
        private XRTableRow xrTableRow2;
        private XRTableCell xrPosition;
        private XRTableCell xrTeamLabel;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell16;
        private XRTableCell xrTableCell17;
        private XRTableCell xrTableCell18;
        private XRTableCell xrTableCell19;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell23;
        private XRTableCell xrTableCell24;
        private XRLabel xrTeamId;
        private XRCrossBandBox xrCrossBandBox1;
        private CalculatedField GDLabel;
        private DevExpress.XtraReports.Parameters.Parameter ReportName;

        public System.Collections.Generic.List<GroupStandings.Break> StandingBreaks = new System.Collections.Generic.List<GroupStandings.Break>();
        public System.Collections.Generic.List<GroupStandings.Team> TournamentTeams = new System.Collections.Generic.List<GroupStandings.Team>();
        public string periodresults = string.Empty;

        public GroupStandings()
        {
            InitializeComponent();
        }

        private string getTeamName(string teamid ) => TournamentTeams.Single(x => x.Id == teamid).Name;

        private void Detail6_AfterPrint(object sender, EventArgs e)
        {
            if (lblTeamId.Text.Length <= 0) return;

            var t = new Team(lblTeamId.Text, lblTeamName.Text);
            TournamentTeams.Add(t);
        }

        private void Detail13_AfterPrint(object sender, EventArgs e)
        {

            if (lblPosition.Text.Length <= 0) return;

            var b = new Break(Convert.ToInt32(lblPosition.Text), Convert.ToInt32(lblType.Text));
            StandingBreaks.Add(b);

        }

        private void xrTeamLabel_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            xrTeamLabel.Text = $"{getTeamName(xrTeamId.Text)}";
        }

        private bool showBreak(string position)
        {
            if (position.Length == 0) return false;
            var sb = StandingBreaks.SingleOrDefault(x => x.Position == Convert.ToInt32(position));
            if (sb is null) return false;

            switch (sb.Type)
            {
                case 1:
                    BreakLine.LineStyle = DevExpress.Drawing.DXDashStyle.Solid;
                    BreakLine.ForeColor = System.Drawing.Color.Blue;
                    break;

                case 2:
                    BreakLine.LineStyle = DevExpress.Drawing.DXDashStyle.Solid;
                    BreakLine.ForeColor = System.Drawing.Color.Red;
                    break;

                case 3:
                    BreakLine.LineStyle = DevExpress.Drawing.DXDashStyle.Dash;
                    BreakLine.ForeColor = System.Drawing.Color.Blue;
                    break;

                case 4:
                    BreakLine.LineStyle = DevExpress.Drawing.DXDashStyle.Dash;
                    BreakLine.ForeColor = System.Drawing.Color.Red;
                    break;
            }
            return true;
        }

        private void BreakLine_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BreakLine.Visible = showBreak(xrPosition.Text);
        }


        
        #region Designer generated code

        private void InitializeComponent()
        {
            DevExpress.XtraReports.ReportInitializer d = new DevExpress.XtraReports.ReportInitializer((DevExpress.XtraReports.UI.XtraReport)this, "RENTELIO.Reports.Tournament.Schedule.GroupStandings.repx");
            this.Detail = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail"); this.TopMargin = d.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin"); this.BottomMargin = d.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin"); this.PageHeader = d.GetControl<DevExpress.XtraReports.UI.PageHeaderBand>("PageHeader"); this.PageFooter = d.GetControl<DevExpress.XtraReports.UI.PageFooterBand>("PageFooter"); this.DetailReport1 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1"); this.DetailReport2 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport2"); this.ReportHeader = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader"); this.ReportHeader.ReportSource = (DevExpress.XtraReports.UI.XtraReport)new RENTELIO.Reports.Tournament.Common.OverviewHeader(); this.Detail2 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2"); this.DetailReport = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport"); this.Detail1 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1"); this.DetailReport5 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport5"); this.Detail6 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail6"); this.lblTeamName = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblTeamName"); this.lblTeamId = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblTeamId"); this.Detail3 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail3"); this.DetailReport9 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport9"); this.Detail10 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail10"); this.DetailReport10 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport10"); this.DetailReport11 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport11"); this.GroupFooter1 = d.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter1"); this.Detail11 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail11"); this.DetailReport12 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport12"); this.Detail13 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail13"); this.lblType = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblType"); this.lblPosition = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblPosition"); this.Detail12 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail12"); this.DetailReport3 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport3"); this.xrTable1 = d.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable1"); this.xrTableRow1 = d.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow1"); this.xrTableCell1 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell1"); this.xrTableCell2 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell2"); this.xrTableCell5 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell5"); this.xrTableCell6 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell6"); this.xrTableCell7 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell7"); this.xrTableCell3 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell3"); this.xrTableCell12 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell12"); this.xrTableCell13 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell13"); this.xrTableCell9 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell9"); this.xrTableCell10 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell10"); this.xrTableCell11 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell11"); this.xrTableCell4 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell4"); this.Detail4 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail4"); this.BreakLine = d.GetControl<DevExpress.XtraReports.UI.XRLine>("BreakLine"); this.xrTable2 = d.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable2"); this.xrTableRow2 = d.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow2"); this.xrPosition = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrPosition"); this.xrTeamLabel = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTeamLabel"); this.xrTableCell15 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell15"); this.xrTableCell16 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell16"); this.xrTableCell17 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell17"); this.xrTableCell18 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell18"); this.xrTableCell19 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell19"); this.xrTableCell20 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell20"); this.xrTableCell21 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell21"); this.xrTableCell22 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell22"); this.xrTableCell23 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell23"); this.xrTableCell24 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell24"); this.xrTeamId = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrTeamId"); this.xrCrossBandBox1 = d.GetControl<DevExpress.XtraReports.UI.XRCrossBandBox>("xrCrossBandBox1"); this.ReportName = d.GetParameter("ReportName"); this.GDLabel = d.GetCalculatedField("GDLabel");
        }

        #endregion

        public class Break
        {
            public int Position { get; set; }
            public int Type { get; set; }

            public Break(int position, int type)
            {
                Position = position;
                Type = type;
            }
        }

        public class Team
        {
            public string Id { get; set; }
            public string Name { get; set; }
            public Team(string id, string name)
            {
                Id = id;
                Name = name;
            }
        }
    }
}
