/*
 * Set of referees; a second referee with an existing Id is not added.
 */
using System.Collections.Generic;

namespace RENTELIO.Statistics.SingleGame.Game.Domain {
  public class RefereeList : HashSet<Referee> {
    #region Constructors (1) 

    public RefereeList() {
    }

    #endregion Constructors
  }
}
