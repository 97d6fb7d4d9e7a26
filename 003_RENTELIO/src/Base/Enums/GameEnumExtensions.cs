/*
 * Collapses a detailed game situation into its broader situation type, folding the numbered PP and
 * SH variants into one PP or SH value.
 */
using System;

namespace RENTELIO.Base.Enums
{
    public static class GameEnumExtensions
    {
        public static GameEnums.GameSituationType ToGameSituationType(this GameEnums.GameSituation e)
        {
            switch (e)
            {
                case GameEnums.GameSituation.EQ:
                    return GameEnums.GameSituationType.EQ;
                case GameEnums.GameSituation.PP1:
                case GameEnums.GameSituation.PP2:
                    return GameEnums.GameSituationType.PP;
                case GameEnums.GameSituation.SH1:
                case GameEnums.GameSituation.SH2:
                    return GameEnums.GameSituationType.SH;
                case GameEnums.GameSituation.PS:
                    return GameEnums.GameSituationType.PS;
                case GameEnums.GameSituation.GWS:
                    return GameEnums.GameSituationType.GWS;
                // IceEmpty and any unnamed value reach here and throw, whereas ToTeamAdvantage in
                // GameEnums maps them to EQ.
                default:
                    throw new ArgumentOutOfRangeException(nameof(e), e, null);
            }
        }
    }
}
