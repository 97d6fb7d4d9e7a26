/*
 * Replays one team's shifts and position switches in one period into a map from second in period
 * to the players on ice and their positions. Events are sorted by time, then creation time, then
 * event id, and each one replaces _LastPoISec, the latest state. Seconds between two events get
 * copies of the earlier state. The starting state has no players and is not stored, so seconds
 * before the first event hold empty lists, and no second after the last event is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;

namespace RENTELIO.Statistics.SingleGame.ToI.Statistics
{
    internal class PoIHelper
    {
        /// <summary>
        /// Latest state; it starts at second 0 with no players and is replaced by each event's
        /// entry.
        /// </summary>
        private PoISecond _LastPoISec;
        /// <summary>
        /// Keyed by second in period, from 1 (or from 0 if an event falls there) up to the last
        /// event's second.
        /// </summary>
        private readonly Dictionary<int, PoISecond> _SecondsPoI = new Dictionary<int, PoISecond>();

        public PoIHelper(RENTELIO.Statistics.SingleGame.ToI.Domain.Team domainTeam, int periodNo)
        {
            this._LastPoISec = new RENTELIO.Statistics.SingleGame.ToI.Statistics.PoISecond()
            {
                PeriodNo = periodNo,
                TimeInPeriod = 0,
                PlayersOnIce = new List<PlayerOnIce>()
            };

            List<EventBase> vshifts = new List<EventBase>();
            vshifts.AddRange(domainTeam.Shifts.Where(x => x.PeriodNumber == periodNo));
            vshifts.AddRange(domainTeam.PositionSwitches.Where(x => x.PeriodNumber == periodNo));
            // Anything that is not a PositionSwitch is taken as a Shift, since only those two
            // kinds are gathered above.
            foreach (EventBase e in vshifts.OrderBy(x => x.TimeInPeriod).ThenBy(x => x.CreatedAt).ThenBy(x => x.EventId))
            {
                if (e is PositionSwitch)
                {
                    this.AddSwitch(e as PositionSwitch);
                }
                else
                {
                    this.AddShift(e as Shift);
                }
            }
        }

        internal Dictionary<int, PoISecond> GetSecondsPoI() => this._SecondsPoI;

        /// <summary>
        /// Keeps each player not going out, or going both out and in, who then keeps the old entry
        /// and position. It adds incoming players not yet on ice with the shift's position and the
        /// team player with that jersey, or null. Kept entries are the previous second's objects;
        /// only the list is new. Example: 7 and 12 on ice, 12 out and 19 in, gives 7 and 19.
        /// </summary>
        private List<PlayerOnIce> GetPlayersOnIceAfter(Shift shift)
        {
            List<PlayerOnIce> plrOnIce = this._LastPoISec.PlayersOnIce;
            IEnumerable<int> outJerseys = shift.PlayersOut.Select<ShiftPlayer, int>(x => x.PlayerJersey);
            List<PlayerOnIce> list = plrOnIce.Where(x => !outJerseys.Contains(x.JerseyNo) || shift.PlayersIn.Any(p => p.PlayerJersey == x.JerseyNo)).ToList();
            list.AddRange(shift.PlayersIn.Where(pi => !list.Any(poi => poi.JerseyNo == pi.PlayerJersey)).Select(x => new PlayerOnIce()
            {
                JerseyNo = x.PlayerJersey,
                CurrentPosition = x.Position,
                PlayerOrNull = shift.Team.Players.SingleOrDefault((p => p.Jerseynumber == x.PlayerJersey))
            }));
            return list.Distinct().ToList();
        }

        /// <summary>
        /// Events at the same second share one entry, so the last of them sets its players; a new
        /// entry gets no players here, and the caller sets them.
        /// </summary>
        private PoISecond GetOrCreatePoISec(Shift shift)
        {
            PoISecond v;
            if (this._SecondsPoI.TryGetValue(shift.TimeInPeriod, out v))
            {
                return v;
            }
            v = new RENTELIO.Statistics.SingleGame.ToI.Statistics.PoISecond()
            {
                PeriodNo = shift.PeriodNumber,
                TimeInPeriod = shift.TimeInPeriod
            };
            this._SecondsPoI.Add(shift.TimeInPeriod, v);
            return v;
        }

        private PoISecond GetOrCreatePoISec(PositionSwitch shift)
        {
            PoISecond v;
            if (this._SecondsPoI.TryGetValue(shift.TimeInPeriod, out v))
            {
                return v;
            }
            v = new RENTELIO.Statistics.SingleGame.ToI.Statistics.PoISecond()
            {
                PeriodNo = shift.PeriodNumber,
                TimeInPeriod = shift.TimeInPeriod
            };
            this._SecondsPoI.Add(shift.TimeInPeriod, v);
            return v;
        }

        private void AddShift(Shift shift)
        {
            // Example: last state at 10 and a shift at 13 fill 11 and 12, then 13 gets the new
            // players. Filled seconds get new lists over the same PlayerOnIce objects.
            for (int t = this._LastPoISec.TimeInPeriod + 1; t < shift.TimeInPeriod; t += 1)
            {
                this._SecondsPoI.Add(t, new RENTELIO.Statistics.SingleGame.ToI.Statistics.PoISecond()
                {
                    PeriodNo = shift.PeriodNumber,
                    TimeInPeriod = t,
                    PlayersOnIce = this._LastPoISec.PlayersOnIce.ToList()
                });
            }
            List<PlayerOnIce> v = GetPlayersOnIceAfter(shift);
            PoISecond v2 = GetOrCreatePoISec(shift);
            v2.PlayersOnIce = v;
            _LastPoISec = v2;
        }

        private void AddSwitch(PositionSwitch pswitch)
        {
            for (int t = this._LastPoISec.TimeInPeriod + 1; t < pswitch.TimeInPeriod; t += 1)
            {
                this._SecondsPoI.Add(t, new RENTELIO.Statistics.SingleGame.ToI.Statistics.PoISecond()
                {
                    PeriodNo = pswitch.PeriodNumber,
                    TimeInPeriod = t,
                    PlayersOnIce = this._LastPoISec.PlayersOnIce.ToList()
                });
            }
            PoISecond v = GetOrCreatePoISec(pswitch);
            // This copies the previous second's players, so the position changes below do not
            // show in earlier seconds.
            v.PlayersOnIce = this._LastPoISec.PlayersOnIce.Select(x => new PlayerOnIce()
            {
                JerseyNo = x.JerseyNo,
                CurrentPosition = x.CurrentPosition,
                PlayerOrNull = x.PlayerOrNull
            }).ToList();
            // Both players are found before either is changed, since a lookup after moving the
            // first would find the moved one again. If one position is empty, the other player
            // simply moves.
            PlayerOnIce v2 = v.PlayersOnIce.FirstOrDefault(x => x.CurrentPosition == pswitch.Position1);
            PlayerOnIce v3 = v.PlayersOnIce.FirstOrDefault(x => x.CurrentPosition == pswitch.Position2);
            if (v2 != null)
            {
                v2.CurrentPosition = pswitch.Position2;
            }

            if (v3 != null)
            {
                v3.CurrentPosition = pswitch.Position1;
            }

            this._LastPoISec = v;
        }
    }
}
