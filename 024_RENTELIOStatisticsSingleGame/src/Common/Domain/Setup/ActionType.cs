/*
 * Defines a single action type and reads lists of action types and action type groups from XML.
 * Each action type first gets its own attributes in an object initializer, then its id, name, sort
 * and description through ParseIdNameSortDesc. A group builds its action types from its
 * ActionTypes child element.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.Common.Domain.Setup
{
    public class ActionType : IdNameSortDescBase
    {
        public string Code { get; internal set; }
        public string Sign { get; internal set; }
        public string ShortKey { get; internal set; }
        public int? ActionTypeGroupId { get; set; }
    }

    public static class ActionTypeExtension
    {
        public static ActionTypes Parse(this ActionTypes obj, XElement node)
        {
            var actiontypes = node.Elements("Type");

            // The initializer sets Sign, ShortKey, Code and ActionTypeGroupId first;
            // ParseIdNameSortDesc then adds the shared attributes and returns the same object.
            var parsedActionTypes = actiontypes.Select(x => new ActionType
                {
                    Sign = x.ReadAString("Sign"),
                    ShortKey = x.ReadAStringNull("ShortKey"),
                    Code = x.ReadAString("Code"),
                    ActionTypeGroupId = x.ReadAIntNull("ActionTypeGroupId"),
                }.ParseIdNameSortDesc(x)
            );

            // Types are appended in ascending Sort order. OrderBy is stable, so equal Sort values
            // keep document order.
            obj.AddRange(
                parsedActionTypes.OrderBy(y => y.Sort).ToList()
            );

            return obj;
        }

        public static ActionTypeGroups Parse(this ActionTypeGroups atg, XElement node)
        {
            // Groups are appended in document order; only the action types inside each group are
            // sorted.
            atg.AddRange(node.Elements("TypeGroup").Select(
                x => new ActionTypeGroup {
                    ActionTypes = new ActionTypes().Parse(x.Element("ActionTypes"))
                }.ParseIdNameSortDesc(x)
            ));

            return atg;
        }
    }
}
