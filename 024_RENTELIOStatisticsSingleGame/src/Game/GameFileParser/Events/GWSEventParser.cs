/*
 * Applies a GWS event's shot list to the game. Run starts from a clone of game.GWS, or from a new
 * GWS for the game's only GWS-type period. It applies the parsed shots in ascending Sort, with
 * deletes before adds at the same Sort, and assigns the result to game.GWS only after every shot
 * is applied, so a validation exception leaves game.GWS unassigned. addShot keeps shots numbered
 * 1..n without gaps: it appends n+1, edits an existing Sort without changing Scored, or deletes
 * only the last shot.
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
    internal class GWSEventParser : EventParserBase
    {
        public GWSEventParser(XElement element)
            : base(GameFileEvent.GWS, element)
        {
        }

        public override void Run(Domain.Game game)
        {
            // Create NewGWS or Clone existing one
            GWS gws = this.createOrCloneGWS(game, this.Id);

            // IsDelete true sorts before false, so at the same Sort a delete runs before an add,
            // e.g. delete 3 then add 3 replaces the last shot, and can change its Scored.
            foreach (ShotHelper sh in this.parseShot(this.Element)
                .OrderBy(x => x.Sort).ThenByDescending(x => x.IsDelete))
            {
                this.addShot(gws, sh);
            }

            game.GWS = gws;
        }

        private void addShot(GWS gws, ShotHelper sh)
        {
            // Max over nullable values gives null when there are no shots, so ls is 0 and the
            // first shot must have Sort 1.
            int? lastsort = gws.Shots.Max(x => (int?)x.Sort);
            int ls = lastsort.GetValueOrDefault();

            // With shots 1 to 4, only Sort 4 can be deleted; deleting Sort 2 throws.
            if (sh.IsDelete)
            {
                // Delete only, when its the last one.
                if (sh.Sort != ls)
                {
                    throw new Messages.ValidationException("Mismatch in GWS-Sort-Delete");
                }
                else
                {
                    gws.Shots.RemoveWhere(x => x.Sort == sh.Sort);
                }
            }
            else
            {
                int teamid = sh.Element.ReadAInt("TeamId");
                int shooterid = sh.Element.ReadAInt("ShooterId");
                int gkid = sh.Element.ReadAInt("GKId");

                GWSShot shot = new GWSShot(sh.Sort);
                shot.IsaEventId = sh.IsaEventId;
                shot.IsaRevisionId = sh.IsaRevisionId;

                // Opponent is Determined HERE!
                shot.Team = gws.Game.Helper.GetTeamById(teamid);
                shot.Shooter = shot.Team.Players.Single(x => x.Id == shooterid);
                // The goalie is looked up on the opponent of the shooter's team, and Single throws
                // if either id is not on the expected roster.
                shot.Goalie = shot.Team.Opponent.Players.Single(x => x.Id == gkid);
                // A missing Scored attribute counts as not scored.
                shot.Scored = sh.Element.ReadABoolNull("Scored").GetValueOrDefault();

                // With ls 3, Sort 4 is appended, Sort 1 to 3 replace an existing shot, and Sort 5
                // or more throws.
                if (shot.Sort == ls + 1)
                {
                    gws.Shots.Add(shot);
                }
                else if (ls != 0 && shot.Sort <= ls)
                {
                    // Adding not the last - just Edit
                    bool orgscored = gws.Shots.Single(x => x.Sort == shot.Sort).Scored;
                    // Because this also covers Sort equal to ls, Scored can change only through a
                    // delete followed by a re-add at the same Sort.
                    if (orgscored != shot.Scored)
                    {
                        throw new Messages.ValidationException("Scored cannot be changed for shot that is not last");
                    }

                    // The existing shot with this Sort is removed first, so the set holds one shot
                    // per Sort.
                    gws.Shots.RemoveWhere(x => x.Sort == shot.Sort);
                    gws.Shots.Add(shot);
                }
                else
                {
                    throw new Messages.ValidationException("Mismatch in GWS-Sort-AddEdit");
                }
            }
        }

        private GWS createOrCloneGWS(Domain.Game game, int evid)
        {
            if (game.GWS != null)
            {
                return game.GWS.Clone();
            }
            else
            {
                // Find the GWS Period. There can be only one per Game
                Period p = game.Periods.SingleOrDefault(x => x.Type == GameEnums.PeriodType.GWS);

                // Zero GWS periods throw here, and more than one makes SingleOrDefault throw
                // above.
                if (p == null)
                {
                    throw new Messages.ValidationException("No GWS Period Exists!");
                }
                else
                {
                    return new GWS(game, evid, p.Number, 0, this.CreatedAt);
                }
            }
        }

        private List<ShotHelper> parseShot(XElement e)
        {
            List<ShotHelper> s = new List<ShotHelper>();
            foreach (XElement xshot in e.Elements(XName.Get("GWS")))
            {
                // IsaEventId and IsaRevisionId are read from the event element, not the shot, so
                // all shots of one event share them.
                s.Add(new ShotHelper
                {
                    Sort = xshot.ReadAInt("Sort"),
                    IsDelete = xshot.ReadABoolNull("Delete").GetValueOrDefault(),
                    IsaEventId = e.ReadAIntNull("IsaEventId"),
                    IsaRevisionId = e.ReadAIntNull("IsaRevisionId"),
                    Element = xshot
                });
            }

            return s;
        }

        /// <summary>
        /// Holds the parsed Sort and delete flag with the raw shot element, whose remaining
        /// attributes are read in addShot and only for add or edit.
        /// </summary>
        private class ShotHelper
        {
            public int Sort { get; internal set; }
            public bool IsDelete { get; internal set; }
            public int? IsaEventId { get; set; }
            public int? IsaRevisionId { get; set; }
            public XElement Element { get; internal set; }
        }
    }
}
