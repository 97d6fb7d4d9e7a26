/*
 * Prefix text for feature keys, ending in a dot so names append directly.
 */
namespace RENTELIO.Base.Constants;

public static class FeatureKeys
{
    public const string Prefix = "RENTELIO.Base.FeatureKeys.";
}
