/*
 * Holds a user account with id, login name, password, common name, four permission flags and a
 * list of support users; every property can be set from anywhere.
 */
using System.Collections.Generic;
using RENTELIO.Selderex.Client.Common.CommonTypes.Support;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public class ServerUser
    {
        public int UserId { get; set; }
        public string LoginName { get; set; }
        public string Password { get; set; }
        public string CommonName { get; set; }
        public bool HasOldSeasonAccess { get; set; }
        public bool HasTemplateOrGroupAccess { get; set; }
        public bool CanUpdatePublishGames { get; set; }
        public bool IsSysAdmin { get; set; }
        public List<SupportUserLookup> SupportUsers { get; set; }
    }
}
