/*
 * Returns all stored users, adds one at a time, and saves on an explicit call.
 */
using System.Collections.Generic;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface ICachedUserStore
    {
        IList<SELDEREXUser> GetAll();
        void Add(SELDEREXUser user);
        void Save();
    }
}
