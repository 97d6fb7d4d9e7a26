/*
 * Forwards statistics export requests to IStatisticsClientService through the base Call, returning
 * only the byte-array Value. It uses a longer send timeout than the base provides.
 */
using System;
using RENTELIO.Selderex.Server.Contracts.StatisticsService;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.ClientService.Common;

namespace RENTELIO.Selderex.Proxy.Impl
{
    internal class StatisticsClientProxy : ProxyBase<IStatisticsClientService, IProxyConfiguration>, Contracts.IStatisticsClientProxy
    {
        /// <summary>
        /// Overrides the base send timeout with ten minutes. The expression body builds a new
        /// TimeSpan on each read.
        /// </summary>
        protected override TimeSpan SendTimeout => new TimeSpan(0, 10, 0);

        protected override string Path()
        {
            return "/StatisticsClient";
        }

        public byte[] GetTournamentStatisticsXML( ConnectionContext context, GameSearchCriteria sc )
        {
            return Call( x => x.GetTournamentStatisticsXML( context, sc ) ).Value;
        }

        /// <summary>
        /// Same pattern as GetTournamentStatisticsXML, with the same search criteria passed
        /// through.
        /// </summary>
        public byte[] GetOverviewXML( ConnectionContext context, GameSearchCriteria sc )
        {
            return this.Call( x => x.GetOverviewXML( context, sc ) ).Value;
        }

        public byte[] GetAnalysisReport( ConnectionContext context, int groupId )
        {
            return this.Call( x => x.GetAnalysisReport( context, groupId ) ).Value;
        }
    }
}
