/*
 * Set of officials; adding another of an already present type is ignored.
 */
using System.Collections.Generic;

namespace RENTELIO.Statistics.SingleGame.Game.Domain {
  public class GameOfficialList : HashSet<GameOfficial> {
    #region Constructors (1) 

    public GameOfficialList() {
    }

    #endregion Constructors
  }
}
