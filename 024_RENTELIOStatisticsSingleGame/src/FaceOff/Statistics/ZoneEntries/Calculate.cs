/*
 * Splits each period's per-second possession records into zone-entry sequences and files them by
 * zone-entry type for one team. Calculate does all of its work in the constructor. run walks every
 * period's AllSeconds array, opens a sequence on a zone-entry or face-off second, extends it while
 * such seconds continue, and closes it either on a plain second or, for a typed entry, on a
 * face-off. Sequences opened by the team given as _Team are stored by period and type in a
 * ZoneEntryTeamStatistics, which nests ZoneEntryPeriodStatistics, ZoneEntrySequenceList and
 * ZoneEntrySequence. Their properties add up sequence counts and goals at each level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.ZoneEntries
{
    internal class Calculate
    {
        private GameEnums.HomeGuest _Team;

        private Possession.Calculate.SecondStoreList _SecondStoreList;

        private Domain.Game _Game;

        public int ZoneEntryTypeCount;

        public ZoneEntryTeamStatistics _TeamStatistics { get; set; }

        /// <summary>
        /// The statistics array gets Periods.Count + 1 slots so period numbers can index it
        /// directly. run is called last, after every field it reads has been set, so a constructed
        /// object already holds its results.
        /// </summary>
        public Calculate(Domain.Game game, Possession.Calculate.SecondStoreList list, Base.Enums.GameEnums.HomeGuest team)
        {
            _SecondStoreList = list;
            _Game = game;
            _Team = team;
            _TeamStatistics = new ZoneEntryTeamStatistics(team, game.Periods.Count);
            ZoneEntryTypeCount = game.Setup.ZoneEntryTypes.Count;

            run();
        }

        /// <summary>
        /// Keeps at most one open sequence per period: seq is the sequence and last its opening
        /// second. Both are null together while nothing is open.
        /// </summary>
        private void run()
        {
            Dictionary<int, List<ZoneEntrySequence>> home = new Dictionary<int, List<ZoneEntrySequence>>();
            Dictionary<int, List<ZoneEntrySequence>> guest = new Dictionary<int, List<ZoneEntrySequence>>();

            foreach (var period in _SecondStoreList.Periods)
            {
                // Sequence state is reset for every period, so a sequence still open when a
                // period's seconds run out is filed in neither list.
                Possession.Calculate.SecondStore last = null;
                Possession.Calculate.SecondStore curr = null;
                List<ZoneEntrySequence> homeList = new List<ZoneEntrySequence>();
                List<ZoneEntrySequence> guestList = new List<ZoneEntrySequence>();
                ZoneEntrySequence seq = null;
                for (int i = 0; i < period.AllSeconds.Length; i++)
                {
                    curr = period.AllSeconds[i];
                    // Empty slots in AllSeconds are skipped without closing an open sequence.
                    if (curr == null)
                        continue;
                    
                    // With nothing open, a second that is neither a zone-entry nor a face-off
                    // second is ignored.
                    if (last == null && curr.ZoneEntrySequence == 0 && curr.IsFaceOffSequence == 0)
                        continue;
                    if (last == null)
                    {
                        if (curr.ZoneEntrySequence == 1 || curr.IsFaceOffSequence == 1)
                        {
                            last = curr;
                            // Opens a sequence owned by the team in possession. A face-off second
                            // gets type id 0, so face-off-led sequences land in slot 0 of the
                            // per-type arrays; a zone-entry second keeps its own ZoneEntryTypeId.
                            seq = new ZoneEntrySequence(last.TeamInPossession, curr.IsFaceOffSequence == 1 ? 0 : last.ZoneEntryTypeId);
                            seq.AddSecond(last.Second, last.GoalCount, last.TeamInPossession);
                            continue;
                        }
                    }

                    // A typed entry ends at the next face-off. That second is still added but
                    // credited to the opening team, and the sequence is filed by whether that team
                    // is _Team.
                    if (seq.ZoneEntryTypeId != 0 && curr.IsFaceOffSequence == 1)
                    {
                        seq.AddSecond(curr.Second, curr.GoalCount, last.TeamInPossession);
                        if (seq.HasAnySeconds)
                        {
                            // homeList collects sequences opened by _Team, whichever side _Team
                            // is, and guestList collects the rest.
                            if (last.TeamInPossession == _Team)
                            {
                                homeList.Add(seq);
                            }
                            else
                            {
                                guestList.Add(seq);
                            }
                        }
                        last = null;
                        seq = null;
                        continue;
                    }

                    // Any further zone-entry or face-off second extends the sequence with the team
                    // then in possession. A face-off-led sequence (type 0) therefore also runs on
                    // through later face-off seconds.
                    if (curr.ZoneEntrySequence == 1 || curr.IsFaceOffSequence == 1)
                    {
                        seq.AddSecond(curr.Second, curr.GoalCount, curr.TeamInPossession);
                        continue;
                    }

                    // A plain second closes the sequence without being added to it.
                    if (curr.ZoneEntrySequence == 0 && last != null && curr.IsFaceOffSequence == 0)
                    {
                        if (seq.HasAnySeconds)
                        {
                            // This branch runs only when the current second is not a face-off
                            // second, so the list is chosen by whether the opening second's team
                            // is _Team.
                            if (curr.IsFaceOffSequence == 1 ? seq.TeamHadPossessionAnyTime : last.TeamInPossession == _Team)
                            {
                                homeList.Add(seq);
                            }
                            else 
                            {
                                guestList.Add(seq);
                            }
                        }
                        
                        last = null;
                        seq = null;
                    }
                }

                // Only periods that produced sequences get a dictionary entry.
                if (homeList.Any())
                {
                    home.Add(period.PeriodNumber, homeList);
                }
                if (guestList.Any())
                {
                    guest.Add(period.PeriodNumber, guestList);
                }
            }

            // Only the _Team dictionary is written into _TeamStatistics. Period numbers are used
            // as array indexes, so each must lie between 0 and the period count, and each
            // ZoneEntryTypeId between 0 and ZoneEntryTypeCount; otherwise the array access throws.
            foreach (var per in home)
            {
                // The period slot has to be assigned before the two-index indexer is used, because
                // that indexer reads through it.
                _TeamStatistics[per.Key] = new ZoneEntryPeriodStatistics(per.Key, ZoneEntryTypeCount);
                foreach (var type in per.Value.GroupBy(x => x.ZoneEntryTypeId))
                {
                    // For an unset type this returns a new empty list that is not stored, so the
                    // merged list is written back below.
                    var seqs = _TeamStatistics[per.Key, type.Key];
                    if (seqs == null)
                        seqs = new ZoneEntrySequenceList();
                    seqs.AddRange(type.ToList());

                    _TeamStatistics[per.Key, type.Key] = seqs;
                }
            }
        }
    }

    /// <summary>
    /// Holds one ZoneEntrySequenceList per zone-entry type id for one period. The array has one
    /// more slot than the type count, so slot 0 holds face-off-led sequences, e.g. 3 types give
    /// slots 0 to 3.
    /// </summary>
    public class ZoneEntryPeriodStatistics
    {
        private readonly ZoneEntrySequenceList[] _ZoneEntryTypeGoals;

        /// <summary>
        /// Identifies the ZoneEntryPeriodStratistic Period number
        /// </summary>
        public int PeriodNumber { get; set; }

        public ZoneEntryPeriodStatistics(int periodNumber, int zoneEntryTypes)
        {
            this.PeriodNumber = periodNumber;
            _ZoneEntryTypeGoals = new ZoneEntrySequenceList[zoneEntryTypes + 1];
        }

        public ZoneEntrySequenceList this[int zoneEntryTypeId]
        {
            get
            {
                // An unset slot reads as a new empty list that is not kept, so adding to it
                // changes no totals unless it is assigned back through the setter.
                return _ZoneEntryTypeGoals[zoneEntryTypeId] ?? new ZoneEntrySequenceList();
            }
            set
            {
                _ZoneEntryTypeGoals[zoneEntryTypeId] = value;
            }
        }

        public ZoneEntrySequenceList this[GameEnums.ZoneEntryType zoneEntryType]
        {
            get
            {
                // Same storage as the int indexer, addressed by the enum's ToId() value.
                return _ZoneEntryTypeGoals[zoneEntryType.ToId()] ?? new ZoneEntrySequenceList();
            }
            set
            {
                _ZoneEntryTypeGoals[zoneEntryType.ToId()] = value;
            }
        }

        /// <summary>
        /// Gets the zone Entry of any type that has resulted in a goals
        /// </summary>
        public int TotalGoals
        {
            get
            {
                // Unset slots are skipped, and slot 0 counts like any other type.
                return _ZoneEntryTypeGoals.Where(x => x != null).Sum(x => x.TotalWithGoals);
            }
        }

        /// <summary>
        /// Gets the zone Entry of any type that resulted in some seconds of possession
        /// </summary>
        public int TotalSequences
        {
            get
            {
                return _ZoneEntryTypeGoals.Where(x => x != null).Sum(x => x.TotalSequnces);
            }
        }
    }

    /// <summary>
    /// Holds one ZoneEntryPeriodStatistics per period number. Slots never assigned stay null, and
    /// every total skips them.
    /// </summary>
    public class ZoneEntryTeamStatistics
    {
        public ZoneEntryPeriodStatistics[] _PeriodStats;

        private RENTELIO.Base.Enums.GameEnums.HomeGuest Team { get; set; }

        public ZoneEntryTeamStatistics(GameEnums.HomeGuest team, int periodCount)
        {
            this._PeriodStats = new ZoneEntryPeriodStatistics[periodCount + 1];
            this.Team = team;
        }

        public ZoneEntryPeriodStatistics this[int periodNo]
        {
            get
            {
                return this._PeriodStats[periodNo];
            }
            set
            {
                this._PeriodStats[periodNo] = value;
            }
        }

        public ZoneEntrySequenceList this[int periodNo, int zoneEntryTypeId]
        {
            get
            {
                // Reads through the period slot, so that slot must already be assigned or a
                // NullReferenceException is thrown.
                return this._PeriodStats[periodNo][zoneEntryTypeId];
            }
            set
            {
                this._PeriodStats[periodNo][zoneEntryTypeId] = value;
            }
        }

        /// <summary>
        /// Gets the zone Entry of event that has resulted in some seconds of possession
        /// </summary>
        public int TotalSequences
        {
            get
            {
                return _PeriodStats.Where(x => x != null).Sum(x => x.TotalSequences);
            }
        }

        /// <summary>
        /// Gets the zone Entry by type that has resulted in some seconds of possession
        /// </summary>
        public int TotalSequencesByType(GameEnums.ZoneEntryType zoneEntryType)
        {
            return _PeriodStats.Where(x => x != null).Sum(x => x[zoneEntryType.ToId()].TotalSequnces);
        }

        /// <summary>
        /// Gets the zone Entry by period that has resulted in some seconds of possession
        /// </summary>
        public int TotalSequencesByPeriod(int periodNo)
        {
            // Matches on the stored PeriodNumber rather than the array index, and returns 0 for a
            // period with no stats.
            return _PeriodStats.Where(x => x != null && x.PeriodNumber == periodNo).Sum(x => x.TotalSequences);
        }

        /// <summary>
        /// Gets the zone Entry by period and type that has resulted in some seconds of possession
        /// </summary>
        public int TotalSequencesByPeriodAndType(int? periodNo, GameEnums.ZoneEntryType zoneEntryType)
        {
            // A null periodNo sums every period. For example, with two type-1 sequences in period
            // 1 and one in period 2, null gives 3 and 2 gives 1.
            if (periodNo.HasValue)
                return _PeriodStats.Where(x => x != null && x.PeriodNumber == periodNo).Sum(x => x[zoneEntryType.ToId()].TotalSequnces);
            else
                return _PeriodStats.Where(x => x != null).Sum(x => x[zoneEntryType.ToId()].TotalSequnces);
        }

        /// <summary>
        /// Gets the zone Entry by period and type that has resulted in some seconds of possession
        /// </summary>
        public int TotalSequencesByPeriodAndType(int? periodNo, int zoneEntryTypeId)
        {
            // Same as the enum overload, with the type id used directly as the slot index.
            if (periodNo.HasValue)
                return _PeriodStats.Where(x => x != null && x.PeriodNumber == periodNo).Sum(x => x[zoneEntryTypeId].TotalSequnces);
            else
                return _PeriodStats.Where(x => x != null).Sum(x => x[zoneEntryTypeId].TotalSequnces);
        }

        /// <summary>
        /// Gets the zone Entry of any type that resulted in a goal
        /// </summary>
        public int TotalSequencesWithGoals
        {
            get
            {
                return _PeriodStats.Where(x => x != null).Sum(x => x.TotalGoals);
            }
        }

        /// <summary>
        /// Gets the zone Entry by type that has resulted in a goals
        /// </summary>
        public int TotalSequencesWithGoalsByType(GameEnums.ZoneEntryType zoneEntryType)
        {
            return _PeriodStats.Where(x => x != null).Sum(x => x[zoneEntryType.ToId()].TotalWithGoals);
        }

        /// <summary>
        /// Gets the zone Entry by period that has resulted in a goals
        /// </summary>
        public int TotalSequencesWithGoalsByPeriod(int periodNo)
        {
            // Filters on PeriodNumber like TotalSequencesByPeriod, so a period without stats gives
            // 0.
            return _PeriodStats.Where(x => x != null && x.PeriodNumber == periodNo).Sum(x => x.TotalGoals);
        }

        /// <summary>
        /// Gets the zone Entry by period and type that has resulted in a goals
        /// </summary>
        public int TotalSequencesWithGoalsByPeriodAndType(int? periodNo, GameEnums.ZoneEntryType zoneEntryType)
        {
            if (periodNo.HasValue)
                return _PeriodStats.Where(x => x != null && x.PeriodNumber == periodNo).Sum(x => x[zoneEntryType.ToId()].TotalWithGoals);
            else
                return _PeriodStats.Where(x => x != null).Sum(x => x[zoneEntryType.ToId()].TotalWithGoals);
        }

        /// <summary>
        /// Gets the zone Entry by period and type that has resulted in a goals
        /// </summary>
        public int TotalSequencesWithGoalsByPeriodAndType(int? periodNo, int zoneEntryTypeId)
        {
            if (periodNo.HasValue)
                return _PeriodStats.Where(x => x != null && x.PeriodNumber == periodNo).Sum(x => x[zoneEntryTypeId].TotalWithGoals);
            else
                return _PeriodStats.Where(x => x != null).Sum(x => x[zoneEntryTypeId].TotalWithGoals);
        }
    }

    public class ZoneEntrySequenceList : List<ZoneEntrySequence>
    {
        /// <summary>
        /// Gets the number of goals scored in the sequences on the list.
        /// </summary>
        public int TotalWithGoals
        {
            get
            {
                // Adds up goal counts rather than counting sequences, e.g. sequences holding 0, 1
                // and 2 goals give 3.
                return this.Sum(x => x.TotalGoals);
            }
        }

        public int TotalSequnces
        {
            get
            {
                // Counts every sequence in the list, whether or not it had goals.
                return this.Count;
            }
        } 
    }

    /// <summary>
    /// One run of seconds from its opening second onward, owned by the team that had possession
    /// when it opened.
    /// </summary>
    public class ZoneEntrySequence
    {
        public Base.Enums.GameEnums.HomeGuest _Team;
        public ZoneEntrySequence(Base.Enums.GameEnums.HomeGuest team, int zoneEntryTypeId)
        {
            this._Seconds = new List<ZoneEntrySequenceSecond>();
            this.ZoneEntryTypeId = zoneEntryTypeId;
            this._Team = team;
        }

        public bool TeamHadPossessionAnyTime
        {
            get
            {
                // True if any recorded second lists the owning team in possession.
                return this._Seconds.Any(t => t.TeamInPossession == this._Team);
            }
        }

        List<ZoneEntrySequenceSecond> _Seconds;

        private class ZoneEntrySequenceSecond
        {
            public int Time { get; set; }
            public int Goal { get; set; }
            public Base.Enums.GameEnums.HomeGuest TeamInPossession { get; set; }
        }

        public void AddSecond(int time, int goal, Base.Enums.GameEnums.HomeGuest teamInPossession)
        {
            // Seconds are kept in the order added, with no check on time order or duplicates.
            _Seconds.Add(new ZoneEntrySequenceSecond() { Time = time, Goal = goal, TeamInPossession = teamInPossession });
        }

        public int ZoneEntryTypeId { get; }

        public int TotalGoals
        {
            get
            {
                // Sums the Goal value of every second, e.g. seconds with Goal 0, 1 and 1 give 2.
                return this._Seconds.Sum(x => x.Goal);
            }
        }

        /// <summary>
        /// run adds the opening second as soon as a sequence opens, so every sequence it files
        /// reports true here.
        /// </summary>
        public bool HasAnySeconds { get { return this._Seconds.Count > 0; } }
    }
}
