/*
 * Shared base for shot-file event parsers. The constructor reads the common attributes from the
 * event element, and each subclass checks the ones it needs and applies the event to a game in
 * Run.
 */
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using System.Xml.Linq;

namespace RENTELIO.Statistics.SingleGame.Shots.Parser.Events
{
    abstract class EventParserBase
    {
        /// <summary>
        /// Id is read with the non-null reader; the other ids and the team, period and time values
        /// are left null when their attribute is absent.
        /// </summary>
        public int Id { get; private set; }
        protected int? EditId { get; private set; }
        protected int? DeleteId { get; private set; }
        protected int? TeamId { get; private set; }
        protected int? Period { get; private set; }
        protected int? TimeInPeriod { get; private set; }

        public ShotFileEvent Type { get; private set; }
        protected XElement Element { get; private set; }


        public EventParserBase(ShotFileEvent type, XElement element)
        {
            Type = type;
            Element = element;
            Id =  element.ReadAInt("Id");
            EditId = element.ReadAIntNull("EditEventId");
            DeleteId = element.ReadAIntNull("DeleteEventId");
            TeamId = element.ReadAIntNull("TeamId");
            Period = element.ReadAIntNull("Period");
            TimeInPeriod = element.ReadAIntNull("Time");
        }

        /// <summary>
        /// Called after construction with the game the event changes.
        /// </summary>
        public abstract void Run(Domain.Game game);

    }
}
