/*
 * Builds the report: the constructor loads its layout, subreports and calculated fields from the
 * embedded repx resource.
 */
namespace RENTELIO.Reports.Tournament.Players.Skaters {
    public partial class OveragedAssistLeaders {
        public OveragedAssistLeaders() {
            InitializeComponent();
        }
    }
}
