/*
 * Shared base for a game. The setup carries period and roster rules, and each game exposes its id,
 * its information and its home and guest teams. Published reports are kept in a set whose entries
 * count as equal by type id, so each report type appears at most once; ReportPublishedInfo.Parse
 * updates that set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;

namespace RENTELIO.Statistics.SingleGame.Common.Domain
{
    public abstract class GameSetupBase
    {
        public Setup.Periods.Periods Periods { get; internal set; }

        public Roster Roster { get; internal set; }

        public GameSetupBase()
        {
            this.Periods = new Setup.Periods.Periods();
            this.Roster = new Roster();
        }
    }

    public abstract class GameBase
    {
        public int Id { get; protected set; }

        public GameInformation Information { get; private set; }

        public abstract GameSetupBase GetSetup();

        public abstract TeamBase GetHomeTeam();

        public abstract TeamBase GetGuestTeam();

        public GameBase()
        {
            this.Information = new GameInformation();
        }

        public bool IsReportPublished(int type)
        {
            if (this.ReportsPublishedList.Any(x => x.TypeId == type))
            {
                return true;
            }

            return false;
        }

        public DateTime ReportPublishedAt(int type)
        {
            // A type with no entry gives DateTime.MinValue instead of letting First throw.
            if (!this.ReportsPublishedList.Any(x => x.TypeId == type))
            {
                return DateTime.MinValue;
            }

            return this.ReportsPublishedList.First(x => x.TypeId == type).PublishedAt;
        }

        /// <summary>
        /// ReportPublishedInfo hashes and compares by TypeId only, so this set keeps one entry per
        /// report type.
        /// </summary>
        internal HashSet<ReportPublishedInfo> ReportsPublishedList = new HashSet<ReportPublishedInfo>();

        /// <summary>
        /// Builds a new list from the set on every read, so adding to or removing from it leaves
        /// the set unchanged.
        /// </summary>
        public List<ReportPublishedInfo> ReportsPublished
        {
            get
            {
                return this.ReportsPublishedList.ToList();
            }
        }
    }
}
