/*
 * Adds a period from the Period child of the event element, or updates the stored period with the
 * same number. Its default length then comes from the game setup. A ValidationException stops the
 * event on a non-positive number, on a shared side outside GWS, or on changed sides in a period
 * that has actions.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.ToI.Parser.Periods
{
    internal class AddParser : EventParserBase
    {
        private readonly System.Xml.Linq.XElement _InnerElement;

        public AddParser(System.Xml.Linq.XElement element)
            : base(element)
        {
            // The Period child is checked in the constructor, so a bad element fails when the
            // factory creates the parser, before Run.
            this._InnerElement = element.Element("Period");
            if (this._InnerElement == null)
            {
                throw new ValidationException("Missing Period Element for Period Event");
            }
        }

        /// <summary>
        /// Regular and OT periods take their lengths from the game setup; any other type, GWS among
        /// them, gets 0.
        /// </summary>
        private static int GetDefaultLength(Domain.Game game, Period period)
        {
            if (period.Type == GameEnums.PeriodType.Regular)
            {
                return game.Setup.Periods.Regular.Length;
            }

            if (period.Type == GameEnums.PeriodType.OT)
            {
                return game.Setup.Periods.OT.Length;
            }

            return 0;
        }

        public override void Run(Domain.Game game)
        {
            int vnumber = this._InnerElement.ReadAInt("Number");
            if (vnumber <= 0)
            {
                throw new ValidationException("Wrong Number for Period");
            }

            // Matching by number makes a repeated period event edit the stored period in place;
            // SingleOrDefault throws if two periods share the number.
            Period vperiod = game.Periods.SingleOrDefault((x => x.Number == vnumber));
            if (vperiod == null)
            {
                vperiod = new Period(game, vnumber);
                game.Periods.Add(vperiod);
            }

            // Parse must come first, since GetDefaultLength reads the type it sets.
            vperiod.Parse(this._InnerElement);
            vperiod.DefaultLength = AddParser.GetDefaultLength(game, vperiod);
            if (vperiod.HomeSide == vperiod.GuestSide && (vperiod.Type != GameEnums.PeriodType.GWS))
            {
                throw new ValidationException("Same side for both teams are only allowed in GWS");
            }

            if (vperiod.HasActions)
            {
                Period vperiod0 = game.Helper.Period.GetPeriodOrNull(vnumber);
                if (vperiod0 != null)
                {
                    if (vperiod0.HomeSide != vperiod.HomeSide || vperiod0.GuestSide != vperiod.GuestSide)
                    {
                        throw new ValidationException("Cant change sides when actions exists in period");
                    }
                }
            }
        }
    }
}
