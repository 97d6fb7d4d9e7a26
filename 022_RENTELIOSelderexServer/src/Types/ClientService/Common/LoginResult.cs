/*
 * Returned by the login operations. It holds the user's id and name, access flags, support users
 * and a ConnectionContext.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.ClientService.Common
{
    [DataContract]
    public class LoginResult
    {
        [DataMember]
        public int UserId { get; set; }
        [DataMember]
        public string CommonName { get; set; }
        [DataMember]
        public bool HasOldSeasonAccess { get; set; }
        [DataMember]
        public bool IsSysAdmin { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so it is not sent over the wire and is false on the
        /// receiving side.
        /// </summary>
        public bool IsResultUser { get; set; }
        [DataMember]
        public bool CanAdminToolUpdatePublish { get; set; }
        [DataMember]
        public ConnectionContext Context { get; set; }
        [DataMember]
        public List<SupportUserLookup> SupportUsers { get; set; }
    }
}
