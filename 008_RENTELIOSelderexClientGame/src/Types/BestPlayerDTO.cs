/*
 * One team's best-player slot, bound to the UI: it holds the chosen player and a jersey number and
 * raises change notifications when either changes.
 */
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Client.Game.Types
{
  public class BestPlayerDTO : NotificationObject
  {
    #region *** Properties ***

    public bool IsHomeTeam { get; internal set; }
    public int Sort { get; internal set; }

    private string _JerseyNumber;
    public string JerseyNumber
    {
      get { return _JerseyNumber; }
      set
      {
        if (_JerseyNumber == value)
          return;

        // The stored value is the input passed through StrKeepNumbers, and the equality check
        // above compares the raw input with that stored value.
        _JerseyNumber = value.StrKeepNumbers();
        RaisePropertyChanged(() => JerseyNumber);
      }
    }

    private PlayerDTO _Player;
    public PlayerDTO Player
    {
      get { return _Player; }
      set
      {
        // Assigning a player always overwrites JerseyNumber, with the player's number or with an
        // empty string for null, so an earlier jersey edit is lost.
        _Player = value;

        if (null != Player)
        {
          JerseyNumber = Player.JerseyNumber.ToString();
        }
        else
        {
          JerseyNumber = string.Empty;
        }

        RaisePropertyChanged(() => Player);
      }
    }

    /// <summary>
    /// Returns true when exactly one side is null or when both are set with different Ids. Both
    /// null returns false, and so does the same Id.
    /// </summary>
    public bool IsDifferent(Statistics.SingleGame.Game.Domain.Player plr)
    {
      if (null == this.Player && null != plr)
      {
        return true;
      }
      
      if (null != this.Player && null == plr)
      {
        return true;
      }

      if (null != this.Player && null != plr && this.Player.Id != plr.Id)
      {
        return true;
      }

      return false;
    }

    #endregion
  }
}
