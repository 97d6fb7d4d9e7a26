/*
 * A set of periods; FaceOffParser adds one for each new period number.
 */
using System.Collections.Generic;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain
{
    public class PeriodList : HashSet<Period>
    {

    }
}
