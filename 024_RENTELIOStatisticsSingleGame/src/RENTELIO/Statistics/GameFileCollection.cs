/*
 * Holds the optional parsed files of one game: the game file, shot and ToI files per side, the
 * face-off file, the light variants and a game clock message. It also reports, for each file kind,
 * the id of the last event that affects statistics. LastStatisticsAfffectingId checks the files in
 * a fixed order. It skips any file that is null or whose id has no value, and keys each remaining
 * id by a ClientEnums.Type. The class neither loads nor checks files; whoever sets the properties
 * supplies them.
 */
using System.Collections.Generic;
using global::RENTELIO.Base.Enums;
using global::RENTELIO.Base.Types;
using global::RENTELIO.Statistics.SingleGame.FaceOff;
using global::RENTELIO.Statistics.SingleGame.FOLight;
using global::RENTELIO.Statistics.SingleGame.Game;
using global::RENTELIO.Statistics.SingleGame.Shots;
using global::RENTELIO.Statistics.SingleGame.ShotsLight;
using global::RENTELIO.Statistics.SingleGame.ToI;

namespace RENTELIO.Statistics
{
    /// <summary>
    /// Collection of game files for a given game
    /// All the files are optional
    /// </summary>
    internal class GameFileCollection
    {
        internal GameFile Game { get; set; }

        /// <summary>
        /// ShotsHome and ShotsGuest share the ShotFile type, so the side comes only from which
        /// property holds the file. The dictionary key follows the property, not anything inside
        /// the file.
        /// </summary>
        internal ShotFile ShotsHome { get; set; }

        internal ShotFile ShotsGuest { get; set; }

        internal FaceOffFile FaceOff { get; set; }

        internal ToIFile ToIHome { get; set; }

        internal ToIFile ToIGuest { get; set; }

        /// <summary>
        /// FOLight is reported under the key ClientEnums.Type.FaceOffLight, whose name differs from
        /// the property's.
        /// </summary>
        internal FOLightFile FOLight { get; set; }

        internal ShotLightFile ShotLightHome { get; set; }

        internal ShotLightFile ShotLightGuest { get; set; }

        /// <summary>
        /// GameClock is never added to the dictionary built by LastStatisticsAfffectingId.
        /// </summary>
        internal GameClockMessage GameClock { get; set; }

        /// <summary>
        /// Casting to object makes this a plain reference check, bypassing any == operator that
        /// GameClockMessage might define.
        /// </summary>
        internal bool GameClockExists => (object)this.GameClock != null;

        /// <summary>
        /// Builds a new dictionary on every read, so changing the result does not alter the
        /// collection. An empty collection gives an empty dictionary, not null. For example, Game
        /// with id 57, ShotsHome null and FaceOff with no id gives just {Game: 57}.
        /// </summary>
        public IDictionary<ClientEnums.Type, int> LastStatisticsAfffectingId
        {
            get
            {
                // Each Add below uses a different key, so Add cannot throw for a duplicate.
                Dictionary<global::RENTELIO.Base.Enums.ClientEnums.Type, int> returnDict = new Dictionary<ClientEnums.Type, int>();
                if (this.Game != null)
                {
                    if (this.Game.LastStatisticsAffectingEventId.HasValue)
                    {
                        returnDict.Add(ClientEnums.Type.Game, this.Game.LastStatisticsAffectingEventId.Value);
                    }
                }

                if (this.ShotsHome != null)
                {
                    if (this.ShotsHome.LastStatisticsAffectingEventId.HasValue)
                    {
                        returnDict.Add(ClientEnums.Type.ShotsHome, this.ShotsHome.LastStatisticsAffectingEventId.Value);
                    }
                }

                if (this.ShotsGuest != null)
                {
                    if (this.ShotsGuest.LastStatisticsAffectingEventId.HasValue)
                    {
                        returnDict.Add(ClientEnums.Type.ShotsGuest, this.ShotsGuest.LastStatisticsAffectingEventId.Value);
                    }
                }

                if (this.FaceOff != null)
                {
                    if (this.FaceOff.LastStatisticsAffectingEventId.HasValue)
                    {
                        returnDict.Add(ClientEnums.Type.FaceOff, this.FaceOff.LastStatisticsAffectingEventId.Value);
                    }
                }

                if (this.ToIHome != null)
                {
                    if (this.ToIHome.LastStatisticsAffectingEventId.HasValue)
                    {
                        returnDict.Add(ClientEnums.Type.ToIHome, this.ToIHome.LastStatisticsAffectingEventId.Value);
                    }
                }

                if (this.ToIGuest != null)
                {
                    if (this.ToIGuest.LastStatisticsAffectingEventId.HasValue)
                    {
                        returnDict.Add(ClientEnums.Type.ToIGuest, this.ToIGuest.LastStatisticsAffectingEventId.Value);
                    }
                }

                if (this.FOLight != null)
                {
                    if (this.FOLight.LastStatisticsAffectingEventId.HasValue)
                    {
                        returnDict.Add(ClientEnums.Type.FaceOffLight, this.FOLight.LastStatisticsAffectingEventId.Value);
                    }
                }

                if (this.ShotLightHome != null)
                {
                    if (this.ShotLightHome.LastStatisticsAffectingEventId.HasValue)
                    {
                        // The light shot files map to the ShotsHomeLight and ShotsGuestLight keys,
                        // which are distinct from the full shot file keys.
                        returnDict.Add(ClientEnums.Type.ShotsHomeLight, this.ShotLightHome.LastStatisticsAffectingEventId.Value);
                    }
                }

                if (this.ShotLightGuest != null)
                {
                    if (this.ShotLightGuest.LastStatisticsAffectingEventId.HasValue)
                    {
                        returnDict.Add(ClientEnums.Type.ShotsGuestLight, this.ShotLightGuest.LastStatisticsAffectingEventId.Value);
                    }
                }

                // Only files that are present and have an id appear here, so a caller must treat a
                // missing key as meaning no file or no id yet.
                return returnDict;
            }
        }
    }
}
