/*
 * Reconciles a local and a server copy of the same game file, both given as XML bytes. Run parses
 * the GameEvent elements of each copy into the two event lists, which compareEvents then reads.
 * Run throws GameFileMismatchException when the root CreatedAt values differ or the events
 * conflict. Otherwise it returns the raw bytes of whichever copy holds more events.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using Unity;

namespace RENTELIO.Selderex.Client.ToI.Impl.SelectGame
{
    class GameFileCompareHelper
    {
        private XDocument local;
        private XDocument server;

        /// <summary>
        /// Used only to build the event data passed into a mismatch exception, with true for the
        /// local copy and false for the server copy.
        /// </summary>
        private ILocalGameFileService lgfs;

        public GameFileCompareHelper(ILocalGameFileService lgfs)
        {
            this.lgfs = lgfs;
        }

        public byte[] Run(byte[] localfile, byte[] serverfile)
        {
            local = XDocument.Load(new MemoryStream(localfile));
            server = XDocument.Load(new MemoryStream(serverfile));

            // These fields must be filled before compareEvents runs, because it reads them rather
            // than taking arguments; a later Run on the same instance overwrites them.
            eventslocal = parseEvents(local);
            eventsserver = parseEvents(server);

            // Compares nullable values, so two files that both lack CreatedAt count as equal, and
            // a file that has it never matches one that lacks it.
            if (local.Element("GameData").ReadADateTimeNull("CreatedAt") != server.Element("GameData").ReadADateTimeNull("CreatedAt"))
            {
                throw new GameFileMismatchException("CreatedAt", lgfs.ParseEventData(local, true), lgfs.ParseEventData(server, false));
            }
            // Example: local ids 1,2,3 and server ids 1,2 with the same user and time pass,
            // because id 3 exists in only one file.
            if (compareEvents())
            {
                throw new GameFileMismatchException("Events", lgfs.ParseEventData(local, true), lgfs.ParseEventData(server, false));
            }
            // Continuing that example, 3 > 2 returns localfile; on equal counts the server copy
            // wins.
            if (eventslocal.Count > eventsserver.Count)
            {
                return localfile;
            }
            else
            {
                return serverfile;
            }
        }
        class Event
        {
            public int Id { get; internal set; }

            public int UserId { get; internal set; }

            public string CreatedAt { get; internal set; }
        }

        private System.Collections.Generic.List<Event> eventslocal;
        private System.Collections.Generic.List<Event> eventsserver;
        /// <summary>
        /// True means the files conflict. The loop checks ids from 1 up to and including the larger
        /// count. An id missing from both counts as a conflict, as does an id in both with a
        /// different user or time. An id in only one file is allowed.
        /// </summary>
        private bool compareEvents()
        {
            var maxev = (eventslocal.Count > eventsserver.Count) ? eventslocal.Count : eventsserver.Count;
            for(int i = 1; i <= maxev; i++)
            {
                // SingleOrDefault throws InvalidOperationException if one file holds the same Id
                // twice.
                var el = eventslocal.SingleOrDefault(x => x.Id == i);
                var es = eventsserver.SingleOrDefault(x => x.Id == i);

                if (el == null && es == null)
                {
                    // Example: local ids 1,3 and server ids 1,3 give maxev 2, and id 2 is missing
                    // from both, so the files conflict.
                    return true;

                }
                else if (el != null && es != null)
                {
                    //Exists in both
                    if(el.UserId != es.UserId || el.CreatedAt != es.CreatedAt)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        private System.Collections.Generic.List<Event> parseEvents(XDocument doc)
        {
            // A missing GameData or GameEvents element raises NullReferenceException; the explicit
            // int cast throws when Id or UserId is absent, while CreatedAt becomes null.
            return doc.Element("GameData").Element("GameEvents").Elements("GameEvent").Select(x =>
            {
                return new Event()
                {
                    Id = (int)x.Attribute("Id"),
                    UserId = (int)x.Attribute("UserId"),
                    CreatedAt = (string)x.Attribute("CreatedAt")
                };
            }).ToList();
        }

    }
}
