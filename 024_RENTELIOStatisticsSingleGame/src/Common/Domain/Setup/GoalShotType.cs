/*
 * Setup of goal shot types read from XML. Parse sets the mandatory flag and adds the types sorted
 * by Sort, each with its UsePass flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.Common.Domain.Setup
{
    public class GoalShotTypes
    {
        /// <summary>
        /// True only when at least one shot type was parsed.
        /// </summary>
        public bool Use => this.Types.Count > 0;
        public bool IsMandatory { get; internal set; }
        public List<GoalShotType> Types { get; private set; }

        public GoalShotTypes()
        {
            this.Types = new List<GoalShotType>();
            this.IsMandatory = false;
        }
    }

    public class GoalShotType : IdNameSortDescBase
    {
        public bool UsePass { get; internal set; }

        public GoalShotType()
        {
        }
    }

    public static class GoalShotTypesExtension
    {
        public static GoalShotTypes Parse(this GoalShotTypes gst, XElement node)
        {
            gst.IsMandatory = node.ReadABoolNull("Mandatory") ?? false;

            gst.Types.AddRange(
                node.Elements("Type").Select(x => new GoalShotType
                {
                    UsePass = x.ReadABoolNull("UsePass") ?? false
                }.ParseIdNameSortDesc(x)).OrderBy(x => x.Sort)
            );

            return gst;
        }
    }
}
