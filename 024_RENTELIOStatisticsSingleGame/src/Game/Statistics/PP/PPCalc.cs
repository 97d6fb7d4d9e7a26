/*
 * Derives power-play time and power-play counts for both teams of a game, optionally limited to
 * one period. The constructor immediately replays the start, stop and goal events from
 * PPHelperListFactory. Events with the same Time are grouped into a PPStatus snapshot whose H2,
 * H5, G2 and G5 values each event raises or lowers, and whose goal flags PPGoal events set. Each
 * change of time compares the previous snapshot with the new one in checkDiffCalcStat, which
 * records closed power-play intervals as TPP entries and event times in two int lists. The TPP and
 * PPOP properties clip or filter those records to the requested time window on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Statistics.SingleGame.Game.Domain;

namespace RENTELIO.Statistics.SingleGame.Game.Statistics.PP
{
    class PPCalc
    {
        public Game GameStat { get; private set; }
        /// <summary>
        /// null means the whole game; otherwise the number passed to GetPeriodOrNull.
        /// </summary>
        public int? period { get; private set; }

        public PPCalc(Game game)
            : this(game, null)
        {
        }
        /// <summary>
        /// Times recorded per side when its advantage ends, or when its goal flag is set while it
        /// has more skaters; getPPOP counts those inside the window.
        /// </summary>
        private List<int> ppotimeshome = new List<int>(); 
        private List<int> ppotimesguest = new List<int>();
        /// <summary>
        /// Closed intervals per side, with Start when the advantage began and Stop when it ended.
        /// </summary>
        private List<TPP> tpphome = new List<TPP>();
        private List<TPP> tppguest = new List<TPP>();

        /// <summary>
        /// All computation runs here, so the lists are complete once the constructor returns and
        /// later reads do not replay events.
        /// </summary>
        public PPCalc(Game game, int? period)
        {
            GameStat = game;
            this.period = period;

            run();
        }

        private void run()
        {
            //alle starts und stops

            List<PPHelper> ppHelpers = new PPHelperListFactory().Create(GameStat, period);

            // Both snapshots start empty at time 0, so if the first event time differs from 0 the
            // first comparison sees no change.
            PPStatus old = new PPStatus(0);
            PPStatus curent = new PPStatus(0);
            int lastTime = 0;

            int ppstarttime = 0;

            foreach (PPHelper ppHelper in ppHelpers)
            {
                // Events sharing one Time go into the same snapshot, and only when the time moves
                // on is the finished snapshot compared with the one before it. For example, a home
                // Start2 and a guest Start2 both at 600 from even strength give a difference of 0,
                // so no power play starts.
                if (ppHelper.Time != lastTime)
                {
                    ppstarttime = checkDiffCalcStat(old, curent, ppstarttime);
                    lastTime = ppHelper.Time;
                    old = curent;
                    // The new snapshot is created from old and then receives this time's events.
                    curent = new PPStatus(ppHelper.Time, old);
                }

                if (ppHelper.IsHome)
                {
                    switch (ppHelper.Type)
                    {
                        case StartStopType.Start2:
                            curent.IncH2();
                            break;
                        case StartStopType.Stop2:
                            curent.DecH2();
                            break;
                        case StartStopType.Start5:
                            curent.IncH5();
                            break;
                        case StartStopType.Stop5:
                            curent.DecH5();
                            break;
                        case StartStopType.PPGoal:
                            curent.SetHG();
                            break;
                    }
                }
                else
                {
                    switch (ppHelper.Type)
                    {
                        case StartStopType.Start2:
                            curent.IncG2();
                            break;
                        case StartStopType.Stop2:
                            curent.DecG2();
                            break;
                        case StartStopType.Start5:
                            curent.IncG5();
                            break;
                        case StartStopType.Stop5:
                            curent.DecG5();
                            break;
                        case StartStopType.PPGoal:
                            curent.SetGG();
                            break;
                    }
                }


            }
            // Compares the last group of events, which the loop never reaches because no later
            // time follows. A power play still running after this comparison adds no TPP entry.
            ppstarttime = checkDiffCalcStat(old, curent, ppstarttime);
        }


        /// <summary>
        /// Recomputed from the interval list on every read.
        /// </summary>
        public int TPPHome
        {
            get
            {
                return getTPP(tpphome);
            }
        }
        public int TPPGuest
        {
            get
            {
                return getTPP(tppguest);
            }
        }

        /// <summary>
        /// Sums the part of each TPP interval inside the window [start, end]. With a period, the
        /// window runs from that period's total time at 0 to its total time at ActualLength, and an
        /// unknown period gives 0. Without one it runs from 0 to the end of the last period, or
        /// from 0 to 0 when there are no periods.
        /// </summary>
        private int getTPP(List<TPP> list)
        {
            int start = 0;
            int end = int.MaxValue;

            int result = 0;

            if (period.HasValue)
            {
                // This local shadows the property: this.period is the requested number, while
                // period here is the looked-up period object.
                var period = GameStat.HomeStat.Team.Game.Helper.Period.GetPeriodOrNull(this.period.Value);

                if (period == null)
                    return 0;

                start = GameStat.HomeStat.Team.Game.Helper.Time.GetTotalTime(period.Number, 0);
                end = GameStat.HomeStat.Team.Game.Helper.Time.GetTotalTime(period.Number, period.ActualLength);

            }
            else
            {

                var period = GameStat.HomeStat.Team.Game.Helper.Period.LastPeriod;

                if (period != null)
                {
                    start = 0;
                    end = GameStat.HomeStat.Team.Game.Helper.Time.GetTotalTime(period.Number, period.ActualLength);
                }
                else
                {
                    start = 0;
                    end = 0;
                }
            }



            // An interval fully inside adds PPTime; one starting inside and ending after adds end
            // - Start; one starting before and ending inside adds Stop - start; one covering the
            // window adds end - start. Intervals wholly outside add nothing, so with a window of
            // 1200–2400 an interval of 1100–1300 adds 100.
            foreach (TPP b in list.OrderBy(x => x.Start))
            {
                //start und stop will kleiner als start ende innerhalb von startend   ende zwischen ende und start
                // start und stop liegen vor start    start und ende liegen nach ende
                //start and stop liegen vor dem start und ende liegen nach start und vor ende (bis ende zählen)
                //start und ende liegen vor start und ende liegen nach ende

                if (b.Start >= start && b.Stop <= end)
                {
                    result = result + b.PPTime;
                }
                else if(b.Start >= start &&  b.Start < end)
                {
                    //start startwert und ende stopp endewert
                        result = result + end - b.Start;
                }
                else if (b.Start < start && b.Stop >= start && b.Stop <= end)
                {
                    //start Volle Strafe ende nur Rest
                    result = result + b.Stop - start;
                }
                else if (b.Start < start && b.Stop > end) {
                    //start und ende außerhalb
                    result = result + end- start;
                }
            }
            return result;
        }

        public int PPOPHome
        {
            get
            {
                return getPPOP(ppotimeshome);
            }
        }
        public int PPOPGuest
        {
            get
            {
                return getPPOP(ppotimesguest);
            }
        }

        /// <summary>
        /// Counts recorded times inside the window, with both bounds inclusive. The window uses the
        /// period's TotalStart and TotalEnd rather than GetTotalTime as getTPP does, and without a
        /// period it runs from 0 to the last period's TotalEnd.
        /// </summary>
        private int getPPOP(List<int> list)
        {
            int start = 0;
            int end =int.MaxValue;

            int result = 0;

            if (period.HasValue)
            {
                var period = GameStat.HomeStat.Team.Game.Helper.Period.GetPeriodOrNull(this.period.Value);

                if (period == null)
                    return 0;

                start = period.TotalStart;
                end = period.TotalEnd;
            }
            else
            {

                var period = GameStat.HomeStat.Team.Game.Helper.Period.LastPeriod;

                if (period != null)
                {
                    start = 0;
                    end = period.TotalEnd;
                }
                else
                {
                    start = 0;
                    end = 0;
                }
            }



            foreach (int b in list.OrderBy(x => x))
            {
                if (b >= start && b <= end)
                {
                    result++;
                }
            }
            return result;
        }

        /// <summary>
        /// The difference is home skaters minus guest skaters, each starting from 5 less its side's
        /// H or G values. One guest 2-type penalty gives 5 - (5 - 1) = 1, so a positive value means
        /// the home side has the advantage. Returns the current power play's start time: unchanged
        /// while the sign holds, newS.Time when an advantage begins, and 0 when play returns to
        /// even.
        /// </summary>
        private int checkDiffCalcStat(PPStatus oldS, PPStatus newS, int ppstarttime)
        {
            int oldDiff = 5 - oldS.H2 - oldS.H5 - (5 - oldS.G2 - oldS.G5);
            int newDiff = 5 - newS.H2 - newS.H5 - (5 - newS.G2 - newS.G5);

            // Unchanged difference: nothing happens at even strength; otherwise only a goal flag
            // in the new snapshot is recorded.
            if (oldDiff == newDiff)
            {
                if (newDiff == 0)
                {
                    //gleiche Werte
                    return ppstarttime;

                }
                else
                {
                    diffIsSame(oldDiff, newDiff, oldS, newS);

                    return ppstarttime;
                }

            }
            else //diferrent Values
            {

                // Home stays ahead by a different amount. When the lead shrinks, for example from
                // 2 to 1, and the home goal flag is set, the time is recorded. The interval keeps
                // running, so ppstarttime is returned unchanged.
                if (oldDiff > 0 && newDiff > 0)
                {
                    if (oldDiff - newDiff > 0)
                    {
                        if (newDiff == 0 || !newS.IsHG)
                        {
                            //die Strafe geht weiter

                        }
                        else
                        {
                            ppotimeshome.Add(newS.Time);
                        }
                    }

                   return ppstarttime;
                }

                // Mirror case for the guest side, using IsGG.
                if (oldDiff < 0 && newDiff < 0)
                {
                    if (oldDiff - newDiff < 0)
                    {
                        if (newDiff == 0 || !newS.IsGG)
                        {
                            //die Strafe geht weiter

                        }
                        else
                        {
                            ppotimesguest.Add(newS.Time);
                        }
                    }
                   return ppstarttime;

                }

                int retVal = 0;
                    // From here on the sign changed, or the difference moved to or from 0. When a
                    // side's advantage ends, the time is recorded and a TPP is closed from
                    // ppstarttime to now.
                    if (oldDiff < 0 && newDiff >= 0)
                {
                    //pp ist zu ende


                    ppotimesguest.Add(newS.Time);
                    tppguest.Add(new TPP() { Start = ppstarttime, Stop = newS.Time });
                }

                if (oldDiff > 0 && newDiff <= 0)
                {
                    //pp ist zu ende

                    ppotimeshome.Add(newS.Time);
                    tpphome.Add(new TPP() { Start = ppstarttime, Stop = newS.Time });
                }

                // An advantage beginning returns the new start time. When the sign flips directly,
                // for example from +1 to -1, the home interval closes and the guest interval
                // starts at the same Time.
                if (newDiff > 0 && oldDiff <= 0)
                {
                    //pp beginnt
                    retVal = newS.Time;
                }

                if (oldDiff >= 0 && newDiff < 0)
                {
                    //pp beginnt
                    retVal = newS.Time;
                }

                return retVal;

            }
        }

        /// <summary>
        /// Used when the difference is unchanged and nonzero. It records the time for the side that
        /// is ahead when that side's goal flag is set in the new snapshot.
        /// </summary>
        private void diffIsSame(int diffold, int diffnew, PPStatus oldS, PPStatus newS)
        {
            if (diffnew > 0)
            {
                if (newS.IsHG)
                {
                    ppotimeshome.Add(newS.Time);
                }

            }
            if (diffnew < 0)
            {
                if (newS.IsGG)
                {
                    ppotimesguest.Add(newS.Time);
                }
            }
        }

    }
}
