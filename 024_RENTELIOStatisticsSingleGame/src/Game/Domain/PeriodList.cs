/*
 * Unordered set of periods; enumeration order is not tied to period number.
 */
using System.Collections.Generic;

namespace RENTELIO.Statistics.SingleGame.Game.Domain {
  public class PeriodList : HashSet<Period> {
    #region Constructors (1) 

    public PeriodList() {
    }

    #endregion Constructors
  }
}
