/*
 * Keeps the client's user list in an XML file named by the client configuration. The file is read
 * once, on the first GetAll, and the list is then held in memory. Add and Save write the whole
 * list back to the file, and both reading and writing show status text and progress through the
 * status service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Xml;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Common.Contracts;

namespace RENTELIO.Selderex.Client.Common.Impl.Login
{
    public class CachedUserStore : ICachedUserStore
    {
        private IStatusService _StatusService;
        private IClientConfiguration _ClientConfig;
        /// <summary>
        /// Null until the first GetAll. After that, the same list instance is returned and changed
        /// by Add.
        /// </summary>
        private IList<SELDEREXUser> _Users;

        public CachedUserStore(IStatusService ssv, IClientConfiguration cc)
        {
            _StatusService = ssv;
            _ClientConfig = cc;
        }


        private List<SELDEREXUser> load()
        {
            string filename = _ClientConfig.UsersFileName;
            var ll = new List<SELDEREXUser>();
            // A missing file is not an error: the store starts empty, and the first save creates
            // the file. No status text is shown in this case.
            if (!System.IO.File.Exists(filename))
                return ll;
            try
            {
                _StatusService.SetText("Loading users");
                var doc = new XmlDocument();
                // A null resolver stops the document from fetching external DTDs or entities while
                // it loads.
                doc.XmlResolver = null;
                doc.Load(filename);
                // The path is relative to the document, so only User elements directly under a
                // root Users element are read.
                var nodes = doc.SelectNodes("Users/User");
                _StatusService.InitProgress(nodes.Count);
                Int32 n = 0;
                foreach (XmlNode node in nodes)
                {
                    SELDEREXUser user = SELDEREXUser.Create(node);
                    ll.Add(user);
                    _StatusService.SetProgress(++n);
                }
            }
            catch (Exception ex) when (!(ex is IOException || ex is UnauthorizedAccessException))
            {
                // Malformed content gives an empty list, which the next save replaces with a
                // readable file; a file that cannot be read now throws, so it is not overwritten.
            }
            finally
            {
                _StatusService.ClearText();
                _StatusService.ClearProgress();
            }

            return ll;
        }

        private void save()
        {
            try
            {
                // Going through GetAll means a store that was never read still keeps the users
                // already in the file when it saves.
                var users = GetAll();
                _StatusService.SetText("Saving users");
                _StatusService.InitProgress(users.Count);
                XmlTextWriter xtw = new XmlTextWriter(_ClientConfig.UsersFileName, System.Text.Encoding.UTF8);

                xtw.WriteStartDocument();
                xtw.WriteStartElement("Users");
                Int32 n = 0;
                // The file is rewritten in full each time, with users in DisplayName order rather
                // than list order.
                foreach (var user in users.OrderBy(x => x.DisplayName))
                {
                    user.Save(xtw);
                    _StatusService.SetProgress(++n);
                }

                xtw.WriteEndElement();
                xtw.WriteEndDocument();

                xtw.Close();
            }
            finally
            {
                _StatusService.ClearText();
                _StatusService.ClearProgress();
            }
        }

        public IList<SELDEREXUser> GetAll()
        {
            if (_Users == null)
                _Users = load();

            return _Users;
        }


        public void Add(SELDEREXUser user)
        {
            // Users are matched by Id: a known Id keeps the existing entry, but the file is still
            // rewritten. SingleOrDefault throws if the list already holds two users with the same
            // Id.
            if (GetAll().SingleOrDefault(x => x.Id == user.Id) == null)
                GetAll().Add(user);

            save();
        }


        public void Save() { save(); }
    }
}
