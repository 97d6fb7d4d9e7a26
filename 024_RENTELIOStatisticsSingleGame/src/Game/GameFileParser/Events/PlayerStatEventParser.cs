/*
 * Records shots on goal and faceoff figures per player, either per period or as totals. The
 * figures are kept in the team's PlayerInfo entries. The IntermissionStatistics setting decides
 * whether an event replaces only one period's figures or rebuilds the player's whole entry.
 * Players not found in the game are skipped.
 */
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using System.Linq;
using System.Xml.Linq;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
	internal class PlayerStatEventParser : EventParserBase
	{
		public PlayerStatEventParser(XElement element) : base(GameFileEvent.PlayerStat, element) { }

		public override void Run(Domain.Game game)
		{			
			foreach (var element in Element.Elements("Player"))
			{
				int playerid = element.ReadAInt("PlayerId");

				int? sog = element.ReadAIntNull("SOG");
				int? fopos = element.ReadAIntNull("FOPos");
				int? foneg = element.ReadAIntNull("FONeg");
				int? periodNo = element.ReadAIntNull("Period");

				// An unknown player id yields null here and the element is ignored.
				Player player = game.Helper.GetPlayerInGameById(playerid);

				if (player != null)
				{
					var playerinfo = player.Team.PlayerInfo.SingleOrDefault(x => x.Player.Id == player.Id);


					bool add = false;
					// In per-period mode only the matching period's entry is dropped; this assumes
					// the element carries a Period whenever stats already exist.
					if (game.Setup.IntermissionStatistics.ShotsFOByPeriod)
					{
						if (playerinfo!= null)
							playerinfo.PeriodInfos.RemoveWhere(x => x.Period.Number == periodNo.Value);
					}
					else
					{
						// Outside per-period mode the player's entry is removed from the team and
						// re-added below. If SOG, FOPos and FONeg are all absent, it is not
						// re-added, so the player's figures are cleared.
						add = true;
						player.Team.PlayerInfo.RemoveWhere(x => x.Player == player);
					}

					if (sog != null || fopos != null || foneg != null)
					{
						// In per-period mode an entry that already exists stays in the team set,
						// so it is added only when it is new.
						add = add || playerinfo == null;
						if (playerinfo == null)
							playerinfo = new PlayerInfo() { Player = player };

						PlayerPeriodInfo pperiodinfo = null;
						if (periodNo != null)
						{
							// In per-period mode the figures already kept for other periods stay;
							// a new set is created only when none exists or the entry is rebuilt.
							if (playerinfo.PeriodInfos == null || !game.Setup.IntermissionStatistics.ShotsFOByPeriod)
								playerinfo.PeriodInfos = new System.Collections.Generic.HashSet<PlayerPeriodInfo>();

							// The period must already exist in the game; Single throws otherwise.
							// Missing figures become 0. Example: an entry with periods 1 and 2 and
							// an element for Period 2 with SOG 3 ends with period 1 unchanged and
							// period 2 holding SoG 3, FOPos 0 and FONeg 0.
							pperiodinfo = new PlayerPeriodInfo(game.Periods.Single(x => x.Number == periodNo.Value));
							pperiodinfo.SoG = sog ?? 0;
							pperiodinfo.FOPos = fopos ?? 0;
							pperiodinfo.FONeg = foneg ?? 0;

							playerinfo.PeriodInfos.Add(pperiodinfo);
						}
						else
						{
							// Without a Period attribute the figures are stored as the player's
							// totals.
							playerinfo.TotalSoG = sog ?? 0;
							playerinfo.TotalFOPos = fopos ?? 0;
							playerinfo.TotalFONeg = foneg ?? 0;
						}


						// In rebuild mode the same PlayerInfo object is put back after being
						// removed above.
						if (add)
							player.Team.PlayerInfo.Add(playerinfo);
					}
				}
			}
		}
	}
}
