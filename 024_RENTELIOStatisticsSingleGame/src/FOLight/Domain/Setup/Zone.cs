/*
 * A face-off zone with a code; its Enum value is converted from Id on every read.
 */
using System;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Common.Domain;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain.Setup
{
    public class Zone : IdNameSortDescBase
    {
        public string Code { get; internal set; }
        public GameEnums.Zone Enum { get { return Id.ToEnum<GameEnums.Zone>(); } }
    }
}
