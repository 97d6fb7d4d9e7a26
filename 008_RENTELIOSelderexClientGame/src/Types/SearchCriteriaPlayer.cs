/*
 * Player search criteria bound to the UI and fixed to one team at construction. The criteria are
 * valid when a birthdate is set or the last name has at least two characters.
 */
using System;
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Client.Game.Types
{
  public class SearchCriteriaPlayer : NotificationObject
  {
    private const int MinLengthLastName = 2;

    /// <summary>
    /// A birthdate alone is enough. Without one, "Li" is valid and "L" is not.
    /// </summary>
    public bool IsValid
    {
      get
      {
        if(Birthdate.HasValue)
        {
          return true;
        }

        if(Lastname.HasValue() && Lastname.Length >= MinLengthLastName)
        {
          return true;
        }

        return false;
      }
    }

    #region *** Properties ***

    public int TeamId
    {
      // Set only by the constructor and passed on as the team id in the server search.
      get; private set;
    }

    private DateTime? _Birthdate;
    public DateTime? Birthdate
    {
      get { return _Birthdate; }
      set
      {
        if (_Birthdate == value)
        {
          return;
        }

        _Birthdate = value;
        RaisePropertyChanged(() => Birthdate);
        // IsValid depends on this value, so bindings are told to read it again.
        RaisePropertyChanged(() => IsValid);
      }
    }

    private string _Lastname;
    public string Lastname
    {
      get { return _Lastname; }
      set
      {
        if (_Lastname == value)
        {
          return;
        }

        _Lastname = value;
        RaisePropertyChanged(() => Lastname);
        // Raised for the same reason as for Birthdate, since the length rule depends on the last
        // name.
        RaisePropertyChanged(() => IsValid);
      }
    }

    #endregion

    #region *** Constructors ***

    public SearchCriteriaPlayer(int teamid)
    {
      TeamId = teamid;
    }

    #endregion

  }
}
