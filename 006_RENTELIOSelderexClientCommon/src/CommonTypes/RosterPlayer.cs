/*
 * Holds a player on a team roster together with his display texts. ChangedRosterPlayer wraps that
 * player with pending new values for jersey, line, captain type, sort, start and position, and
 * leaves the player itself unchanged.
 */
using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.Common.CommonTypes
{
    public class RosterPlayer
    {
        public int Id { get; internal set; }
        public DateTime Birthdate { get; internal set; }
        public string Birthnumber { get; internal set; }
        public string Firstname { get; internal set; }
        public string Lastname { get; internal set; }
        public string Handed { get; internal set; }
        public string DefaultPosition { get; internal set; }
        /// <summary>
        /// Example: JerseyNumber 7, Lastname "B" and Firstname "A" give "7: B, A".
        /// </summary>
        public string DisplayNameFull => $"{JerseyNumber}: {DisplayName}";

  
        public string DisplayName
        {
            get {
                return $"{Lastname}, {Firstname}";
            }
        }

        /// <summary>
        /// This property and JerseyDisplay are computed from other fields on each read; their
        /// setters discard any assigned value.
        /// </summary>
        public string NameDisplay { get => DisplayName; set { } }
        public int JerseyNumber { get; internal set; }
        public string JerseyDisplay { get => JerseyNumber.ToString(); set { } }
        public bool Starts { get; internal set; }
        public int? CaptainTypeId { get; internal set; }
        public int? Sort { get; set; }

        /// <summary>
        /// Nullable, so a player may have no line and no game position.
        /// </summary>
        public PlayerEnums.Line? Line { get; internal set; }
        public PlayerEnums.Position? PositionInGame { get; internal set; }
    }


    public class ChangedRosterPlayer
    {
        /// <summary>
        /// Spieler war bisher NICHT in der Playerliste und muss jetzt "neu" in der Liste aufgenommen werden.
        /// </summary>
        public bool IsNew { get; internal set; }
        public bool IsDelete { get; internal set; }
        public RosterPlayer Player { get; private set; }
        public int? NewJerseyNumber { get; internal set; }
        public int? NewLine { get; internal set; }
        public int? NewCaptainTypeId { get; internal set; }
        /// <summary>
        /// Unlike the other pending values, Starts is a plain bool, so it always holds true or
        /// false and is never null.
        /// </summary>
        public bool Starts { get; internal set; }
        /// <summary>
        /// NewSort can be set from anywhere, while the other pending values can be set only inside
        /// this assembly.
        /// </summary>
        public int? NewSort { get; set; }
        public PlayerEnums.Position? NewPosition { get; internal set; }

        public ChangedRosterPlayer(RosterPlayer plr)
        {
            Player = plr;
        }

       
    }



}
