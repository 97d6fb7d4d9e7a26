/*
 * Turns a penalty-group XML element into a Group. It first loads the group's Minutes and Types
 * tables into two private lookup lists, then builds the awarded-goal offence, the penalty-shot
 * offence and every entry under Offences through the same parseOffence path. Each offence's Type
 * and M children carry only Ids (and a Sort for M), which parseType resolves against those lists
 * to fill in names, text, PIS and minute type. The lists live on the parser instance and are
 * filled inside Parse, so the private parsing methods depend on Parse having read the tables
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain.Setup.Penalty;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Setup
{
    class PenaltyGroupParser
    {
        public Group Parse(XElement groupelement)
        {
            // A null element is reported as a validation error with a message; the method never
            // returns null.
            if (groupelement == null)
                throw new ValidationException("Missing Setup.PenaltyGroup node");

            // Minutes and Types fill the lookup stores used by parseOffence, so they must run
            // before any offence, the awarded-goal and penalty-shot offences included.
            readMinutes(groupelement.Element("Minutes"));
            readTypes(groupelement.Element("Types"));

            // Id and the awarded-goal and penalty-shot offences go through the constructor; Name,
            // the coincidential flag and the offence list are set afterwards on the created
            // object.
            var group = new Group(
                groupelement.ReadAInt("Id"),
                parseAWG(groupelement.Element("AWGOffence")),
                parsePS(groupelement.Element("PSOffence"))
                );

            group.Name = groupelement.ReadAString("Name");
            // An absent CoincidentialAllowed attribute yields null, which GetValueOrDefault turns
            // into false.
            group.CoincidentialAllowed = groupelement.ReadABoolNull("CoincidentialAllowed").GetValueOrDefault();

            // The Offences element must be present, since Elements is called on it directly; an
            // empty one leaves the offence list empty.
            foreach (var oe in groupelement.Element("Offences").Elements("Offence"))
            {
                group.Offences.Add(parseOffence(oe));
            }
            return group;
        }

        private Offence parseAWG(XElement awg)
        {
            // Without an AWGOffence element a built-in offence is returned; it has no Types or
            // categories and does not touch the lookup lists.
            if (awg != null)
                return parseOffence(awg);
            else
                return new Offence()
                {
                    Id = 4,
                    Code = 4,
                    OffenceName = "AWD-G",
                    Description = "Awarded Goal"
                };
        }


        private Offence parsePS(XElement ps)
        {
            // This follows the same fallback scheme as parseAWG, applied when the PSOffence
            // element is missing.
            if (ps != null)
                return parseOffence(ps);
            else
                return new Offence()
                {
                    Id = 38,
                    Code = 38,
                    OffenceName = "P-SHOT",
                    Description = "Penalty Shot"
                };
        }


        private List<TypeStore> typestore = new List<TypeStore>();
        private List<MinuteStore> minutesstore = new List<MinuteStore>();

        private void readMinutes(XElement minutes)
        {
            foreach (var me in minutes.Elements("Minute"))
            {
                var tmp = new MinuteStore();
                tmp.Id = me.ReadAInt("Id");
                tmp.Text = me.ReadAString("Text");
                tmp.PIS = me.ReadAInt("PIS");
                // The TypeId number is cast directly to the enum, so any integer is taken as it
                // stands.
                tmp.MinuteType = (Base.Enums.GameEnums.PenaltyMinutesType)me.ReadAInt("TypeId");
                minutesstore.Add(tmp);
            }
        }
        private void readTypes(XElement types)
        {
            foreach (var te in types.Elements("Type"))
            {
                var tmp = new TypeStore();
                tmp.Id = te.ReadAInt("Id");
                tmp.Name = te.ReadAString("Name");
                tmp.Sort = te.ReadAInt("Sort");
                typestore.Add(tmp);
            }
        }
        private Offence parseOffence(XElement oe)
        {
            var offence = new Offence()
            {
                Id = oe.ReadAInt("Id"),
                Code = oe.ReadAInt("Code"),
                OffenceName = oe.ReadAString("Offence"),
                Description = oe.ReadAString("Description"),
                HasCausedBy = oe.ReadABoolNull("HasCausedBy").GetValueOrDefault()
            };

            // Each Type child is resolved against the Types table; an offence may have none.
            foreach (var te in oe.Elements("Type"))
            {
                offence.Types.Add(parseType(te));
            }


            var categores = oe.Element("Categories");
            // Categories is optional; when it is missing, the offence keeps an empty category
            // list.
            if (categores != null)
            {
                foreach (var te in categores.Elements("Category"))
                {
                    offence.OffenceCategories.Add(parseCategory(te));
                }
            }
            return offence;
        }
        private Domain.Setup.Penalty.Type parseType(XElement te)
        {
            // Single throws when no stored type, or more than one, has this Id, so every Type Id
            // in an offence must appear exactly once in the Types table.
            var store = typestore.Single(x => x.Id == te.ReadAInt("Id"));

            var type = new Domain.Setup.Penalty.Type()
            {
                Id = te.ReadAInt("Id"),
                IsTeam = te.ReadABoolNull("IsTP").GetValueOrDefault(),
                Description = store.Name
            };

            foreach (var me in te.Elements("M"))
            {
                var mid = me.ReadAInt("Id");
                // The same rule applies to minutes: the M Id must match exactly one Minute entry,
                // or Single throws.
                var ms = minutesstore.Single(x => x.Id == mid);
                // Sort comes from the offence's own M element, while Id, Text, PIS and MinuteType
                // are taken from the shared Minute entry, so one minute definition can be ordered
                // differently for each offence type.
                var min = new Minutes()
                {
                    Sort = me.ReadAInt("Sort"),
                    Id = ms.Id,
                    Text = ms.Text,
                    PIS = ms.PIS,
                    MinuteType = ms.MinuteType
                };
                type.Minutes.Add(min);
            }

            return type;
        }
        /// <summary>
        /// Only the Id of a category is kept.
        /// </summary>
        private int parseCategory(XElement te)
        {
            return te.ReadAInt("Id");
        }

        private class TypeStore
        {
            public int Id { get; internal set; }
            public string Name { get; internal set; }
            public int Sort { get; internal set; }
        }

        private class MinuteStore
        {
            public int Id { get; internal set; }
            public string Text { get; internal set; }
            public int PIS { get; internal set; }
            public Base.Enums.GameEnums.PenaltyMinutesType MinuteType { get; internal set; }
        }
    }
}
