/*
 * Lists ToI file events by position; PositionSwitch also carries the label "Pos. Switch".
 */
using System.ComponentModel;

namespace RENTELIO.Statistics.SingleGame.ToI
{
    public enum ToIFileEvent
    {
        Period, DeletePeriod, Players, Group, GameClock, Shift, OutOfGame, PublishReport, [Description("Pos. Switch")]PositionSwitch
    }
}
