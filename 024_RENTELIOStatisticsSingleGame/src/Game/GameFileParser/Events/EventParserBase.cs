/*
 * Base for game-file event parsers. The constructor reads the attributes shared by every event
 * from the event element, and each subclass applies its own change to a game in Run. Id is read as
 * a plain int and every other common attribute as a nullable value. The element stays available to
 * subclasses for their own child elements.
 */
using System;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
    abstract class EventParserBase
    {
        public int Id { get; private set; }
        protected int? EditId { get; private set; }
        protected int? DeleteId { get; private set; }
        protected int? TeamId { get; private set; }
        protected int? Period { get; private set; }
        protected int? TimeInPeriod { get; private set; }
        protected int? IsaEventId { get; private set; }
        protected int? IsaRevisionId { get; private set; }
        protected DateTime? CreatedAt { get; private set; }
        public GameFileEvent Type { get; private set; }
        protected XElement Element { get; private set; }

        /// <summary>
        /// Subclass constructors run after this one, so they can already check the parsed values,
        /// as GameBreakParser does.
        /// </summary>
        public EventParserBase(GameFileEvent type, XElement element)
        {
            Type = type;
            Element = element;

            Id = Element.ReadAInt("Id");
            EditId = Element.ReadAIntNull("EditEventId");
            DeleteId = Element.ReadAIntNull("DeleteEventId");
            TeamId = Element.ReadAIntNull("TeamId");
            Period = Element.ReadAIntNull("Period");
            TimeInPeriod = Element.ReadAIntNull("Time");
            IsaEventId = Element.ReadAIntNull("IsaEventId");
            IsaRevisionId = Element.ReadAIntNull("IsaRevisionId");
            CreatedAt = Element.ReadADateTimeNull("CreatedAt");
        }

        public abstract void Run(Domain.Game game);
    }
}
