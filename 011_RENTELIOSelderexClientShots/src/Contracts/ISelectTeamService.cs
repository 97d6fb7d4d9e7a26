using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.Shots.Contracts
{
    using RENTELIO.Selderex.Client.Common.CommonTypes;

    public interface ISelectTeamService
    {
        /// <summary>
        /// Gets the ClientTeam (The team shots should report to)
        /// </summary>
        Team ClientTeam { get; }

        /// <summary>
        /// Gets the other ClientTeam (The team this selected team is playing against)
        /// </summary>
        Team OtherClientTeam { get; }

        /// <summary>
        /// At most one of IsHomeClient and IsGuestClient is expected to be true.
        /// </summary>
        bool IsHomeClient { get; }

        bool IsGuestClient { get; }

        /// <summary>
        /// Nullable, unlike HomeTeamSide, so it can report a side that has not been set.
        /// </summary>
        TeamEnums.Side? HomeClientHomeTeamSide(int periodnumber);

        /// <summary>
        /// It is mandatory to set the HomeTeamSide in 1. period. 
        /// This method returns the HomeTeamSide for the specified period
        /// </summary>
        /// <param name="periodnumber"></param>
        /// <returns></returns>
        TeamEnums.Side HomeTeamSide(int periodnumber);

        /// <summary>
        /// Returns the Team connected to existing Guid. If no match the team representing Side for the specified period is returned.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        Team GetTeam(GameEnums.HomeGuest type);

        /// <summary>
        /// Returns a team based on Side
        /// </summary>
        /// <param name="Side"></param>
        /// <param name="periodnumber"></param>
        /// <returns></returns>
        Team GetTeam(TeamEnums.Side Side, int periodnumber);

        /// <summary>
        /// The side depends on the period because teams switch ends between periods.
        /// </summary>
        TeamEnums.Side GetSide(Team team, int periodnumber);

        /// <summary>
        /// The origin is kept along with the side, matching WritePeriodEvent.
        /// </summary>
        void SetHomeTeamSide(Period period, TeamEnums.Side Side, TeamEnums.SideOrigin origin);
    }
}
