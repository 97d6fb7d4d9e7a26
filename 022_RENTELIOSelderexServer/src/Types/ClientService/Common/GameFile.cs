/*
 * Wraps a game file's raw bytes with its game id and client type, in the form BackupGameFile
 * receives it.
 */
using System;
using System.Runtime.Serialization;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Server.Types.ClientService.Common
{
    [DataContract]
    public class GameFile
    {
        [DataMember]
        public ClientEnums.Type Type { get; set; }
        [DataMember]
        public int GameId { get; set; }
        [DataMember]
        public byte[] GameFileData { get; set; }
    }
}
