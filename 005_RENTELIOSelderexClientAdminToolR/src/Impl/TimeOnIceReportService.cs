/*
 * Builds an Excel report that counts time-on-ice shifts by length. Home and guest XML documents
 * are parsed into ToIFile objects and grouped by their game's home team id, giving one TeamStats
 * per group. Each file adds shift counts for its home and guest players to that entry's Home and
 * Guest sides. A player's count comes from pairing their in and out shift events in time order.
 * The collected list is then passed to ToIShiftReportExcel, and its Run result is returned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Selderex.Client.AdminTool.Reports.Contracts;
using RENTELIO.Selderex.Client.AdminTool.Reports.ReportCreator;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Statistics.SingleGame.ToI;
using RENTELIO.Statistics.SingleGame.ToI.Display;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;

namespace RENTELIO.Selderex.Client.AdminTool.Reports.Impl
{
    internal class TimeOnIceReportService : ITimeOnIceReportService
    {
        public ExportContainer GetTOIShiftReport(List<XDocument> homefiles, List<XDocument> guestFiles)
        {
            // Home documents are built with true and guest documents with false.
            var home = homefiles.Select(x => new ToIFile(x, true)).ToList();
            var guest = guestFiles.Select(x => new ToIFile(x, false)).ToList();
            var combindation = home.Union(guest);

            // The key is the game's home team id for both lists, so a guest file is grouped under
            // its game's home team.
            var arranged = combindation.GroupBy(x => x.Game.HomeTeam.Id);

            var result = new List<TeamStats>();
            foreach (var filesByTeam in arranged)
            {
                // Creates the entry with the group key and the home team name of the group's first
                // file, unless one with that id already exists.
                var stats = result.SingleOrDefault(x => x.TeamId == filesByTeam.Key) ?? new TeamStats(filesByTeam.Key, filesByTeam.First().Game.HomeTeam.Name);

                if (!result.Any(x => x.TeamId == filesByTeam.Key))
                {
                    result.Add(stats);
                }
                
                foreach (var file in filesByTeam)
                {
                    ApplyFile(file, stats);
                }
            }
            
            var report = new ToIShiftReportExcel();
            report.SetData(result);

            return report.Run();
        }

        private void ApplyFile(ToIFile file, TeamStats tt)
        {
            // Shift display entries are split by side and resolved through EventId; an event that
            // is not a Shift becomes null through the as cast.
            var homeDisplayItems = file.Game.DisplayList
                .OfType<DisplayEventShift>()
                .Where(x => x.Team.IsHome)
                .ToList();

            var guestDisplayItems = file.Game.DisplayList
                .OfType<DisplayEventShift>()
                .Where(x => x.Team.IsGuest)
                .ToList();

            var homeShifts = homeDisplayItems
                .Select(x => file.Game.GetEventById(x.EventId) as Shift)
                .ToList();

            var guestShiftes = guestDisplayItems
                .Select(x => file.Game.GetEventById(x.EventId) as Shift)
                .ToList();

            // Home shifts go to tt.Home and guest shifts to tt.Guest, so counts add up per side
            // across every file in the group.
            ApplyTeam(file.Game.HomeTeam, homeShifts, tt.Home);
            ApplyTeam(file.Game.GuestTeam, guestShiftes, tt.Guest);
        }

        private void ApplyTeam(Team team, List<Shift> data, ClientStats stats)
        {
            // Only players with at least one recorded shift are counted.
            var players = team
                .Statistics
                .PlayerStat
                .Where(x => x.Shifts > 0);

            foreach (var player in players)
            {
                // Each threshold is counted on its own, so a shift 4 units long raises all four
                // counters.
                stats.IncFive(GetPlayerShiftLengths(data, player, 5));
                stats.IncTen(GetPlayerShiftLengths(data, player, 10));
                stats.IncFifteen(GetPlayerShiftLengths(data, player, 15));
                stats.IncTwenty( GetPlayerShiftLengths(data, player, 20));
            }
        }

        private int GetPlayerShiftLengths(List<Shift> shifts, Statistics.SingleGame.ToI.Statistics.Player player, int maxLength)
        {
            // Period, then time, then event id gives chronological order; the sorted copy is
            // assigned to the parameter, so the caller's list keeps its order.
            shifts = shifts.OrderBy(x => x.Period.Number).ThenBy(x => x.TimeInPeriod).ThenBy(x => x.EventId).ToList();
            int countLength = 0;

            Shift currentIn = null;
            Shift currentOut = null;

            for (int i = 0; i < shifts.Count; i++)
            {
                var current = shifts.ElementAtOrDefault(i);
                // missing out and we have a in and start a new
                if (current.PlayersIn.Any(p => p.PlayerJersey== player.Player.Jerseynumber))
                {
                    currentIn = current;
                    currentOut = null;
                }

                // An out with no open in stays pending until the next in clears it.
                if (current.PlayersOut.Any(p => p.PlayerJersey== player.Player.Jerseynumber))
                {
                    currentOut = current;
                }

                // With maxLength 10, an in at 100 and an out at 108 give 8, which is counted, and
                // both are reset. With maxLength 5 the same pair is not counted and stays open
                // until the next in.
                if (IsValidShift(currentIn, currentOut, maxLength))
                {
                    countLength++;
                    currentOut = null;
                    currentIn = null;
                }
            }

            return countLength;
        }

        private bool IsValidShift(Shift currentIn, Shift currentOut, int maxTime)
        {
            if (currentIn != null && currentOut != null)
            {
                // An in and out at the same time never count as a shift.
                if ((currentOut.TimeInPeriod - currentIn.TimeInPeriod) <= maxTime && currentIn.TimeInPeriod != currentOut.TimeInPeriod)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
