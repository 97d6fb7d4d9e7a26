/*
 * Builds possession statistics per period for one team from a record of the game kept second by
 * second. The constructor runs the whole calculation, so a Calculate object is complete once it is
 * built. For each period it creates a fresh TeamPeriodPossession. calc fills the time, possession,
 * gain, attempt and run-length counters from the seconds the team holds possession. set adds that
 * period's goal, shot-on-goal and shot totals. calcEffiency splits the period into unbroken
 * possession runs and times how the team moves between zones.
 */
using GameEnums = RENTELIO.Base.Enums.GameEnums;
using System.Collections.Generic;
using System.Linq;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.Calculate
{
    internal class Calculate
    {
        /// <summary>
        /// Filled by the constructor, one entry for each PeriodStore, in the order _List.Periods
        /// yields them.
        /// </summary>
        public List<TeamPeriodPossession> PeriodStatistics { get;private set; }

        private SecondStoreList _List;
        private GameEnums.HomeGuest _TeamType;

        public Calculate(SecondStoreList list, GameEnums.HomeGuest teamtype)
        {
                
            _List = list;
            _TeamType = teamtype;
            PeriodStatistics = new List<TeamPeriodPossession>();

            // Runs the whole calculation at construction, so both fields must be assigned before
            // this call.
            create();
                
        }

        private void create()
        {
            foreach (PeriodStore p in _List.Periods)
            {   
                TeamPeriodPossession poss = new TeamPeriodPossession(p.PeriodNumber, _TeamType);
                // calc, set and calcEffiency each write different members of the fresh object. set
                // reads only G, SOGs and Shots, which calc never changes, so none of the three
                // steps depends on another's results.
                calc(p, poss);
                //set goal and shotinfo
                set(p, poss);
                calcEffiency(p, poss);
                PeriodStatistics.Add(poss);
            }
        }

        /// <summary>
        /// Walks indices 1..PeriodLength of AllSeconds and never reads slot 0. For each second this
        /// team holds possession it updates the counters of its buckets, and it tracks the longest
        /// runs in the TeamPeriodPossession.
        /// </summary>
        private void calc(PeriodStore p, TeamPeriodPossession tpp)
        {
            int posssequence = 0, maxtimeadv = 0, maxtimestanding = 0;
            PossessionStatistics currstat = null;
            for (int i = 1; i <= p.PeriodLength; i++)
            { 
                // Neighbours are null at the edges of the period. Each check below treats a null
                // prev as the start of something new and a null next as its end.
                SecondStore prev = (i == 1 ? null : p.AllSeconds[i - 1]);
                SecondStore curr = p.AllSeconds[i];
                SecondStore next= (i == p.PeriodLength ? null : p.AllSeconds[i+1]);

                // Seconds held by the other team are not counted directly. They matter only
                // through the prev and next comparisons that start and end sequences.
                if (curr.TeamInPossession != tpp.TeamType)
                    continue;

                 // Five buckets get one second of time: zone by advantage, zone by standing, zone
                 // total, advantage total over all zones, and the overall Total.
                 PossessionStatistics possZone = tpp[curr.Zone, curr.TeamAdvantage ];
                PossessionStatistics timeZone = tpp[curr.Zone, curr.TeamStanding];
                 PossessionStatistics posszone = tpp[curr.Zone];
                 PossessionStatistics possadvtype = tpp[curr.TeamAdvantage];
                 PossessionStatistics posstotal = tpp.Total;

                possZone.IncTime();
                 posszone.IncTime();
                 possadvtype.IncTime();
                 posstotal.IncTime();
                 timeZone.IncTime();

                possadvtype.IncIcingsFor(curr.Icings);

                // A bucket's PossessionCount counts segments, so it rises whenever one of the
                // traits the bucket is split by changes, and a faceoff second always starts a new
                // segment. Example: the team holds possession in the neutral zone at EQ for
                // seconds 5-7 and enters the offensive zone at 8. That adds one possession to each
                // zone bucket and to each zone-by-EQ bucket, but only one to the EQ total.
                if (prev==null || prev.TeamInPossession!=curr.TeamInPossession
                    || prev.TeamAdvantage!=curr.TeamAdvantage 
                    || prev.Zone!=curr.Zone || curr.IsFO)
                  possZone.IncPossessionCount();

                if (prev == null || prev.TeamInPossession != curr.TeamInPossession
                    || prev.TeamAdvantage != curr.TeamAdvantage 
                    || curr.IsFO)
                       possadvtype.IncPossessionCount();
                
                 if (prev == null || prev.TeamInPossession != curr.TeamInPossession
                    || prev.Zone != curr.Zone 
                    || curr.IsFO)
                    posszone.IncPossessionCount();


                // A new possession starts when the team gains possession or at a faceoff second.
                // posssequence records its start index, and currstat records the
                // zone-and-advantage bucket it started in.
                if (prev == null || prev.TeamInPossession != curr.TeamInPossession
                    || curr.IsFO)
                {
                    currstat = possZone;
                    posstotal.IncPossessionCount();
                    possZone.IncGains();
                    posssequence = i;
                    if (!curr.IsFO)
                        possZone.IncGainsExcludingFO();
                }

                // Attempts and goals during the whole possession are credited to the bucket where
                // it began, even after the zone changes. A possession won in the neutral zone at
                // EQ credits a later offensive-zone shot to Neutral/EQ.
                if (curr.Attempts>0 || curr.GoalCount>0)
                {
                    if (currstat != null)
                    {
                        currstat.IncGoalsFor(curr.GoalCount);
                        currstat.IncAttempts(curr.Attempts);
                    }
                }


                // A possession ends at the last second of the period, at a change to the other
                // team, or before a faceoff. Example: a possession from index 10 to 14 lasts 14 -
                // 10 + 1 = 5 seconds.
                if (next == null || next.TeamInPossession!=tpp.TeamType || next.IsFO)
                {
                    int poss_time = i - posssequence + 1;
                     if ( poss_time > tpp.MaxPossessionTime )
                        tpp.MaxPossessionTime = poss_time;
                    // Only goals recorded on the final second of a possession are weighted.
                    // TotalGFPT adds goals times possession length, so two goals after 5-second
                    // and 9-second possessions give TotalGFPT 14 and TotalGF 2.
                    if (curr.GoalCount > 0)
                    {
                        tpp.TotalGFPT += curr.GoalCount * poss_time;
                        tpp.TotalGF += curr.GoalCount;
                    }
                }

                // maxtimeadv marks the start of the current advantage run, and a faceoff restarts
                // it, while the standing run below ignores faceoffs. Both markers store
                // curr.Second but are subtracted from the index i, so they rely on each Second
                // equalling its slot in AllSeconds.
                if (prev==null || prev.TeamInPossession!=curr.TeamInPossession || prev.TeamAdvantage!=curr.TeamAdvantage || curr.IsFO)
                    maxtimeadv = curr.Second;

                if (prev==null || prev.TeamInPossession!=curr.TeamInPossession || prev.TeamStanding!=curr.TeamStanding)
                    maxtimestanding = curr.Second;

                // At the end of an advantage run, its length replaces the stored maximum when it
                // is larger. A power-play run from 30 to 41 gives 12 and overwrites
                // MaxPossessionTimePP if that value was below 12.
                if (next == null || next.TeamInPossession != tpp.TeamType || next.TeamAdvantage != curr.TeamAdvantage || next.IsFO)
                {
                    int val = i - maxtimeadv + 1;
                    if (val > tpp.GetMax(curr.TeamAdvantage))
                        tpp.SetMax(curr.TeamAdvantage, val);
                }
                
                // Standing runs end only at the end of the period, on loss of possession or on a
                // change of standing, so a faceoff inside one possession does not split them.
                if (next == null || next.TeamInPossession != tpp.TeamType || next.TeamStanding != curr.TeamStanding )
                {
                    int val = i - maxtimestanding + 1;
                    if (val > tpp.GetMax(curr.TeamStanding))
                        tpp.SetMax(curr.TeamStanding, val);
                }
            }
        }

        #region Possessionintervall

        /// <summary>
        /// Splits the period into maximal runs of consecutive seconds held by this team. Unlike
        /// calc, faceoffs do not split a run here. Each run is its own list, and the HashSet
        /// compares lists by reference, so runs with equal contents stay separate. The processing
        /// order does not affect the sums.
        /// </summary>
        private void calcEffiency(PeriodStore p, TeamPeriodPossession tpp)
        {
            HashSet<List<SecondStore>> stores = new HashSet<List<SecondStore>>();
             List<SecondStore> store = new List<SecondStore>();
            for (int i = 1; i <= p.PeriodLength; i++)
            {
                SecondStore prev = (i == 1 ? null : p.AllSeconds[i - 1]);
                SecondStore curr = p.AllSeconds[i];
                SecondStore next = (i == p.PeriodLength ? null : p.AllSeconds[i + 1]);


                if (curr.TeamInPossession == tpp.TeamType)
                {
                    if ( prev == null || prev.TeamInPossession != curr.TeamInPossession)
                    {
                        //=> neu
                        store.Add(curr);
                    } else if (store.Any())
                    {
                        store.Add(curr);
                    }                  
                }
                else
                {
                    // A second held by the opponent closes any open run. A fresh list is created
                    // every time, so a stored run is never appended to again.
                    if (store.Any())
                        stores.Add(store);
                    store = new List<SecondStore>();
                }

                // A run still open at the last second has no opposing second to close it, so it is
                // stored here.
                if (next==null  && store.Any() && curr.TeamInPossession==tpp.TeamType)
                {
                    stores.Add(store);
                }
            }
            handlePossessionIntervalls(p, tpp, stores);
        }

        /// <summary>
        /// Runs that begin with a faceoff, and runs that begin in the offensive zone, are skipped.
        /// Only runs starting in this team's defensive zone or in the neutral zone are timed.
        /// </summary>
        private void handlePossessionIntervalls(PeriodStore p, TeamPeriodPossession tpp, HashSet<List<SecondStore>> store)
        {
           // The guest defends the zone opposite the home team's defensive zone for this period.
           GameEnums.Zone defzone = (tpp.TeamType == GameEnums.HomeGuest.Home ? p.HomeTeamDefensiveZone : GameEnums.ToOppositeZone(p.HomeTeamDefensiveZone));

            foreach (List<SecondStore> list in store)
            {
                if (!list.Any())
                    continue;

                SecondStore first = list.FirstOrDefault();

                if (first.IsFO)
                    continue;

                if (first.Zone == defzone)
                {
                    handleTcDefensiveZone(tpp, list, defzone);
                }
                else if (first.Zone==GameEnums.Zone.Neutral)
                    handleTcNeutralZone(tpp, list, defzone);
            }

        }

        /// <summary>
        /// Times how a run that began in the defensive zone moves out of it.
        /// beginofcurreventzoneType is the first second of the current zone stretch, and
        /// beginofzonetype is the first second of the latest defensive stretch. Example: defensive
        /// 100-104, neutral 105-107, offensive 108. At 104, Defensive-to-Neutral gains 105 - 100 =
        /// 5. At 107, Neutral-to-Offensive gains 108 - 105 = 3 and Defensive-to-Offensive gains 108
        /// - 100 = 8, and then the loop stops.
        /// </summary>
        private void handleTcDefensiveZone(TeamPeriodPossession tpp, List<SecondStore> seconds, GameEnums.Zone defzone)
        {
            int maxcounter = seconds.Count - 1;
            int beginofcurreventzoneType = 0;
            int beginofzonetype = 0;
            for (int i = 0; i <= maxcounter; i++)
            {
                SecondStore prev = (i == 0 ? null : seconds[i - 1]);
                SecondStore curr = seconds[i];
                SecondStore next = (i == maxcounter ? null : seconds[i +1]);
                if (prev == null || curr.Zone!=prev.Zone)
                {
                   beginofcurreventzoneType = curr.Second;
                    if (curr.Zone == defzone)
                        beginofzonetype = curr.Second;
                }

                // Only defensive-to-neutral and neutral-to-offensive steps are recorded. A direct
                // step from defensive to offensive matches neither and adds nothing.
                if (next!=null && ((curr.Zone == defzone && GameEnums.Zone.Neutral == next.Zone) || // from deffensezone to neutral zone =>  OffensiveNeutralZone
                    (curr.Zone == GameEnums.Zone.Neutral && GameEnums.ToOppositeZone(defzone)==next.Zone)) ) // from neurtalzone to offensivezone 
                {
                    TimeInfo ti = tpp.PossessionEffiencyDefZone[EnumExtensions.ToPossessionZoneType(curr.Zone, defzone),
                        EnumExtensions.ToPossessionZoneType(next.Zone, defzone)];
                    ti.Time += (next.Second - beginofcurreventzoneType);
                    ti.Count+=1;
                    if (next.Zone == GameEnums.ToOppositeZone(defzone))
                    {   //  defensivezone to defenzezone.ToOppositeZone()
                        TimeInfo ti2 = tpp.PossessionEffiencyDefZone[EnumExtensions.ToPossessionZoneType(defzone, defzone), EnumExtensions.ToPossessionZoneType(GameEnums.ToOppositeZone(defzone), defzone)];
                        ti2.Time += (next.Second - beginofzonetype);
                        ti2.Count += 1;
                        // Average is updated only for the combined defensive-to-offensive entry.
                        // The single-step entries keep only Time and Count.
                        ti2.Average = ti2.Time / ti2.Count;
                    }

                }
                // Stops at the end of the run or once the team leaves the neutral zone in either
                // direction, so only the first exit is counted.
                if (next == null ||  (curr.Zone == GameEnums.Zone.Neutral && defzone == next.Zone) ||
                    (curr.Zone == GameEnums.Zone.Neutral && GameEnums.ToOppositeZone(defzone) == next.Zone))
                {
                    break;
                }
               
            }
        }

        /// <summary>
        /// For runs that began in the neutral zone, records only the first exit from it and then
        /// returns. A move to the defensive zone adds only to Count. A move to the offensive zone
        /// adds curr.Second minus the first second of the stretch, so neutral 200-203 followed by
        /// offensive at 204 adds 3. A run that never leaves the neutral zone records nothing.
        /// </summary>
        private void handleTcNeutralZone(TeamPeriodPossession tpp, List<SecondStore> seconds, GameEnums.Zone defzone)
        {
            int maxcounter = seconds.Count-1;
            int beginofcurreventzoneType = 0;

            for (int i = 0; i <= maxcounter; i++)
            {
                SecondStore prev = (i == 0 ? null : seconds[i - 1]);
                SecondStore curr = seconds[i];
                SecondStore next = (i == maxcounter ? null : seconds[i + 1]);
                if (prev == null || curr.Zone != prev.Zone)
                {
                    beginofcurreventzoneType = curr.Second;
                }

                if (curr.Zone == GameEnums.Zone.Neutral && next !=null && defzone==next.Zone) //from neutral zone to defenszone
                {
                    TimeInfo ti = tpp.PossessionEffiencyNeutralZone[curr.Zone.ToPossessionZoneType(defzone),
                        next.Zone.ToPossessionZoneType(defzone)];
                    ti.Count++;
                    return;
                }
                else if (curr.Zone == GameEnums.Zone.Neutral && next != null && GameEnums.ToOppositeZone(defzone) == next.Zone)//from neutral zone to offenszone
                {
                    TimeInfo ti = tpp.PossessionEffiencyNeutralZone[curr.Zone.ToPossessionZoneType(defzone),
                        next.Zone.ToPossessionZoneType(defzone)];
                    ti.Time += (curr.Second - beginofcurreventzoneType);
                    ti.Count++;
                    ti.Average = ti.Time / ti.Count;
                    return;
                }
            }
         }

        #endregion Possessionintervall

        /// <summary>
        /// Copies this team's goal, shot-on-goal and shot totals for the period into the EQ, PP and
        /// SH buckets, then adds their sum to Total. Because tpp is new for each period, these
        /// counters start at zero and Total receives exactly that sum.
        /// </summary>
        private void set(PeriodStore p, TeamPeriodPossession tpp)
        {
            tpp[GameEnums.TeamAdvantage.EQ].IncG(p.Goals[_TeamType.ToPossessionTeam(), PossessionTeamAdv.EQ]);
            tpp[GameEnums.TeamAdvantage.PP].IncG(p.Goals[_TeamType.ToPossessionTeam(), PossessionTeamAdv.PP]);
            tpp[GameEnums.TeamAdvantage.SH].IncG(p.Goals[_TeamType.ToPossessionTeam(), PossessionTeamAdv.SH]);
            tpp.Total.IncG(tpp[GameEnums.TeamAdvantage.EQ].G + tpp[GameEnums.TeamAdvantage.PP].G + tpp[GameEnums.TeamAdvantage.SH].G);

            tpp[GameEnums.TeamAdvantage.EQ].IncSOGs(p.SOGs[_TeamType.ToPossessionTeam(), PossessionTeamAdv.EQ]);
            tpp[GameEnums.TeamAdvantage.PP].IncSOGs(p.SOGs[_TeamType.ToPossessionTeam(), PossessionTeamAdv.PP]);
            tpp[GameEnums.TeamAdvantage.SH].IncSOGs(p.SOGs[_TeamType.ToPossessionTeam(), PossessionTeamAdv.SH]);
            tpp.Total.IncSOGs(tpp[GameEnums.TeamAdvantage.EQ].SOGs + tpp[GameEnums.TeamAdvantage.PP].SOGs + tpp[GameEnums.TeamAdvantage.SH].SOGs);

            tpp[GameEnums.TeamAdvantage.EQ].IncShots(p.Shots[_TeamType.ToPossessionTeam(), PossessionTeamAdv.EQ]);
            tpp[GameEnums.TeamAdvantage.PP].IncShots(p.Shots[_TeamType.ToPossessionTeam(), PossessionTeamAdv.PP]);
            tpp[GameEnums.TeamAdvantage.SH].IncShots(p.Shots[_TeamType.ToPossessionTeam(), PossessionTeamAdv.SH]);
            tpp.Total.IncShots(tpp[GameEnums.TeamAdvantage.EQ].Shots + tpp[GameEnums.TeamAdvantage.PP].Shots + tpp[GameEnums.TeamAdvantage.SH].Shots);
        }

       

    }
}
