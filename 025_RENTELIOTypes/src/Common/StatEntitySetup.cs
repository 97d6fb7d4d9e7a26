/*
 * Holds the settings for one statistics entity: its type, where it is shown or hidden, its
 * tournament binding, ordering, live standings and preview generation, its group lists, and
 * optional ids of related display types.
 */
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using static RENTELIO.Base.Enums.StandingsEnum;
using static RENTELIO.Base.Enums.StatEntityEnums;

namespace RENTELIO.Types.Common
{
    public class StatEntitySetup
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public StatEntityType StatEntityType { get; set; }
        /// <summary>
        /// Derived on each read from StatEntityType through IsCompositeOrSub, so it changes only by
        /// setting StatEntityType.
        /// </summary>
        public bool IsComposite => StatEntityType.IsCompositeOrSub();
        public bool ExcludeForDistrict { get; set; }
        public bool ExcludeForClubs { get; set; }
        public bool IsTemplate { get; set; }
        public int? TournamentId { get; set; }
        public int Sort { get; set; }
        public int Priority { get; set; }
        public bool ShowInActiveTournaments { get; set; }
        public bool ShowInTodaysTournaments { get; set; }
        public bool HideInMenu { get; set; }
        public bool Invoicable { get; set; }
        public bool GenerateLiveStandings { get; set; }
        public LiveStandingsType LiveStandingsType { get; set; }
        public bool GenerateGamePreview { get; set; }
        public bool ShowGamePreview { get; set; }
        /// <summary>
        /// Neither list is created by the class, so both are null until assigned.
        /// </summary>
        public List<int> GroupNumbers { get; set; }
        public List<int> GroupIds { get; set; }
        
        /// <summary>
        /// Nullable ids use null for no value, whereas DefaultId is a plain int and reads 0 when
        /// unset.
        /// </summary>
        public int? ScheduleAndResultsTypeId { get; set; }
        public int? PlayerStatisticsTypeId { get; set; }
        public int? TeamStatisticsTypeId { get; set; }
        public int? QuickLinksTypeId { get; set; }
        public int? ResultDisplayTypeId { get; set; }
        public int DefaultId { get; set; }
        public bool ScheduleByDate { get; set; }
    }
}
