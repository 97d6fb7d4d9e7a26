/*
 * String constants naming a settings section and a configuration key path.
 */
namespace RENTELIO.Base;

public static class Statics
{
    public const string BaseSettings = "basesettings";
    public const string DomainConfig = "RENTELIO:Infrastructure:Domain";
}
