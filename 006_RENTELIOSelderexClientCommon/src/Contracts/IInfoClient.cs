/*
 * Client for one game connection. Open or OpenWithName starts it for a game id and client type,
 * Close ends it, and Say sends a text. While it is open, it exposes the game id, which is
 * nullable, the connected client types and the statistics file objects. Shot, time-on-ice and
 * light shot files are held separately for home and guest.
 */
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.FOLight;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Statistics.SingleGame.ShotsLight;
using RENTELIO.Statistics.SingleGame.ToI;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface IInfoClient
    {
        void Open(int gameid, ClientEnums.Type type);
        /// <summary>
        /// When type is omitted, the enum's default, value 0, is passed.
        /// </summary>
        void OpenWithName(int gameid, string username, ClientEnums.Type type = default);
        void Close();
        void Say(string msg);
        ClientEnums.Type CurrentClientEnum { get; }
        int? GameId { get; }
        IList<ClientEnums.Type> ConnectedClients { get; }
        GameFile GameFile { get; }
        FaceOffFile FaceOffFile { get; }
        FOLightFile FOLightFile { get; }
        ShotFile ShotFileHome { get; }
        ShotFile ShotFileGuest { get; }
        ToIFile ToIFileHome { get; }
        ToIFile ToIFileGuest { get; }
        ShotLightFile ShotLightFileHome { get; }
        ShotLightFile ShotLightFileGuest { get; }
    }
}
