/*
 * Holds the filter passed to GetTournaments in the admin service.
 */
using System.Runtime.Serialization;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Server.Types.ClientService.AdminTool
{
    [DataContract]
    public class SearchCriteriaTournament
    {
        [DataMember]
        public int SeasonId { get; set; }
        /// <summary>
        /// Nullable, so the district filter can be left unset. SeasonId has no such option and
        /// defaults to 0.
        /// </summary>
        [DataMember]
        public int? DistrictId { get; set; }
        [DataMember]
        public bool ExcludeTest { get; set; }
    }
}
