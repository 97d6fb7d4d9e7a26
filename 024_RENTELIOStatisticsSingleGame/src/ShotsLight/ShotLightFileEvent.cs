/*
 * Shares ShotFileEvent's first four numbers but has no PublishReport member.
 */
using System;

namespace RENTELIO.Statistics.SingleGame.ShotsLight
{
    public enum ShotLightFileEvent
    {
        Players = 0, Period = 1, DeletePeriod = 2,
        Action = 3,
    }
}
