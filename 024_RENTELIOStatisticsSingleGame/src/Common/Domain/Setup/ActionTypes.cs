/*
 * A plain list of ActionType entries, filled in Sort order by Parse.
 */
using System.Collections.Generic;

namespace RENTELIO.Statistics.SingleGame.Common.Domain.Setup {
  public class ActionTypes : List<ActionType>
  {
  }
}
