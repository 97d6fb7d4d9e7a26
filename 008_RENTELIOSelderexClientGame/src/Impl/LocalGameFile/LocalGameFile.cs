/*
 * Keeps the currently opened game as a GameFile built from the game XML, and exposes its game, its
 * reports and its edited users. The open, add-event and next-id members are overrides that send
 * the base class's open and event steps into that GameFile. GameFile is only set in DoOpenGame, so
 * every other member needs a game opened first.
 */
using System.Xml.Linq;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.Common.Impl.LocalGameFile;
using RENTELIO.Selderex.Client.Common.Impl.SelectGame;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Statistics.SingleGame.Common;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.Game.Domain;

namespace RENTELIO.Selderex.Client.Game.Impl.LocalGameFile
{
    internal class LocalGameFile : LocalGameFileBase, ILocalGameFile
    {
        /// <summary>
        /// Null until DoOpenGame runs, and every member below reads it without a check.
        /// </summary>
        private GameFile GameFile;

        public Statistics.SingleGame.Common.Domain.Setup.GameReports GetGameReports()
        {
            return GameFile.Game.Setup.GameReports;
        }

        public Statistics.SingleGame.Game.Domain.Game Game
        {
            get { return GameFile.Game; }
        }

        protected override void DoOpenGame(XDocument doc)
        {
            GameFile = new GameFile(doc);
        }

        protected override void DoAddEvent(XElement gameevent)
        {
            GameFile.AddEvent(gameevent);
        }

        protected override int GetNextEventId()
        {
            // New events are numbered after the last one in the file: a LastEventId of 7 gives 8.
            return GameFile.LastEventId + 1;
        }

        public System.Collections.Generic.IList<User> GetEditedUsers()
        {
            return GameFile.EditedUsers;
        }

        /// <summary>
        /// Explicit implementation, so calls made through ILocalGameFileBase reach the base class
        /// AddEvent with sendInstant passed on unchanged.
        /// </summary>
        void ILocalGameFileBase.AddEvent(XElement gameevent, bool sendInstant = true)
        {
            base.AddEvent(gameevent, sendInstant);
        }
    }
}
