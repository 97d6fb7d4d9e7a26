using System.Collections.Generic;
using System.Linq;

namespace RENTELIO.Selderex.Client.Shots.Types
{
    /// <summary>
    /// Action types split into rows, one list per row of buttons.
    /// </summary>
    public class ActionTypeList : List<List<ActionType>>
    {
    }

    public static class ActionTypeListExtension
    {
        /// <summary>
        /// Splits the types in their order into rows of perrow; the last row holds the rest, so
        /// five types with two per row give three rows.
        /// </summary>
        public static ActionTypeList ToActionRows(this IList<ActionType> types, int perrow)
        {
            var res = new ActionTypeList();
            for (int i = 0; i < types.Count; i += perrow)
            {
                res.Add(types.Skip(i).Take(perrow).ToList());
            }
            return res;
        }
    }
}
