/*
 * Empty subclass of FeatureKeyBase that adds no members of its own.
 */
using Obvolin.FeatureKey;

namespace RENTELIO.Base.FeatureKeys.Asia
{
    public class Active : FeatureKeyBase
    {
    }
}
