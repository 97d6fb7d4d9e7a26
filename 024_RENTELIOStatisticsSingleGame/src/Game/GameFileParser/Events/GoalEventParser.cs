/*
 * Turns goal events into a linked pair: a GoalFor on the scoring team and a GoalAgainst on its
 * opponent. Both share period, time, situation and flags and point at each other through Opposite.
 * For an edit, the pair keeps the edited event's id, the old pair is removed from both teams, and
 * then the new pair is added. A delete removes by DeleteId from both teams. Players are resolved
 * from the team rosters with Single, so an unknown id throws. The constructor requires TeamId,
 * Period and time for non-delete events.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using Messages = RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
    internal class GoalEventParser : EventParserBase
    {
        public GoalEventParser(XElement element)
            : base(GameFileEvent.Goal, element)
        {
            if (!this.DeleteId.HasValue)
            {
                if (!this.TeamId.HasValue)
                {
                    throw new Messages.ValidationException("TeamId missing - Goal");
                }
                if (!this.Period.HasValue)
                {
                    throw new Messages.ValidationException("Period missing - Goal");
                }

                if (!this.TimeInPeriod.HasValue)
                {
                    throw new Messages.ValidationException("Time missing - Goal");
                }
            }
        }

        public override void Run(Domain.Game game)
        {
            if (!this.DeleteId.HasValue)
            {
                XElement goalelement = this.Element.Element(XName.Get("Goal"));

                // An edit takes the id of the goal it edits, so both records keep that goal's id
                // and not the edit event's own Id.
                int actualid = this.EditId.HasValue ? this.EditId.Value : this.Id;
                Team t = game.Helper.GetTeamById(this.TeamId.Value);
                GameEnums.GameSituation gs = goalelement.ReadAEnum<GameEnums.GameSituation>("GameSituation");
                int scorerid = goalelement.ReadAInt("Scorer");
                // Absent IsENG, IsAwarded or IsDelayedPenalty attributes count as false.
                bool eng = goalelement.ReadABoolNull("IsENG").GetValueOrDefault();
                bool awarded = goalelement.ReadABoolNull("IsAwarded").GetValueOrDefault();
                bool isdelayedpenalty = goalelement.ReadABoolNull("IsDelayedPenalty").GetValueOrDefault();

                // goal for
                GoalFor gf = new GoalFor(t, actualid, Period.Value, TimeInPeriod.Value, CreatedAt);
                gf.EditEventId = EditId;
                gf.IsaEventId = IsaEventId;
                gf.IsaRevisionId = IsaRevisionId;
                gf.GameSituation = gs;
                gf.IsENG = eng;
                gf.IsAwarded = awarded;
                gf.IsDelayedPenalty = isdelayedpenalty;
                gf.Scorer = t.Players.Single(x => x.Id == scorerid);
                // If the assist attribute reads as null, no int Id equals it and the assist stays
                // null; an id not on the roster also gives null instead of throwing.
                gf.Assist1 = t.Players.SingleOrDefault(x => x.Id == goalelement.ReadAIntNull("Assist1"));
                gf.Assist2 = t.Players.SingleOrDefault(x => x.Id == goalelement.ReadAIntNull("Assist2"));

                // Positive players come from the scoring team's roster, while Negative ones below
                // come from the opponent's.
                this.getPart(goalelement.Element(XName.Get("Positive")), t).ForEach(x => gf.Positive.Add(x));

                GoalAgainst ga = new GoalAgainst(t.Opponent, actualid, Period.Value, TimeInPeriod.Value, CreatedAt);
                ga.EditEventId = EditId;
                ga.IsaEventId = IsaEventId;
                ga.IsaRevisionId = IsaRevisionId;
                ga.GameSituation = gs;
                ga.IsENG = eng;
                ga.IsAwarded = awarded;
                ga.IsDelayedPenalty = isdelayedpenalty;

                // For an empty-net goal the OpponentGoalie attribute is not read and Goalkeeper is
                // left unset.
                if (!eng)
                {
                    ga.Goalkeeper = t.Opponent.Players.Single(x => x.Id == goalelement.ReadAInt("OpponentGoalie"));
                }

                this.getPart(goalelement.Element(XName.Get("Negative")), t.Opponent).ForEach(x => ga.Negative.Add(x));

                gf.Opposite = ga;
                ga.Opposite = gf;

                // The old pair is deleted only after the new pair is fully built, so a lookup
                // failure above leaves the old goal in place.
                if (this.EditId.HasValue)
                {
                    this.deleteGoal(game, this.EditId.Value);
                }

                gf.Team.GoalFor.Add(gf);
                ga.Team.GoalAgainst.Add(ga);
            }
            else
            {
                // Delete Event
                this.deleteGoal(game, this.DeleteId.Value);
            }
        }

        private void deleteGoal(Domain.Game game, int eventid)
        {
            game.HomeTeam.DeleteGoal(eventid);
            game.GuestTeam.DeleteGoal(eventid);
        }

        /// <summary>
        /// Reads the player ids in slots P1 to P6 in order and skips empty slots; a missing element
        /// gives an empty list.
        /// </summary>
        private List<Player> getPart(XElement e, Team team)
        {
            List<Player> r = new List<Player>();

            if (e == null)
            {
                return r;
            }

            foreach (string s in new string[] { "P1", "P2", "P3", "P4", "P5", "P6" })
            {
                int? pid = e.ReadAIntNull(s);
                if (pid != null)
                {
                    r.Add(team.Players.Single(x => x.Id == pid.Value));
                }
            }

            return r;
        }
    }
}
