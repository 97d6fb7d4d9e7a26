/*
 * Base for each parser of one XML event element. The constructor reads the attributes shared by
 * every event type once, and each subclass applies the event to a game in Run. Id and Type are
 * read as required values, while edit, delete, team, period and time are nullable, since an event
 * need not carry them.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ToI.Domain;

namespace RENTELIO.Statistics.SingleGame.ToI.Parser
{
    internal abstract class EventParserBase
    {
        public abstract void Run(Domain.Game game);

        public int Id { get; private set; }
        protected int? EditId { get; private set; }
        protected int? DeleteId { get; private set; }
        protected int? TeamId { get; private set; }
        public int? Period { get; private set; }
        public int? TimeInPeriod { get; private set; }
        public ToIFileEvent Type { get; private set; }
        protected System.Xml.Linq.XElement Element { get; private set; }

        public EventParserBase(System.Xml.Linq.XElement element)
        {
            this.Element = element;
            this.Id = this.Element.ReadAInt("Id");
            this.EditId = this.Element.ReadAIntNull("EditEventId");
            this.DeleteId = this.Element.ReadAIntNull("DeleteEventId");
            this.TeamId = this.Element.ReadAIntNull("TeamId");
            this.Period = this.Element.ReadAIntNull("Period");
            this.TimeInPeriod = this.Element.ReadAIntNull("Time");
            this.Type = this.Element.ReadAEnum<ToIFileEvent>("Type");
        }
    }
}
