using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;

namespace RENTELIO.Selderex.Client.Game.Impl.SelectGame
{
    /// <summary>
    /// Reconciles a local and a server copy of the same game file and picks the one to keep.
    /// </summary>
    class GameFileCompareHelper
    {
        private class Event
        {
            public int Id { get; internal set; }
            public int UserId { get; internal set; }
            public string CreatedAt { get; internal set; }
        }

        private XDocument local, server;
        private List<Event> eventslocal, eventsserver;

        private ILocalGameFileService lgfs;

        public GameFileCompareHelper(ILocalGameFileService lgfs) {
            this.lgfs = lgfs;
        }

        /// <summary>
        /// Throws GameFileMismatchException when CreatedAt differs or when the event check flags a
        /// difference; otherwise returns whichever file has more events.
        /// </summary>
        public byte[] Run(Byte[] localfile, Byte[] serverfile)
        {
            local = XDocument.Load(new MemoryStream(localfile));
            server = XDocument.Load(new MemoryStream(serverfile));

            eventslocal = parseEvents(local);
            eventsserver = parseEvents(server);

            //compare created at
            var at1 = local.Element("GameData").ReadADateTimeNull("CreatedAt");
            var at2 = server.Element("GameData").ReadADateTimeNull("CreatedAt");

            // A null CreatedAt on both sides counts as equal, and null on one side only counts as
            // a mismatch.
            if (at2 != at1)
            {
                throw new GameFileMismatchException("CreatedAt", lgfs.ParseEventData(local, true), lgfs.ParseEventData(server, false));
            }

            // This check runs only after CreatedAt has matched.
            if (compareEvents())
            {
                throw new GameFileMismatchException("Events", lgfs.ParseEventData(local, true), lgfs.ParseEventData(server, false));
            }

            //everything is fine with the two game files, so return the one which has the most events!

            if (eventslocal.Count > eventsserver.Count)
            {
                //the local version is to use!
                return localfile;
            }
            else
            {
                //the server version is to use!
                return serverfile;
            }
        }

        /// <summary>
        /// Returns true to mean a mismatch. Ids are checked from 1 up to and including the
        /// larger count, so with 5 and 3 events ids 1 to 5 are looked at.
        /// </summary>
        private bool compareEvents() {
            int max = eventslocal.Count > eventsserver.Count ? eventslocal.Count : eventsserver.Count;

            for (int i = 1; i <= max; i++)
            {
                // SingleOrDefault throws if the same Id appears twice in one file.
                var lcl = eventslocal.SingleOrDefault(x => x.Id == i);
                var srv = eventsserver.SingleOrDefault(x => x.Id == i);

                // A gap where neither file has this id is treated as a mismatch.
                if (lcl == null && srv == null)
                {
                    return true;
                }

                // An event that only one side has is accepted, which lets that copy be ahead of
                // the other.
                if (lcl != null && srv != null)
                {
                    if (lcl.UserId != srv.UserId || lcl.CreatedAt != srv.CreatedAt)
                    {
                        //the events dont match! ERROR!
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// GameData, GameEvents and the Id and UserId attributes must all be present; the int casts
        /// throw on a missing attribute.
        /// </summary>
        private List<Event> parseEvents(XDocument doc)
        {
            return (from x in doc.Element("GameData").Element("GameEvents").Elements("GameEvent")
                    select new Event()
                    {
                        Id = (int)x.Attribute("Id"),
                        UserId = (int)x.Attribute("UserId"),
                        CreatedAt = (String)x.Attribute("CreatedAt")
                    }).ToList();
        }
    }
}
