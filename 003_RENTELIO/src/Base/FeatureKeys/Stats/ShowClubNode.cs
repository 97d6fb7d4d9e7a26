/*
 * FeatureKeyBase subclass whose body is empty and adds no members.
 */
using Obvolin.FeatureKey;

namespace RENTELIO.Base.FeatureKeys.Stats
{
    public class ShowClubNode : FeatureKeyBase
    {
    }
}
