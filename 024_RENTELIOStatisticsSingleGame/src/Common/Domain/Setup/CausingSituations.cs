/*
 * Setup of causing situations, each of which may have subtypes, read from XML. Parse sets the
 * mandatory flag, then adds situations sorted by Sort, each with its own types sorted by Sort. Use
 * and HasTypes depend only on whether those lists have entries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.Common.Domain.Setup
{
    public class CausingSituations
    {
        /// <summary>
        /// True only when at least one situation was parsed; an empty list turns the feature off.
        /// </summary>
        public bool Use => this.Situations.Count > 0;
        public bool IsMandatory { get; internal set; }
        public List<CausingSituation> Situations { get; private set; }
        public CausingSituations()
        {
            this.Situations = new List<CausingSituation>();
            this.IsMandatory = false;
        }
    }

    public class CausingSituation : IdNameSortDescBase
    {
        public List<SituationType> Types { get; private set; }
        public bool HasTypes => this.Types.Count > 0;

        public CausingSituation()
        {
            this.Types = new List<SituationType>();
        }
    }

    public class SituationType : IdNameSortDescBase
    {
        public SituationType()
        {
        }
    }

    public static class CausingSituationsExtension
    {
        public static CausingSituations Parse(this CausingSituations cs, XElement node)
        {
            // A missing Mandatory attribute means false.
            cs.IsMandatory = node.ReadABoolNull("Mandatory") ?? false;

            cs.Situations.AddRange(
                node.Elements("Situation").Select(x => {
                        // Each situation is filled first, then gets its Type children, so the
                        // subtypes belong to the situation they are nested in.
                        var cause = new CausingSituation().ParseIdNameSortDesc(x);
                        cause.Types.AddRange(
                            x.Elements("Type").Select(y => new SituationType().ParseIdNameSortDesc(y)).OrderBy(y => y.Sort).ToList()
                        );

                        return cause;
                    }   
                ).OrderBy(x => x.Sort)
            );

            return cs;
        }
    }
}
