using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;

namespace RENTELIO.Selderex.Client.AdminTool.Contracts.Chat
{
    /// <summary>
    /// Chat of one watched game, and the stations connected to it.
    /// </summary>
    public interface IAdminToolChatService : IChatService
    {
        /// <summary>
        /// Empty until the info channel has reported them.
        /// </summary>
        IList<ClientEnums.Type> ConnectedClients { get; }
    }
}
