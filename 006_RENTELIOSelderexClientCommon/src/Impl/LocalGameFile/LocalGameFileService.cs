/*
 * Reads, writes, copies and deletes local game files whose paths come from the client
 * configuration, keyed by season id, game number and either a home/guest side or a client type.
 * Import and validation turn a file's XML into an EventData summary. Parse errors in the imported
 * file reach the caller, while its local counterpart is read leniently and gives an empty or
 * partial summary when it is missing or broken. Writes, copies and deletes lock on this instance,
 * and import and delete clear the search service's cached season results so later searches see the
 * change.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.Common.Impl.LocalGameFile
{
    internal class LocalGameFileService : ILocalGameFileService
    {
        private readonly IClientConfiguration config;
        private readonly ILocalGameFilesSearchService lgfss;

        public LocalGameFileService(IClientConfiguration config, ILocalGameFilesSearchService lgfss)
        {
            this.config = config;
            this.lgfss = lgfss;
        }


        public byte[] Get(GameIdentification gameidentification, Base.Enums.GameEnums.HomeGuest? homeguest = default)
        {
            string filename = this.config.GameFileName(gameidentification.SeasonId, gameidentification.GameNumber, homeguest);
            return (this.getFile(filename));
        }

        private byte[] getFile(string filename)
        {
            // A missing file gives null instead of an exception, so callers must check for it.
            if (!File.Exists(filename))
                return (null);

            // The whole file is copied into memory and returned as a new array.
            using (var ms = new MemoryStream())
            {
                using (var fs = new FileStream(filename, FileMode.Open))
                {
                    fs.CopyTo(ms);
                    return (ms.ToArray());
                }
            }
        }

        public void Save(GameIdentification gameidentification, byte[] data, Base.Enums.GameEnums.HomeGuest? homeguest = default)
        {
            string filename = this.config.GameFileName(gameidentification.SeasonId, gameidentification.GameNumber, homeguest);
            this.Save(filename, data);

        }

        public void Save(string fullPath, byte[] data)
        {
            string directoryName = Path.GetDirectoryName(fullPath);
            // A missing directory is created, together with any missing parents, before the write.
            if (!Directory.Exists(directoryName))
                lock (this)
                    Directory.CreateDirectory(directoryName);
            // FileMode.Create truncates an existing file, so a save replaces the whole previous
            // content with data.
            lock (this)
                using (var fs = new FileStream(fullPath, FileMode.Create))
                {
                    fs.Write(data, 0, data.Length);
                }

        }

        public void Export(string fromPath, string toPath)
        {
            try
            {
                // File.Copy without overwrite throws if toPath already exists; that error falls
                // into the general catch and reaches the caller as a MessageException carrying its
                // message.
                lock (this)
                    File.Copy(fromPath, toPath);
            }
            catch (FileNotFoundException)
            {
                throw new MessageException("Current local file not found");
            }
            catch (Exception ex)
            {
                throw new MessageException($"The file could not be exported. The message was:\n{ex.Message}");
            }
        }


        public ImportValidationResult ValidateImport(string fromPath)
        {
            var result = new ImportValidationResult();

            // The file to import is parsed with isCurrent false, so its failures are thrown to the
            // caller.
            result.OtherFile = this.parseFile(fromPath, false);
            if (result.OtherFile == null)
                throw new NullReferenceException();

            // The local counterpart is located from the import file's own season, game number and
            // client type, not from any game opened elsewhere.
            string localFilePath = this.config.GameFileName(result.OtherFile.SeasonId, result.OtherFile.GameNumber, result.OtherFile.Type);

            // Parsed with isCurrent true: a missing or unreadable local file gives an EventData
            // with default values instead of an error, so the caller can still compare both sides.
            result.CurrentFile = this.parseFile(localFilePath, true);
            return result;

        }

        public ImportValidationResult.EventData Import(string fromPath)
        {
            var eventdata = this.parseFile(fromPath, false);
            // The destination is derived from the imported content itself, so a file for another
            // game or type lands at that game's path.
            string localFilePath = this.config.GameFileName(eventdata.SeasonId, eventdata.GameNumber, eventdata.Type);

            // Overwrites any existing local file for that game.
            lock (this)
                File.Copy(fromPath, localFilePath, true );

            // Cached season search results are dropped so the next search reads the directory
            // again.
            this.lgfss.Clear();

            return eventdata;
        }

        public void Delete(string path)
        {
            try {
                lock (this)
                    File.Delete(path);
                this.lgfss.Clear();
            }
            catch (Exception ex)
            {
                throw new MessageException($"The local file could not be deleted. The message was:\n{ex.Message}");
            }
        }

        private string getUserName(int userId, XElement gameData)
        {
            // Searches every descendant of GameLog and takes the first whose UserId matches; with
            // no match the name is empty.
            var item = gameData.Element("GameLog").Descendants().FirstOrDefault(x => x.ReadAInt("UserId") == userId);
            if (item != null)
                return (item.ReadAString("Name"));
            return string.Empty;
        }

        public ImportValidationResult.EventData ParseEventData(XDocument doc, bool isCurrent)
        {
            var eventData = new ImportValidationResult.EventData();
            try
            {
                // Any missing element along this path makes a later read throw, which ends in one
                // of the catches below.
                var gameDataElement = doc.Element("GameData");
                // A file without ClientType counts as a Game client file.
                eventData.Type = (ClientEnums.Type?)gameDataElement.ReadAIntNull("ClientType") ?? ClientEnums.Type.Game;
                eventData.CreatedAt = gameDataElement.ReadADateTime("CreatedAt");
                eventData.CreatedBy = gameDataElement.ReadAString("CreatedBy");

                var gameInformationElement = gameDataElement.Element("GameInformation");
                eventData.GameId = gameInformationElement.ReadAInt("Id");
                eventData.GameNumber = gameInformationElement.ReadAInt("GameNumber");

                var seasonElement = gameInformationElement.Element("Season");
                eventData.SeasonId = seasonElement.ReadAInt("Id");
                eventData.SeasonName = seasonElement.ReadAString("Name");

                var venueElement = gameInformationElement.Element("Venue");
                eventData.VenueName = venueElement.ReadAString("Name");

                var groupElement = gameInformationElement.Element("Group");
                eventData.GroupName = groupElement.ReadAString("DisplayName");

                var teamsElement = gameInformationElement.Element("Teams");
                // SingleOrDefault throws if two teams are typed Home, and Single throws for a Team
                // without a Type attribute; both land in the general catch.
                var homeTeamElement =
                    teamsElement.Elements("Team").SingleOrDefault(x => x.Attributes("Type").Single().Value == "Home");
                eventData.HomeTeam = homeTeamElement.ReadAString("Name");

                var guestTeamElement =
                    teamsElement.Elements("Team").SingleOrDefault(x => x.Attributes("Type").Single().Value == "Guest");
                eventData.GuestTeam = guestTeamElement.ReadAString("Name");

                var allEvents = gameDataElement.Descendants("GameEvent");
                // The last change is the event with the highest Id, not the last one in document
                // order: events with Ids 3, 7 and 5 give event 7. An event without an Id makes the
                // int cast throw.
                var gameEvent = allEvents.OrderByDescending(x => (int)x.Attribute("Id")).FirstOrDefault();
                if (gameEvent != null)
                {
                    eventData.LastChangedAt = gameEvent.ReadADateTime("CreatedAt");
                    var uid = gameEvent.ReadAInt("UserId");
                    eventData.LastChangedBy = this.getUserName(uid, gameDataElement);
                }

                // Counts every GameEvent element at any depth below GameData.
                eventData.EventCount = allEvents.Count();
                return (eventData);
            }
            catch (FileNotFoundException)
            {
                if (isCurrent)
                    return eventData;
                throw new MessageException("The file to import could not be found");
            }
            catch (Exception exception)
            {
                // For the local file, a failure returns what was read so far: fields filled before
                // the error keep their values and the rest stay default.
                if (isCurrent)
                    return eventData;
                // For the import file, errors become a MessageException carrying the original
                // message.
                throw new MessageException($"The file could not be imported. The message was:\n{exception.Message}");
            }
        }

        private ImportValidationResult.EventData parseFile(string path, bool isCurrent)
        {
            var eventData = new ImportValidationResult.EventData();
            XDocument doc;
            try
            {
                // The exception filter catches load errors only for the local file, which then
                // gives an empty EventData; for the import file a load error, such as a missing
                // file, propagates unchanged because ParseEventData is never reached.
                doc = XDocument.Load(path);
            }
            catch (Exception) when (isCurrent)
            {
                return eventData;
            }
            return (this.ParseEventData(doc, isCurrent));
        }
    }
}
