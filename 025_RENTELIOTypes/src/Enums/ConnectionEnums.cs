namespace RENTELIO.Types.Enums
{
    /// <summary>
    /// Connectionstatus
    /// </summary>
    public static class ConnectionEnums
    {
        /// <summary>
        /// Anslutningsstatus
        /// </summary>
        public enum ConnectionStatus
        {
            /// <summary>
            /// Zero means not connected, so an unset value reads as not connected.
            /// </summary>
            NotConnected = 0,
            Local = 1,
            Remote = 2,
            Error = 3
        }

        /// <summary>
        /// Anslutningstyper
        /// </summary>
        public enum ConnectionType
        {
            /// <summary>
            /// Same values as Local and Remote in ConnectionStatus.
            /// </summary>
            Local    = 1, //Lokal anslutning
            Remote   = 2, //Fjärranslutning
            ConnectToPreview = 3,
            SystemTest = 4
        }
    }
}
