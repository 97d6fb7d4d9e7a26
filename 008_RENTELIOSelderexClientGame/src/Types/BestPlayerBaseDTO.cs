/*
 * Abstract base for best-player selections that sets Type once, in its constructor, from the
 * subclass's getType and leaves IsValid to subclasses.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Client.Game.Types
{
  public abstract class BestPlayerBaseDTO : NotificationObject
  {
    #region *** Properties ***

    protected abstract GameEnums.BestPlayerType getType();

    public GameEnums.BestPlayerType Type
    {
      get; private set;
    }

    #endregion

    #region *** Constructor ***

    public BestPlayerBaseDTO()
    {
      // getType is virtual and runs before the subclass constructor body, so an override must not
      // read subclass fields.
      Type = this.getType();
    }

    #endregion

    public abstract bool IsValid { get; }

  }
}
