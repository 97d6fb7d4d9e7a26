/*
 * Checks chat messages. A non-system message is new when its id is not among the known ids. It is
 * important when it is flagged new and contains two or more '!' characters.
 */
using System;
using System.Linq;
namespace RENTELIO.Selderex.Client.Common.CommonTypes.Chat
{
	public static class ChatMessageExtensions
	{
		public static bool IsNewMsg(this ChatMessage msg, System.Collections.Generic.IEnumerable<int> oldMsgIds)
		{
			if (msg.IsSystem)
				return false;
			return !(oldMsgIds.Contains(msg.Id));
		}
		public static bool IsImportantMsg(this ChatMessage msg)
		{
			if (msg.IsSystem || !msg.IsNew)
				return false;
			return msg.Message.Count(x => x.Equals('!')) > 1;
		}
	}
}
