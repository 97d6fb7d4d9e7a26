namespace RENTELIO.Selderex.Client.ToI
{
	/// <summary>
	/// Game clock writer thread functions
	/// </summary>
	public interface IGameClockWriter
	{
		/// <summary>
		/// Starts continous monitoring and writing the game clock to game file
		/// If game is not active it wont start
		/// If game is ended the monitoring and writing will stop automatically
		/// </summary>
		void Start();
	}
}
