/*
 * Answer to the open-game operations. It holds an id, the game data bytes, an access flag and a
 * ConnectionContext.
 */
using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.ClientService.Common
{
    [DataContract]
    public class OpenResult
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public byte[] GameData { get; set; }
        [DataMember]
        public bool TemplateOrGroupAccess { get; set; }
        [DataMember]
        public ConnectionContext Context { get; set; }
    }
}
