/*
 * Holds an in-memory XML game file, adds stamped events and logon entries to it, and after each
 * change writes the whole document to local storage and then to the server. OpenGame must run
 * first: it loads the document and finds the GameEvents and GameLog elements that every later step
 * writes into. Each save serializes the document once and hands the bytes to the local game file
 * service. It then either sends them at once or parks them for a 30-second timer. Subclasses
 * supply event ids, per-event processing and the home/guest choice used for the local file.
 */
using System;
using System.IO;
using System.Text;
using System.Timers;
using System.Xml.Linq;
using Unity;

using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Base.Types;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;

namespace RENTELIO.Selderex.Client.Common.Impl.LocalGameFile
{
    public abstract class LocalGameFileBase
    {
        private ILocalGameFileService lgfservice;
        private ILoginContext context;
        private Func<ISendGameTimeService> _SendGameTimeServiceFunc;
        private ISendGameTimeService _SendGameTimeService;
        private IServerConnection serverconnection;
        private XDocument document;
        private XElement gameevents;
        private XElement gamelog;

        private byte[] _SendToServerData;
        private Timer _SendToServerTimer;
        private const int NonInstantSendMS = 30000;

        [InjectionMethod]
        public void InjectDependencies(ILocalGameFileService lgfservice, ILoginContext context, Func<ISendGameTimeService> sgtsfunc, IUnityContainer c)
        {
            this.lgfservice = lgfservice;
            this.context = context;
            _SendGameTimeServiceFunc = sgtsfunc;
        }

        private ISendGameTimeService SendGameTimeService
        {
            get
            {
                if(_SendGameTimeService == null)
                    _SendGameTimeService = _SendGameTimeServiceFunc.Invoke();
                return _SendGameTimeService;
            }
        }

        private GameIdentification GameIdentification { get; set; }

        protected abstract void DoOpenGame(XDocument doc);
        protected abstract void DoAddEvent(XElement gameevent);
        protected abstract int GetNextEventId();

        protected virtual GameEnums.HomeGuest? GetHomeGuest()
        {
            return null;
        }

        public void SetServerConnection(IServerConnection connection)
        {
            this.serverconnection = connection;
        }

        /// <summary>
        /// The file must have a GameData root that holds GameEvents and GameLog. The subclass sees
        /// the document before the logon entry is added, and the opened file is saved and sent to
        /// the server at once.
        /// </summary>
        public void OpenGame(GameIdentification gameid, byte[] gamefile)
        {
            GameIdentification = gameid;
            MemoryStream stream = new MemoryStream(gamefile);
            document = XDocument.Load(stream);
            var gameData = document.Element("GameData");
            this.gameevents = gameData.Element("GameEvents");
            this.gamelog = gameData.Element("GameLog");
            if (this.gameevents == null || this.gamelog == null)
            {
                throw new MessageException("Error in GameFile. GameEvents or GameLog is missing");
            }
            this.DoOpenGame(document);
            this.addOpenLog();
            this.save(true, true);
        }

        public void AddEvent(XElement gameevent, bool sendInstant = true)
        {
            this.addEvent(gameevent);
            this.save(sendInstant, true);
        }

        /// <summary>
        /// The Id comes from the subclass before DoAddEvent runs. The subclass therefore sees the
        /// event with its Id, UserId and CreatedAt attributes, but before the event is appended to
        /// GameEvents.
        /// </summary>
        private void addEvent(XElement gameevent)
        {
            int id = this.GetNextEventId();
            gameevent.Add(new XAttribute("Id", id),
                new XAttribute("UserId", this.context.User.Id),
                new XAttribute("CreatedAt", DateTime.Now.ToRENTELIOXmlDateTimeFormat()));
            this.DoAddEvent(gameevent);
            this.gameevents.Add(gameevent);
        }

        private void addOpenLog()
        {
            var el = new XElement("Logon", new XAttribute("UserId", this.context.User.Id),
                new XAttribute("Name", this.context.User.DisplayName),
                new XAttribute("Time", DateTime.Now.ToRENTELIODateTimeFormat()));
            // AddFirst keeps the most recent logon at the top of GameLog.
            this.gamelog.AddFirst(el);
        }

        private byte[] saveLocal()
        {
            MemoryStream stream = new MemoryStream();
            var xtw = new System.Xml.XmlTextWriter(stream, Encoding.UTF8);
            this.document.Save(xtw);
            xtw.Close();
            var bts = stream.ToArray();

            // The local copy is written on every save, whether the server send is instant or
            // delayed, and the same bytes are returned for the send.
            lgfservice.Save(this.GameIdentification, bts, GetHomeGuest());

            return bts;
        }

        private void save(bool sendInstant, bool recalculateStatistics)
        {
            var bts = this.saveLocal();
            if (sendInstant)
            {
                this.sendToServer(bts, recalculateStatistics);
            }
            else
            {
                this.sendWait(bts, recalculateStatistics);
            }
        }

        private void sendWait(byte[] data, bool recalculateStatistics)
        {
            // Only the latest snapshot is kept. While the timer runs, further calls just replace
            // it and do not restart the countdown: events saved at 0 s and 10 s both go to local
            // storage, and the 10 s snapshot reaches the server at 30 s.
            this._SendToServerData = data;
            if (_SendToServerTimer == null)
            {
                _SendToServerTimer = new Timer();
                // One-shot timer: Elapsed fires once per Start, on a thread-pool thread, and sends
                // the parked bytes by passing null.
                _SendToServerTimer.AutoReset = false;
                _SendToServerTimer.Interval = NonInstantSendMS;
                _SendToServerTimer.Elapsed += (s, e) => { this.sendToServer(null, recalculateStatistics); };
            }
            if (_SendToServerTimer.Enabled)
                return;
            _SendToServerTimer.Start();
        }

        private void sendToServer(byte[] data, bool recalculateStatistics)
        {
            // Null means the timer path, so whatever sendWait parked is sent.
            if (data == null)
            {
                data = _SendToServerData;
            }
            if (data == null)
                throw new ArgumentNullException(nameof(data));

            GameClockMessage msg = null;
            // When this client keeps the game clock, the current clock message travels with the
            // game data and the clock timer restarts.
            if (this.SendGameTimeService.IsGameTimeResponsible)
            {
               msg = this.SendGameTimeService.GetClockMessage();
               this.SendGameTimeService.RestartTimer();
            }

            // An instant send carries the full current document, so it replaces a pending delayed
            // send, and stopping the timer keeps an older snapshot from being uploaded after it.
            if (_SendToServerTimer != null && _SendToServerTimer.Enabled)
            {
                _SendToServerTimer.Stop();
            }
            if (this.serverconnection != null && data != null)
            {
                this.serverconnection.UpdateGame(data, msg);
            }
            _SendToServerData = null;
        }

    }
}
