/*
 * Builds the display lists for one game from the files the info client has loaded: the game file,
 * home and guest shot files, the face-off file, and home and guest time-on-ice files. Each public
 * getter turns the file's display entries into ActionDisplay rows with Translate and returns them
 * sorted newest first. The shot getter also marks rows invalid by checking them against the game
 * file and against the other team's shot file. A file that is not loaded gives an empty list, not
 * null. The constructor subscribes to file-update notifications for this GameId and passes each
 * one on as a DisplaysUpdatedEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.AdminTool.Contracts.InfoClient;
using RENTELIO.Selderex.Client.AdminTool.Events;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Statistics.SingleGame.Common.Domain;

namespace RENTELIO.Selderex.Client.AdminTool.Impl.InfoClient {
   public class DisplayListService : IDisplayListService {
      private int GameId { get; set; }

      private IEventAggregator _EventAggregator;
      private IAdminToolInfoClient _InfoClient;

      public DisplayListService(IAdminToolInfoClient infoclient, IEventAggregator eag, int gameid) {
         _InfoClient = infoclient;
         _EventAggregator = eag;
         GameId = gameid;
         // The handler runs on a background thread and only sees events whose GameId matches.
         // Passing false keeps only a weak reference to this service, so the subscription ends
         // once nothing else holds the service.
         _EventAggregator.GetEvent<InfoDisplayEvent>().Subscribe(fileUpdated, ThreadOption.BackgroundThread, false, (x) => x.GameId == GameId);
      }

      public List<ActionDisplay> GetGameDisplays(bool onlyinvalid = false) {
         if (_InfoClient.GameFile == null) {
            return new List<ActionDisplay>();
         }
         return sortList(_InfoClient.GameFile.Game.DisplayList.Select(x => x.Translate()).ToList(), onlyinvalid);
      }

      public List<ActionDisplay> GetShotDisplays(bool onlyinvalid = false) {
         // Goals and saves are checked on each team's list before merging, because the home and
         // guest lists each use their own shot file for that check.
         List<ActionDisplay> home = _InfoClient.ShotFileHome == null ? new List<ActionDisplay>() : _InfoClient.ShotFileHome.Game.DisplayList.Select(x => x.Translate()).ToList();
         setGoalsValid(home, true);
         setValidSaves(home, true);
         List<ActionDisplay> guest = _InfoClient.ShotFileGuest == null ? new List<ActionDisplay>() : _InfoClient.ShotFileGuest.Game.DisplayList.Select(x => x.Translate()).ToList();
         setValidSaves(guest, false);
         setGoalsValid(guest, false);
         var result = home.Union(guest).ToList();
         // This runs after the merge because shared events need both files and can mark rows from
         // either team.
         validateSharedEvents(result, true);
         return sortList(result, onlyinvalid);
      }

      public List<ActionDisplay> GetFaceOffDisplays(bool onlyinvalid = false) {
         if (_InfoClient.FaceOffFile == null) {
            return new List<ActionDisplay>();
         }
         // Only face-off entries are listed. Any other event types in the face-off file are
         // dropped before translation.
         return sortList(_InfoClient.FaceOffFile.Game.DisplayList.Where(x => x.Type == GameEnums.EventTypeFO.FaceOff).Select(x => x.Translate()).ToList(), onlyinvalid);
      }

      public List<ActionDisplay> GetTimeOnIceDisplays(bool onlyinvalid = false) {
         // Only the shifts (on ice to off ice) are listed for both teams.
         Func<Statistics.SingleGame.ToI.Display.DisplayEventBase, bool> filter = (x => x.EventType == GameEnums.EventTypeTOI.Shift);
         List<ActionDisplay> hometoi = _InfoClient.ToIFileHome == null ? new List<ActionDisplay>() : _InfoClient.ToIFileHome.Game.DisplayList.Where(filter).Select(x => x.Translate()).ToList();
         List<ActionDisplay> guesttoi = _InfoClient.ToIFileGuest == null ? new List<ActionDisplay>() : _InfoClient.ToIFileGuest.Game.DisplayList.Where(filter).Select(x => x.Translate()).ToList();
         var result = hometoi.Union(guesttoi).ToList();
         return sortList(result, onlyinvalid);
      }

      /// <summary>
      /// Rows are sorted by period, highest first, then by TimeInPeriod, highest first. For
      /// example, period 3 at 10:00 comes before period 3 at 05:00, which comes before period 2 at
      /// 19:00. With onlyinvalid set, the filter runs after sorting, so the kept rows stay in that
      /// order.
      /// </summary>
      private List<ActionDisplay> sortList(List<ActionDisplay> list, bool onlyinvalid) {
         if (list == null) {
            return null;
         }
         if (onlyinvalid) {
            return list.OrderByDescending((x) => x.PeriodNo).ThenByDescending(x => x.TimeInPeriod).Where(x => !x.IsValid).ToList();
         }
         return list.OrderByDescending((x) => x.PeriodNo).ThenByDescending(x => x.TimeInPeriod).ToList();
      }

      /// <summary>
      /// Nothing is marked without a game file. If ishome is true but the home shot file is
      /// missing, the guest file is used instead. In that case the home list is empty, so no row
      /// changes.
      /// </summary>
      private void setGoalsValid(List<ActionDisplay> displaylist, bool ishome) {
         var gameFile = _InfoClient.GameFile;
         if (gameFile == null) {
            return;
         }
         List<ValidEventResult> invalids = null;
         if (ishome && _InfoClient.ShotFileHome != null) {
            invalids = _InfoClient.ShotFileHome.Game.Helper.Event.GetInvalidGoals(gameFile);
         } else if (_InfoClient.ShotFileGuest != null) {
            invalids = _InfoClient.ShotFileGuest.Game.Helper.Event.GetInvalidGoals(gameFile);
         }

         if (invalids == null)
            return;

         // Only goal rows (G) whose Id appears in the invalid results are flagged. SingleOrDefault
         // throws if two results share that Id.
         foreach (var goalev in displaylist.Where(x => invalids.Any(res => res.EventId == x.Id) && x.ActionType.HasValue && x.ActionType.Value == GameEnums.ActionType.G)) {
            goalev.IsValid = false;
            goalev.ErrorInfo = invalids.SingleOrDefault(x => x.EventId == goalev.Id).ErrorInfo;
         }
      }

      private void setValidSaves(List<ActionDisplay> displaylist, bool ishome) {
         var gameFile = _InfoClient.GameFile;
         if (gameFile == null) {
            return;
         }
         List<ValidEventResult> invalids = null;
         if (ishome && _InfoClient.ShotFileHome != null) {
            invalids = _InfoClient.ShotFileHome.Game.Helper.Event.GetInvalidSaves(gameFile);
         } else if (_InfoClient.ShotFileGuest != null) {
            invalids = _InfoClient.ShotFileGuest.Game.Helper.Event.GetInvalidSaves(gameFile);
         }

         if (invalids == null)
            return;

         // The same pattern as for goals, but only rows of type SSG are flagged.
         foreach (var goalev in displaylist.Where(x => invalids.Any(res => res.EventId == x.Id) && x.ActionType.HasValue && x.ActionType.Value == GameEnums.ActionType.SSG)) {
            goalev.IsValid = false;
            goalev.ErrorInfo = invalids.SingleOrDefault(x => x.EventId == goalev.Id).ErrorInfo;
         }
      }

      private void validateSharedEvents(List<ActionDisplay> result, bool ishome) {
         // Both directions are checked below and the results are merged. So ishome only swaps
         // which file is called first; the set of invalid ids is the same either way.
         var homeshotfile = ishome ? _InfoClient.ShotFileGuest : _InfoClient.ShotFileHome;
         var anoshotfile = ishome ? _InfoClient.ShotFileHome : _InfoClient.ShotFileGuest;
         if (homeshotfile == null || anoshotfile == null) {
            return;
         }

         var invalids1 = anoshotfile.Game.Helper.Event.GetInvalidSharedEvents(homeshotfile);
         var invalids2 = homeshotfile.Game.Helper.Event.GetInvalidSharedEvents(anoshotfile);

         var invalidEvresults = invalids1.Union(invalids2);

         // Only the against events shared with the other team's file (body checks against and
         // blocked shots) are marked. Other action types keep their flag
         // even when their id is reported as shared-invalid.
         foreach (var ev in result.Where(x => invalidEvresults.Any(res => res.EventId == x.Id) && x.ActionType.HasValue && (x.ActionType.Value == GameEnums.ActionType.BDCKA || x.ActionType.Value == GameEnums.ActionType.SBLA))) {
            ev.IsValid = false;
            ev.ErrorInfo = invalidEvresults.SingleOrDefault(x => x.EventId == ev.Id).ErrorInfo;
         }
      }

      /// <summary>
      /// This still runs on the background thread that delivered the event. The new event carries
      /// only the client type, so listeners call the getters again to rebuild their lists.
      /// </summary>
      private void fileUpdated(InfoDisplayEvent ev) {
         updateEventLists(ev.Type);
      }

      private void updateEventLists(ClientEnums.Type client) {
         _EventAggregator.GetEvent<DisplaysUpdatedEvent>().Publish(new DisplaysUpdatedEvent() { Type = client });
      }
   }
}
