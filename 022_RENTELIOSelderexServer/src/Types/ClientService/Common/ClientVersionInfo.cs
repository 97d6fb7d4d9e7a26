/*
 * Reports the client's program version and operating system version to the login operations.
 */
using System;
using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.ClientService.Common
{
    [DataContract]
    public class ClientVersionInfo
    {
        [DataMember]
        public Version ClientVersion { get; set; }
        [DataMember]
        public OSVersion OSVersion { get; set; }
    }
}
