/*
 * Holds the email address and mobile number that GetSupportContactInfo returns for a tournament.
 */
using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.ClientService.Common
{
    [DataContract]
    public class SupportContactInfo
    {
        [DataMember]
        public string Email { get; set; }
        [DataMember]
        public string Mobile { get; set; }
    }
}
