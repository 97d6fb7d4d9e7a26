/*
 * Turns a goalkeeper-substitution event into a GKSubstitution in a team's substitution list, or
 * removes one. The constructor requires TeamId, Period and time unless the event is a delete. Run
 * builds the new substitution first. If the event edits another one, it removes that one from both
 * teams before adding. A delete event only removes the substitution named by DeleteId.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using Messages = RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
    internal class GKSubstEventParser : EventParserBase
    {
        public GKSubstEventParser(XElement element)
            : base(GameFileEvent.GKSubst, element)
        {
            // Delete events carry only DeleteId, so these checks apply to add and edit events
            // only.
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
                XElement gksub = this.Element.Element(XName.Get("Substitution"));

                Team t = game.Helper.GetTeamById(this.TeamId.Value);
                // Without InId the substitution keeps a null Goalie.
                int? gkid = gksub.ReadAIntNull("InId");

                GKSubstitution g = new GKSubstitution(t, this.Id, Period.Value, TimeInPeriod.Value, CreatedAt);
                g.EditEventId = this.EditId;
                g.IsaEventId = this.IsaEventId;
                g.IsaRevisionId = this.IsaRevisionId;
                // Single throws if the goalie id is not on this team's roster.
                g.Goalie = gkid.HasValue ? t.Players.Single(x => x.Id == gkid.Value) : null;
                g.CreatedAt = CreatedAt;

                // The edited substitution is removed before the new one is added, so the team
                // never holds both the old and the new version.
                if (this.EditId.HasValue)
                {
                    this.deleteSubstitution(game, this.EditId.Value);
                }

                t.Substitutions.Add(g);
            }
            else
            {
                // Delete Event
                this.deleteSubstitution(game, this.DeleteId.Value);
            }
        }

        /// <summary>
        /// The event id alone does not say which team holds the substitution, so both teams are
        /// asked to delete it.
        /// </summary>
        private void deleteSubstitution(Domain.Game game, int eventid)
        {
            game.HomeTeam.DeleteSubstitution(eventid);
            game.GuestTeam.DeleteSubstitution(eventid);
        }
    }
}
