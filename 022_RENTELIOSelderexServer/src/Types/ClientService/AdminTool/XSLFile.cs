using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.ClientService.AdminTool
{
    /// <summary>
    /// Stylesheet listed by GetXSLFiles; InvalidateXSLFiles takes the Ids.
    /// </summary>
    [DataContract]
    public class XSLFile
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
    }
}
