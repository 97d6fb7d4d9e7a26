/*
 * Base for a game period that turns its type and number into display text. Regular periods show
 * their number. Overtime text depends on whether the game setup allows unlimited overtime, which a
 * subclass supplies through GetGameSetup. Shootout periods use fixed text. Equality and hashing
 * use only Number.
 */
using System;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.Common.Domain
{
    public abstract class PeriodBase : IEquatable<PeriodBase>
    {
        private const string Period = "period";
        private const string R = "R";
        private const string OTShort = "OT";
        private const string OTFull = "Overtime";
        private const string GWSShort = "GWS";
        private const string GWSFull = "Game Winning Shots";

        /// <summary>
        /// Only the overtime branches of Name, FullName and FullNameInternational call this, to
        /// read the overtime and regular-period settings.
        /// </summary>
        internal abstract GameSetupBase GetGameSetup();

        public int Number { get; protected set; }
        public GameEnums.PeriodType Type { get; internal set; }

        /// <summary>
        /// Any type other than GWS or OT, including Regular, gives "R".
        /// </summary>
        public string TypeShortName
        {
            get
            {
                if (this.Type == GameEnums.PeriodType.GWS)
                {
                    return GWSShort;
                }
                if (this.Type == GameEnums.PeriodType.OT)
                {
                    return OTShort;
                }
                return R;
            }
        }

        /// <summary>
        /// Examples: regular period 2 gives "2"; overtime number 4 with unlimited overtime gives
        /// "4(OT)"; overtime with limited overtime gives just "OT".
        /// </summary>
        public string Name
        {
            get
            {
                if (this.Type == GameEnums.PeriodType.GWS)
                {
                    return GWSShort;
                }

                if (this.Type == GameEnums.PeriodType.Regular)
                {
                    return this.Number.ToString();
                }

                if (this.GetGameSetup().Periods.OT.Unlimited)
                {
                    return $"{this.Number}({OTShort})";
                }

                return OTShort;
            }
        }

        public string ShortName
        {
            // GWS keeps the bare name; every other type gets the "P. " prefix, e.g. "P. 2" or "P.
            // 4(OT)".
            get { return string.Format(this.Type == GameEnums.PeriodType.GWS ? "{0}" : "P. {0}", this.Name); }
        }

        public string FullName
        {
            get
            {
                switch (this.Type)
                {
                    case GameEnums.PeriodType.Regular:
                        return $"{this.Number.ToNumberText()} {Period}";
                    case GameEnums.PeriodType.OT:
                        if (this.GetGameSetup().Periods.OT.Unlimited)
                        {
                            // Overtimes are counted from the end of regulation. With 3 regular
                            // periods, period number 5 gives 2, which is passed to ToNumberText.
                            var number = this.Number - this.GetGameSetup().Periods.Regular.Count;
                            return $"{number.ToNumberText()} {OTFull.ToLower()}";
                        }

                        return OTFull;
                    case GameEnums.PeriodType.GWS:
                        return GWSFull;
                }
                // A type outside the three handled cases gives an empty string.
                return string.Empty;
            }
        }

        public string FullNameInternational
        {
            get
            {
                switch (this.Type)
                {
                    case GameEnums.PeriodType.Regular:
                        return $"Period {this.Number}";
                    case GameEnums.PeriodType.OT:
                        if (this.GetGameSetup().Periods.OT.Unlimited)
                        {
                            // Same counting as FullName. With 3 regular periods, number 5 gives
                            // "Overtime 2".
                            var number = this.Number - this.GetGameSetup().Periods.Regular.Count;
                            return $"Overtime {number}";
                        }

                        return string.Format(OTFull);
                    case GameEnums.PeriodType.GWS:
                        return string.Format(GWSFull);
                }
                return string.Format("");
            }
        }

        /// <summary>
        /// Only Number is compared, so two periods with the same number are equal whatever their
        /// type.
        /// </summary>
        public bool Equals(PeriodBase other)
        {
            return this.Number.Equals(other.Number);
        }

        public override int GetHashCode()
        {
            return this.Number.GetHashCode();
        }

        protected PeriodBase() { } // shouldn't be created outside this assembly
    }
}
