/*
 * Adds an XML game event, with sendInstant defaulting to true, and reads edited users and game
 * reports.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile
{
    public interface ILocalGameFileBase
    {
        void AddEvent(XElement gameevent, bool sendInstant = true);
        IList<Statistics.SingleGame.Common.Domain.User> GetEditedUsers();
        Statistics.SingleGame.Common.Domain.Setup.GameReports GetGameReports();
    }
}
