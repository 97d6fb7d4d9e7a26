/*
 * Enumerates three choices, Throw, On and Off, with values spaced ten apart.
 */
namespace Obvolin.FeatureKey;

public enum FallbackBehavior
{
    Throw = 0,
    On = 10,
    Off = 20,
}
