/*
 * Base for a game file. Subclasses provide the last event ids and can override AddEvent to handle
 * event nodes. parseGameLog collects the users who logged on from GameLog elements. When reading a
 * logon fails, it appends a user named "Missing" instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Base.Extensions;
using System.Linq;

namespace RENTELIO.Statistics.SingleGame.Common
{
    [Serializable]
    public abstract class GameFileBase
    {
        public DateTime? CreatedAt { get; internal set; }

        public IList<Domain.User> EditedUsers { get; internal set; }

        protected IList<Domain.User> parseGameLog(XDocument gamefile)
        {
            var users = new List<Domain.User>();

            // Descendants().First() is the root element; every GameLog element anywhere below it
            // is searched.
            var parent = gamefile.Descendants().First().Descendants("GameLog");
            if (null == parent)
            {
                users.Add(new Domain.User {Name = "Missing"});
                return users;
            }

            try
            {
                // Elements over the GameLog sequence gathers Logon children from all GameLog
                // elements together.
                var elements = parent.Elements("Logon");
                if (null == elements)
                {
                    users.Add(new Domain.User {Name = "Missing"});
                    return users;
                }

                foreach (var element in elements)
                {
                    var user = new Domain.User
                    {
                        UserId = element.ReadAInt("UserId"),
                        Name = element.ReadAString("Name"),
                        Atdate = element.ReadAString("Time"),
                    };

                    users.Add(user);
                }

                return users;
            }
            catch
            {
                users.Add(new Domain.User {Name = "Missing"});
                return users;
            }
        }

        /// <summary>
        /// Does nothing by default; subclasses override it to take in event nodes.
        /// </summary>
        public virtual void AddEvent(XElement eventnode)
        {
        }

        public abstract int LastEventId { get; }

        /// <summary>
        /// Nullable, so a subclass can report that no event affecting statistics exists.
        /// </summary>
        public abstract int? LastStatisticsAffectingEventId { get; }
    }
}
