/*
 * Describes how a game is split into regular periods, overtime and GWS, as listed by
 * GetPeriodSetups.
 */
using System.Runtime.Serialization;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Server.Types.ClientService.Game
{
    [DataContract]
    public class PeriodSetup
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// Regular play is given by a period length and a period count. Overtime likewise has a
        /// length and a count, plus a type id, a skater count and a name.
        /// </summary>
        [DataMember]
        public int RegularPeriodLength { get; set; }
        [DataMember]
        public int RegularPeriods { get; set; }
        [DataMember]
        public int OvertimeTypeId { get; set; }
        [DataMember]
        public int OvertimeLength { get; set; }
        [DataMember]
        public int OvertimeCount { get; set; }
        [DataMember]
        public int OvertimeSkaterCount { get; set; }
        [DataMember]
        public string OvertimeName { get; set; }
        /// <summary>
        /// SwapSides is a single flag for the whole setup. The GWS fields after it have their own
        /// count, name and length.
        /// </summary>
        [DataMember]
        public bool SwapSides { get; set; }
        [DataMember]
        public int GWSCount { get; set; }
        [DataMember]
        public string GWSName { get; set; }
        [DataMember]
        public int GWSLength { get; set; }
    }
}
