/*
 * Game header sent to web clients: period state, team names, score, tournament team group ids and
 * the period setup. PeriodSetup groups a Regular block, which holds a period Count and Length, and
 * an OT block that adds an Allow flag.
 */
using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.WebClientService.Game
{
    [DataContract]
    public class GameInformation
    {
        /// <summary>
        /// The constructor only creates the PeriodSetup shell, and its Regular and OT stay null.
        /// The DataContractSerializer does not run constructors when deserializing, so a received
        /// instance has a PeriodSetup only if the payload carried one.
        /// </summary>
        public GameInformation()
        {
            PeriodSetup = new PeriodSetup();
        }

        [DataMember]
        public int? CurrentPeriodNumber { get; set; }

        [DataMember]
        public string CurrentPeriodDisplay { get; set; }
        
        [DataMember]
        public int? TimeInPeriod { get; set; }
        
        [DataMember]
        public string HomeTeamName { get; set; }
        
        [DataMember]
        public string GuestTeamName { get; set; }
        
        [DataMember]
        public string HomeTeamShortName { get; set; }
        
        [DataMember]
        public string GuestTeamShortName { get; set; }

        [DataMember]
        public int HomeGoals { get; set; }
        
        [DataMember]
        public int GuestGoals { get; set; }
        
        [DataMember]
        public string PeriodResultDisplay { get; set; }

        [DataMember]
        public int HomeTournamentTeamGroupId { get; set; }

        [DataMember]
        public int GuestTournamentTeamGroupId { get; set; }

        [DataMember]
        public string TournamentGroupShortName { get; set; }

        [DataMember]
        public PeriodSetup PeriodSetup { get; set; }

        [DataMember]
        public bool ShotsOnly { get; set; }
    }

    [DataContract]
    public class PeriodSetup
    {
        [DataMember]
        public Regular Regular { get; set; }

        [DataMember]
        public OT OT { get; set; }
    }

    [DataContract]
    public class Regular
    {
        [DataMember]
        public int Count { get; set; }

        [DataMember]
        public int Length { get; set; }
    }

    /// <summary>
    /// Inheriting from Regular gives OT the same Count and Length members.
    /// </summary>
    [DataContract]
    public class OT : Regular
    {
        [DataMember]
        public bool Allow { get; set; }
    }
}
