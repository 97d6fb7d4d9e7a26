/*
 * Common base for the event parsers. The constructor reads the attributes shared by every event,
 * and each subclass checks them and applies the event to a game in Run. The two DeleteEvent
 * helpers remove events by id and return the removed event's creation time, which an edit can
 * carry over to its replacement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FOLight.Domain;
using RENTELIO.Statistics.SingleGame.FOLight.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.FOLight.Parser.Events
{
    internal abstract class EventParserBase
    {
        public int Id { get; private set; }
        protected int? EditId { get; private set; }
        protected int? DeleteId { get; private set; }
        protected int? TeamId { get; private set; }
        protected int? Period { get; private set; }
        protected int? TimeInPeriod { get; private set; }
        public FOLightEvent Type { get; private set; }
        protected XElement Element { get; private set; }

        /// <summary>
        /// Id is read as a plain int; the other attributes are read as nullable ints that
        /// subclasses check before use.
        /// </summary>
        public EventParserBase(FOLightEvent type, XElement element)
        {
            Type = type;
            Element = element;

            Id = Element.ReadAInt("Id");
            EditId = Element.ReadAIntNull("EditEventId");
            DeleteId = Element.ReadAIntNull("DeleteEventId");
            TeamId = Element.ReadAIntNull("TeamId");
            Period = Element.ReadAIntNull("Period");
            TimeInPeriod = Element.ReadAIntNull("Time");
        }

        /// <summary>
        /// CreatedAt is looked up in both For sets before removal, because it cannot be read
        /// afterwards; the id is then removed from all four sets. The home For entry's time is
        /// preferred over the guest's, and null is returned when neither For set holds the id.
        /// </summary>
        protected DateTime? DeleteEvent<TFor, TAgainst>(HashSet<TFor> homeEvFor, HashSet<TAgainst> homeEvAgainst, HashSet<TFor> guestEvFor, HashSet<TAgainst> guestEvAgainst, int eventid) where TFor: EventBase where TAgainst: EventBase
        {
            var evi = homeEvFor.SingleOrDefault(x => x.EventId == eventid);
            var evi2 = guestEvFor.SingleOrDefault(x => x.EventId == eventid);

            homeEvFor.RemoveWhere(x => x.EventId == eventid);
            homeEvAgainst.RemoveWhere(x => x.EventId == eventid);
            guestEvFor.RemoveWhere(x => x.EventId == eventid);
            guestEvAgainst.RemoveWhere(x => x.EventId == eventid);

            if (evi != null)
                return evi.CreatedAt;
            if (evi2 != null)
                return evi2.CreatedAt;
            return null;
        }

		/// <summary>
		/// Single-set version: returns the removed entry's CreatedAt, or null when no entry has the
		/// id.
		/// </summary>
		protected DateTime? DeleteEvent<T>(HashSet<T> evList, int eventid) where T: EventBase
		{
			var evi = evList.SingleOrDefault(x => x.EventId == eventid);
			evList.RemoveWhere(x => x.EventId == eventid);

			if (evi != null)
				return evi.CreatedAt;
			return null;
		}

		public abstract void Run(Domain.Game game);
    }
}
