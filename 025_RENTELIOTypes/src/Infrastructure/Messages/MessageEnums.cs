using System.Runtime.Serialization;

namespace RENTELIO.Types.Infrastructure.Messages
{
    /// <summary>
    /// Meddelande types styrker 
    /// </summary>
    [DataContract]
    public enum Severity
    {
        /// <summary>
        /// Information
        /// </summary>
        [EnumMember]
        Info,

        /// <summary>
        /// Varning
        /// </summary>
        [EnumMember]
        Warning,

        /// <summary>
        /// Fel och ska aktivt fångas upp av applikationen. Leder till en exception
        /// </summary>
        [EnumMember]
        Error
    };

    /// <summary>
    /// Exportformat som ska användas t.ex. vid PDF-rendering
    /// </summary>
    public enum ExportFormat
    {
        /// <summary>
        /// Starts at 1, so 0 is no defined format.
        /// </summary>
        PDF = 1,
        Excel = 2,
        Text = 3,
        Zip = 4
    }

    /// <summary>
    /// Olika måsättning för exception (meddelanden)
    /// </summary>
    [DataContract]
    public enum ExceptionType
    {
        /// <summary>
        /// Zero is a normal exception, so an unset value means no special case.
        /// </summary>
        [EnumMember]
        None = 0, //Normal Exception

        [EnumMember]
        NotLoggedOn = 1, //Ej inloggad

        [EnumMember]
        AlreadyLoggedOn = 2 //Redan inloggad
    }
}
