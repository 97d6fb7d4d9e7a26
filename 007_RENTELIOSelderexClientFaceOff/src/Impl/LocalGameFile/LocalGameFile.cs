using System.Collections.Generic;
using System.Xml.Linq;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.Common.Impl.LocalGameFile;
using RENTELIO.Selderex.Client.FaceOff.Contracts.LocalGameFile;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff;

namespace RENTELIO.Selderex.Client.FaceOff.Impl.LocalGameFile
{
    /// <summary>
    /// Wraps a FaceOffFile created by DoOpenGame. Members that read FaceOffFile throw
    /// NullReferenceException before a game is opened. The face-off file serves both teams, so
    /// GetHomeGuest keeps the base answer.
    /// </summary>
    class LocalGameFile : LocalGameFileBase, ILocalGameFile, ILocalGameFileBase
    {
        private FaceOffFile FaceOffFile;

        public RENTELIO.Statistics.SingleGame.FaceOff.Domain.Game Game
        {
            get
            {
                return FaceOffFile.Game;
            }
        }

        public Statistics.SingleGame.Common.Domain.Setup.GameReports GetGameReports()
        {
            return FaceOffFile.Game.Setup.GameReports;
        }

        protected override void DoOpenGame(XDocument doc)
        {
            FaceOffFile = new FaceOffFile(doc);
        }

        protected override void DoAddEvent(XElement gameevent)
        {
            FaceOffFile.AddEvent(gameevent);
        }

        /// <summary>
        /// Ids go up by one from the file's last id, as FaceOffFile.AddEvent requires.
        /// </summary>
        protected override int GetNextEventId()
        {
            return FaceOffFile.LastEventId + 1;
        }

        public IList<User> GetEditedUsers()
        {
            return FaceOffFile.EditedUsers;
        }
    }
}
