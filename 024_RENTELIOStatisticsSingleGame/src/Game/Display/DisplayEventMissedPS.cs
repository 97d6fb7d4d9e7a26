/*
 * Builds a display-list entry for a penalty shot that did not score, holding the shooter and the
 * goalkeeper of the opposite side, with the game situation shown as PS.
 */
using System;
using System.Collections.Generic;
using static RENTELIO.Base.Enums.GameEnums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.Game.Display
{
    public class DisplayEventMissedPS : DisplayEventBase
    {
        public override DisplayEventType Type => DisplayEventType.MissedPS;
        public Player Shooter { get; private set; }
        public Player Goalkeeper { get; private set; }

        public override string GameSituationDisplay => GameSituation.PS.ToString();
        /// <summary>
        /// Both lists are built anew on every read, so changing a returned list does not change the
        /// entry.
        /// </summary>
        public List<Player> PositivePart => new List<Player> { Shooter };
        public List<Player> NegativePart => new List<Player> { Goalkeeper };

        /// <summary>
        /// These require a non-null Shooter and Goalkeeper, as they are read with no null check.
        /// </summary>
        public override string PositivePartDisplay => Shooter.Jerseynumber.ToString();
        public override string NegativePartDisplay => Goalkeeper.Jerseynumber.ToString();

        public DisplayEventMissedPS(PenaltyShotFor ps) : base(ps.Team, ps)
        {
            EventName = DisplayEventType.MissedPS.ToEnumDescription();
            Shooter = ps.Shooter;
            Goalkeeper = ps.Opposite.Goalkeeper;
        }
    }
}
