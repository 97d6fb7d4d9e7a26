/*
 * Represents the client's user with his rights, his last season and game, and his client settings.
 * Save writes the user as a User element with attributes and the nested settings, and Create reads
 * the same node back, so the attribute names on both sides must stay in step. CanEdit decides from
 * a game's status whether the user may change the game.
 */
using System.Collections.Generic;
using System.Xml;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes.Support;
using RENTELIO.Selderex.Client.Common.CommonTypes.SettingsManager;
using RENTELIO.Types.Extensions;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public class SELDEREXUser
    {
        /// <summary>
        /// Starts with fresh settings, so Settings is non-null even when the user is not loaded
        /// from XML.
        /// </summary>
        public SELDEREXUser()
        {
            Settings = new SELDEREXSettings();
        }

        public int? Id { get; set; }

        public string Username { get; set; }
        /// <summary>
        /// Only this assembly can read or set it; Save and Create carry it through the XML.
        /// </summary>
        internal string Password { get; set; }

        public string DisplayName { get; set; }
        public bool HasOldSeasonAccess { get; set; }
        public int? LastSeasonId { get; set; }

        public int? LastGameId { get; set; }
        public bool HasAdminAccess { get; set; }
        public bool CanUpdatePublishGames { get; set; }
        public bool IsSysAdmin { get; set; }
        /// <summary>
        /// Null on a new instance; Create sets an empty list, and Save does not write it.
        /// </summary>
        public List<SupportUserLookup> SupportUsers { get; set; }

        /// <summary>
        /// settings for the client
        /// </summary>
        public SELDEREXSettings Settings { get; set; }

        public bool CanEdit(GameEnums.GameStatus gs)
        {
            // An ended game is editable only with admin access; every other status is editable.
            if (gs == GameEnums.GameStatus.Ended)
            {
                if (HasAdminAccess)
                {
                    return true;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Erstellt die XML-Node, die in die XML-Datei geschrieben wird.
        /// </summary>
        internal void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("User");
            xw.WriteAttribute("Id", Id);
            xw.WriteAttribute("Username", Username);
            xw.WriteAttribute("DisplayName", DisplayName);
            xw.WriteAttribute("HasOldSeasonAccess", HasOldSeasonAccess);
            xw.WriteAttribute("HasAdminAccess", HasAdminAccess);
            xw.WriteAttribute("Password", Password);
            xw.WriteAttribute("LastSeasonId", LastSeasonId);
            // These two flags are written through WriteAttributeTrueOrNull, unlike the other
            // bools.
            xw.WriteAttributeTrueOrNull("CanUpdatePublishGames", CanUpdatePublishGames);
            xw.WriteAttributeTrueOrNull("IsSysAdmin", IsSysAdmin);
            xw.WriteAttribute("LastGameId", LastGameId);
            // The settings are written inside the User element before it is closed; Create hands
            // the same node to SELDEREXSettings.Create.
            Settings.Save(xw);
            xw.WriteEndElement();
        }

        /// <summary>
        /// Über diese Methode wird von XML gelesen und ein User-Object erstellt.
        /// </summary>
        internal static SELDEREXUser Create(XmlNode node)
        {
            // Id uses .Value, so a null from ReadAttributeInt throws InvalidOperationException; a
            // null read of any bool becomes false through GetValueOrDefault.
            SELDEREXUser user = new SELDEREXUser
            {
                Id = node.ReadAttributeInt("Id").Value,
                Username = node.ReadAttributeString("Username"),
                DisplayName = node.ReadAttributeString("DisplayName"),
                HasOldSeasonAccess = node.ReadAttributeBool("HasOldSeasonAccess").GetValueOrDefault(),
                Password = node.ReadAttributeString("Password"),
                LastSeasonId = node.ReadAttributeInt("LastSeasonId"),
                LastGameId = node.ReadAttributeInt("LastGameId"),
                CanUpdatePublishGames = node.ReadAttributeBool("CanUpdatePublishGames").GetValueOrDefault(),
                IsSysAdmin = node.ReadAttributeBool("IsSysAdmin").GetValueOrDefault(),
                Settings = SELDEREXSettings.Create(node),
                HasAdminAccess = node.ReadAttributeBool("HasAdminAccess").GetValueOrDefault(),
                SupportUsers = new List<SupportUserLookup>()
            };

            return user;
        }
    }
}
