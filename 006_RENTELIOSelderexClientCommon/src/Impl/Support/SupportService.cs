/*
 * Support lookups: district support users come from the current login's user, and the tournament
 * contact is a new empty ContactInfo.
 */
using System;
using System.Collections.Generic;
using RENTELIO.Selderex.Client.Common.CommonTypes.Support;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.Support;

namespace RENTELIO.Selderex.Client.Common.Impl.Support
{
    class SupportService : ServiceLayerBase, ISupportService
    {
        /// <summary>
        /// Unity can supply Func&lt;T&gt; as a factory, so each call to GetDistrictSupportUsers
        /// resolves the login context anew.
        /// </summary>
        public SupportService( Func<ILoginContext> loginContext, IServerConnection serverConnection )
        {
            _fLoginContext = loginContext;
            _ServerConnection = serverConnection;
        }

        public List<SupportUserLookup> GetDistrictSupportUsers()
        {
            return _fLoginContext().User.SupportUsers;
        }

        public ContactInfo GetTournamentSupportContactInfo()
        {
            return new ContactInfo();
        }

        private Func<ILoginContext> _fLoginContext;
        private IServerConnection _ServerConnection;
        private ContactInfo _SupportContactInfo;
    }
}
