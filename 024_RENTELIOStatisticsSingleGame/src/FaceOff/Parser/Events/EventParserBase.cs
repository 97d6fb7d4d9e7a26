/*
 * Common base for the face-off event parsers. The constructor reads the attributes every event
 * element shares (id, optional edit and delete target ids, team, period and time) and keeps the
 * element so a subclass can read its own child in Run. Subclasses decide in their constructors
 * which of the optional values they require, and apply the event to a Game in Run. The DeleteEvent
 * helpers remove entries by event id and return the removed entry's CreatedAt, so an edit can
 * carry over the original creation time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Parser.Events
{
    internal abstract class EventParserBase
    {
        public int Id { get; private set; }
        protected int? EditId { get; private set; }
        protected int? DeleteId { get; private set; }
        protected int? TeamId { get; private set; }
        protected int? Period { get; private set; }
        protected int? TimeInPeriod { get; private set; }
        public FaceOffEvent Type { get; private set; }
        protected XElement Element { get; private set; }

        public EventParserBase(FaceOffEvent type, XElement element)
        {
            Type = type;
            Element = element;


            // Id is read as a required int; the others are nullable, and each subclass checks the
            // ones it needs.
            Id = Element.ReadAInt("Id");
            EditId = Element.ReadAIntNull("EditEventId");
            DeleteId = Element.ReadAIntNull("DeleteEventId");
            TeamId = Element.ReadAIntNull("TeamId");
            Period = Element.ReadAIntNull("Period");
            TimeInPeriod = Element.ReadAIntNull("Time");
        }

        /// <summary>
        /// The entries are looked up before anything is removed, because their CreatedAt must be
        /// captured before they leave the sets. The id is removed from all four sets, so both
        /// halves of a paired For/Against event go. Home is checked before guest. If neither For
        /// set holds the id, null is returned and the caller keeps its own CreatedAt.
        /// SingleOrDefault throws if a For set holds the id twice.
        /// </summary>
        protected DateTime? DeleteEvent<TFor, TAgainst>(HashSet<TFor> homeEvFor, HashSet<TAgainst> homeEvAgainst,
                                                       HashSet<TFor> guestEvFor, HashSet<TAgainst> guestEvAgainst,
                                                       int eventid)
                where TFor : EventBase
                where TAgainst : EventBase
        {
            var dhome = homeEvFor.SingleOrDefault(x => x.EventId == eventid);
            var dguest = guestEvFor.SingleOrDefault(x => x.EventId == eventid);

            homeEvFor.RemoveWhere(x => x.EventId == eventid);
            homeEvAgainst.RemoveWhere(x => x.EventId == eventid);

            guestEvFor.RemoveWhere(x => x.EventId == eventid);
            guestEvAgainst.RemoveWhere(x => x.EventId == eventid);

            if(dhome != null)
                return dhome.CreatedAt;

            if(dguest != null)
                return dguest.CreatedAt;

            return null;
        }

        /// <summary>
        /// Single-set version for events that are not split into For/Against pairs. It captures
        /// CreatedAt before removal and returns null when the id is not present.
        /// </summary>
        protected DateTime? DeleteEvent<T>(HashSet<T> evList, int eventid)
                where T : EventBase
        {
            var deltet = evList.SingleOrDefault(x => x.EventId == eventid);

            evList.RemoveWhere(x => x.EventId == eventid);

            if(deltet != null)
                return deltet.CreatedAt;

            return null;
        }

        /// <summary>
        /// Applies the event to the game by changing its collections; each subclass defines what
        /// that change is.
        /// </summary>
        public abstract void Run(Domain.Game game);
    }
}
