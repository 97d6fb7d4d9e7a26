/*
 * A dictionary of PeriodStat entries keyed by int; it adds no members of its own.
 */
namespace RENTELIO.Statistics.SingleGame.Shots.Statistics
{
    using System.Collections.Generic;

    public class PeriodStatList : Dictionary<int, PeriodStat>
    {
    }
}
