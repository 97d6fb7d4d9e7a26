/*
 * The common base of the event parsers. The constructor reads the shared attributes of an event
 * element, and each subclass checks the ones it needs and applies the event in Run.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Parser.Events
{
    internal abstract class EventParserBase
    {
        public int Id { get; private set; }

        protected int? EditId { get; private set; }

        protected int? DeleteId { get; private set; }

        protected int? TeamId { get; private set; }

        protected int? Period { get; private set; }

        protected int? TimeInPeriod { get; private set; }

        public ShotLightFileEvent Type { get; private set; }

        protected XElement Element { get; private set; }

        public EventParserBase(ShotLightFileEvent type, XElement element)
        {
            this.Type = type;
            this.Element = element;
            // Id is read as a required attribute. The other attributes are optional and become
            // null when absent. Id and Period take their attribute names from nameof, so renaming
            // either property changes which attribute is read.
            this.Id = this.Element.ReadAInt(nameof (Id));
            this.EditId = this.Element.ReadAIntNull("EditEventId");
            this.DeleteId = this.Element.ReadAIntNull("DeleteEventId");
            this.TeamId = this.Element.ReadAIntNull("TeamId");
            this.Period = this.Element.ReadAIntNull(nameof (Period));
            // TimeInPeriod comes from the "Time" attribute.
            this.TimeInPeriod = this.Element.ReadAIntNull("Time");
        }

        /// <summary>
        /// Applies the event to the game, whose current state results from the events run before
        /// it.
        /// </summary>
        public abstract void Run(Domain.Game game);
    }
}
