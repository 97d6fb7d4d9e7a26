/*
 * Builds a second-by-second record of each period of a game and marks on it who had the puck,
 * which zone play was in, face-offs, icings and zone-entry runs. It then adds penalty situation,
 * standing, goals and shots to the same records. The constructor does all the timeline work
 * through create. create fills the seconds and then runs the possession, zone, face-off, icing and
 * entry passes in that order, because the later passes read the possession and zone written by the
 * earlier ones. ApplyGame and ApplyShot then work on the stored seconds and the per-period Shots,
 * SOGs and Goals tables. ApplyShot reads the TeamAdvantage that ApplyGame sets, so goal and
 * penalty-shot counts use the computed situation only when ApplyGame ran first.
 */
namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.Calculate
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using RENTELIO.Base.Enums;
    using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
    using RENTELIO.Statistics.SingleGame.FaceOff.Domain.Events;
    using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
    using RENTELIO.Statistics.SingleGame.Shots.Domain.Actions;

    internal class SecondStoreList
    {
        /// <summary>
        /// Source of the periods, zone changes and per-team event lists that every pass of the
        /// build reads.
        /// </summary>
        private Game _Game { get; set; }

        /// <summary>
        /// Holds only periods whose derived length is above zero, added in ascending period number,
        /// with seconds filled from index 1 up to the period length.
        /// </summary>
        public List<PeriodStore> Periods { get; private set; }

        /// <summary>
        /// Everything is built here, so the list is complete when the constructor returns.
        /// </summary>
        public SecondStoreList(Game game)
        {
            _Game = game;
            Periods = new List<PeriodStore>();

            create();
        }

        private GameEnums.Zone GetOffensiveZone(int periodNumber, GameEnums.HomeGuest team)
        {
            // Single throws unless exactly one period carries the number.
            return _Game.Periods.Where(x => x.Number == periodNumber).Single().GetOffensiveZone(team);
        }

        /// <summary>
        /// The length in seconds is the latest time seen in this period among zone changes and both
        /// teams' team changes. With none of these, each FirstOrDefault gives 0 and the period
        /// counts as empty. For example, a last zone change at 1180 and a last home change at 1195
        /// give 1195.
        /// </summary>
        private int calculatePeriodLength(int pnr)
        {
            int fromZoneChange = _Game.ZoneChanges.Where(x => x.PeriodNumber == pnr)
                                                .OrderByDescending(x => x.TimeInPeriod)
                                                .Select(x => x.TimeInPeriod)
                                                .FirstOrDefault();

            int fromTeamChangeHome = _Game.HomeTeam.TeamChangesFor.Where(x => x.PeriodNumber == pnr)
                                                .OrderByDescending(x => x.TimeInPeriod)
                                                .Select(x => x.TimeInPeriod)
                                                .FirstOrDefault();

            int fromTeamChangeGuest = _Game.GuestTeam.TeamChangesFor.Where(x => x.PeriodNumber == pnr)
                                                .OrderByDescending(x => x.TimeInPeriod)
                                                .Select(x => x.TimeInPeriod)
                                                .FirstOrDefault();

            return Math.Max(fromZoneChange, Math.Max(fromTeamChangeHome, fromTeamChangeGuest));
        }
        
        private void create()
        {
            // first iterate through all period in game
            foreach (RENTELIO.Statistics.SingleGame.FaceOff.Domain.Period period in _Game.Periods.OrderBy(x => x.Number))
            {
                // Periods with no recorded changes have length 0 and are skipped, so no later pass
                // sees them.
                int periodLength = calculatePeriodLength(period.Number);
                if (periodLength > 0)
                {
                    // The stored zone is the home team's defensive zone for this period.
                    GameEnums.Zone zone = period.GetDefensiveZone(GameEnums.HomeGuest.Home);
                    Periods.Add(new PeriodStore(period.Number, periodLength, zone));
                }
            }

            // Possession must be set before face-offs, icings and zone entries, because those
            // passes look up or overwrite TeamInPossession.
            foreach (PeriodStore p in Periods.OrderBy(x => x.PeriodNumber))
            {
                // add each second of the period
                for (int i = 1; i <= p.PeriodLength; i++)
                {
                    SecondStore s = new SecondStore(i);
                    // Index 0 is left unfilled, so second numbers map directly to indexes.
                    p.AllSeconds[i] = s;
                }

                setPossessionInfo(p);
                // setZoneInfo must run before addZoneEntries, whose runs follow each second's
                // Zone.
                setZoneInfo(p);

                // A face-off at time t is recorded on second t+1 and forces possession to the team
                // whose list holds it. Times past the period end are dropped.
                foreach (FaceOffFor f in _Game.HomeTeam.FaceOffsFor.Where(x => x.PeriodNumber == p.PeriodNumber).OrderBy(x => x.TimeInPeriod))
                {
                    int second = f.TimeInPeriod + 1;
                    if (second <= p.PeriodLength)
                    {
                        SecondStore sf = p.AllSeconds[second];
                        sf.TeamInPossession = GameEnums.HomeGuest.Home;
                        sf.IsFO = true;
                    }
                }

                // Guest face-offs run after home ones, so if both fall on the same second the
                // guest marks win.
                foreach (FaceOffFor f in _Game.GuestTeam.FaceOffsFor.Where(x => x.PeriodNumber == p.PeriodNumber).OrderBy(x => x.TimeInPeriod))
                {
                    int second = f.TimeInPeriod + 1;
                    if (second <= p.PeriodLength)
                    {
                        SecondStore sf = p.AllSeconds[second];
                        sf.TeamInPossession = GameEnums.HomeGuest.Guest;
                        sf.IsFO = true;
                    }
                }

                // Icings and entries read the possession just written, including the face-off
                // overrides.
                addIcings(GameEnums.HomeGuest.Home, _Game.HomeTeam.IcingsFor, p);
                addIcings(GameEnums.HomeGuest.Guest, _Game.GuestTeam.IcingsFor, p);

                addZoneEntries(GameEnums.HomeGuest.Home, _Game.HomeTeam.ZoneEntriesFor, _Game.HomeTeam.FaceOffsFor, p);
                addZoneEntries(GameEnums.HomeGuest.Guest, _Game.GuestTeam.ZoneEntriesFor, _Game.GuestTeam.FaceOffsFor, p);
            }
        }

        /// <summary>
        /// Each icing is credited to the nearest second at or before its time where this team held
        /// the puck. The time is clamped to 1..PeriodLength and the search then steps back. For
        /// example, an icing at 30 with possession last at 27 marks second 27. If no such second
        /// exists down to 1, nothing is marked.
        /// </summary>
        private void addIcings(GameEnums.HomeGuest teamtype, IEnumerable<IcingFor> icings, PeriodStore p)
        {
            foreach (IcingFor i in icings.Where(x => x.PeriodNumber == p.PeriodNumber))
            {
                int sec = Math.Min(Math.Max(i.TimeInPeriod, 1), p.PeriodLength);
                SecondStore ss = p.AllSeconds[sec];
                while (ss.TeamInPossession != teamtype && sec > 1)
                {
                    sec--;
                    ss = p.AllSeconds[sec];
                }

                // The loop can stop at second 1 without possession, so the team is checked again.
                if (ss != null && ss.TeamInPossession == teamtype)
                {
                    ss.Icings = 1;
                }
            }
        }

        /// <summary>
        /// Marks zone-entry runs for one team and then face-off runs, each extending forward while
        /// play stays in the event's zone. Face-offs go second, so on seconds both touch, the entry
        /// type is reset to 0.
        /// </summary>
        private void addZoneEntries(
                        GameEnums.HomeGuest teamtype,
                        IEnumerable<ZoneEntryFor> entries,
                        IEnumerable<FaceOffFor> faceOffs,
                        PeriodStore p)
        {
            foreach (ZoneEntryFor ze in entries.Where(x => x.PeriodNumber == p.PeriodNumber))
            {
                int sec = Math.Min(Math.Max(ze.TimeInPeriod, 1), p.PeriodLength);
                SecondStore ss = p.AllSeconds[sec];

                // An entry only starts a run when the team held the puck at its clamped second.
                if (ss != null && ss.TeamInPossession == teamtype)
                {
                    ss.ZoneEntrySequence = 1;
                    ss.ZoneEntryTypeId = ze.Type.Id;
                    sec++;
                    if (sec < p.PeriodLength)
                    {
                        ss = p.AllSeconds[sec];
                    }

                    // The run continues while the zone equals the entry's zone and stops before
                    // the final second of the period. For example, an entry at 100 into a zone
                    // held until 104 marks seconds 100 through 104.
                    while (sec < p.PeriodLength && p.AllSeconds[sec].Zone == ze.Zone.Enum)
                    {
                        ss = p.AllSeconds[sec];
                        ss.ZoneEntrySequence = ss.Zone == ze.Zone.Enum ? 1 : 0;
                        ss.ZoneEntryTypeId = ze.Type.Id;
                        sec++;
                    }
                }
            }

            foreach (FaceOffFor fo in faceOffs.Where(x => x.PeriodNumber == p.PeriodNumber))
            {
                // Here the face-off time is used as is rather than plus one as in create, and
                // possession is not checked.
                int sec = Math.Min(Math.Max(fo.TimeInPeriod, 1), p.PeriodLength);
                SecondStore ss = p.AllSeconds[sec];

                if (ss != null)
                {
                    ss.IsFaceOffSequence = 1;
                    ss.ZoneEntryTypeId = 0;
                    sec++;
                    if (sec < p.PeriodLength)
                    {
                        ss = p.AllSeconds[sec];
                    }

                    while (sec < p.PeriodLength && p.AllSeconds[sec].Zone == fo.Zone.Enum)
                    {
                        ss = p.AllSeconds[sec];
                        ss.IsFaceOffSequence = ss.Zone == fo.Zone.Enum ? 1 : 0;
                        ss.ZoneEntryTypeId = 0;
                        sec++;
                    }
                }
            }
        }

        /// <summary>
        /// Each zone change sets the zone for the seconds after it, up to and including the next
        /// change. For example, changes at 10 and 25 give seconds 11 to 25 the zone of the change
        /// at 10. Seconds up to the first change and after the last change are not touched here.
        /// </summary>
        private void setZoneInfo(PeriodStore p)
        {
            IEnumerable<ZoneChange> plist = _Game.ZoneChanges.Where(x => x.PeriodNumber == p.PeriodNumber)
                                                             .OrderBy(x => x.TimeInPeriod)
                                                             .ThenBy(x => x.CreatedAt);
            ZoneChange z1 = null;
            foreach (ZoneChange z2 in plist)
            {
                if (z1 != null)
                {
                    // Changes sharing a time give an empty range, so only the later one by
                    // CreatedAt carries forward.
                    int start = z1.TimeInPeriod + 1;
                    for (int i = start; i <= z2.TimeInPeriod; ++i)
                    {
                        p.AllSeconds[i].Zone = z1.Zone.Enum;
                    }
                }

                z1 = z2;
            }
        }

        /// <summary>
        /// Possession is derived from the home team alone. A home TeamChangeFor opens a home spell,
        /// the next TeamChangeAgainst closes it, and the seconds between belong to Home. Seconds
        /// outside any spell are left as they are.
        /// </summary>
        private void setPossessionInfo(PeriodStore p)
        {
            RENTELIO.Statistics.SingleGame.FaceOff.Domain.Team team = _Game.HomeTeam;

            // Both lists are merged and ordered by time, then CreatedAt, then EventId, so events
            // at the same second keep a fixed order.
            List<TeamChange> plist = team.TeamChangesFor.Where(x => x.PeriodNumber == p.PeriodNumber).Select(x => x as TeamChange)
                                                .Union(team.TeamChangesAgainst.Where(x => x.PeriodNumber == p.PeriodNumber).Select(x => x as TeamChange))
                                                .OrderBy(x => x.TimeInPeriod)
                                                .ThenBy(x => x.CreatedAt)
                                                .ThenBy(x => x.EventId)
                                                .ToList();

            // tc is the first open change since the last Against, so repeated For changes do not
            // move the start. For example, For at 5, For at 8 and Against at 20 give Home for
            // seconds 6 to 20.
            TeamChangeFor tc = null;
            foreach (TeamChange change in plist)
            {
                if (change is TeamChangeAgainst)
                {
                    if (tc != null)
                    {
                        int start = tc.TimeInPeriod + 1;
                        for (int i = start; i <= change.TimeInPeriod; ++i)
                        {
                            p.AllSeconds[i].TeamInPossession = GameEnums.HomeGuest.Home;
                        }
                    }

                    // An Against without an open For changes nothing.
                    tc = null;
                }
                else
                {
                    if (tc == null)
                    {
                        tc = change as TeamChangeFor;
                    }
                }
            }

            // A spell still open at the end of the period runs to its last second.
            if (tc != null)
            {
                int start = tc.TimeInPeriod + 1;
                for (int i = start; i <= p.PeriodLength; ++i)
                {
                    p.AllSeconds[i].TeamInPossession = GameEnums.HomeGuest.Home;
                }
            }
        }

        /// <summary>
        /// Runs three passes in order: penalty situation per second, then standing, then goals.
        /// Goals come last because they overwrite possession and advantage for their second, while
        /// the standing on that second stays as computed for the earlier possessor. A null game
        /// leaves everything unchanged.
        /// </summary>
        public void ApplyGame(RENTELIO.Statistics.SingleGame.Game.Domain.Game game)
        {
            if (game == null)
            {
                return;
            }

            foreach (PeriodStore p in Periods)
            {
                for (int i = 1; i <= p.PeriodLength; ++i)
                {
                    SecondStore ss = p.AllSeconds[i];
                    // Any second not held by Home is read from the guest penalty helper.
                    GameEnums.GameSituation gs = ss.TeamInPossession == GameEnums.HomeGuest.Home ? game.HomeTeam.Helper.Penalty.GameSituation(i, p.PeriodNumber, true) : game.GuestTeam.Helper.Penalty.GameSituation(i, p.PeriodNumber, true);
                    ss.TeamAdvantage = GameEnums.ToTeamAdvantage(gs);
                }
            }

            foreach (PeriodStore p in Periods)
            {
                // Iterates the raw store, so seconds not filled by create are skipped by the null
                // check.
                foreach (SecondStore ss in p.AllSeconds)
                {
                    if (ss != null)
                    {
                        if (ss.TeamInPossession == GameEnums.HomeGuest.Home)
                        {
                            ss.TeamStanding = game.HomeTeam.Helper.Event.GetStanding(p.PeriodNumber, ss.Second);
                        }
                        else
                        {
                            ss.TeamStanding = game.GuestTeam.Helper.Event.GetStanding(p.PeriodNumber, ss.Second);
                        }
                    }
                }
            }

            foreach (PeriodStore p in Periods)
            {
                foreach (GoalFor gf in game.HomeTeam.GoalFor.Where(x => x.PeriodNumber == p.PeriodNumber))
                {
                    // Goal times are not clamped, so the second used is the goal time itself.
                    if (gf.TimeInPeriod <= p.PeriodLength)
                    {
                        SecondStore ss = p.AllSeconds[gf.TimeInPeriod];
                        ss.TeamInPossession = GameEnums.HomeGuest.Home;
                        ss.TeamAdvantage = GameEnums.ToTeamAdvantage(gf.GameSituation);
                        ss.GoalCount++;
                        // A goal counts once each in Shots, SOGs and Goals, in the cell for the
                        // scoring team and the goal's own situation.
                        p.Shots[ss.TeamInPossession.ToPossessionTeam(), ss.TeamAdvantage.ToPossessionTeamAdv()]++;
                        p.SOGs[ss.TeamInPossession.ToPossessionTeam(), ss.TeamAdvantage.ToPossessionTeamAdv()]++;
                        p.Goals[ss.TeamInPossession.ToPossessionTeam(), ss.TeamAdvantage.ToPossessionTeamAdv()]++;
                    }
                }

                foreach (GoalFor gf in game.GuestTeam.GoalFor.Where(x => x.PeriodNumber == p.PeriodNumber))
                {
                    if (gf.TimeInPeriod <= p.PeriodLength)
                    {
                        SecondStore ss = p.AllSeconds[gf.TimeInPeriod];
                        ss.TeamInPossession = GameEnums.HomeGuest.Guest;
                        ss.TeamAdvantage = GameEnums.ToTeamAdvantage(gf.GameSituation);
                        ss.GoalCount++;
                        p.Shots[ss.TeamInPossession.ToPossessionTeam(), ss.TeamAdvantage.ToPossessionTeamAdv()]++;
                        p.SOGs[ss.TeamInPossession.ToPossessionTeam(), ss.TeamAdvantage.ToPossessionTeamAdv()]++;
                        p.Goals[ss.TeamInPossession.ToPossessionTeam(), ss.TeamAdvantage.ToPossessionTeamAdv()]++;
                    }
                }
            }
        }

        /// <summary>
        /// Only the client team's actions are used, chosen by IsHomeClient, and ht records whether
        /// that team is Home or Guest.
        /// </summary>
        public void ApplyShot(Shots.Domain.Game shotgame)
        {
            if (shotgame == null)
            {
                return;
            }

            Shots.Domain.Team team = shotgame.IsHomeClient ? shotgame.HomeTeam : shotgame.GuestTeam;
            GameEnums.HomeGuest ht = team.IsHome ? GameEnums.HomeGuest.Home : GameEnums.HomeGuest.Guest;

            foreach (PeriodStore p in Periods)
            {
                foreach (ActionBase ab in team.ActionsFor
                                               .Where(x => x.PeriodNumber == p.PeriodNumber)
                                               .Where(x => x.Type == GameEnums.ActionType.SSG || x.Type == GameEnums.ActionType.G || x.Type == GameEnums.ActionType.Penaltyshot))
                {
                    // A missing time passes this test, since comparing null yields false. It is
                    // then treated as 0 and clamped to second 1.
                    if (!(ab.TimeInPeriod > p.PeriodLength))
                    {
                        // SSG actions are counted in Shots and SOGs from their own game situation,
                        // whether or not a possession second is found.
                        if (ab.Type == GameEnums.ActionType.SSG)
                        {
                            p.Shots[ht.ToPossessionTeam(), GameEnums.ToTeamAdvantage(ab.GameSituation).ToPossessionTeamAdv()]++;
                            p.SOGs[ht.ToPossessionTeam(), GameEnums.ToTeamAdvantage(ab.GameSituation).ToPossessionTeamAdv()]++;
                        }

                        int sec = Math.Min(Math.Max(ab.TimeInPeriod.GetValueOrDefault(), 1), p.PeriodLength);
                        var ss = p.AllSeconds[sec];
                        // Uses the same backward search as for icings: the action goes to the
                        // latest second at or before its time where this team held the puck.
                        while (ss.TeamInPossession != ht && sec > 1)
                        {
                            sec--;
                            ss = p.AllSeconds[sec];
                        }

                        if (ss != null && ss.TeamInPossession == ht)
                        {
                            ss.AddShot(ab.Type);
                            // Goals and penalty shots add to Shots only when a possession second
                            // is found, and they use that second's TeamAdvantage rather than the
                            // action's situation.
                            if (ab.Type != GameEnums.ActionType.SSG)
                            {
                                p.Shots[ht.ToPossessionTeam(), ss.TeamAdvantage.ToPossessionTeamAdv()]++;
                            }
                        }
                    }
                }
            }
        }
    }
}
