/*
 * Builds cache key and tag strings, grouped into nested static classes by area. Keys mostly join
 * segments with colons, some with dots, and tags use dotted lowercase names. Most keys come from
 * methods or properties that rebuild the string on each call. Some are static fields computed once
 * at class initialization, so their declaration order matters.
 */
using System;
using System.Collections.Generic;

namespace RENTELIO.Base.Constants;

public static class RedisKeys
{
    #region Docs

    public static class Docs
    {
        /// <summary>
        /// Private to Docs and read by each Key method at call time; KeyAllFiles returns
        /// "Docs:AllFiles".
        /// </summary>
        private static string Base = "Docs";
        public static string Tag = "docs.tag";

        public static string KeyAllFiles() => Base + ":AllFiles";
        public static string KeyReleaseNotes() => Base + ":ReleaseNotes";
        public static string KeyMDFiles() => Base + ":MDFiles";
        /// <summary>
        /// KeySiteMenu(5) returns "Docs:SiteMenu:5".
        /// </summary>
        public static string KeySiteMenu(int rootId) => $"{Base}:SiteMenu:{rootId}";
        public static string KeyUserGroups() => Base + ":UserGroups";
    }

    #endregion

    #region APi

    public static class EApi
    {
        /// <summary>
        /// Nested classes can read this private field, so every User key starts with "EApi:User:".
        /// </summary>
        private static readonly string EAPIBase = "EApi";

        #region User

        public static class User
        {
            /// <summary>
            /// KeyEApiUser(42) gives "EApi:User:Id:42"; the Access keys below put the id right
            /// after User instead, as in "EApi:User:42:Access:Games".
            /// </summary>
            public static string KeyEApiUser(int userId) => $"{EAPIBase}:User:Id:{userId}";
            /// <summary>
            /// The Guid appears in its default hyphenated text form.
            /// </summary>
            public static string KeyEApiUserTokenUserId(Guid ui) => $"{EAPIBase}:User:Ui:{ui}";
            /// <summary>
            /// Plain concatenation, so a null username yields "EApi:User:Name:" with nothing after
            /// it.
            /// </summary>
            public static string KeyEApiUserTokenUsername(string username) => EAPIBase + ":User:Name:" + username;
            public static string KeyEApiUserGame(int userId) => $"{EAPIBase}:User:{userId}:Access:Games";
            public static string KeyEApiUserVenue(int userId) => $"{EAPIBase}:User:{userId}:Access:Venues";
            public static string KeyEApiUserClub(int userId) => $"{EAPIBase}:User:{userId}:Access:Clubs";
            public static string KeyEApiUserDistrict(int userId) => $"{EAPIBase}:User:{userId}:Access:Districts";
            public static string KeyEApiUserStatEntity(int userId) => $"{EAPIBase}:User:{userId}:Access:StatEntitys";
            public static string KeyEApiUserStatEntityAsClub(int userId) =>
                $"{EAPIBase}:User:{userId}:Access:StatEntityAsClubs";
            public static string KeyEApiUserStatEntityAsDistrict(int userId) =>
                $"{EAPIBase}:User:{userId}:Access:StatEntityAsDistricts";
            public static string KeyEApiUserClubWithStatEntity(int userId) =>
                $"{EAPIBase}:User:{userId}:Access:ClubsWithStatEntity";

            /// <summary>
            /// Returns a new list of eight keys on each call: the Id key and seven Access keys. The
            /// two token keys and KeyEApiUserClubWithStatEntity are not in it.
            /// </summary>
            public static List<string> GetAllUserKeys(int userId) =>
            [
                KeyEApiUser(userId),
                KeyEApiUserGame(userId),
                KeyEApiUserVenue(userId),
                KeyEApiUserClub(userId),
                KeyEApiUserDistrict(userId),
                KeyEApiUserStatEntity(userId),
                KeyEApiUserStatEntityAsClub(userId),
                KeyEApiUserStatEntityAsDistrict(userId)
            ];
        }

        public static class WebHook
        {
            /// <summary>
            /// Writes out the EApi prefix itself rather than reading EAPIBase;
            /// KeyEApiWebhookUrls(3) returns "EApi:Webhook:Url:3".
            /// </summary>
            private static string WebhookBase = "EApi:Webhook";

            public static string KeyEApiWebhookUrls(int webHookTypeId) => $"{WebhookBase}:Url:{webHookTypeId}";
        }

        #endregion
    }

    #endregion

    #region Storyteller

    public static class Storyteller
    {
        private static string Base = "Storyteller";
        /// <summary>
        /// Static field initializers run in declaration order, so Base must stay above BaseGame and
        /// BaseGame above ActiveGames. If BaseGame came first it would read a null Base and become
        /// ":Game". ActiveGames resolves to "Storyteller:Game:ActiveGames".
        /// </summary>
        private static string BaseGame = Base + ":Game";
        public static string ActiveGames = BaseGame + ":ActiveGames";

        /// <summary>
        /// GroupGameIds(12) returns "Storyteller:Group:Games:12".
        /// </summary>
        public static string GroupGameIds(int groupId) => $"{Base}:Group:Games:{groupId}";
    }

    #endregion

    #region Stats

    public static class Stats
    {
        public static string Namespace = "Stats";
        /// <summary>
        /// A property, so it is rebuilt from Namespace on every access.
        /// </summary>
        public static string NamespaceTransfers => $"{Namespace}:Transfers";

        /// <summary>
        /// These fields are computed once at type initialization, giving
        /// "Stats:Transfers.LatestOfficialTransfer"; the last segment joins with a dot, not a
        /// colon.
        /// </summary>
        public static string LatestOfficialTransfer = $"{NamespaceTransfers}.LatestOfficialTransfer";
        public static string OfficialTransfer = $"{NamespaceTransfers}.OfficialTransfer";
    }

    #endregion

    #region AppBackend
    
    public static class AppBackend
    {
        public static string Namespace = "SA";

        /// <summary>
        /// Resolves to "SA:U", so UserId(5) gives "SA:U:Id:5"; UserToken and UserIdentity take the
        /// id as a string.
        /// </summary>
        public static string NamespaceUser => $"{Namespace}:U";
        public static string UserId(int userId) => $"{NamespaceUser}:Id:{userId}";
        public static string UserToken(string userId) => $"{NamespaceUser}:T:{userId}";
        public static string UserIdentity(string userId) => $"{NamespaceUser}:Iden:{userId}";
    }

    #endregion

    #region Notification

    public static class Notifications
    {
        private static string Base = "Adm:Notifications";
        /// <summary>
        /// Notification(3) gives "Adm:Notifications.Notification.3" with dots, whereas UserKey(3)
        /// gives "Adm:Notifications:User:3" with colons.
        /// </summary>
        public static string Notification(int id) => $"{Base}.Notification.{id}";
        public static string Types => $"{Base}.Types";
        public static string All => $"{Base}.All";
        public static string UserKey(int id) => $"{Base}:User:{id}";

        /// <summary>
        /// Tags skip Base and start with "Adm:"; UserTag(4) gives "Adm:User:4".
        /// </summary>
        public static string UserTag(int id) => $"Adm:User:{id}";
        public static string NotificationTag(int id) => $"Adm:Notification:{id}";
    }

    #endregion

    #region BaseData

    public static class Base
    {
        private static string Namespace = "BaseData";
        public static string BaseTag = "base.tag";

        public static string CacheKeyCurrentSeason() => $"{Namespace}:Seasons:Current";
        public static string CacheKeySeasons() => $"{Namespace}:Seasons";
        public static string CacheKeyGameResultType() => $"{Namespace}:GameResultType";
        public static string CacheKeyGamePeriodParameters() => $"{Namespace}:GamePeriodParameters";
        public static string CacheKeyOrganizers() => $"{Namespace}:Organizers";
        public static string CacheKeyGameScheduleStatuses() => $"{Namespace}:GameScheduleStatuses";
        public static string CacheKeyCountries() => $"{Namespace}:Countries";
        public static string CacheKeyPositions() => $"{Namespace}:Positions";
        public static string CacheKeyHanded() => $"{Namespace}:Handed";
        public static string CacheKeyPlayerLevels() => $"{Namespace}:PlayerLevels";
        public static string CacheKeyGenders() => $"{Namespace}:Genders";
        public static string CacheKeyVenueCategories() => $"{Namespace}:VenueCategories";
        public static string CacheKeyVenueInspectionCategories() => $"{Namespace}:VenueInspectionCategories";
        public static string CacheKeyVenues() => $"{Namespace}:Venues";
        public static string CacheKeyRefereeCategories() => $"{Namespace}:RefereeCategories";
        /// <summary>
        /// The key segment is "ExemptionApplicationStatus", spelled differently from the method
        /// name.
        /// </summary>
        public static string CacheKeyExamptionApplicationStatuses() => $"{Namespace}:ExemptionApplicationStatus";
        public static string CacheKeyRefereeAssignmentTypes() => $"{Namespace}:RefereeAssignmentTypes";
        public static string CacheKeyTeamOfficialTypes() => $"{Namespace}:TeamOfficialTypes";
        public static string CacheKeyRefereeCategoryTypes() => $"{Namespace}:RefereeCategoryTypes";
        /// <summary>
        /// A bool interpolates as True or False, so CacheKeyDistricts(true) gives
        /// "BaseData:Districts:True".
        /// </summary>
        public static string CacheKeyDistricts(bool swedish) => $"{Namespace}:Districts:{swedish}";
        public static string CacheKeyCities() => $"{Namespace}:Cities";
        public static string CacheKeyEducationLevels() => $"{Namespace}:EducationLevels";
        public static string CacheKeyColors() => $"{Namespace}:Colors";
        public static string CacheKeyClubGroups() => $"{Namespace}:ClubGroups";
        public static string CacheKeyRefereeTypes() => $"{Namespace}:RefereeTypes";
        public static string CacheKeyTournamentTypes() => $"{Namespace}:TournamentTypes";

        public static class Clubs
        {
            /// <summary>
            /// Reads the outer BaseTag and returns "base.tag.clubs".
            /// </summary>
            public static string ClubsTag() => BaseTag + ".clubs";

            /// <summary>
            /// Null gives the collection key "BaseData:Clubs". Any value, 0 included, adds a
            /// segment, so 7 gives "BaseData:Clubs:7".
            /// </summary>
            public static string CacheKeyClubs(int? id = null)
            {
                if (id == null)
                {
                    return Namespace + ":Clubs";
                }

                return $"{Namespace}:Clubs:{id.Value}";
            }
        }

        public static class UserData
        {
            /// <summary>
            /// Hides the outer Base.BaseTag inside UserData, and this one is "userdata.tag".
            /// UserGroups still uses the outer Namespace: "BaseData:UserData:Groups".
            /// </summary>
            public static string BaseTag = "userdata.tag";

            public static string UserGroups() => Namespace + ":UserData:Groups";
        }
    }

    #endregion

    #region Admin
    public static class Admin
    {
        private static string Base = "Admin";
        private static string BaseTag = "admin.tag";

        /// <summary>
        /// UserTag() gives "admin.tag.user" and UserTag(4) gives "admin.tag.user.4", so the
        /// per-user tag extends the general one; UserClubs(4) gives "Admin:User:Clubs:4".
        /// </summary>
        public static class User
        {
            public static string UserTag() => BaseTag + ".user";
            public static string UserTag(int userId) => $"{BaseTag}.user.{userId}";

            public static string UserClubs(int userId) => $"{Base}:User:Clubs:{userId}";
        }

        public static class ClubGroup
        {
            /// <summary>
            /// Literal text, not built from BaseTag. Clubs(2) gives "Admin:User:ClubGroup:2", under
            /// the User segment.
            /// </summary>
            public static string Tag = "admin.tag.clubgroup";
            public static string Clubs(int clubGroupId) => $"{Base}:User:ClubGroup:{clubGroupId}";
        }
    }
    #endregion

    #region Xml

    public static class Xml
    {
        private static string Base = "Xml";

        public static class StatEntity
        {
            /// <summary>
            /// This Base property hides Xml.Base, so the outer one must be named in full;
            /// StatEntityDocumentType(10, 2) gives "Xml:StatEntity:10:2".
            /// </summary>
            public static string Base => $"{Xml.Base}:StatEntity";

            public static string StatEntityDocumentType(int statEntityId, int documentTypeId) =>
                $"{Base}:{statEntityId}:{documentTypeId}";
        }

        public static class Game
        {
            /// <summary>
            /// GameDocumentType(100, 1) gives "Xml:Game:100:1".
            /// </summary>
            public static string Base => $"{Xml.Base}:Game";

            public static string GameDocumentType(int gameId, int documentTypeId) =>
                $"{Base}:{gameId}:{documentTypeId}";
        }
    }

    #endregion

    #region Tournament

    public static class Tournament
    {
        public static string Base = "Tournament";

        /// <summary>
        /// Written out literally instead of built from Base; TournamentTag(9) gives "Tournament.9".
        /// GroupIds is a field set once to "Tournament.GroupIds".
        /// </summary>
        public static string TournamentTag(int id) => $"Tournament.{id}";

        public static string GroupIds = $"{Base}.GroupIds";
    }

    #endregion
}
