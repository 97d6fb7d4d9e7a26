/*
 * Converts server-side support types into client types. A support user lookup is copied field by
 * field into the client SupportUserLookup. Contact info becomes a dictionary keyed by contact
 * type, holding only the values for which HasValue is true, so a contact with neither email nor
 * mobile yields an empty ContactInfo, not null.
 */
using System;
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Server.Types.ClientService.Common;

namespace RENTELIO.Selderex.Client.Common.CommonTypes.Support
{
    internal static class SupportUserExtensions
    {
        internal static SupportUserLookup Translate(this RENTELIO.Selderex.Server.Types.ClientService.Common.SupportUserLookup su)
        {
            return new SupportUserLookup() { Id = su.Id, Firstname = su.Firstname, Lastname = su.Lastname, Mail = su.Mail };
        }
        internal static ContactInfo Translate(this SupportContactInfo su)
        {
            var res = new ContactInfo();

            // Mobile is stored under the Phone key; each key is set at most once, so no duplicate
            // can occur.
            if (su.Email.HasValue())
                res[ContactInfoEnums.Type.EMail] = su.Email;
            if (su.Mobile.HasValue())
                res[ContactInfoEnums.Type.Phone] = su.Mobile;

            return res;
        }
    }


    public class SupportUserLookup
    {
        public int Id { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Mail { get; set; }
    }

    public class ContactInfo : Dictionary<ContactInfoEnums.Type, string> { }
}
