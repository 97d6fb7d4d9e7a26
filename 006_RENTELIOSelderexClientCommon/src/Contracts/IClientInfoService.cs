/*
 * Provides one shared game info object and separate shot display info for home and guest.
 */
using RENTELIO.Selderex.Client.Common.CommonTypes.GameInformation;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface IClientInfoService
    {
        GameClientInfo GameClientInfo { get; }
        ShotClientInfo ShotsHomeInfo { get; }
        ShotClientInfo ShotsGuestInfo { get; }
    }
}
