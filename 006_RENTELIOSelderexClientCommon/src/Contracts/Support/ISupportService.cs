/*
 * Lists district support users and returns the tournament's support contact info as a dictionary.
 */
using System.Collections.Generic;
using RENTELIO.Selderex.Client.Common.CommonTypes.Support;

namespace RENTELIO.Selderex.Client.Common.Contracts.Support
{
    public interface ISupportService
    {
        List<SupportUserLookup> GetDistrictSupportUsers();
        ContactInfo GetTournamentSupportContactInfo();
    }
}
