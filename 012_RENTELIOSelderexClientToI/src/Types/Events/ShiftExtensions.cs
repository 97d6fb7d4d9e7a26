/*
 * Maps statistics shift events into the ToI Shift type, writes shifts as XML, and combines or
 * compares shifts by jersey. Translate builds new player objects for both lists. The XML methods
 * write only the parts that are present. MergeShifts and the ContainsJersey overloads work on the
 * lists of players going in and out.
 */
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Types.Extensions;

namespace RENTELIO.Selderex.Client.ToI.Types.Events
{
    internal static class ShiftExtensions
    {
        internal static ShiftPlayer Translate(this Statistics.SingleGame.ToI.Domain.Events.ShiftPlayer x)
        {
            return new ShiftPlayer()
            {
                JerseyNo = x.PlayerJersey,
                ReplacesJerseyNo = x.ReplacesJersey,
                Position = x.Position
            };
        }

        internal static Shift Translate(this Statistics.SingleGame.ToI.Domain.Events.Shift x)
        {
            // SetData fills the shared event fields after the shift-specific ones are set.
            return new Shift()
            {                
                ClockRunning = x.ClockRunning,
                PlayersIn = x.PlayersIn.Select(p => { return p.Translate();}).ToList(),
                PlayersOut = x.PlayersOut.Select(p => { return p.Translate(); }).ToList()

            }.SetData(x);
        }

        internal static XElement ToClockElement(this Shift ev)
        {
            // The clock flag is converted with ToXmlValue rather than written as a .NET bool
            // string.
            return new XElement("Clock", new XAttribute("IsRunning", ev.ClockRunning.ToXmlValue()));
        }

        internal static List<XElement> ToPlayerElements(this List<ShiftPlayer> plrList)
        {
            var res = new List<XElement>();
            foreach(var x in plrList)
            {
                var p = new XElement("Player", new XAttribute("Jersey", x.JerseyNo));
                if (x.ReplacesJerseyNo.HasValue)
                {
                    p.Add(new XAttribute("Replaces", x.ReplacesJerseyNo.Value));
                }
                if(x.Position.HasValue)
                {
                    // Position is written by enum member name, not by number.
                    p.Add(new XAttribute("Position", x.Position.ToString()));
                }
                res.Add(p);
            }

            return res;
        }

        /// <summary>
        /// Changes and returns `to`; `from` keeps its players, and the same ShiftPlayer objects are
        /// now in both shifts, with duplicates kept.
        /// </summary>
        internal static Shift MergeShifts(this Shift to, Shift from)
        {
            from.PlayersIn.ForEach(p => { to.PlayersIn.Add(p); });
            from.PlayersOut.ForEach(p => { to.PlayersOut.Add(p); });
            return to;
        }
        internal static XElement ToShiftElement(this Shift ev)
        {            
            var res = new XElement("Shift");
            // A null or empty list leaves out its In or Out element, so a shift with no players
            // gives an empty Shift element.
            if (ev.PlayersIn != null && ev.PlayersIn.Any())
            {
                var inPlr = new XElement("In");
                inPlr.Add(ev.PlayersIn.ToPlayerElements());
                res.Add(inPlr);
            }
            if (ev.PlayersOut != null && ev.PlayersOut.Any())
            {
                var outPlr = new XElement("Out");
                outPlr.Add(ev.PlayersOut.ToPlayerElements());
                res.Add(outPlr);
            }
            return res;
        }
        internal static bool ContainsJersey(this Shift s, int jersey)
        {
            // Checks both directions, so a jersey that only leaves the ice still counts.
            return s.PlayersIn.Any(x => x.JerseyNo == jersey) ||
                s.PlayersOut.Any(x => x.JerseyNo == jersey);
        }
        /// <summary>
        /// True when any jersey going in or out of fromthis appears in either list of inthis.
        /// Example: inthis brings in 10 and fromthis takes out 10, so the result is true.
        /// </summary>
        internal static bool ContainsJersey(this Shift inthis, Shift fromthis)
        {
            return fromthis.PlayersIn.Select(x => x.JerseyNo).Union(fromthis.PlayersOut.Select(x => x.JerseyNo)).ToList().Any(j => inthis.ContainsJersey(j));
        }
    }
}
