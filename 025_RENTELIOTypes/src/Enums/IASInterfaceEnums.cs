namespace RENTELIO.Types.Enums
{
    /// <summary>
    /// Enumreringar för IAS-interface
    /// </summary>
    public static class IASInterfaceEnums
    {
        /// <summary>
        /// IAS status för games där vi redan har rapporterats för game-report
        /// </summary>
        public enum IASEventState
        {
            /// <summary>
            /// Skapad via planeringsexport (Ej rapporterad sedan tidigare då)
            /// </summary>
            Planned = 1,
            /// <summary>
            /// Skapad via start-rapport (Planerad export har gjorts sedan tidigare)
            /// </summary>
            Started = 2,
            /// <summary>
            /// Match har rapporterats efteråt. Alla matcher som tidigare har status 1 (planerade) eller 2(pågående) har ändrats till status 3 (rapporterad) i samband med rapportering
            /// </summary>
            Reported = 3,
            /// <summary>
            /// Match har inte rapporterats alls förutom i planens körning (ej startad)
            /// </summary>
            NotCompleted = 4,
            /// <summary>
            /// Matchen har först rapporterats utan matchhändelser. Sedan har den editerats och blivit rapporterad en andra gång i avvaktan på sysops godkännande
            /// </summary>
            AdjustedReport = 5
        }

        /// <summary>
        /// Importstatus
        /// </summary>
        public enum ImportStatus
        {
            /// <summary>
            /// Importfil beställd (påbörjad import)
            /// </summary>
            Requested = 1,
            /// <summary>
            /// Fil nedladdad (och sparad i systemet)
            /// </summary>
            Downloaded = 2,
            /// <summary>
            /// Importfilen bearbetad
            /// </summary>
            Processed = 3,
            /// <summary>
            /// Fel vid nedladdning av import-fil
            /// </summary>
            ErrorDownload = 4,
            /// <summary>
            /// Fel vid behandling av import-fil
            /// </summary>
            ErrorProcessed = 5
        }
    }
}
