/*
 * Copies a server PeriodSetup into a client GamePeriodParameter that describes the regular
 * periods, the overtime and the GWS part of a game. Translate copies each of the thirteen
 * properties one to one, so a property added on either side must also be added to Translate.
 */
using RENTELIO.Selderex.Server.Types.ClientService.Game;

namespace RENTELIO.Selderex.Client.Common.CommonTypes
{
    /// <summary>
    /// Setters are public, so callers may change this copy after Translate without affecting the
    /// PeriodSetup it came from.
    /// </summary>
    public class GamePeriodParameter
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int RegularPeriodLength { get; set; }
        public int RegularPeriods { get; set; }
        public int OvertimeTypeId { get; set; }
        public int OvertimeLength { get; set; }
        public int OvertimeCount { get; set; }
        public int OvertimeSkaterCount { get; set; }
        public string OvertimeName { get; set; }
        public bool SwapSides { get; set; }
        public int GWSCount { get; set; }
        public string GWSName { get; set; }
        public int GWSLength { get; set; }
    }

    public static class GamePeriodParameterExtensions
    {
        public static GamePeriodParameter Translate(this PeriodSetup ps)
        {
            var gpp = new GamePeriodParameter
            {
                Id = ps.Id,
                GWSCount = ps.GWSCount,
                GWSName = ps.GWSName,
                GWSLength = ps.GWSLength,
                Name = ps.Name,
                OvertimeCount = ps.OvertimeCount,
                OvertimeLength = ps.OvertimeLength,
                OvertimeName = ps.OvertimeName,
                OvertimeSkaterCount = ps.OvertimeSkaterCount,
                OvertimeTypeId = ps.OvertimeTypeId,
                RegularPeriodLength = ps.RegularPeriodLength,
                RegularPeriods = ps.RegularPeriods,
                SwapSides = ps.SwapSides
            };

            return gpp;
        }
    }
}
