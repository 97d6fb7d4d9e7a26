/*
 * Builds the image set for a game. Construct renders one rink PNG per period of the first game,
 * mixing in the other team's draw events, then one goal PNG per goal of the client team in each
 * game. Every PNG's bytes go into the injected IImageResolver under lower-cased keys: period_<n>
 * for rinks and goal_<team type>_<event id> for goals. The resolver given to the constructor is
 * the one returned, so a second Construct call writes into the same resolver.
 */
using System.Linq;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.ImageCreator;
using RENTELIO.Reports;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using RENTELIO.Statistics.SingleGame.Shots.Domain.Actions;
using RENTELIO.Statistics.SingleGame.Shots.Domain.Helpers;

namespace RENTELIO.Selderex.Client.Common.Impl.ImageCreator
{
    using Game = RENTELIO.Statistics.SingleGame.Shots.Domain.Game;


    class ShotImageResolverFactory : IShotImageResolverFactory
    {
        IRinkImageCreator _RinkCreator;
        IGKImageCreator _GKCreator;

        IImageResolver _ImageResolver;

        /// <summary>
        /// Nested Factory
        /// </summary>
        public ShotImageResolverFactory(IRinkImageCreator rc, IGKImageCreator gkc, IImageResolver ir)
        {          
            _GKCreator = gkc;
            _RinkCreator = rc;
            _ImageResolver = ir;
        }

        void createGoalImages(Game game)
        {
            // Only the client side's goal events are drawn: IsHomeClient picks the home team,
            // otherwise the guest team.
            var team = game.IsHomeClient ? game.HomeTeam : game.GuestTeam;

            foreach (var goalinfo in team.Helper.Event.GoalInfoList())
            {
                // The goalkeeper is taken from the team opposite the goal. Without one, the keeper
                // image is skipped and handedness is None.
                var goalkeeper = goalinfo.Goal.Opposite.GoalKeeperOrNull;

                // The keeper is drawn only if the setup's GoalKeeperPositions.Use flag is also on;
                // the goal and the puck are drawn either way.
                var gkdto = new GKImageDTO(goalkeeper != null ? goalkeeper.Handed : RENTELIO.Base.Enums.PlayerEnums.Handed.None)
                {
                    PuckPosition = goalinfo.Goal.PuckPosition.Translate(),
                    GKPosition = goalinfo.Goal.GKPosition.Translate(goalinfo.Goal),
                    GKVisible = goalkeeper != null && game.Setup.GoalKeeperPositions.Use
                };
                var pngstream = _GKCreator.CreateImage(gkdto);
                // The key is lower-cased before storing, so if TeamType prints as Home, event id
                // 42 becomes goal_home_42.
                string id = $"Goal_{team.TeamType.ToString()}_{goalinfo.Goal.EventId}";
                _ImageResolver.Put(id.ToLower(),pngstream.ToArray());
            }
        }

        /// <summary>
        /// The flags are only ever OR-ed to true and never cleared, so two calls combine both
        /// games' answers. A null game, or a period that is not overtime, leaves them unchanged. In
        /// overtime, home mirrors when the client is home and its side is not Right, and guest
        /// mirrors when the client is guest and its side is not Left. SingleOrDefault throws if two
        /// periods share the number.
        /// </summary>
        void setShouldMirror(Game shotgame, int periodno, ref bool mirrorhome, ref bool mirrorguest)
        {
            if (shotgame == null)
            {
                return;
            }

            var shotperiod = shotgame.Periods.SingleOrDefault(x => x.Number == periodno);

            if (shotperiod != null && shotperiod.Type == Base.Enums.GameEnums.PeriodType.OT)
            {
                mirrorhome = mirrorhome | (shotgame.IsHomeClient && shotperiod.HomeSide != Base.Enums.TeamEnums.Side.Right);
                mirrorguest = mirrorguest | (shotgame.IsGuestClient && shotperiod.GuestSide != Base.Enums.TeamEnums.Side.Left);
            }
        }

        void createRinkImage(Game myshotgame, Game othershotgame, int period)
        {
            //Mirror is ok, but we need to take care of Periods
            bool mirrorhome = false;
            bool mirrorguest = false;

            // Both games are checked before any draw list is chosen, so a flag set by the other
            // game also applies to this one.
            setShouldMirror(myshotgame, period, ref mirrorhome, ref mirrorguest);
            setShouldMirror(othershotgame, period, ref mirrorhome, ref mirrorguest);

            var drawlist = new System.Collections.Generic.List<DrawEvent>();

            // & binds tighter than ||, so this reads as (home client and mirrorhome) or (guest
            // client and mirrorguest).
            if (myshotgame.IsHomeClient & mirrorhome || myshotgame.IsGuestClient & mirrorguest)
            {               
                drawlist = myshotgame.DrawListMirrored.Select(x => x.Translate()).ToList();
            }else
            {
                drawlist = myshotgame.DrawList.Select(x => x.Translate()).ToList();
            }


            // The other game is optional, but myshotgame must not be null because it is used
            // above.
            if (othershotgame != null)
            {
                if (othershotgame.IsHomeClient & mirrorhome || othershotgame.IsGuestClient & mirrorguest)
                {
                    drawlist.AddRange(othershotgame.DrawListMirrored.Select(x => x.Translate()).ToList());
                }
                else
                {
                    drawlist.AddRange(othershotgame.DrawList.Select(x => x.Translate()).ToList());
                }
            }

            // Events from both games are kept only for this period; for example, period 3 is
            // stored under period_3.
            drawlist = drawlist.Where(x => x.PeriodNumber == period).ToList();

            // The rink is rendered at 1300 by 650, using the same mirror flags that chose the draw
            // lists.
            var img = _RinkCreator.CreateImage(drawlist, 1300, 650, mirrorhome, mirrorguest);

            string id = $"Period_{period}";
            _ImageResolver.Put(id.ToLower(), img.ToArray());
        }

        public IImageResolver Construct(Game domaingame, Game domaingameotherteam)
        {
            //create fields foreach period
            var periods = domaingame.Periods.OrderBy(x => x.Number);

            foreach (var period in periods)
            {
                createRinkImage(domaingame, domaingameotherteam, period.Number);
            }

            //build goal as well
            createGoalImages(domaingame);

            // The other team's goals are added only when that game is given.
            if (domaingameotherteam != null)
            {
                createGoalImages(domaingameotherteam);
            }

            return _ImageResolver;
        }

    }
}
