/*
 * Subclass of FeatureKeyBase with no members beyond what it inherits.
 */
using Obvolin.FeatureKey;

namespace RENTELIO.Base.FeatureKeys.Label
{
    public class ShowLabelCode : FeatureKeyBase
    {
    }
}
