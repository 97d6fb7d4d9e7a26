/*
 * A sortable group that owns its ActionTypes list, created empty so it is never null.
 */
using System.Collections.Generic;

namespace RENTELIO.Statistics.SingleGame.Common.Domain.Setup
{
    public class ActionTypeGroup : IdNameSortDescBase
    {
        public ActionTypeGroup()
        {
            ActionTypes = new ActionTypes();
        }
        public ActionTypes ActionTypes {get; set;}

    }

    public class ActionTypeGroups : List<ActionTypeGroup>
    {
    }
}
