/*
 * Game is aliased to the shot domain type, so both Construct arguments are shot games: one team's
 * and the other team's.
 */
using RENTELIO.Reports;
using RENTELIO.Statistics.SingleGame.Shots.Domain;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    using Game = RENTELIO.Statistics.SingleGame.Shots.Domain.Game;


    public interface IShotImageResolverFactory
    {
        IImageResolver Construct(Game domaingame, Game domaingameotherteam);
    }
}
