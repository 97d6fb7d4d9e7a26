/*
 * Answers team and side questions for each period from the home side stored on that period; the
 * guest side is always derived as the other side. Teams are translated from the shared local game
 * file on every access. Setting the home side writes a period event only when the side actually
 * changes, and always announces that the team sides changed.
 */
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using Period = RENTELIO.Statistics.SingleGame.FaceOff.Domain.Period;
using Team = RENTELIO.Selderex.Client.Common.CommonTypes.Team;

namespace RENTELIO.Selderex.Client.FaceOff.Impl.DuringGame
{
    internal class TeamService : FaceOffImplementationBase, ITeamService
    {
        #region base members

        public override void performInit()
        {
        }

        #endregion

        public Team HomeTeam => this.LocalGameFile.Game.HomeTeam.Translate();
        public Team GuestTeam => this.LocalGameFile.Game.GuestTeam.Translate();

        /// <summary>
        /// Only the home side is stored on a period, and every other side lookup in this class
        /// derives from it. Duplicate period numbers make SingleOrDefault throw.
        /// </summary>
        public TeamEnums.Side HomeTeamSide(int periodnumber)
        {
            Period p = this.LocalGameFile.Game.Periods.SingleOrDefault(x => x.Number == periodnumber);
            return p.HomeSide;
        }

        public TeamEnums.Side GuestTeamSide(int periodnumber)
        {
            TeamEnums.Side hs = HomeTeamSide(periodnumber);
            return TeamEnums.OtherSide(hs);
        }

        /// <summary>
        /// A team on the Left side attacks toward the Right zone, and any other side maps to Left.
        /// </summary>
        public GameEnums.Zone GetOppositeZoneOfTeam(GameEnums.HomeGuest t, int perno)
        {
            TeamEnums.Side s = GetSide(t, perno);
            if (s == TeamEnums.Side.Left)
                return GameEnums.Zone.Right;
            return GameEnums.Zone.Left;
        }

        public Team GetTeam(GameEnums.HomeGuest type)
        {
            if (type == GameEnums.HomeGuest.Guest)
                return GuestTeam;
            return HomeTeam;
        }

        /// <summary>
        /// The team whose stored side matches is the home team; any other side yields the guest
        /// team.
        /// </summary>
        public Team GetTeam(TeamEnums.Side side, int periodnumber)
        {
            Period p = this.LocalGameFile.Game.Periods.SingleOrDefault(x => x.Number == periodnumber);
            if (p.HomeSide == side)
                return HomeTeam;
            return GuestTeam;
        }

        public TeamEnums.Side GetSide(Team team, int periodnumber)
        {
            if (!team.IsHome)
                return GuestTeamSide(periodnumber);
            return HomeTeamSide(periodnumber);
        }

        public TeamEnums.Side GetSide(GameEnums.HomeGuest type, int periodnumber)
        {
            if (type == GameEnums.HomeGuest.Guest)
                return GuestTeamSide(periodnumber);
            return HomeTeamSide(periodnumber);
        }

        /// <summary>
        /// Same rule as GetTeam by side, returning the home or guest flag instead of the team.
        /// </summary>
        public GameEnums.HomeGuest GetTeamType(TeamEnums.Side s, int periodnumber)
        {
            Period p = this.LocalGameFile.Game.Periods.SingleOrDefault(x => x.Number == periodnumber);
            if (p.HomeSide != s)
                return GameEnums.HomeGuest.Guest;

            return GameEnums.HomeGuest.Home;
        }

        /// <summary>
        /// Example: if the home team is already on Left and Left is requested, nothing is written,
        /// but TeamSidesChangedEvent still fires.
        /// </summary>
        public void SetHomeTeamSide(RENTELIO.Selderex.Client.Common.CommonTypes.Period period, TeamEnums.Side side, TeamEnums.SideOrigin origin)
        {
            if (HomeTeamSide(period.Number) != side)
            {
                LocalGameFileWriter.WritePeriodEvent(period, side, origin);
            }
            this.FireEvent(new TeamSidesChangedEvent());
        }
    }
}
