using RENTELIO.Reports;
using RENTELIO.Statistics.SingleGame.Shots.Domain;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface IShotImageResolverFactory
    {
        /// <summary>
        /// Needs the shots of both teams to resolve shot images.
        /// </summary>
        IImageResolver Construct(Game domaingame, Game domaingameotherteam);
    }
}
