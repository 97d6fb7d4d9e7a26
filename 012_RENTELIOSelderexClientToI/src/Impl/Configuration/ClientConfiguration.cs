namespace RENTELIO.Selderex.Client.ToI.Impl.Configuration
{	
	using System;
	using global::RENTELIO.Base.Enums;
	using global::RENTELIO.Selderex.Client.Infrastructure.Impl.Configuration;	
	using global::RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;

	/// <summary>
	/// Configuration interface implementation for -TOI-
	/// </summary>
	internal class ClientConfiguration : ClientConfigurationBase, IClientConfiguration
	{
		#region Constants

		/// <summary>
		/// This client name
		/// </summary>
		private const String ClientName = "ToI";


		/// <summary>
		/// Client name prefix home
		/// </summary>
		private const String ClientNameHome = "ToIHome";

		/// <summary>
		/// Client name prefix guest
		/// </summary>
		private const String ClientNameGuest = "ToIGuest";
		#endregion

		#region Constructors

		/// <summary>
		///  Constructor.
		/// </summary>
		public ClientConfiguration()
		{
		}
		#endregion
		
		#region Public methods
		/// <summary>
		/// Gets the application name for Host application
		/// </summary>
		public override string ApplicationName
		{
			get
			{
				// The same name serves as both the application name and the directory name.
				return ClientName;
			}
		}
		

		/// <summary>
		/// Gets the name of the directory that contains this app client 
		/// </summary>
		public override string ClientDirectoryName
		{
			get
			{
				return ClientName;
			}
		}
		
		/// <summary>
		/// Gets if this app is specific to a team (false = application)
		/// </summary>
		public override bool TeamSpecific
		{
			get
			{
				// Always true, since one instance runs per team.
				return true;
			}
		}
		
		/// <summary>
		/// Gets the client type based on the given home/guest value
		/// </summary>
		/// <param name="homeguest">Indicates the client is for which team</param>
		/// <returns>Client type</returns>
		public override ClientEnums.Type GetClientType(GameEnums.HomeGuest? homeguest)
		{
		    // A missing side throws, because home or guest is the only thing that tells the client
		    // types apart.
		    if (!homeguest.HasValue)
                throw new NullReferenceException("GetClientType-HomeGuest");
			return homeguest.Value == GameEnums.HomeGuest.Home ? ClientEnums.Type.ToIHome : ClientEnums.Type.ToIGuest;
		}

		/// <summary>
		/// Gets client name by home/guest type parameter
		/// </summary>
		/// <param name="homeguest">Home/Guest type</param>
		/// <returns>Name of the client</returns>
		public override string GetClientName(GameEnums.HomeGuest? homeguest = null)
		{
		    if (!homeguest.HasValue)
                throw new NullReferenceException("GetClientType-HomeGuest");
            // The parameter defaults to null, yet calling without a value still throws.
            return homeguest.Value == GameEnums.HomeGuest.Home ? ClientNameHome : ClientNameGuest;
		}

		/// <summary>
		/// Gets client name by type parameter
		/// </summary>
		/// <param name="type">Type</param>
		/// <returns>Name of the client</returns>
		public override string GetClientName(ClientEnums.Type type)
		{
			if (type == ClientEnums.Type.ToIGuest)
				return ClientNameGuest;
			if (type == ClientEnums.Type.ToIHome)
				return ClientNameHome;

			// Only the two ToI client types have names here; any other type throws.
			throw new ArgumentOutOfRangeException();
		}

		#endregion
	}
}
