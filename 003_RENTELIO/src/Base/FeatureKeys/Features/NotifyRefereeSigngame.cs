/*
 * Subclass of FeatureKeyBase that declares no members of its own.
 */
using Obvolin.FeatureKey;

namespace RENTELIO.Base.FeatureKeys.Features
{
    public class NotifyRefereeSigngame : FeatureKeyBase
    {

    }
}
