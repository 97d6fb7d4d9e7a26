using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Tournament.Schedule
{
    public class ScheduleAndResultsTournament : DevExpress.XtraReports.UI.XtraReport
    {
        public string round;
        public bool isround;

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			DevExpress.XtraReports.ReportInitializer reportInitializer = new DevExpress.XtraReports.ReportInitializer((DevExpress.XtraReports.UI.XtraReport)this, "RENTELIO.Reports.Tournament.Schedule.ScheduleAndResultsTournament.repx");
			this.Detail = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
			this.TopMargin = reportInitializer.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
			this.BottomMargin = reportInitializer.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
			this.PageHeader = reportInitializer.GetControl<DevExpress.XtraReports.UI.PageHeaderBand>("PageHeader");
			this.PageFooter = reportInitializer.GetControl<DevExpress.XtraReports.UI.PageFooterBand>("PageFooter");
			this.DetailReport1 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
			this.ReportHeader = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader");
			this.ReportHeader.ReportSource = (DevExpress.XtraReports.UI.XtraReport)new RENTELIO.Reports.Tournament.Common.OverviewTournamentHeader();
			this.Detail2 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
			this.DetailReport = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
			this.DetailReport4 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport4");
			this.DetailReport9 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport9");
			this.Detail1 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
			this.DetailReport5 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport5");
			this.Detail6 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail6");
			this.lblTeamName = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblTeamName");
			this.lblTeamId = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblTeamId");
			this.Detail5 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail5");
			this.DetailReport8 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport8");
			this.Detail9 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail9");
			this.lblVenueName = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblVenueName");
			this.lblVenueId = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblVenueId");
			this.Detail10 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail10");
			this.DetailReport10 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport10");
			this.Detail11 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail11");
			this.DetailReport11 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport11");
			this.DetailReport2 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport2");
			this.GroupHeader1 = reportInitializer.GetControl<DevExpress.XtraReports.UI.GroupHeaderBand>("GroupHeader1");
			this.xrGameRoundCheck = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrGameRoundCheck");
			this.xrGuest = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrGuest");
			this.xrHome = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrHome");
			this.lblTournamentGroupId = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblTournamentGroupId");
			this.Detail12 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail12");
			this.DetailReport12 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport12");
			this.xrGameRound = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrGameRound");
			this.Detail13 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail13");
			this.Detail3 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail3");
			this.GroupFooter1 = reportInitializer.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter1");
			this.lblGoalsHome = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblGoalsHome");
			this.lblGoalsGuest = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblGoalsGuest");
			this.xrTable2 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable2");
			this.xrTableRow2 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow2");
			this.xrTableCell1 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell1");
			this.xrTableCell3 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell3");
			this.xrGameLabel = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrGameLabel");
			this.lblResultLabel = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("lblResultLabel");
			this.xrTableCell9 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell9");
			this.xrVenueLabel = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrVenueLabel");
			this.xrTableCell2 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell2");
			this.lblHomeId = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblHomeId");
			this.lblGuestId = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblGuestId");
			this.lblHome = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblHome");
			this.lblGuest = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblGuest");
			this.lblGoalsHomeTot = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblGoalsHomeTot");
			this.lblGoalsGuestTot = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblGoalsGuestTot");
			this.lblGameVenueId = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblGameVenueId");
			this.xrTable1 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable1");
			this.xrTableRow1 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow1");
			this.xrTableCell4 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell4");
			this.xrTableCell5 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell5");
			this.xrTableCell6 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell6");
			this.xrTableCell7 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell7");
			this.xrTableCell12 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell12");
			this.xrTableCell8 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell8");
			this.xrTableCell13 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell13");
			this.ReportName = reportInitializer.GetParameter("ReportName");
			this.GameLabel = reportInitializer.GetCalculatedField("GameLabel");
			this.ResultLabel = reportInitializer.GetCalculatedField("ResultLabel");
			this.intRound = reportInitializer.GetCalculatedField("intRound");
			this.RoundLabel = reportInitializer.GetCalculatedField("RoundLabel");
			this.RoundLabelGame = reportInitializer.GetCalculatedField("RoundLabelGame");
		}

        #endregion

        public ScheduleAndResultsTournament()
        {
            InitializeComponent();
        }

        
        public List<ScheduleAndResults.Venue> TournamentVenues = new List<ScheduleAndResults.Venue>();
        public List<ScheduleAndResults.Team> TournamentTeams = new List<ScheduleAndResults.Team>();
        public string periodresults = string.Empty;
        private string getVenueName(string venueid)
        {
            if (string.IsNullOrEmpty(venueid))
            {
                return "null";
            }
            return  TournamentVenues.First(x => x.Id == venueid).Name;
        }
        private string getTeamName(string teamid)
        {
            if (string.IsNullOrEmpty(teamid))
            {
                return "null";
            }
            return TournamentTeams.First(x => x.Id == teamid).Name;
        }

        public class Venue
        {
            public Venue(string id, string name)
            {
                this.Id = id;
                this.Name = name;
            }
            public string Id {get;set;}
            public string Name {get;set;}

        }
        public class Team
        {
            public Team(string id, string name)
            {
                this.Id = id;
                this.Name = name;
            }
            public string Id {get;set;}
            public string Name {get;set;}

        }

        private void xrGameLabel_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!string.IsNullOrEmpty(lblGuest.Text) && !string.IsNullOrEmpty(lblHome.Text))
            {
                xrGameLabel.Text = String.Format("{0}-{1}", lblHome.Text, lblGuest.Text);
                lblGuest.Text = null;
                lblHome.Text = null;
            }
            else
            {
                xrGameLabel.Text = String.Format("{0}-{1}", getTeamName(lblHomeId.Text), getTeamName(lblGuestId.Text));
            }
        }

        private void Detail6_AfterPrint(object sender, EventArgs e)
        {
            if(lblTeamId.Text.Length<=0){return;}
            ScheduleAndResults.Team team = new ScheduleAndResults.Team(lblTeamId.Text, lblTeamName.Text);
            TournamentTeams.Add(team);
        }

        private void lblResultLabel_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
           if(lblGoalsHomeTot.Text!=string.Empty)
           {
                lblResultLabel.Text = String.Format("{0}-{1} ({2})", lblGoalsHomeTot.Text, lblGoalsGuestTot.Text,periodresults);
           }
           else
           {
                lblResultLabel.Text = string.Empty;
           }
        }

        private void Detail3_AfterPrint(object sender, EventArgs e)
        {
            if(periodresults == string.Empty && lblGoalsHome.Text != string.Empty)
            {
                periodresults = String.Format("{0}-{1}",lblGoalsHome.Text, lblGoalsGuest.Text);
            }
            else{
                if(lblGoalsHome.Text != string.Empty)
                {periodresults = String.Format("{0}, {1}-{2}", periodresults,lblGoalsHome.Text, lblGoalsGuest.Text);}
            }
        }

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
        private DevExpress.XtraReports.UI.XRSubreport ReportHeader;
        private DevExpress.XtraReports.UI.DetailBand Detail2;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport4;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport9;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport5;
        private DevExpress.XtraReports.UI.DetailBand Detail6;
        private DevExpress.XtraReports.UI.XRLabel lblTeamName;
        private DevExpress.XtraReports.UI.XRLabel lblTeamId;
        private DevExpress.XtraReports.UI.DetailBand Detail5;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport8;
        private DevExpress.XtraReports.UI.DetailBand Detail9;
        private DevExpress.XtraReports.UI.XRLabel lblVenueName;
        private DevExpress.XtraReports.UI.XRLabel lblVenueId;
        private DevExpress.XtraReports.UI.DetailBand Detail10;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport10;
        private DevExpress.XtraReports.UI.DetailBand Detail11;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport11;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport2;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRLabel xrGameRoundCheck;
        private DevExpress.XtraReports.UI.XRLabel xrGuest;
        private DevExpress.XtraReports.UI.XRLabel xrHome;
        private DevExpress.XtraReports.UI.XRLabel lblTournamentGroupId;
        private DevExpress.XtraReports.UI.DetailBand Detail12;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport12;
        private DevExpress.XtraReports.UI.XRLabel xrGameRound;
        private DevExpress.XtraReports.UI.DetailBand Detail13;
        private DevExpress.XtraReports.UI.DetailBand Detail3;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.XRLabel lblGoalsHome;
        private DevExpress.XtraReports.UI.XRLabel lblGoalsGuest;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrGameLabel;
        private DevExpress.XtraReports.UI.XRTableCell lblResultLabel;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        private DevExpress.XtraReports.UI.XRTableCell xrVenueLabel;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRLabel lblHomeId;
        private DevExpress.XtraReports.UI.XRLabel lblGuestId;
        private DevExpress.XtraReports.UI.XRLabel lblHome;
        private DevExpress.XtraReports.UI.XRLabel lblGuest;
        private DevExpress.XtraReports.UI.XRLabel lblGoalsHomeTot;
        private DevExpress.XtraReports.UI.XRLabel lblGoalsGuestTot;
        private DevExpress.XtraReports.UI.XRLabel lblGameVenueId;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        private DevExpress.XtraReports.UI.CalculatedField GameLabel;
        private DevExpress.XtraReports.UI.CalculatedField ResultLabel;
        private DevExpress.XtraReports.UI.CalculatedField intRound;
        private DevExpress.XtraReports.UI.CalculatedField RoundLabel;
        private DevExpress.XtraReports.UI.CalculatedField RoundLabelGame;
        private DevExpress.XtraReports.Parameters.Parameter ReportName;

        private void Detail11_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            periodresults=string.Empty;
        }

        private void Detail12_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            xrGameRound.Visible = round != xrGameRoundCheck.Text;

            round = xrGameRoundCheck.Text;
        }

        private void Detail9_AfterPrint(object sender, EventArgs e)
        {
            if(lblVenueId.Text.Length<=0){return;}
            ScheduleAndResults.Venue venue = new ScheduleAndResults.Venue(lblVenueId.Text, lblVenueName.Text);
            TournamentVenues.Add(venue);
        }

        private void xrVenueLabel_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            xrVenueLabel.Text = String.Format("{0}",getVenueName(lblGameVenueId.Text));
        }

        private void DetailReport12_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DetailReport12.FilterString = "Id=" + lblTournamentGroupId.Text;
        }
    }
}
