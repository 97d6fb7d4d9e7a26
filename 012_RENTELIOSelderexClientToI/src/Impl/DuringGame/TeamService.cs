/*
 * Serves the loaded game's home and guest teams as client types and records which side the home
 * team plays on in each period. Each team is translated on first access and cached, so later calls
 * return that same instance.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.ToI.Events;

namespace RENTELIO.Selderex.Client.ToI.Impl.DuringGame
{
    internal class TeamService : ClientBase, ITeamService
    {
        private Team _HomeTeam;
        private Team _GuestTeam;

        public Team HomeTeam
        {
            get
            {
                if (_HomeTeam == null)
                {
                    _HomeTeam = LocalGameFile.Game.HomeTeam.Translate();
                }
                return _HomeTeam;
            }
        }

        public Team GuestTeam
        {
            get
            {
                if (_GuestTeam == null)
                {
                    _GuestTeam = LocalGameFile.Game.GuestTeam.Translate();
                }
                return _GuestTeam;
            }
        }

        /// <summary>
        /// Any value other than Home returns the guest team.
        /// </summary>
        public Team GetTeam(GameEnums.HomeGuest type)
        {
            if (type == GameEnums.HomeGuest.Home)
            {
                return HomeTeam;
            }
            else
            {
                return GuestTeam;
            }
        }

        public void SetHomeTeamSide(int periodNo, TeamEnums.Side side, TeamEnums.SideOrigin origin)
        {
            var p = LocalGameFile.Game.Helper.Period.GetPeriod(periodNo);
            // A period event is written only when the side actually changes, but
            // TeamSidesChangedEvent is published either way.
            if (p.HomeSide != side)
            {
                LocalGameFileWriter.WritePeriodEvent(p.Translate(), side, origin);
            }
            FireEvent(new TeamSidesChangedEvent());
        }
    }
}
