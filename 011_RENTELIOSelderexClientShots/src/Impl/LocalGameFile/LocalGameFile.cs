/*
 * Wraps a ShotFile parsed from the game's XML document and exposes its game, reports, edited users
 * and home/guest side to the shared local game file base. The base drives it through the
 * overridden hooks. DoOpenGame must run first, because every other member reads ShotFile and would
 * throw on null before then.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.Common.Impl.LocalGameFile;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Selderex.Client.Shots.Impl.LocalGameFile
{
	class LocalGameFile : LocalGameFileBase, ILocalGameFile, ILocalGameFileBase
	{

		private ShotFile ShotFile;

		public Statistics.SingleGame.Common.Domain.Setup.GameReports GetGameReports()
		{
			return ShotFile.Game.Setup.GameReports;
		}
		public Statistics.SingleGame.Shots.Domain.Game Game
		{
			get
			{
				return ShotFile.Game;
			}
		}

		protected override GameEnums.HomeGuest? GetHomeGuest()
		{
			// Never returns null despite the nullable return type, since the client's side alone
			// decides between Home and Guest.
			return this.ShotFile.IsHomeClient ? GameEnums.HomeGuest.Home : GameEnums.HomeGuest.Guest;
		}

		protected override void DoOpenGame(XDocument doc)
		{
			ShotFile = new ShotFile(doc, null);
		}

		protected override void DoAddEvent(XElement gameevent)
		{
			ShotFile.AddEvent(gameevent);
		}

		protected override int GetNextEventId()
		{
			// Ids continue from the highest one loaded, so a LastEventId of 41 gives 42.
			return ShotFile.LastEventId + 1;
		}

		public IList<User> GetEditedUsers()
		{
			return ShotFile.EditedUsers;
		}

		void ILocalGameFileBase.AddEvent(XElement gameevent, bool sendInstant)
		{
			base.AddEvent(gameevent, sendInstant);
		}

	}
}
