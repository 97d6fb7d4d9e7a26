/*
 * Builds the statistics for one game from a domain game, all inside the constructor, and then
 * formats them for score lines and online status text. The constructor fills each side's Team
 * stats from the domain teams and the GWS. It then derives power-play values, per-period entries,
 * goalkeeper win, loss, tie and shutout credits, standings, goal breakdowns, goalkeeper goals
 * against and time-out stats. Many steps read values set by earlier ones, so the order of the
 * constructor's steps matters. The display properties only read the finished state, apart from the
 * postponement and start checks, which read the domain game and the clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Events;
using RENTELIO.Statistics.SingleGame.Game.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Game.Statistics.Goals;
using RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.Calculate;
using RENTELIO.Statistics.SingleGame.Game.Statistics.PP;
using RENTELIO.Statistics.SingleGame.Game.Statistics.Standings.Calculate;
using RENTELIO.Statistics.SingleGame.Game.Statistics.TimeOut.Calculate;

namespace RENTELIO.Statistics.SingleGame.Game.Statistics {
	/// <summary>
	/// Holds both sides' statistics for one game; every value is fixed when the constructor
	/// returns, since all setters are private.
	/// </summary>
	public class Game {

		public Team HomeStat { get; private set; }
		public Team GuestStat { get; private set; }
		public RENTELIO.Statistics.SingleGame.Game.Domain.Game DomainGame { get; private set; }
		/// <summary>
		/// Keyed by period number; each entry pairs the home and guest period stats that HomeStat
		/// and GuestStat also hold.
		/// </summary>
		public PeriodStatList PeriodStat { get; private set; }

		/// <summary>
		/// Combines every period of the game into one summary.
		/// </summary>
		public PeriodSummaryStat PeriodSummaryStat() {
			return new PeriodSummaryStat(PeriodStat.Select(x => x.Value));
		}

		/// <summary>
		/// For regular periods only the number is matched. For any other type periodno is ignored
		/// and all periods of that type are combined.
		/// </summary>
		public PeriodSummaryStat PeriodSummaryStat(GameEnums.PeriodType ptype, int periodno) {
			if (ptype == GameEnums.PeriodType.Regular) {
				var list = PeriodStat.Select(x => x.Value).Where(x => x.Period.Number == periodno);
				return new PeriodSummaryStat(list);
			} else {
				var list = PeriodStat.Select(x => x.Value).Where(x => x.Period.Type == ptype);
				return new PeriodSummaryStat(list);
			}
		}

		/// <summary>
		/// Home goals before guest goals, for example 3:2.
		/// </summary>
		public string GoalForABDisplay {
			get {
				return $"{HomeStat.GoalFor}:{GuestStat.GoalFor}";
			}
		}

		/// <summary>
		/// Divides PIS by 60 for each side, so 240 and 120 give "4:2". Setups that have
		/// non-even-minute penalties throw instead.
		/// </summary>
		public string PIMABDisplay {
			get {
				if (HomeStat.Team.Game.Setup.PenaltyGroup.HasNonEvenMinutePenalty) {
					throw new NotImplementedException();
				} else {
					return $"{HomeStat.PIS / 60}:{GuestStat.PIS / 60}";
				}
			}
		}

		public string SOGABDisplay {
			get {
				return $"{HomeStat.ShotsOnGoal}-{GuestStat.ShotsOnGoal}";
			}
		}

		/// <summary>
		/// Joins the period results in ascending period-number order with ", " between them, and
		/// gives an empty string when there are no periods.
		/// </summary>
		public string PeriodResultDisplay {
			get {
				bool fst = true;
				var term = new StringBuilder();
				foreach (KeyValuePair<int, PeriodStat> ps in PeriodStat.OrderBy(x => x.Key)) {
					if (fst) { fst = false; } else { term.Append(", "); }
					term.Append(ps.Value.PeriodResultDisplay);
				}
				return term.ToString();
			}
		}

		public string ResultDisplay {
			get {
				return $"{HomeStat.GoalFor} - {GuestStat.GoalFor}";
			}
		}

		/// <summary>
		/// Falls back to the bare result when the period text is empty, so no empty brackets are
		/// shown.
		/// </summary>
		public string FullResultDisplay {
			get {
				var periodDisplay = this.PeriodResultDisplay;
				if (string.IsNullOrEmpty(periodDisplay)) { return ResultDisplay; }

				return $"{ResultDisplay} ({periodDisplay})";
			}
		}

		/// <summary>
		/// Checks in priority order: an active postponement, then the result once the game has
		/// started, and otherwise the scheduled start time.
		/// </summary>
		public string FullOnlineResultDisplay {
			get {
				var postponed = GetPostponedDisplay(this.DomainGame.Helper.Event.GetLastPostponedBreak());
				if (postponed.HasValue()) { return postponed; }

				if (this.DomainGame.IsStarted) {
					return FullResultDisplay;
				} else {
					return $"Game starts at {DomainGame.Information.GameDateTime.ToRENTELIOTimeFormat()}";
				}				
			}
		}

		/// <summary>
		/// An empty return means "no postponement to show", either because there is no break or
		/// because its resume time has already passed. A break without a resume time shows only its
		/// description. A resume time today is shown as a time only; on another day it is shown as
		/// a date and time.
		/// </summary>
		private string GetPostponedDisplay(GameBreakEvent ev) {
			if (ev == null) { return string.Empty; }
			if (!ev.ResumeAt.HasValue) { return ev.Break.Description; }
			if (ev.ResumeAt.Value < DateTime.Now) { return string.Empty; }

			var ret = "{0}, expected to begin at {1}";
			var resume = string.Empty;
			if (ev.ResumeAt.HasValue && ev.ResumeAt.Value.Date == DateTime.Today) {
				resume = ev.ResumeAt.ToRENTELIOTimeFormat();
			} else if (ev.ResumeAt.Value.Date != DateTime.Today) {
				resume = ev.ResumeAt.ToRENTELIODateTimeFormat();
			}

			return ev.ResumeAt.HasValue ? string.Format(ret, ev.Break.Description, resume) : ev.Break.Description;
		}

		public string CurrentGameTimeDisplay => this.DomainGame.CurrentGameTimeDisplay;

		public string GameStatusDisplay {
			get {
				return this.DomainGame.Status.ToEnumDescription();
			}
		}

		/// <summary>
		/// An ended game reports only whether it is official. Otherwise the status comes from the
		/// period with the highest number, or "Game Not Started" when there are no periods.
		/// </summary>
		public string GameStatusOnlineDisplay {
			get {
				if (this.DomainGame.IsEnded) {
					return this.DomainGame.IsOfficial ? "Final Score" : "Game Finished";
				}

				var per = this.DomainGame.Periods.OrderByDescending(x => x.Number).FirstOrDefault();
				if (per == null) { return "Game Not Started"; }

				var perDisplay = per.OnlineStatusDisplay;

				switch (per.Status) {
					case GameEnums.PeriodStatus.NotStarted:
						return $"Waiting for {perDisplay}";

					case GameEnums.PeriodStatus.InProgress:
						return $"{perDisplay}";                        

					case GameEnums.PeriodStatus.Ended:
						return $"{perDisplay} ended";

					default:
						return $"{perDisplay}";
				}
			}
		}

		/// <summary>
		/// Steps run in dependency order. Team stats are filled first, then power-play values,
		/// period entries, outcome credits, standings, goals, goalkeeper goals against and
		/// time-outs.
		/// </summary>
		public Game(Domain.Game domaingame) {
			DomainGame = domaingame;
			HomeStat = new Team(domaingame.HomeTeam);
			domaingame.HomeTeam.ApplyStatistics(HomeStat);

			GuestStat = new Team(domaingame.GuestTeam);
			domaingame.GuestTeam.ApplyStatistics(GuestStat);

			// The GWS data is applied to both sides, so shootout values reach each Team.
			if (domaingame.HasGWS) {
				domaingame.GWS.ApplyStatistics(HomeStat);
				domaingame.GWS.ApplyStatistics(GuestStat);
			}

			// Game-wide power-play figures come from a calculator that reads this partly built
			// object. HomeStat and GuestStat are already set at this point.
			PPCalc ppc = new PPCalc(this);

			HomeStat.SetPPOP(ppc.PPOPHome);
			GuestStat.SetPPOP(ppc.PPOPGuest);

			// Each side's PPDVG mirrors the opponent's PPOP, and TSH below mirrors the opponent's
			// TPP. Both sides' values must therefore be set before either mirror is set.
			HomeStat.SetPPDVG(GuestStat.PPOP);
			GuestStat.SetPPDVG(HomeStat.PPOP);

			HomeStat.SetTPP(ppc.TPPHome);
			GuestStat.SetTPP(ppc.TPPGuest);

			HomeStat.SetTSH(GuestStat.TPP);
			GuestStat.SetTSH(HomeStat.TPP);

			// Single throws unless each team has exactly one period stat for the period. GWS
			// periods get no per-period power-play values.
			foreach (var p in domaingame.Periods) {
				var hper = HomeStat.PeriodStat.Single(x => x.Period == p);
				var gper = GuestStat.PeriodStat.Single(x => x.Period == p);

				if (p.Type != GameEnums.PeriodType.GWS) {
					var ppcp = new PPCalc(this, p.Number);

					hper.SetPPOP(ppcp.PPOPHome);
					hper.SetTPP(ppcp.TPPHome);

					gper.SetPPOP(ppcp.PPOPGuest);
					gper.SetTPP(ppcp.TPPGuest);

					hper.SetPPDVG(gper.PPOP);
					hper.SetTSH(gper.TPP);

					gper.SetPPDVG(hper.PPOP);
					gper.SetTSH(hper.TPP);
				}
			}

			// Built after the per-period power-play step, so each entry points at the same period
			// stat objects that were just updated.
			PeriodStat = new PeriodStatList();
			foreach (var p in domaingame.Periods) {
				PeriodStat.Add(p.Number, new PeriodStat() {
					Period = p,
					Home = HomeStat.PeriodStat.Single(x => x.Period == p),
					Guest = GuestStat.PeriodStat.Single(x => x.Period == p)
				});
			}

			// Credits are given only for ended games. Unequal goals give a game-winning goal and
			// win/loss credits. Equal goals above zero give a game-tying goal and ties. A 0:0 tie
			// goes to each side's most-playing goalkeeper.
			if (domaingame.IsEnded) {

				if (this.HomeStat.GoalFor != this.GuestStat.GoalFor) {
					setGWG();
					setWinLoss();
				} else {
					if (this.HomeStat.GoalFor > 0) {
						setGTG();
						setTieOnGTG();
					} else {
						if (HomeStat.MostPlayingGK != null) { HomeStat.MostPlayingGK.GKStat.IncTie(1); }
						if (GuestStat.MostPlayingGK != null) { GuestStat.MostPlayingGK.GKStat.IncTie(1); }
					}
				}

				// Shutouts are checked for both sides whatever the outcome.
				checkSO(HomeStat);
				checkSO(GuestStat);
			}

			// True only when an overtime is configured and marked unlimited.
			var ots = domaingame.Setup.Periods.OT != null && domaingame.Setup.Periods.OT.Unlimited;

			// Standings are calculated only with more than one regular period. Each side's
			// ResultAgainst is the opponent's calculated standing.
			if (domaingame.Setup.Periods.Regular.Count > 1) {
				Standings.Calculate.Calculate calcStandHome = new Standings.Calculate.Calculate(
					domaingame.HomeTeam.GoalFor.ToList(),
					domaingame.HomeTeam.PenaltyShotFor.Where(x => x.Scored).ToList(),
					domaingame.HomeTeam.GoalAgainst.ToList(),
					domaingame.HomeTeam.PenaltyShotAgainst.Where(x => x.Scored).ToList(),
					GameEnums.HomeGuest.Home,
					domaingame, ots);

				Standings.Calculate.Calculate calcStandGuest = new Standings.Calculate.Calculate(
					domaingame.GuestTeam.GoalFor.ToList(),
					domaingame.GuestTeam.PenaltyShotFor.Where(x => x.Scored).ToList(),
					domaingame.GuestTeam.GoalAgainst.ToList(),
					domaingame.GuestTeam.PenaltyShotAgainst.Where(x => x.Scored).ToList(),
					GameEnums.HomeGuest.Guest,
					domaingame, ots);

				HomeStat.ResultFor.SetData(calcStandHome.Standings);
				HomeStat.ResultAgainst.SetData(calcStandGuest.Standings);
				GuestStat.ResultFor.SetData(calcStandGuest.Standings);
				GuestStat.ResultAgainst.SetData(calcStandHome.Standings);
			} else {
				// With one regular period, every side gets a zero standing of its own side.
				HomeStat.ResultFor.SetData(new GameStanding(GameEnums.HomeGuest.Home, 0));
				HomeStat.ResultAgainst.SetData(new GameStanding(GameEnums.HomeGuest.Home, 0));
				GuestStat.ResultFor.SetData(new GameStanding(GameEnums.HomeGuest.Guest, 0));
				GuestStat.ResultAgainst.SetData(new GameStanding(GameEnums.HomeGuest.Guest, 0));
			}

			Goals.Calculate.Calculate homeGoal = new Goals.Calculate.Calculate(
				domaingame.HomeTeam.GoalFor.ToList(),
				domaingame.HomeTeam.GoalAgainst.ToList(),
				domaingame.HomeTeam.PenaltyShotFor.ToList(),
				domaingame.HomeTeam.PenaltyShotAgainst.ToList(),
				domaingame,
				GameEnums.HomeGuest.Home);

			Goals.Calculate.Calculate guestGoal = new Goals.Calculate.Calculate(
				domaingame.GuestTeam.GoalFor.ToList(),
				domaingame.GuestTeam.GoalAgainst.ToList(),
				domaingame.GuestTeam.PenaltyShotFor.ToList(),
				domaingame.GuestTeam.PenaltyShotAgainst.ToList(),
				domaingame,
				GameEnums.HomeGuest.Guest);

			homeGoal.Run();
			guestGoal.Run();

			// A null period applies game totals; the loops below apply the same results filtered
			// to each period number.
			HomeStat.GoalsForAgainst.ApplyData(homeGoal.For, null, true);
			HomeStat.GoalsForAgainst.ApplyData(homeGoal.Against, null, false);
			GuestStat.GoalsForAgainst.ApplyData(guestGoal.For, null, true);
			GuestStat.GoalsForAgainst.ApplyData(guestGoal.Against, null, false);

			foreach (var perStat in HomeStat.PeriodStat) {
				perStat.GoalsForAgainst.ApplyData(homeGoal.For, perStat.Period.Number, true);
				perStat.GoalsForAgainst.ApplyData(homeGoal.Against, perStat.Period.Number, false);
			}
			foreach (var perStat in GuestStat.PeriodStat) {
				perStat.GoalsForAgainst.ApplyData(guestGoal.For, perStat.Period.Number, true);
				perStat.GoalsForAgainst.ApplyData(guestGoal.Against, perStat.Period.Number, false);
			}


			// Goals against are split per goalkeeper for each side.
			CalculateGKGoalAgainst gkGoalAgainstHomeCalc = new CalculateGKGoalAgainst(domaingame, DomainGame.HomeTeam, domaingame.HomeTeam.GoalAgainst.ToList());
			CalculateGKGoalAgainst gkGoalAgainstGuestCalc = new CalculateGKGoalAgainst(domaingame, DomainGame.GuestTeam, domaingame.GuestTeam.GoalAgainst.ToList());

			gkGoalAgainstHomeCalc.Run();
			gkGoalAgainstGuestCalc.Run();

			// Only players that appear in the result, matched by Id, get the result applied; the
			// result is then read by indexing with the player.
			foreach (var p in HomeStat.PlayerStat.Where(x => gkGoalAgainstHomeCalc.Result.Any(gk => gk.GK.Id == x.Player.Id))) {
				var result = gkGoalAgainstHomeCalc.Result[p.Player];
				p.GKStat.GoalsAgainst.ApplyStat(result);
			}

			foreach (var p in GuestStat.PlayerStat.Where(x => gkGoalAgainstGuestCalc.Result.Any(gk => gk.GK.Id == x.Player.Id))) {
				var result = gkGoalAgainstGuestCalc.Result[p.Player];
				p.GKStat.GoalsAgainst.ApplyStat(result);
			}


			TimeOutCalculator homeTimeOutCalc = new TimeOutCalculator(
				DomainGame,
				GameEnums.HomeGuest.Home,
				domaingame.HomeTeam.GoalFor.ToList(),
				domaingame.HomeTeam.PenaltyShotFor.ToList(),
				domaingame.HomeTeam.GoalAgainst.ToList(),
				domaingame.HomeTeam.PenaltyShotAgainst.ToList()
				);

			TimeOutCalculator guestTimeOutCalc = new TimeOutCalculator(
				DomainGame,
				GameEnums.HomeGuest.Guest,
				domaingame.GuestTeam.GoalFor.ToList(),
				domaingame.GuestTeam.PenaltyShotFor.ToList(),
				domaingame.GuestTeam.GoalAgainst.ToList(),
				domaingame.GuestTeam.PenaltyShotAgainst.ToList()
				);

			homeTimeOutCalc.Run();
			guestTimeOutCalc.Run();

			// Time-outs against a side are the opponent's own time-outs.
			HomeStat.TimeOutsFor.Apply(homeTimeOutCalc.For);
			HomeStat.TimeOutsAgainst.Apply(guestTimeOutCalc.For);
			GuestStat.TimeOutsFor.Apply(guestTimeOutCalc.For);
			GuestStat.TimeOutsAgainst.Apply(homeTimeOutCalc.For);
		}

		/// <summary>
		/// Counts as a shutout when no goal was conceded, or in a game with GWS when the side lost
		/// 0:1, as the single goal against is then the shootout result. Credit goes only when
		/// exactly one goalkeeper played, so a shared game gives no shutout.
		/// </summary>
		private void checkSO(Team team) {
			//SO
			if ((team.GoalAgainst == 0) || ((team.Team.Game.HasGWS) && (team.GoalAgainst == 1) && (team.GoalFor == 0))) {
				var gkList = team.PlayerStat.Where(x => x.HasGKStat && x.GKStat.PlayedIn);

				if (gkList.Count() == 1) {
					var gk = gkList.Single();
					gk.GKStat.IncSO(1);
				}
			}
		}

		/// <summary>
		/// Uses the first display goal flagged as the game-winning goal. The scorer is looked up on
		/// the side given by the goal's team, and nothing is credited if that side does not list
		/// the scorer.
		/// </summary>
		private void setGWG() {
			DisplayEventGoal gwg = DomainGame.DisplayList.Where(x => x is DisplayEventGoal).Select(x => (DisplayEventGoal)x).Where(x => x.IsGWG).FirstOrDefault();

			if (gwg != null) {
				if (gwg.Team.IsHome) {
					var player = HomeStat.PlayerStat.SingleOrDefault(x => x.Player == gwg.Scorer);

					if (player != null) {
						player.IncGWG();
					}
				} else {
					var player = GuestStat.PlayerStat.SingleOrDefault(x => x.Player == gwg.Scorer);

					if (player != null) {
						player.IncGWG();
					}
				}
			}
		}

		/// <summary>
		/// Same lookup as setGWG, but for the first goal flagged as game-tying.
		/// </summary>
		private void setGTG() {
			DisplayEventGoal gtg = DomainGame.DisplayList.Where(x => x is DisplayEventGoal).Select(x => (DisplayEventGoal)x).Where(x => x.IsGTG).FirstOrDefault();

			if (gtg != null) {
				if (gtg.Team.IsHome) {
					var player = HomeStat.PlayerStat.SingleOrDefault(x => x.Player == gtg.Scorer);

					if (player != null) {
						player.IncGTG();
					}
				} else {
					var player = GuestStat.PlayerStat.SingleOrDefault(x => x.Player == gtg.Scorer);

					if (player != null) {
						player.IncGTG();
					}
				}
			}
		}

		/// <summary>
		/// Both goalkeepers get a tie. The conceding one is the goal's recorded goalkeeper, or else
		/// the last goalkeeper in net at that period and time. The scoring side's goalkeeper is
		/// always found by that time.
		/// </summary>
		private void setTieOnGTG() {
			DisplayEventGoal gtg = DomainGame.DisplayList.Where(x => x is DisplayEventGoal).Select(x => (DisplayEventGoal)x).Where(x => x.IsGTG).FirstOrDefault();
			if (gtg == null) { return; }

			// The side is chosen from the scorer's team here, not from the goal's team as in
			// setGTG.
			Team curTeam = (gtg.Scorer.Team.IsHome) ? HomeStat : GuestStat;
			Team oppTeam = (gtg.Scorer.Team.IsHome) ? GuestStat : HomeStat;

			if (gtg.Goalkeeper != null) {
				var oppGkStat = oppTeam.PlayerStat.SingleOrDefault(x => x.Player == gtg.Goalkeeper);
				if (oppGkStat != null && oppGkStat.HasGKStat) { oppGkStat.GKStat.IncTie(1); }
			} else {
				var lastOppGKID = oppTeam.Team.Helper.Goalkeeper.GetLastGKAt(gtg.PeriodNumber, gtg.TimeInPeriod);
				var oppGkStat = oppTeam.PlayerStat.SingleOrDefault(x => x.Player == lastOppGKID);
				if (oppGkStat != null && oppGkStat.HasGKStat) { oppGkStat.GKStat.IncTie(1); }
			}

			var lastCurrGKID = curTeam.Team.Helper.Goalkeeper.GetLastGKAt(gtg.PeriodNumber, gtg.TimeInPeriod);
			var curGkStat = curTeam.PlayerStat.SingleOrDefault(x => x.Player == lastCurrGKID);
			if (curGkStat != null && curGkStat.HasGKStat) { curGkStat.GKStat.IncTie(1); }
		}

		/// <summary>
		/// The losing goalkeeper is found as in setTieOnGTG. A winning goal in a GWS situation
		/// credits the winner's most-playing goalkeeper instead of the one in net at that moment.
		/// </summary>
		private void setWinLoss() {
			DisplayEventGoal gwg = DomainGame.DisplayList.Where(x => x is DisplayEventGoal).Select(x => (DisplayEventGoal)x).Where(x => x.IsGWG).FirstOrDefault();
			if (gwg == null) { return; }

			Team winTeam = (gwg.Scorer.Team.IsHome) ? HomeStat : GuestStat;
			Team lossTeam = (gwg.Scorer.Team.IsHome) ? GuestStat : HomeStat;

			if (gwg.Goalkeeper != null) {
				var lossGkStat = lossTeam.PlayerStat.SingleOrDefault(x => x.Player == gwg.Goalkeeper);
				if (lossGkStat != null && lossGkStat.HasGKStat) { lossGkStat.GKStat.IncLoss(1); }
			} else {
				var lastOppGKID = lossTeam.Team.Helper.Goalkeeper.GetLastGKAt(gwg.PeriodNumber, gwg.TimeInPeriod);
				var lossGkStat = lossTeam.PlayerStat.SingleOrDefault(x => x.Player == lastOppGKID);
				if (lossGkStat != null && lossGkStat.HasGKStat) { lossGkStat.GKStat.IncLoss(1); }
			}

			Player winGkStat = null;

			if (gwg.GameSituation == GameEnums.GameSituation.GWS) {
				winGkStat = winTeam.MostPlayingGK;
			} else {
				var lastCurrGKID = winTeam.Team.Helper.Goalkeeper.GetLastGKAt(gwg.PeriodNumber, gwg.TimeInPeriod);
				winGkStat = winTeam.PlayerStat.SingleOrDefault(x => x.Player == lastCurrGKID);
			}

			// Only players that carry goalkeeper stats receive the win.
			if (winGkStat != null && winGkStat.HasGKStat) { winGkStat.GKStat.IncWin(1); }
		}
	}
}
