/*
 * Decides which copy of a game file to keep when both a local and a server copy exist. Run loads
 * both XML documents and reads each GameEvent's Id, UserId and CreatedAt. It throws
 * GameFileMismatchException, carrying both files' parsed event data, when the GameData CreatedAt
 * values differ or compareEvents finds a conflict. Otherwise the file with more events wins, and
 * ties go to the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;

namespace RENTELIO.Selderex.Client.Shots.Impl.SelectGame
{
	class GameFileCompareHelper
	{

		private XDocument local = null;
		private XDocument server = null;
		private List<Event> eventslocal;
		private List<Event> eventsserver;
		private ILocalGameFileService lgfs;

		public GameFileCompareHelper(ILocalGameFileService lgfs)
		{
			this.lgfs = lgfs;
		}

		public byte[] Run(byte[] localfile, byte[] serverfile)
		{
			local = XDocument.Load(new MemoryStream(localfile));
			server = XDocument.Load(new MemoryStream(serverfile));
			eventslocal = parseEvents(local);
			eventsserver = parseEvents(server);

			//compare creation date
			var dtlocal = local.Element("GameData").ReadADateTimeNull("CreatedAt");
			var dtserver = server.Element("GameData").ReadADateTimeNull("CreatedAt");
			// Two missing CreatedAt values compare as equal and pass this check.
			if (dtserver != dtlocal)
			{
				throw new GameFileMismatchException("CreatedAt", lgfs.ParseEventData(local, true), lgfs.ParseEventData(server, false));
			}

			//compare events
			if(compareEvents())
			{
				throw new GameFileMismatchException("Events", lgfs.ParseEventData(local, true), lgfs.ParseEventData(server, false));
			}

			if (eventslocal.Count > eventsserver.Count)
			{
				return localfile;
			}
			else
			{
				return serverfile;
			}
		}

		/// <summary>
		/// Returns true on a conflict. The loop starts at Id 1 and runs up to the larger count,
		/// so with counts 5 and 3 it checks Ids 1 to 5.
		/// </summary>
		private bool compareEvents()
		{
			int count = eventslocal.Count > eventsserver.Count ? eventslocal.Count : eventsserver.Count;
			for (int i = 1; i <= count; i++)
			{
				// SingleOrDefault throws if one file holds two events with the same Id. An Id
				// present in only one file is not a conflict, but an Id missing from both is. An
				// Id found in both conflicts when the user or creation time differs, and times are
				// compared as raw strings.
				var local = eventslocal.SingleOrDefault(x => x.Id == i);
				var server = eventsserver.SingleOrDefault(x => x.Id == i);
				if (local == null && server == null)
				{
					return true;
				}
				else
				if (local != null && server != null)
				{
					if (local.UserId != server.UserId || local.CreatedAt != server.CreatedAt)
					{
						return true;
					}
				}
			}
			return false;
		}

		class Event
		{
			public int Id { get; internal set; }
			public int UserId { get; internal set; }
			public string CreatedAt { get; internal set; }
		}
		private List<Event> parseEvents(XDocument doc)
		{
			return doc.Element("GameData").Element("GameEvents").Elements("GameEvent").Select(x => new Event()
			{
				Id = (int)x.Attribute("Id"),
				UserId = (int)x.Attribute("UserId"),
				CreatedAt = (string)x.Attribute("CreatedAt")
			}).ToList();
		}
	}
}
