/*
 * Declares the data shapes for a referee game evaluation, all nested inside Evaluation. A
 * GameEvaluation at the root holds the evaluated and evaluating Referee, per-period call
 * statistics, linesman statistics, penalty rates per team, and lists of categories, consistency
 * rates and qualities. The classes hold data only. Their constructors pre-create every nested
 * object and list, so a new GameEvaluation can be filled in place without null checks. Counts and
 * rates are nullable ints, so a value that was never set stays null and can be told apart from
 * zero.
 */
using System;
using System.Collections.Generic;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Reports.ReportCreator
{
    public class Evaluation
    {
        #region Enumerations
        /// <summary>
        /// The members are numbered 1, 2 and 4, so none of them is 0.
        /// </summary>
        public enum RefereeType
        {
            Referee = 1,
            Linesman = 2,
            Supervisor = 4
        }
        public enum CategoryType
        {
            Categories = 1,
            Consistency = 2
        }

        /// <summary>
        /// Like the other enums here, it starts at 1, so 0 is an unnamed value.
        /// </summary>
        public enum GameType
        {
            Average = 1,
            Difficult = 2
        }
        #endregion
        
        /// <summary>
        /// Holds call counts for one period, split by home and guest. Every count is nullable and
        /// starts as null.
        /// </summary>
        public class PeriodStatistics
        {
            public int? MissedPenaltiesHome { get; set; }
            public int? MissedPenaltiesGuest { get; set; }
            public int? CheapCallsHome { get; set; }
            public int? CheapCallsGuest { get; set; }
        }

        /// <summary>
        /// Pairs a rate with an optional value. The constructor sets both, and nothing here checks
        /// their range.
        /// </summary>
        public class RatePenalty
        {
            public int Rate { get; set; }
            public int? Value { get; set; }

            public RatePenalty(int rate, int? value)
            {
                this.Rate = rate;
                this.Value = value;
            }
        }

        /// <summary>
        /// This named subclass adds no members, so it behaves exactly like List&lt;RatePenalty&gt;.
        /// </summary>
        public class RatePenaltyList : List<RatePenalty>
        { }

        public class PenaltiesSummary
        {
            public RatePenaltyList RatePenalties { get; set; }

            /// <summary>
            /// Creates an empty list so callers can add rates without a null check.
            /// </summary>
            public PenaltiesSummary()
            {
                this.RatePenalties = new RatePenaltyList();
            }
        }

        /// <summary>
        /// Holds one PenaltiesSummary per side, and both exist from construction.
        /// </summary>
        public class GamePenalties
        {
            public PenaltiesSummary Home { get; set; }
            public PenaltiesSummary Guest { get; set; }

            public GamePenalties()
            {
                this.Home = new PenaltiesSummary();
                this.Guest = new PenaltiesSummary();
            }
        }

        public class LinesmanStatistics
        {
            public int? MissedOffside { get; set; }
            public int? MissedIcing { get; set; }
            public int? CheapCallOffside { get; set; }
            public int? CheapCallIcing { get; set; }
        }

        /// <summary>
        /// Holds one PeriodStatistics per period plus Total. Total is a separate object that
        /// nothing here computes from P1 to GWS, so it must be filled on its own.
        /// </summary>
        public class GameStatistics
        {
            public PeriodStatistics P1 { get; set; }
            public PeriodStatistics P2 { get; set; }
            public PeriodStatistics P3 { get; set; }
            public PeriodStatistics OT { get; set; }
            public PeriodStatistics GWS { get; set; }
            public PeriodStatistics Total { get; set; }

            public GamePenalties Penalties { get; set; }

            public GameStatistics()
            {
                this.P1 = new PeriodStatistics();
                this.P2 = new PeriodStatistics();
                this.P3 = new PeriodStatistics();
                this.OT = new PeriodStatistics();
                this.GWS = new PeriodStatistics();
                this.Total = new PeriodStatistics();

                this.Penalties = new GamePenalties();
            }
        }

        /// <summary>
        /// Uses public fields rather than properties, as OECategory and Consistency do.
        /// GameEvaluation uses this type both for the evaluated referee and for EvaluatedBy.
        /// </summary>
        public class Referee
        {
            public int Id;
            public string Lastname;
            public string Firstname;
            public string CountryCode; 
            public string City;
        }

        public class OECategory
        {
            public int Id;
            public string Name;
            public string Description;
            public CategoryType CategoryType;
            public int Sort;
            public int? Rate;

            public OECategory()
            {
                // default(CategoryType) is 0, which is neither Categories nor Consistency, so a
                // new category has no named type until one is assigned.
                this.CategoryType = default(CategoryType);
            }
        }

        /// <summary>
        /// Holds the rate for one game period, kept with its id, number and label. Rate is null
        /// until set.
        /// </summary>
        public class Consistency
        {
            public int GamePeriodId;
            public int Periodnumber;
            public string PeriodLabel;
            public int? Rate;
        }

        public class Quality
        {
            public int Id { get; set; }
            public string GroupNumber { get; set; }
            public string Code { get; set; }
            public string Name { get; set; }
            public string Description { get; set; }
            public int Sort { get; set; }
            public bool IsStrength { get; set; }
        }

        public class OECategoryList : List<OECategory>
        { }

        public class ConsistencyList : List<Consistency>
        { }

        public class QualityList : List<Quality>
        { }

        public class GameEvaluation
        {
            public int Id { get; set; }
            public int GameId { get; set; }
            public GameStatistics GameStatistics { get; set; }
            public LinesmanStatistics LinesmanStatistics { get; set; }
            /// <summary>
            /// Rating is nullable, and nothing here derives it from Categories or Consistencies.
            /// </summary>
            public double? Rating { get; set; }
            public Referee Referee { get; set; }
            public RefereeType RefereeType { get; set; }
            public Referee EvaluatedBy { get; set; }
            public GameType? GameType { get; set; }
            public bool IsEvaluated { get; set; }
            public DateTime CreatedAt { get; set; }
            public int CreatedBy { get; set; }
            public DateTime ChangedAt { get; set; }
            public int ChangedBy { get; set; }
            public string Notes { get; set; }
            public OECategoryList Categories { get; set; }
            public ConsistencyList Consistencies { get; set; }
            public QualityList Qualities { get; set; }

            public GameEvaluation()
            {
                this.GameStatistics = new GameStatistics();
                this.LinesmanStatistics = new LinesmanStatistics();
                this.Referee = new Referee();
                this.EvaluatedBy = new Referee();
                // Sets 0, which is none of the named RefereeType values 1, 2 or 4.
                this.RefereeType = default(RefereeType);
                // Assigning the default of the non-nullable enum makes the nullable GameType hold
                // 0 rather than null, so HasValue is true on a new evaluation.
                this.GameType = default(RENTELIO.Reports.ReportCreator.Evaluation.GameType);

                // All three lists start empty, never null.
                this.Categories = new OECategoryList();
                this.Consistencies = new ConsistencyList();
                this.Qualities = new QualityList();
            }
        }

    }
}
