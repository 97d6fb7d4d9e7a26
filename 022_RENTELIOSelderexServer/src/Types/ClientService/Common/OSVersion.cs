/*
 * Carries operating system version details in a form the data contract serializer can send.
 */
using System;
using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.ClientService.Common
{
    [DataContract]
    public class OSVersion
    {
        [DataMember]
        public Version Version { get; set; }
        [DataMember]
        public string OSVersionString { get; set; }

        public OSVersion()
        {

        }

        /// <summary>
        /// Copies the Version and the ToString text from an OperatingSystem such as
        /// Environment.OSVersion. A null argument throws NullReferenceException.
        /// </summary>
        public OSVersion(OperatingSystem osVersion)
        {
            Version = osVersion.Version;
            OSVersionString = osVersion.ToString();
        }
    }
}
