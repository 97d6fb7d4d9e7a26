/*
 * A DevExpress XtraReport subclass whose constructor does nothing but call InitializeComponent.
 */
using DevExpress.XtraReports.UI;
using RENTELIO.Reports.Tournament.Common;

namespace RENTELIO.Reports.Tournament.Players.Skaters;

public partial class DefensemenAssistLeaders : XtraReport
{
    public DefensemenAssistLeaders()
    {
        InitializeComponent();
    }
}
