using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;

namespace RENTELIO.Selderex.Client.Common.Impl.SelectGame
{
	/// <summary>
	/// Compares the local and the server copy of a game file and returns the one to open.
	/// </summary>
	public class GameFileCompareHelper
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

		/// <summary>
		/// Throws GameFileMismatchException when CreatedAt differs or compareEvents finds a
		/// conflict. Otherwise it returns the file with more events, and the server file on a tie.
		/// </summary>
		public byte[] Run(byte[] localfile, byte[] serverfile)
		{
			local = XDocument.Load(new MemoryStream(localfile));
			server = XDocument.Load(new MemoryStream(serverfile));
			eventslocal = parseEvents(local);
			eventsserver = parseEvents(server);

			var dtlocal = local.Element("GameData").ReadADateTimeNull("CreatedAt");
			var dtserver = server.Element("GameData").ReadADateTimeNull("CreatedAt");
			if (dtserver != dtlocal)
			{
				throw new GameFileMismatchException("CreatedAt", lgfs.ParseEventData(local, true), lgfs.ParseEventData(server, false));
			}

			if (compareEvents())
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
		/// Returns true on a conflict: an id missing from both files, or an id in both with a
		/// different user or creation time. An id in only one file lets the longer file extend the
		/// shorter.
		/// </summary>
		private bool compareEvents()
		{
			int count = eventslocal.Count > eventsserver.Count ? eventslocal.Count : eventsserver.Count;
			for (int i = 1; i <= count; i++)
			{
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
