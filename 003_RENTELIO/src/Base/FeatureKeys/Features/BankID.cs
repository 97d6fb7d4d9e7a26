/*
 * FeatureKeyBase subclass with an empty body and no added members.
 */
using Obvolin.FeatureKey;

namespace RENTELIO.Base.FeatureKeys.Features
{
    public class BankID : FeatureKeyBase
    {
    }
}
