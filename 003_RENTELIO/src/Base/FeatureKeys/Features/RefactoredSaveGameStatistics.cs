/*
 * Empty FeatureKeyBase subclass; it defines no members or behavior itself.
 */
using Obvolin.FeatureKey;

namespace RENTELIO.Base.FeatureKeys.Features
{
    public class RefactoredSaveGameStatistics : FeatureKeyBase
    {

    }
}
