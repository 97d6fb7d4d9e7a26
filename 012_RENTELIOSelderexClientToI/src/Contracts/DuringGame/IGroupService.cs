using System.Collections.Generic;

using RENTELIO.Selderex.Client.ToI.Types.Events;

namespace RENTELIO.Selderex.Client.ToI.Contracts.DuringGame
{
    /// <summary>
    /// Interface for group service
    /// </summary>
    public interface IGroupService
    {
		/// <summary>
		/// All custom groups currently defined.
		/// </summary>
		List<CustomGroup> GetGroups();

		/// <summary>
		/// Creates a new allocated group event object
		/// </summary>
		/// <returns>Group event</returns>
		CustomGroup Construct();

		/// <summary>
		/// Gets the group by the given name
		/// </summary>
		/// <param name="name">Group name</param>
		/// <returns>Group event</returns>
		CustomGroup Get(string name);

	    /// <summary>
	    /// Gets the group by the given group add id
	    /// </summary>
	    /// <param name="addid">Group add id</param>
	    /// <returns>Group event</returns>
	    CustomGroup Get(int addid);

		/// <summary>
		/// Removes the given group.
		/// </summary>
		void Delete(CustomGroup cg);

		/// <summary>
		/// Writes the given group event.
		/// </summary>
		void Save(CustomGroup ev);
    }
}
