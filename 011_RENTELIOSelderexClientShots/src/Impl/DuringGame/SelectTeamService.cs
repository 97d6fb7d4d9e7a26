/*
 * Works out which team is which and which side each team holds in each period, using the period
 * data in the local game file. For a guest client, it can also read the home client's shot file.
 * Side lookups go through the private GetSide, which finds the period by number and returns its
 * home or guest side. GetTeam and the client team properties turn home or guest into translated
 * Team objects. SetHomeTeamSide writes a changed side through the game file writer and then raises
 * TeamSidesChangedEvent.
 */
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Types;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using Team = RENTELIO.Selderex.Client.Common.CommonTypes.Team;

namespace RENTELIO.Selderex.Client.Shots.Impl.DuringGame
{
    public class SelectTeamService : ShotImplementationBase, ISelectTeamService
    {
        public SelectTeamService()
        {
        }

        protected override void performInit() { }

        /// <summary>
        /// The period is found with SingleOrDefault, so a number that matches two periods throws. A
        /// number that matches none leaves p null, and reading its side then throws, so callers
        /// must pass an existing period.
        /// </summary>
        private TeamEnums.Side GetSide(bool isHome, int periodnumber)
        {
            Statistics.SingleGame.Shots.Domain.Period p = this.LocalGameFile.Game.Periods.SingleOrDefault(x => x.Number == periodnumber);

            if (isHome) return p.HomeSide;

            return p.GuestSide;
        }

        public bool IsHomeClient
        {
            get
            {
                return this.LocalGameFile.Game.IsHomeClient;
            }
        }

        public bool IsGuestClient
        {
            get
            {
                return this.LocalGameFile.Game.IsGuestClient;
            }
        }

        public TeamEnums.Side? HomeClientHomeTeamSide(int periodnumber)
        {
            if (IsHomeClient)
            {
                // Checking Any first makes a missing period return null here instead of throwing
                // inside GetSide.
                if (this.LocalGameFile.Game.Periods.Any(x => x.Number == periodnumber))
                    return HomeTeamSide(periodnumber);
            }
            else
            {
                // A guest client reads the side from the home client's shot file held by
                // _InfoClient. If that file or the period is absent, the result is null.
                if (this._InfoClient.ShotFileHome != null)
                {
                    Statistics.SingleGame.Shots.Domain.Period p = this._InfoClient.ShotFileHome.Game.Periods.SingleOrDefault(x => x.Number == periodnumber);

                    if (p != null)
                        return p.HomeSide;
                }


            }

            return null;
        }

        public Team GetTeam(GameEnums.HomeGuest type)
        {
            switch (type)
            {
                case GameEnums.HomeGuest.Home:
                    return this.LocalGameFile.Game.HomeTeam.Translate();
                default:
                    return this.LocalGameFile.Game.GuestTeam.Translate();
            }
        }

        /// <summary>
        /// Any side other than the home team's side in that period yields the guest team. For
        /// example, if home holds Left in period 2, passing Right returns the guest team.
        /// </summary>
        public Team GetTeam(TeamEnums.Side Side, int periodnumber)

        {
            if (Side == HomeTeamSide(periodnumber))
            {
                return this.LocalGameFile.Game.HomeTeam.Translate();
            }
            else
            {
                return this.LocalGameFile.Game.GuestTeam.Translate();

            }
        }

        public Team ClientTeam
        {
            get
            {
                if (IsHomeClient)
                {
                    return GetTeam(GameEnums.HomeGuest.Home);
                }
                else
                {
                    return GetTeam(GameEnums.HomeGuest.Guest);
                }

            }
        }

        public Team OtherClientTeam
        {
            get
            {
                if (IsGuestClient)
                {
                    return GetTeam(GameEnums.HomeGuest.Home);
                }
                else
                {
                    return GetTeam(GameEnums.HomeGuest.Guest);
                }
            }
        }

        public TeamEnums.Side HomeTeamSide(int periodnumber)
        {
            return GetSide(true, periodnumber);
        }

        public TeamEnums.Side GetSide(Team team, int periodnumber)
        {
            return GetSide(team.IsHome, periodnumber);
        }

        public void SetHomeTeamSide(Common.CommonTypes.Period period, TeamEnums.Side Side, TeamEnums.SideOrigin origin)
        {
            // Only a real change writes a period event, so setting the current side again adds
            // nothing to the file.
            if (HomeTeamSide(period.Number) != Side)
            {
                LocalGameFileWriter.WritePeriodEvent(period, Side, origin);
            }

            // The event fires on every call, even when nothing was written.
            this.FireEvent(new TeamSidesChangedEvent());
        }

    }
}
