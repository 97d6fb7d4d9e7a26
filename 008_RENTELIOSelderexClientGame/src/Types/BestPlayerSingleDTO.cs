/*
 * Single-type best-player selection with one home slot and one guest slot. It is valid only when
 * both slots exist and each one holds a player.
 */
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.Game.Types
{
  public class BestPlayerSingleDTO : BestPlayerBaseDTO
  {
    #region *** Properties ***

    public BestPlayerDTO BestPlayerHome { get; internal set; }
    public BestPlayerDTO BestPlayerGuest { get; internal set; }

    #endregion

    #region *** Implementation of BestPlayerBaseDTO ***

    /// <summary>
    /// This is read by the base constructor, so Type is always Single for this class.
    /// </summary>
    protected override GameEnums.BestPlayerType getType()
    {
      return GameEnums.BestPlayerType.Single;
    }

    public override bool IsValid
    {
      get
      {
        if(null == BestPlayerHome || null == BestPlayerHome.Player)
        {
          return false;
        }

        if(null == BestPlayerGuest || null == BestPlayerGuest.Player)
        {
          return false;
        }

        return true;
      }
    }

    #endregion
  }
}
