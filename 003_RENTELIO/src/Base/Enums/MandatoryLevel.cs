/*
 * Three-level usage setting from DontUse (1) to Mandatory (3); 0 is unnamed.
 */
namespace RENTELIO.Base.Enums;

public enum MandatoryLevel
    {
        DontUse = 1,
        Allow = 2,
        Mandatory = 3
    }
