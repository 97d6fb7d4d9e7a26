namespace Obvolin.FeatureKey;

/// <summary>
/// Callers see only the resolved on/off state, not the key itself.
/// </summary>
public interface IFeatureKey
{
    /// <summary>Returns true is if the looked up key string setting is true or 1.</summary>
    bool IsEnabled { get; }
}
