/*
 * Lists seasons and returns all stored results for one season id; Clear is a separate call.
 */
using System.Collections.Generic;
using RENTELIO.Selderex.Types.Base;

namespace RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile
{
    public interface ILocalGameFilesSearchService
    {
        IList<IdName> Seasons { get; }
        void Clear();
        SearchResultStore All(int seasonid);
    }
}
