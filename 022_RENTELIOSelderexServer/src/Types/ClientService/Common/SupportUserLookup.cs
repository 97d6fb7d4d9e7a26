/*
 * One entry of LoginResult.SupportUsers, giving a user's id, first and last name, and mail
 * address.
 */
using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.ClientService.Common
{
    [DataContract]
    public class SupportUserLookup
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Firstname { get; set; }
        [DataMember]
        public string Lastname { get; set; }
        [DataMember]
        public string Mail { get; set; }
    }
}
