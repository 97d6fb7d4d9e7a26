/*
 * Saves and reads tournament and club images by id; each read returns the bytes paired with a
 * DateTime.
 */
using System;
using RENTELIO.Types.Enums;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface ILocalImageService
    {
        Tuple<DateTime, byte[]> GetTournamentImage(int tgId, ReportEnums.ReportLogoType type);
        Tuple<DateTime, byte[]> GetClubImage(int clubId);

        void SaveTournamentImage(int tgId, byte[] data, ReportEnums.ReportLogoType type);
        void SaveClubImage(int clubId, byte[] data);
    }
}
