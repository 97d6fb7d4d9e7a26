/*
 * Pairs a best-player type with whether choosing it is mandatory.
 */
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.Game.Types
{
    public class BestPlayerType
    {
        public bool IsMandatory { get; set; }
        public GameEnums.BestPlayerType Type { get; set; }
    }
}
