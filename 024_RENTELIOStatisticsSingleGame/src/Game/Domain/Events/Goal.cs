/*
 * Shared base for both sides of a goal, registered as a Goal team event, holding the game
 * situation and flags; IsPS and IsGWS only test that situation.
 */
using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Events
{
    public abstract class Goal : EventBaseTeam
    {
        public RENTELIO.Base.Enums.GameEnums.GameSituation GameSituation { get; internal set; }
        public bool IsENG { get; internal set; }
        public bool IsAwarded { get; internal set; }
        public bool IsDelayedPenalty { get; internal set; }

        public bool IsPS => this.GameSituation == GameEnums.GameSituation.PS;
        public bool IsGWS => this.GameSituation == GameEnums.GameSituation.GWS;

        public Goal(Team team, int evid, int period, int time, DateTime? createdAt) : base(team, evid, period, time, GameFileEvent.Goal, createdAt) { }
    }
}
