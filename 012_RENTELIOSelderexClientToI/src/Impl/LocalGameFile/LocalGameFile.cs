/*
 * Adapts the shared local game file base to time-on-ice files. Opening a document wraps it in a
 * ToIFile, and added events, the next event id, the home or guest side, edited users and game
 * reports are forwarded to or read from that wrapper. Game and the overrides dereference ToIFile
 * directly, so DoOpenGame must run first; LastEventPeriod and LastEventTimeInPeriod return null
 * instead while no file is open.
 */
using Prism.Events;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.LocalGameFile;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Statistics.SingleGame.Common;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Statistics.SingleGame.ToI;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Setup;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.ToI.Impl.LocalGameFile
{
    internal class LocalGameFile : LocalGameFileBase, ILocalGameFile
    {

        #region Properties


        /// <summary>
        /// Returns the ToI GameFile
        /// </summary>
        private ToIFile ToIFile;


        /// <summary>
        /// Returns the Game.
        /// </summary>
        public RENTELIO.Statistics.SingleGame.ToI.Domain.Game Game => this.ToIFile.Game;

        /// <summary>
        /// Returns the current Period from the last Event. Only if there was one.
        /// </summary>
        public int? LastEventPeriod => this.ToIFile?.LastEventPeriod;

        /// <summary>
        /// Returns the current TimeInPeriod ffrom the last Event. Only if there was one.
        /// </summary>
        public int? LastEventTimeInPeriod => this.ToIFile?.LastEventTimeInPeriod;


        protected override GameEnums.HomeGuest? GetHomeGuest()
        {
            // The nullable return type is never used for null here; the client is Home when
            // IsHomeClient is set and Guest otherwise.
            return this.ToIFile.IsHomeClient ? (GameEnums.HomeGuest?)GameEnums.HomeGuest.Home : (GameEnums.HomeGuest?)GameEnums.HomeGuest.Guest;
        }

        protected override void DoOpenGame(XDocument doc)
        {
            // Each open replaces the wrapper, so state from a previously opened document is no
            // longer reachable through this object.
            this.ToIFile = new ToIFile(doc);
        }

        protected override void DoAddEvent(XElement gameevent)
        {
            ToIFile.AddEvent(gameevent);
        }

        protected override int GetNextEventId()
        {
            // The next id is one above the wrapper's last event id; for example, a last id of 41
            // gives 42.
            return this.ToIFile.LastEventId + 1;
        }
        #endregion

        #region Public Methods

        public IList<User> GetEditedUsers()
        {
            return this.ToIFile.EditedUsers;
        }

        public GameReports GetGameReports()
        {
            return this.ToIFile.Game.Setup.GameReports;
        }

        #endregion
    }
}
