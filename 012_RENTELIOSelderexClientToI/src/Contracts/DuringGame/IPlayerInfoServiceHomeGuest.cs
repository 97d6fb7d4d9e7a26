namespace RENTELIO.Selderex.Client.ToI.Contracts.DuringGame
{
    /// <summary>
    /// Player info for the home team; registered by TimeOnIceService when this client serves the home side.
    /// </summary>
    public interface IPlayerInfoServiceHome : IPlayerInfoService
    {
    }

    /// <summary>
    /// Player info for the guest team; registered by TimeOnIceService when this client serves the guest side.
    /// </summary>
    public interface IPlayerInfoServiceGuest : IPlayerInfoService
    {
    }
}
