/*
 * Abstract base for best-player entries; each entry's Type is fixed once, in the constructor, from
 * its subclass's getType.
 */
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Game.Domain
{
    public abstract class BestPlayerBase
    {
        protected abstract GameEnums.BestPlayerType getType();
        public GameEnums.BestPlayerType Type { get; private set; }

        public BestPlayerBase()
        {
            Type = getType();
        }
    }
}
