/*
 * Formats players as their jersey numbers, sorted ascending and joined by ", "; jerseys 17, 4 and
 * 9 give "4, 9, 17", and empty input gives an empty string.
 */
using System.Linq;
using System.Collections.Generic;
using System.Text;

namespace RENTELIO.Statistics.SingleGame.Game.Domain {
  public static class PlayerExtensions  {
    public static string ToListString(this IEnumerable<Player> players) {
      var result = new StringBuilder();
      var first = true;
      foreach (var p in players.OrderBy(x => x.Jerseynumber)) {
        if (first) first = false;
        else result.Append(", ");
        result.Append(p.Jerseynumber.ToString());
      }
      return result.ToString();
    }
  }
}
