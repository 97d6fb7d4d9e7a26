/*
 * Shows a team change built from TeamChangeFor with only the base fields. EventSort 4 puts it last
 * among events at the same time.
 */
using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Display
{
    public class DisplayEventTeamChange : DisplayEventBase
    {
        public override GameEnums.EventTypeFO Type => GameEnums.EventTypeFO.TeamChange;

        internal override int EventSort { get { return 4; } }

        public DisplayEventTeamChange(Domain.Events.TeamChangeFor evfor) : base(evfor)
        {
        }
    }
}
