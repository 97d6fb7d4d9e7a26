using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.ClientService.Common
{
    /// <summary>
    /// Season as listed by Seasons and GetAllSeasons.
    /// </summary>
    [DataContract]
    public class Season
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// True for the season the clients treat as the current one.
        /// </summary>
        [DataMember]
        public bool Current { get; set; }
    }
}
