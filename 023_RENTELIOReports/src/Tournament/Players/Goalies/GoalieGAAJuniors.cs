namespace RENTELIO.Reports.Tournament.Players.Goalies {
    
    
    /// <summary>
    /// This report displays goalies according to Goals Against Avg based on calculated game information.
    /// </summary>
    public partial class GoalieGAAJuniors : DevExpress.XtraReports.UI.XtraReport {
        /// <summary>
        /// Creates an instance of the report.
        /// </summary>
        public GoalieGAAJuniors() {
            // Keep this call first, so any later constructor code finds the report layout already
            // built.
            InitializeComponent();
        }
    }
}
