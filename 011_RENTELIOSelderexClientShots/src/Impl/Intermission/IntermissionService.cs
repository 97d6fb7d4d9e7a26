/*
 * Tracks which period of a game the local shots client is working on and that period's status,
 * keeping both in step with the local game file and with a connected game client. performInit
 * reads the period setup, writes a first period if the file has none, takes the highest-numbered
 * period as current and subscribes to info-client events. Number and status live in two fields;
 * the status is never read back from the file, and CurrentPeriod lays it over the period built
 * from the file. SetNextPeriod needs the status to be Ended, may write a new period with swapped
 * sides, and then fires change events; SetPrevPeriod may delete an empty trailing period. When a
 * game client connects or its files change, the game's highest period is compared with the local
 * one, which can change local status or fire GameChangedPeriodEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Events;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Types.Infrastructure.Messages;
using GamePeriod = RENTELIO.Statistics.SingleGame.Game.Domain.Period;

namespace RENTELIO.Selderex.Client.Shots.Impl.Intermission
{
    public class IntermissionService : ShotImplementationBase, IIntermissionService
    {
        #region data

        /// <summary>
        /// Number of the current period, set by performInit, SetNextPeriod and SetPrevPeriod;
        /// CurrentPeriod looks it up with Single, so it must match exactly one period in the local
        /// game file.
        /// </summary>
        private int _CurrentPeriodNumber;
        /// <summary>
        /// In-memory status of the current period; it replaces whatever status the file-derived
        /// period carries each time CurrentPeriod is read.
        /// </summary>
        private GameEnums.PeriodStatus _CurrentPeriodStatus;

        #endregion

        #region constructor
        
        public IntermissionService()
        {
        }


        #endregion

        #region private

        /// <summary>
        /// Builds an in-memory period whose type comes from getPeriodType, which throws
        /// MessageException when no further period is allowed; Regular and OT get a length and
        /// NotStarted status, GWS only a number and type. Nothing is written to the file here.
        /// </summary>
        private Period createPeriod( int periodnumber )
        {
            switch (getPeriodType( periodnumber ))
            {
                case RENTELIO.Base.Enums.GameEnums.PeriodType.Regular:
                    {
                        return new Period
                        {
                            ActualLength = GamePeriodType.PeriodLength,
                            Type = RENTELIO.Base.Enums.GameEnums.PeriodType.Regular,
                            Status = GameEnums.PeriodStatus.NotStarted,
                            Number = periodnumber
                        };
                    }
                case RENTELIO.Base.Enums.GameEnums.PeriodType.OT:
                    {
                        return new Period
                        {
                            Number = periodnumber,
                            ActualLength = GamePeriodType.OT.Length,
                            Type = RENTELIO.Base.Enums.GameEnums.PeriodType.OT,
                            Status = GameEnums.PeriodStatus.NotStarted
                        };
                    }
                case RENTELIO.Base.Enums.GameEnums.PeriodType.GWS:
                    {
                        return new Period
                        {
                            Number = periodnumber,
                            Type = RENTELIO.Base.Enums.GameEnums.PeriodType.GWS
                        };
                    }
                default:
                    {
                        // Reached only if getPeriodType yields a type other than the three handled
                        // above.
                        throw new MessageException( "Invalid periodstatus!" );
                    }
            }
        }



        /// <summary>
        /// Steps run in order: period setup first, then the first period if needed, then the
        /// current number and status, then the subscriptions.
        /// </summary>
        protected override void performInit()
        {
            // Must come first, because createPeriod, getPeriodType and Periods all read lengths
            // and counts from GamePeriodType.
            GamePeriodType = LocalGameFile.Game.Setup.Periods.Translate();
            // An empty period list means a newly opened game, so period 1 is written to the file.
            if (LocalGameFile.Game.Periods.Count == 0)
            {
                //Create a first period
                Period newperiod = createPeriod( 1 );
                RENTELIO.Base.Enums.TeamEnums.Side side = RENTELIO.Base.Enums.TeamEnums.Side.Left;
                LocalGameFileWriter.WritePeriodEvent( newperiod, side, RENTELIO.Base.Enums.TeamEnums.SideOrigin.Auto );
                // The first period starts with the home team on the Left side, with an
                // automatic origin. Listeners are told the sides are known.
                FireEvent( new TeamSidesChangedEvent() );
                // FirstTimeOpenGame is true only when the file had no periods at init and is not
                // changed anywhere else.
                FirstTimeOpenGame = true;
            }
            else
            {
                FirstTimeOpenGame = false;
            }


            // The highest-numbered period becomes current; First throws if Game.Periods is still
            // empty at this point.
            _CurrentPeriodNumber = LocalGameFile.Game.Periods.OrderByDescending( x => x.Number ).First().Number;
            // Status is inferred rather than loaded: InProgress when the period has events,
            // otherwise NotStarted, so a period that was Ended before reopens as InProgress.
            _CurrentPeriodStatus = PeriodHasEvents(_CurrentPeriodNumber) ? GameEnums.PeriodStatus.InProgress : GameEnums.PeriodStatus.NotStarted;
            // A file change from the game client triggers a status and number check; a connection
            // event triggers only the number check.
            _EventSubscriptionsService.Subscribe<InfoClientEventFilesChanged>( (x => handleInfoClientGameFiles( x )) );
            _EventSubscriptionsService.Subscribe<InfoClientEventConnectedClients>( (x => handleInfoClientConnected( x )) );
        }

        /// <summary>
        /// Returns the game client's highest-numbered period from CallGame's Value, or null when
        /// the game reports no periods.
        /// </summary>
        private GamePeriod getCurrentGamePeriod()
        {
            return CallGame( ( g => g.Periods == null ? null : g.Periods.OrderByDescending( x => x.Number ).FirstOrDefault() ) ).Value;
        }

        /// <summary>
        /// True only when the local period has started and the game client is exactly one period
        /// ahead and already InProgress; for example local 2 InProgress with game 3 InProgress
        /// gives true, game 3 NotStarted gives false.
        /// </summary>
        private bool shouldChangeToNextPeriod(GamePeriod gamePeriod)
        {
            if (gamePeriod == null) return false;
            if(CurrentPeriod.Status ==  GameEnums.PeriodStatus.NotStarted) return false;
            if (gamePeriod.Status != GameEnums.PeriodStatus.InProgress) return false;
            return gamePeriod.Number == (CurrentPeriod.Number + 1);
        }

        /// <summary>
        /// Does nothing unless the game client is connected and reports a period. With checkstatus
        /// it may advance locally or raise the local status; in every case it then compares period
        /// numbers and signals the direction with GameChangedPeriodEvent.
        /// </summary>
        private void checkPeriodAgainstGame(bool checkstatus = false)
        {
            if (_InfoClient == null || _InfoClient.ConnectedClients == null ||
                !_InfoClient.ConnectedClients.Contains( RENTELIO.Base.Enums.ClientEnums.Type.Game )) return;
            GamePeriod gamePeriod  = CallGame( ( g => g.Periods == null ? null : g.Periods.OrderByDescending( x => x.Number ).FirstOrDefault() ) ).Value;
            if (gamePeriod == null) return;
            // status
            if (checkstatus)
            {
                if (shouldChangeToNextPeriod( gamePeriod ))
                {
                    // detta är en skitig fix som funkar med-
                    SetCurrentPeriodStatus( GameEnums.PeriodStatus.Ended, true );
                    // SetNextPeriod throws unless the status is Ended, which the call just above
                    // guarantees even when it is already Ended; the status is then forced to
                    // InProgress to match the game, since calculateStatus would give NotStarted
                    // for a new period without events.
                    SetNextPeriod( true );
                    SetCurrentPeriodStatus( GameEnums.PeriodStatus.InProgress, true );
                } else if (gamePeriod.Number == CurrentPeriod.Number && gamePeriod.Status > CurrentPeriod.Status)
                {
                    // The local status is only ever raised, never lowered, and the comparison
                    // relies on the numeric order of PeriodStatus; for example local NotStarted
                    // with game InProgress on the same period becomes InProgress.
                    SetCurrentPeriodStatus( gamePeriod.Status, true );
                }
            }
            // periodnumber
            if (gamePeriod.Number > CurrentPeriod.Number)
            {
                // The local period is not changed here, only announced; after an advance above,
                // the numbers are equal and neither event fires.
                FireEvent( new GameChangedPeriodEvent { ToNext = true } );
            } else if (gamePeriod.Number < CurrentPeriod.Number)
            {
                FireEvent( new GameChangedPeriodEvent { ToPrevious = true } );
            }
        }

        

        /// <summary>
        /// Clients holds strings, so the game client is matched by the enum name; only the period
        /// number is compared, not the status.
        /// </summary>
        private void handleInfoClientConnected(InfoClientEventConnectedClients ev)
        {
            if (ev.Clients != null)
            {
                if (ev.Clients.Contains( RENTELIO.Base.Enums.ClientEnums.Type.Game.ToString() ))
                {
                    checkPeriodAgainstGame();
                }
            }
        }

        /// <summary>
        /// Only changes from the game client count; they trigger the full check, status included.
        /// </summary>
        private void handleInfoClientGameFiles(InfoClientEventFilesChanged ev)
        {
            if (ev.ClientType == RENTELIO.Base.Enums.ClientEnums.Type.Game)
            {
                checkPeriodAgainstGame( true );
            }
        }

        /// <summary>
        /// Compares this client's own team goal count in the local file with the game client's
        /// count for the same team. A mismatch is only a warning, and a failed CallGame or a
        /// missing game client yields an empty result.
        /// </summary>
        private ExecutionResult checkMyGoalsAgainstGame()
        {
            ExecutionResult result = new ExecutionResult();
            if (_InfoClient != null && _InfoClient.ConnectedClients != null && _InfoClient.ConnectedClients.Any( x => x == RENTELIO.Base.Enums.ClientEnums.Type.Game ))
            {
                //Kolla mot gamevalidatorn.
                var homegoals = LocalGameFile.Game.IsHomeClient
                    ? CallGame(g => g.Statistics.HomeStat.GoalFor)
                    : CallGame(g => g.Statistics.GuestStat.GoalFor);
                int myhomegoals = LocalGameFile.Game.IsHomeClient
                    ? LocalGameFile.Game.Statistics.HomeStat.GoalFor
                    : LocalGameFile.Game.Statistics.GuestStat.GoalFor;
                if (homegoals.HasError) return result;
                //Kolla att gamevalidatorns mål är samma som mina.
                if (homegoals.Value != myhomegoals)
                {
                    result.AddWarning(
                        string.Format(
                            "Your goals {0} is not equal to the registered goals in game {1}",
                            myhomegoals,
                            homegoals.Value )
                        );
                }
            }
            return result;
        }

        /// <summary>
        /// Compares this client's goal count with the opposite shots client's. A home client reads
        /// the guest client's GuestStat.GoalFor and a guest client reads the home client's
        /// HomeStat.GoalFor. A mismatch is an error, while a failed call or a missing client yields
        /// an empty result.
        /// </summary>
        private ExecutionResult checkMyGoalsAgainstOther()
        {
            ExecutionResult result = new ExecutionResult();
            if (_InfoClient != null && _InfoClient.ConnectedClients != null && _InfoClient.ConnectedClients.Any(x => x == (LocalGameFile.Game.IsHomeClient ? RENTELIO.Base.Enums.ClientEnums.Type.ShotsGuest : RENTELIO.Base.Enums.ClientEnums.Type.ShotsHome)))
            {
                //Kolla mot andra shotclienten
                int mygoals = LocalGameFile.Game.IsHomeClient
                    ? LocalGameFile.Game.Statistics.HomeStat.GoalFor
                    : LocalGameFile.Game.Statistics.GuestStat.GoalFor;

                var othergoal = LocalGameFile.Game.IsHomeClient
                   ? CallShotsGuest(s => s.Statistics.GuestStat.GoalFor)
                   : CallShotsHome(s => s.Statistics.HomeStat.GoalFor);

                if (othergoal.HasError) return result;
                if (mygoals != othergoal.Value)
                {
                    result.AddError(
                        string.Format(
                            "Your goals {0} is not equal to the goals {1} of the opposite shotclient",
                            mygoals,
                            othergoal.Value));
                }


            }
            return result;
        }

        #endregion


        #region IIntermissionData Members

        public bool FirstTimeOpenGame { get; private set; }

        public GamePeriodType GamePeriodType { get; private set; }

        /// <summary>
        /// While in a Regular period, this is the configured Periods times PeriodLength, for
        /// example 3 × 20 = 60, whatever the file holds. Otherwise it sums ActualLength over the
        /// file's periods, so three periods of 20 and an overtime of 5 give 65 if those are their
        /// lengths.
        /// </summary>
        public int TotalGameTime
        {
            get
            {
                if (CurrentPeriod.Type == RENTELIO.Base.Enums.GameEnums.PeriodType.Regular)
                {
                    return GamePeriodType.Periods*GamePeriodType.PeriodLength;
                }
                return Periods.Sum( x => x.ActualLength );
            }
        }

        /// <summary>
        /// Asks the local game file's event helper whether any event is recorded in that period.
        /// </summary>
        public bool PeriodHasEvents(int periodNumber)
        {
            return LocalGameFile.Game.Helper.Event.PeriodHasEvents(periodNumber);
            
        }

        /// <summary>
        /// With allAvailable, the lookup uses GetAvailablePeriods, which in a Regular period is a
        /// generated list and not the file. SingleOrDefault throws on duplicate numbers; with
        /// throwEx false a missing period returns null.
        /// </summary>
        public Period GetPeriodByNumber(int number, bool allAvailable, bool throwEx = true)
        {
            Period period;
            if (allAvailable)
            {
                period = GetAvailablePeriods().SingleOrDefault(x => x.Number == number);
            } else
            {
                period = Periods.SingleOrDefault( x => x.Number == number );
            }

            if (throwEx && period == null)
            {
                throw new MessageException( string.Format( "Period {0} not found.", number ) );
            }
            return period;
        }

        /// <summary>
        /// Builds a new list from the local game file on every read, passing each period its
        /// estimated length by type, so repeated reads do not share one list.
        /// </summary>
        public List<Period> Periods
        {
            get
            {
                return
                    LocalGameFile.Game.Periods.Select(
                        x => x.Translate( getEstimatedPeriodLength( x.Type ) ) ).ToList();
            }
        }

        /// <summary>
        /// Single throws if _CurrentPeriodNumber is absent from the file or appears twice; the
        /// status always comes from _CurrentPeriodStatus.
        /// </summary>
        public Period CurrentPeriod
        {
            get
            {
                Period currentPeriod = Periods.Single( x => x.Number == _CurrentPeriodNumber );
                // Patch for old files
                currentPeriod.Status = _CurrentPeriodStatus;
                return currentPeriod;
            }
        }

        /// <summary>
        /// In a Regular period, this generates periods 1 to GamePeriodType.Periods, all NotStarted
        /// with the regular length, ignoring the file; for example Periods = 3 gives 1, 2 and 3. In
        /// an OT or GWS period it returns the file's periods.
        /// </summary>
        public List<Period> GetAvailablePeriods()
        {
            //Om vi jobbar i kvalitetenheten så är alla perioder av typen Period.
            if (CurrentPeriod.Type == RENTELIO.Base.Enums.GameEnums.PeriodType.Regular)
            {
                List<Period> periods = new List<Period>();
                for (int i = 1; i <= GamePeriodType.Periods; i++)
                {
                    periods.Add(new Period{ Number = i, ActualLength = GamePeriodType.PeriodLength, Status = GameEnums.PeriodStatus.NotStarted, Type = RENTELIO.Base.Enums.GameEnums.PeriodType.Regular });
                }
                return periods;
            }
            //Returnera perioderna som ligger i filen
            return Periods;
        }

        /// <summary>
        /// First throws if there are no available periods.
        /// </summary>
        public Period GetLastAvailablePeriod()
        {
            return GetAvailablePeriods().OrderByDescending( x => x.Number ).First();
        }

        /// <summary>
        /// Lists every PeriodStatus value in the order Enum.GetValues returns, which is by
        /// underlying value.
        /// </summary>
        public List<GameEnums.PeriodStatus> PeriodStatuses
        {
            get
            {
                return ((GameEnums.PeriodStatus[]) Enum.GetValues( typeof (GameEnums.PeriodStatus) )).ToList();;

            }
        }

        /// <summary>
        /// Setting the unchanged status is a no-op, except Ended, which always goes through and
        /// broadcasts. Going back to NotStarted is refused while the period still has events.
        /// </summary>
        public void SetCurrentPeriodStatus(GameEnums.PeriodStatus newstatus, bool broadcast = true)
        {
            if (newstatus == _CurrentPeriodStatus && newstatus != GameEnums.PeriodStatus.Ended ) return;
            if (newstatus == GameEnums.PeriodStatus.NotStarted && PeriodHasEvents( CurrentPeriod.Number ))
            {
                throw new MessageException( "Please remove all events from period" );
            }
            _CurrentPeriodStatus = newstatus;
            if (broadcast)
            {
                FireEvent<GameInformationChangedEvent>();
            }
        }

        /// <summary>
        /// Collects messages without throwing: an error when getPeriodType allows no next period,
        /// plus any goal warning from checkMyGoalsAgainstGame.
        /// </summary>
        public ExecutionResult ValidateSetNextPeriod()
        {
            ExecutionResult result = new ExecutionResult();
            if (!nextPeriodExists())
            {
                result.AddError( "Period {0} is the last period.", CurrentPeriod.Number );
            }

            ExecutionResult challenger = checkMyGoalsAgainstGame();
            if (challenger.HasMessages)
            {
                result.AddMessages(challenger);
            }
            return result;
        }

        /// <summary>
        /// Throws only when checkMyGoalsAgainstOther reports an error, and does nothing when the
        /// opposite shots client is not connected.
        /// </summary>
        public void ValidateCanChangeToOTPeriod()
        {
            ExecutionResult result = checkMyGoalsAgainstOther();
            if (result.HasError)
            {
                throw new MessageException( result.Messages );
            }
        }
        #endregion

        /// <summary>
        /// Supplies the length handed to Translate in Periods: the regular length, the OT length,
        /// or 0 for GWS.
        /// </summary>
        private int getEstimatedPeriodLength(RENTELIO.Base.Enums.GameEnums.PeriodType type)
        {
            if (type == RENTELIO.Base.Enums.GameEnums.PeriodType.Regular)
            {
                return GamePeriodType.PeriodLength;
            }
            if (type == RENTELIO.Base.Enums.GameEnums.PeriodType.OT)
            {
                return GamePeriodType.OT.Length;
            }
            if (type == RENTELIO.Base.Enums.GameEnums.PeriodType.GWS)
            {
                return 0;
            }
            throw new ArgumentOutOfRangeException( "type" );
        }
        /// <summary>
        /// An existing period keeps its type; otherwise the type follows the setup. For example,
        /// Periods = 3 with one allowed overtime and GWS allowed gives number 4 as OT and number 5
        /// as GWS if the file has no GWS yet, or else throws.
        /// </summary>
        private RENTELIO.Base.Enums.GameEnums.PeriodType getPeriodType(int periodnumber)
        {
            var period = Periods.SingleOrDefault(x => x.Number == periodnumber);
            if (period != null)
            {
                return period.Type;
            }
            if(periodnumber <= GamePeriodType.Periods)
            {
                return RENTELIO.Base.Enums.GameEnums.PeriodType.Regular;
            }
            if (GamePeriodType.OT.Unlimited)
            {
                return RENTELIO.Base.Enums.GameEnums.PeriodType.OT;
            }
            int overtimenumber = periodnumber - GamePeriodType.Periods;
            if (GamePeriodType.OT.Allow && overtimenumber <= GamePeriodType.OT.Count)
            {
                return RENTELIO.Base.Enums.GameEnums.PeriodType.OT;
            }
            if (GamePeriodType.GWS.Allow)
            {
                if (!Periods.Any(x => x.Type == RENTELIO.Base.Enums.GameEnums.PeriodType.GWS))
                    return RENTELIO.Base.Enums.GameEnums.PeriodType.GWS;
            }
            throw new MessageException("No more periods allowed");
        }

        /// <summary>
        /// Any exception from getPeriodType, not only "No more periods allowed", counts as no next
        /// period.
        /// </summary>
        private bool nextPeriodExists()
        {
            try
            {
                getPeriodType( CurrentPeriod.Number + 1 );
                return true;
            } catch
            {
                return false;
            }
        }

        /// <summary>
        /// Ended if the file already holds the following period, otherwise InProgress if the period
        /// has events, otherwise NotStarted; for example, moving to period 2 while period 3 exists
        /// gives Ended.
        /// </summary>
        private RENTELIO.Base.Enums.GameEnums.PeriodStatus calculateStatus(int periodno)
        {
            if (Periods.Any(x => x.Number == (periodno + 1)))
            {
                return RENTELIO.Base.Enums.GameEnums.PeriodStatus.Ended;
            }
            if (PeriodHasEvents( periodno ))
            {
                return RENTELIO.Base.Enums.GameEnums.PeriodStatus.InProgress;
            }
            return RENTELIO.Base.Enums.GameEnums.PeriodStatus.NotStarted; ;
           
        }

        /// <summary>
        /// Every new Regular period swaps sides, an OT period only when SwapSides is set, and GWS
        /// never.
        /// </summary>
        private bool shouldChangeSides(Period newPeriod)
        {
            return newPeriod.Type == RENTELIO.Base.Enums.GameEnums.PeriodType.Regular ||
                (newPeriod.Type == RENTELIO.Base.Enums.GameEnums.PeriodType.OT && GamePeriodType.OT.SwapSides);

        }




        /// <summary>
        /// Requires the current status to be Ended. It reuses the next period if the file has it,
        /// or otherwise creates and writes it with the home side taken from the current period and
        /// flipped when shouldChangeSides says so. It then switches, broadcasts and checks against
        /// the game.
        /// </summary>
        public void SetNextPeriod(bool broadcast = true)
        {
            if(_CurrentPeriodStatus != GameEnums.PeriodStatus.Ended)
            {
                throw new MessageException("Current period must be ended");
            }
            Period nextPeriod = Periods.SingleOrDefault(x => x.Number == _CurrentPeriodNumber + 1);
            if (nextPeriod == null)
            {
                nextPeriod = createPeriod(_CurrentPeriodNumber + 1);
                if (nextPeriod.Type == RENTELIO.Base.Enums.GameEnums.PeriodType.OT || nextPeriod.Type == RENTELIO.Base.Enums.GameEnums.PeriodType.GWS)
                {
                    // Runs before the write, so a goal mismatch with the other shots client throws
                    // before a new OT or GWS period reaches the file.
                    ValidateCanChangeToOTPeriod();
                }

                // Single throws if the current period is not in the local file.
                var oldside = LocalGameFile.Game.Periods.Single(x => x.Number == _CurrentPeriodNumber).HomeSide;
                if(shouldChangeSides(nextPeriod))
                {
                    oldside = RENTELIO.Base.Enums.TeamEnums.OtherSide(oldside);
                }
                LocalGameFileWriter.WritePeriodEvent(nextPeriod, oldside, RENTELIO.Base.Enums.TeamEnums.SideOrigin.Auto);
            }
            if (nextPeriod.Type == RENTELIO.Base.Enums.GameEnums.PeriodType.OT || nextPeriod.Type == RENTELIO.Base.Enums.GameEnums.PeriodType.GWS)
            {
                // Also covers moving into an OT or GWS period that already exists in the file.
                ValidateCanChangeToOTPeriod();
            }

            _CurrentPeriodNumber = nextPeriod.Number;
            // The status is recalculated for the new period, not carried over from the old one.
            _CurrentPeriodStatus = calculateStatus( nextPeriod.Number );
            if (broadcast)
            {
                // ToNext is false here, unlike the true flag that checkPeriodAgainstGame sends
                // when the game client is ahead.
                FireEvent( new GameChangedPeriodEvent { ToNext = false } );
                FireEvent<GameInformationChangedEvent>();
                FireEvent( new TeamSidesChangedEvent() );
            }
            // Compares only the period number with the game client, firing GameChangedPeriodEvent
            // if they now differ.
            checkPeriodAgainstGame();
        }

        /// <summary>
        /// Throws at period 1. The current period is deleted from the file only when it is
        /// NotStarted, has no events and is the highest period; the earlier period then becomes
        /// current, always with status Ended.
        /// </summary>
        public void SetPrevPeriod()
        {
            if(_CurrentPeriodNumber == 1)
            {
                throw new MessageException("Current period is the first");
            }
            var prevPeriod = Periods.SingleOrDefault(x => x.Number == _CurrentPeriodNumber - 1);
            if (_CurrentPeriodStatus == GameEnums.PeriodStatus.NotStarted && !PeriodHasEvents(_CurrentPeriodNumber) && !Periods.Any(x=>x.Number > _CurrentPeriodNumber))
            {
                // I want to delete this number
                LocalGameFileWriter.WritePeriodDeleteEvent(CurrentPeriod);
            }
            _CurrentPeriodNumber = prevPeriod.Number;
            // The earlier period is marked Ended without consulting the file or calculateStatus.
            _CurrentPeriodStatus = GameEnums.PeriodStatus.Ended;
            checkPeriodAgainstGame();
            FireEvent<GameInformationChangedEvent>();
            FireEvent( new TeamSidesChangedEvent() );
        }
    }
}
