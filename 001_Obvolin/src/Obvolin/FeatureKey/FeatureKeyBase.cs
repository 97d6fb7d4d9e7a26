using System;

namespace Obvolin.FeatureKey;

/// <summary>
/// A feature key is named by its full type name (RENTELIO.Base.FeatureKeys.Features.BankID) and looked up
/// in the environment of the process. A key that is not set follows Fallback.
/// </summary>
public abstract class FeatureKeyBase : IFeatureKey
{
    public string Key => GetType().FullName;

    public virtual FallbackBehavior Fallback => FallbackBehavior.Throw;

    public bool IsEnabled
    {
        get
        {
            var setting = Environment.GetEnvironmentVariable(Key);
            if (setting == null)
            {
                if (Fallback == FallbackBehavior.Throw)
                    throw new InvalidOperationException($"Feature key '{Key}' is not set");
                return Fallback == FallbackBehavior.On;
            }
            return setting.Trim() == "1" || setting.Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
