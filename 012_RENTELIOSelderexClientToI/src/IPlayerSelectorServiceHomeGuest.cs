namespace RENTELIO.Selderex.Client.ToI
{
	/// <summary>
	/// Player selector for the home team; registered by TimeOnIceService when this client serves the home side.
	/// </summary>
	public interface IPlayerSelectorServiceHome : IPlayerSelectorService
	{
	}

	/// <summary>
	/// Player selector for the guest team; registered by TimeOnIceService when this client serves the guest side.
	/// </summary>
	public interface IPlayerSelectorServiceGuest : IPlayerSelectorService
	{
	}
}
