/*
 * Numbers shot file events explicitly, with PublishReport at 4 here.
 */
using System;

namespace RENTELIO.Statistics.SingleGame.Shots
{
    public enum ShotFileEvent
    {
        Players = 0, Period = 1, DeletePeriod = 2,
        Action = 3, PublishReport = 4,
    }
}
