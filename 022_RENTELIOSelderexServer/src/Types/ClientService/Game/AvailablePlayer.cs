/*
 * Data-contract shapes for players, team officials and the criteria used to search for them. Every
 * type here only holds data and has no logic, so any behaviour lies with the code that fills and
 * reads these types. The [DataMember] attributes drive the DataContractSerializer. XmlSerializer
 * ignores them and works from public read/write properties, which is why the XML-only attributes
 * below change only the XML output.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using RENTELIO.Base.Enums;
using System.Collections.Generic;

namespace RENTELIO.Selderex.Server.Types.ClientService.Game
{
    [DataContract]
    public class AvailablePlayer
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public DateTime Birthdate { get; set; }
        [DataMember]
        public string Birthnumber { get; set; }
        /// <summary>
        /// Nullable here, unlike PlayerInGame.Jerseynumber, so a player can be listed without a
        /// jersey number.
        /// </summary>
        [DataMember]
        public int? Jerseynumber { get; set; }
        [DataMember]
        public string Lastname { get; set; }
        [DataMember]
        public string Firstname { get; set; }
        [DataMember]
        public string PreferredName { get; set; }
        [DataMember]
        public string Position { get; set; }
        [DataMember]
        public string Handed { get; set; }
        [DataMember]
        public int? Height { get; set; }
        [DataMember]
        public int? Weight { get; set; }
        [DataMember]
        public bool ExemptionPlayer { get; set; }
        [DataMember]
        public string YouthClubName { get; set; }
        [DataMember]
        public string CurrentClub { get; set; }
        [DataMember]
        public string Nationality { get; set; }
        /// <summary>
        /// [XmlIgnore] leaves this out of XML output, including for subclasses written as XML, but
        /// the DataContractSerializer still writes it.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public int TournamentTeamGroupId { get; set; }
        [DataMember]
        public bool Suspended { get; set; }
    }

    /// <summary>
    /// The XmlRoot name replaces XmlSerializer's default root element for a list, which would be
    /// ArrayOfAvailableTeamOfficial.
    /// </summary>
    [XmlRoot(ElementName = "AvailableTeamOfficials")]
    public class AvailableTeamOfficials : List<AvailableTeamOfficial>{ }

    [DataContract]
    public class AvailableTeamOfficial
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public DateTime Birthdate { get; set; }
        [DataMember]
        public string Birthnumber { get; set; }
        [DataMember]
        public string Nationality { get; set; }        
        [DataMember]
        public string Lastname { get; set; }
        [DataMember]
        public string Firstname { get; set; }
        [DataMember]
        public int TypeId { get; set; }
        [DataMember]
        public int PersonId { get; set; }
    }

    [DataContract]
    public class SearchCriteriaReferee
    {        
        [DataMember]
        public string TextSearch { get; set; }
        [DataMember]
        public DateTime? Birthdate { get; set; }
        [DataMember]
        public bool IncludeAll { get; set; }

    }

    /// <summary>
    /// The nullable members let a caller leave a criterion unset, but TTGId is a plain int, so it
    /// is always sent and is 0 when not assigned.
    /// </summary>
    [DataContract]
    public class SearchCriteriaPlayer
    {
        [DataMember]
        public int TTGId { get; set; }
        [DataMember]
        public DateTime? Birthdate { get; set; }
        [DataMember]
        public string Lastname { get; set; }
        [DataMember]
        public string Firstname { get; set; }
        [DataMember]
        public bool? IncludeSuspended { get; set; }
        [DataMember]
        public bool? OnlyOnRoster { get; set; }
        [DataMember]
        public int? PlayerId { get; set; }
    }

    /// <summary>
    /// Has no [DataContract] or XML attributes, so any serializer that handles it falls back to its
    /// default rules for public properties.
    /// </summary>
    public class ClubTag
    {
        public int Id { get; set; }
        public int ClubId { get; set; }
        
        #region Young
        public string TagShortCode { get; set; }
        public string TagId { get; set; }
        #endregion
    }
}
