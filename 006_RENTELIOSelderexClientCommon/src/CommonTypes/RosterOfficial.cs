/*
 * Holds an official on a roster, plus a wrapper that pairs an official with a pending official
 * type and a new-entry flag.
 */
using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.Common.CommonTypes
{
    public class RosterOfficial
    {
        public int Id { get; internal set; }
        public DateTime Birthdate { get; internal set; }
        public string Birthnumber { get; internal set; }
        public string Firstname { get; internal set; }
        public string Lastname { get; internal set; }
        public int PersonId { get; set; }
        public string Nationality { get; set; }
        
        public string DisplayName
        {
            get
            {
                // Example: Lastname "B" and Firstname "A" give "B, A"; a null name part renders as
                // empty text.
                return $"{Lastname}, {Firstname}";
            }
        }

        /// <summary>
        /// Reads return DisplayName; assignments are discarded.
        /// </summary>
        public string NameDisplay { get => DisplayName; set { } }
        public int? OfficialTypeId { get; internal set; }
    }


    public class ChangedRosterOfficial
    {
        public RosterOfficial Official { get; private set; }
        /// <summary>
        /// Kept apart from Official.OfficialTypeId, so the pending type can differ from the current
        /// one.
        /// </summary>
        public int? OfficialTypeId { get; internal set; }
        public bool IsNew { get; set; }

        public ChangedRosterOfficial(RosterOfficial plr)
        {
            Official = plr;
        }
    }


}
