/*
 * Turns changes made during a game (period setup, rosters, jerseys, officials, referees, status,
 * goals, penalties, shootout shots, statistics, notes and report publishing) into XML GameEvent
 * elements and hands each one to LocalGameFile.AddEvent. Each public Write method builds one
 * element, usually a GameEvent whose Type attribute comes from GameFileEvent, often with a TeamId,
 * wrapping one child built inline or by a private helper. Every write goes through addEvent, which
 * drops a null element and holds a lock on the instance around the hand-off. Optional values
 * become attributes only when present, and boolean flags appear as "1" only when true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Client.Game.Types.GameEvents;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Base;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Selderex.Client.Game.Impl.LocalGameFile
{
    /// <summary>
    /// Keeps no fields of its own, so each Write call is independent and events reach the game file
    /// in the order the calls are made.
    /// </summary>
    class LocalGameFileWriter : GameImplementationBase, ILocalGameFileWriter
    {
        public LocalGameFileWriter() : base()
        {
        }

        /// <summary>
        /// Left empty, so initialisation adds nothing beyond what the base class does.
        /// </summary>
        protected override void performInit()
        {

        }

        /// <summary>
        /// Builds one PlayerInGame entry for a lineup; PlayerId is always written, the rest only
        /// when it applies to the player.
        /// </summary>
        private XElement getPlayerInGameElement(PlayerDTO pdto)
        {
            var attrlist = new List<XAttribute>();
            attrlist.Add(new XAttribute("PlayerId", pdto.Id));
            // Position code and Line are written only for an assigned player, so an unassigned
            // player is recorded by id alone.
            if (pdto.IsAssigned)
            {
                attrlist.Add(new XAttribute("Position", pdto.PositionInGame.Code));
                attrlist.Add(new XAttribute("Line", pdto.Line.ToString()));
            }
            // Starters get Starts="1"; non-starters get no Starts attribute at all rather than a
            // zero.
            if (pdto.Starting)
            {
                attrlist.Add(new XAttribute("Starts", 1));
            }
            // Captain is a nullable value and is written as its string form only when set.
            if (pdto.Captain != null)
            {
                attrlist.Add(new XAttribute("Captain", pdto.Captain.Value.ToString()));
            }

            return new XElement("PlayerInGame", attrlist);
        }

        /// <summary>
        /// Builds the per-player entry of a PlayerTag event; TagId is added only when the player
        /// has a tag, so an untagged player appears with just Id.
        /// </summary>
        private XElement getPlayerTagElement(PlayerDTO pdto)
        {
            var attrlist = new List<XAttribute>();
            attrlist.Add(new XAttribute("Id", pdto.Id));
            if (pdto.PlayerTag != null)
            {
                attrlist.Add(new XAttribute("TagId", pdto.PlayerTag.TagId));
            }
            return new XElement("Player", attrlist);
        }

        /// <summary>
        /// Builds a full Official record with every attribute always present; the birthdate goes
        /// through ToRENTELIODateFormat rather than the default XML date form.
        /// </summary>
        private XElement getAddOfficialElement(AvailableTeamOfficial to)
        {
            return new XElement("Official",
                new XAttribute("Id", to.Id),
                new XAttribute("Birthdate", to.Birthdate.ToRENTELIODateFormat()),
                new XAttribute("Birthnumber", to.Birthnumber),
                new XAttribute("Nationality", to.Nationality),
                new XAttribute("Lastname", to.Lastname),
                new XAttribute("Firstname", to.Firstname),
                new XAttribute("TypeId", to.TypeId));

        }

        /// <summary>
        /// Gives the shootout event header with Type set to the GWS name; the add and delete
        /// methods below supply the inner GWS element.
        /// </summary>
        private XElement getGWSShotBaseElement(GWSShot shot)
        {
            return new XElement("GameEvent", new XAttribute("Type", RENTELIO.Statistics.SingleGame.Game.GameFileEvent.GWS.ToString()));
        }

        /// <summary>
        /// A shot being added carries its Sort, shooter team, shooter and opposing goalkeeper;
        /// Scored="1" is added only for a scored shot, so a missed shot has no Scored attribute.
        /// </summary>
        private XElement getGWSShotAddElement(GWSShot shot)
        {
            var gws = new XElement("GWS",
                    new XAttribute("Sort", shot.Sort),
                    new XAttribute("TeamId", shot.ShooterTeamId),
                    new XAttribute("ShooterId", shot.ShooterId),
                    new XAttribute("GKId", shot.OGKId));
            if (shot.Scored)
            {
                gws.Add(new XAttribute("Scored", "1"));
            }

            return gws;
        }

        /// <summary>
        /// A delete carries only Sort and Delete="1", so Sort is what identifies the shot being
        /// removed.
        /// </summary>
        private XElement getGWSShotDeleteElement(GWSShot shot)
        {
            return new XElement("GWS",
                new XAttribute("Sort", shot.Sort),
                new XAttribute("Delete", "1"));
        }

        private XElement getGameEventBaseElement(String type)
        {
            return new XElement("GameEvent", new XAttribute("Type", type));
        }

        /// <summary>
        /// The enum is passed as an object to XAttribute, which renders it through ToString, so
        /// Type gets the same name text as the explicit ToString calls elsewhere.
        /// </summary>
        private void addElement(RENTELIO.Statistics.SingleGame.Game.GameFileEvent type, XElement inner)
        {
            var e = new XElement("GameEvent", new XAttribute("Type", type), inner);
            addEvent(e);
        }

        /// <summary>
        /// Names attributes P1, P2, … in list order; for example [12, 34] gives P1="12" P2="34",
        /// and an empty list gives no attributes.
        /// </summary>
        private List<XAttribute> getParticipantAttributes(List<int> participants)
        {
            var lp = new List<XAttribute>();
            int count = 1;
            foreach(int i in participants)
            {
                lp.Add(new XAttribute(string.Format("P{0}", count++), i));
            }
            return lp;
        }

        /// <summary>
        /// Builds the Goal element with Positive and Negative children holding the on-ice
        /// participants as P1…Pn attributes.
        /// </summary>
        private XElement getGoalXMLEvent(Goal gameevent)
        {

            var goal = new XElement("Goal",
                    new XAttribute("GameSituation", gameevent.GameSituation.ToString()),
                    new XElement("Positive", getParticipantAttributes(gameevent.PositiveParticipant)),
                    new XElement("Negative", getParticipantAttributes(gameevent.NegativeParticipant)));

            // Scorer is always written; the assists, opposing goalie and the empty-net, awarded
            // and delayed-penalty flags are added only when present or true.
            goal.Add(new XAttribute("Scorer", gameevent.GoalScoredBy));
            if (gameevent.Assistant1.HasValue)
            {
                // Assistant1 is nullable; once HasValue is checked the attribute takes its
                // underlying number.
                goal.Add(new XAttribute("Assist1", gameevent.Assistant1));
            }
            if (gameevent.Assistant2.HasValue)
            {
                goal.Add(new XAttribute("Assist2", gameevent.Assistant2));
            }
            if (gameevent.OpponentGoalKeeper.HasValue)
            {
                goal.Add(new XAttribute("OpponentGoalie", gameevent.OpponentGoalKeeper));
            }
            if (gameevent.EmptyNetGoal)
            {
                goal.Add(new XAttribute("IsENG", "1"));
            }
            if (gameevent.AwardedGoal)
            {
                goal.Add(new XAttribute("IsAwarded", "1"));
            }
            if (gameevent.DelayedPenaltyGoal)
            {
                goal.Add(new XAttribute("IsDelayedPenalty", "1"));
            }

            return goal;
        }

        /// <summary>
        /// Shooter and opposing goalkeeper are always written; Scored="1" is added only when the
        /// shot scored.
        /// </summary>
        private XElement getPenaltyShotXMLEvent(PenaltyShot gameevent)
        {

            var ps = new XElement("PenaltyShot",
                    new XAttribute("ShooterId", gameevent.PenaltyShotBy),
                    new XAttribute("OpponentGKId", gameevent.OpponentGoalKeeper));
            if (gameevent.Scored)
            {
                ps.Add(new XAttribute("Scored", "1"));
            }

            return ps;
        }

        /// <summary>
        /// When GKInId is null the Substitution element is still returned, but empty.
        /// </summary>
        private XElement getGKSubstXMLEvent(GKSubst gameevent)
        {
            var gksub = new XElement("Substitution");

            if (gameevent.GKInId != null)
            {
                gksub.Add(new XAttribute("InId", gameevent.GKInId.Value));
            }
            return gksub;
        }

        /// <summary>
        /// Returning null makes WriteAddGameEvent write a timeout with only its header attributes
        /// (type, period, time, team).
        /// </summary>
        private XElement getTimeOutXMLEvent(Timeout gameevent)
        {
            return null;
        }

        /// <summary>
        /// GameBreakId is always written; ResumeAt, in the XML date-time format from
        /// ToRENTELIOXmlDateTimeFormat, and TeamId only when set.
        /// </summary>
        private XElement getGameBreakXMLEvent(GameBreakEvent gameevent)
        {
            var gb = new XElement("GameBreak");
            if (gameevent.ResumeAt != null)
            {
                gb.Add(new XAttribute("ResumeAt", gameevent.ResumeAt.ToRENTELIOXmlDateTimeFormat()));
            }
            gb.Add(new XAttribute("GameBreakId", gameevent.GameBreakId));
            if (gameevent.TeamId != null)
            {
                gb.Add(new XAttribute("TeamId", gameevent.TeamId));
            }
            return gb;
        }

        /// <summary>
        /// Like the timeout, a null inner element means a GameTime event is written with only its
        /// header attributes.
        /// </summary>
        private XElement getGameTimeXMLEvent(GameTime gameevent)
        {
            return null;
        }

        /// <summary>
        /// Produces one Minutes element per entry in the penalty's Minutes list, keeping list
        /// order; an empty list yields no children.
        /// </summary>
        private List<XElement> getPenaltyMinutesXML(Penalty gameevent)
        {
            var lpen = new List<XElement>();
            foreach (MinutesSave m in gameevent.Minutes)
            {
                var el = new XElement("Minutes",
                    new XAttribute("Sort", m.Sort),
                    new XAttribute("MinutesId", m.Minute.Id),
                    new XAttribute("StartTime", m.StartTime));
                // ServedBy and EndTime are optional; Coincidental appears as 1 only when true.
                if (m.ServedBy != null)
                {
                    el.Add(new XAttribute("ServedBy", m.ServedBy.Value));
                }
                if (m.EndTime != null)
                {
                    el.Add(new XAttribute("EndTime", m.EndTime.Value));
                }
                if (m.Coincidental)
                {
                    el.Add(new XAttribute("Coincidental", 1));
                }
                lpen.Add(el);
            }

            return lpen;
        }

        /// <summary>
        /// The Offence child holds the offence id, type id and the Minutes list; category,
        /// penalized player, the player who caused it and the chargeable official are attached to
        /// the outer Penalty element only when set.
        /// </summary>
        private XElement getPenaltyXMLEvent(Penalty gameevent)
        {
            var offence = new XElement("Offence",
                    new XAttribute("OffenceId", gameevent.OffenceId),
                    new XAttribute("TypeId", gameevent.OffenceTypeId),
                    getPenaltyMinutesXML(gameevent));

            var penalty = new XElement("Penalty", offence);

            if (gameevent.OffenceCategoryId != null)
            {
                penalty.Add(new XAttribute("CategoryId", gameevent.OffenceCategoryId));
            }

            if (gameevent.PenalizedPlayer != null)
            {
                penalty.Add(new XAttribute("PlayerId", gameevent.PenalizedPlayer.Value));
            }
            if (gameevent.CausedBy != null)
            {
                penalty.Add(new XAttribute("CausedById", gameevent.CausedBy.Value));
            }
            // ChargeableOfficial is checked with the HasValue extension, so the attribute is
            // written only when that check passes.
            if (gameevent.ChargeableOfficial.HasValue())
            {
                penalty.Add(new XAttribute("ChargeableOfficial", gameevent.ChargeableOfficial));
            }
            return penalty;
        }

        #region ILocalGameFile common methods
        /// <summary>
        /// Single exit point for every write; a null element is ignored so builders that return
        /// null write nothing.
        /// </summary>
        private void addEvent(XElement e)
        {
            if (e == null)
            {
                return;
            }
            // Locking on the instance makes concurrent callers hand elements to AddEvent one at a
            // time through this writer.
            lock (this)
            {
                LocalGameFile.AddEvent(e, true);
            }
        }
        #endregion

        #region ILocalGameFile interface
        /// <summary>
        /// Writes the period configuration; the Regular block is always present, with SkaterCount
        /// fixed at 5.
        /// </summary>
        public void WritePeriodSetupChange(GamePeriodParameter ps)
        {
            var peroid = new XElement("Periods",
                    new XAttribute("Id", ps.Id),
                    new XElement("Regular",
                        new XAttribute("Count", ps.RegularPeriods),
                        new XAttribute("SkaterCount", 5),
                        new XAttribute("Length", ps.RegularPeriodLength)));
            // The Overtime block is written only when the overtime type id differs from the id of
            // OvertimeType.None.
            if (ps.OvertimeTypeId != GameEnums.OvertimeType.None.ToId())
            {
                peroid.Add(new XElement("Overtime",
                        new XAttribute("Count", ps.OvertimeCount),
                        new XAttribute("SwapSides", ps.SwapSides),
                        new XAttribute("Name", ps.OvertimeName),
                        new XAttribute("Length", ps.OvertimeLength),
                        new XAttribute("SkaterCount", ps.OvertimeSkaterCount)));
            }
            // The GWS block is written only for a positive shootout count, so GWSCount 0 leaves it
            // out.
            if (ps.GWSCount > 0)
            {
                peroid.Add(new XElement("GWS",
                        new XAttribute("Count", ps.GWSCount),
                        new XAttribute("Length", ps.OvertimeLength),
                        new XAttribute("Name", ps.GWSName)));
              
            }
            var e = new XElement("GameEvent",
                new XAttribute("Type", RENTELIO.Statistics.SingleGame.Game.GameFileEvent.PeriodSetup.ToString()));
            e.Add(peroid);

            addEvent(e);
        }

        /// <summary>
        /// Writes the jersey number stored on the player DTO; the overload below writes the same
        /// XML from plain ids.
        /// </summary>
        public void WriteJerseyChanged(PlayerDTO player, int teamid)
        {
            var e = new XElement("GameEvent",
                new XAttribute("Type", RENTELIO.Statistics.SingleGame.Game.GameFileEvent.JerseyNumber.ToString()),
                new XAttribute("TeamId", teamid),
                new XElement("JerseyNumber",
                    new XAttribute("PlayerId", player.Id),
                    new XAttribute("JerseyNumber", player.JerseyNumber)));

            addEvent(e);
        }

        public void WriteJerseyChanged(int playerId, int jersey, int teamid)
        {
            var e = new XElement("GameEvent",
                new XAttribute("Type", RENTELIO.Statistics.SingleGame.Game.GameFileEvent.JerseyNumber.ToString()),
                new XAttribute("TeamId", teamid),
                new XElement("JerseyNumber",
                    new XAttribute("PlayerId", playerId),
                    new XAttribute("JerseyNumber", jersey)));

            addEvent(e);
        }

        /// <summary>
        /// Suspended is written as 1 or 0, so both setting and clearing the flag produce an event.
        /// </summary>
        public void WriteSuspendedChanged(PlayerDTO player, int teamid)
        {
            var e = new XElement("GameEvent",
                new XAttribute("Type", RENTELIO.Statistics.SingleGame.Game.GameFileEvent.Suspended.ToString()),
                new XAttribute("TeamId", teamid),
                new XElement("Suspended",
                    new XAttribute("PlayerId", player.Id),
                    new XAttribute("Value", player.Suspended ? 1 : 0)));

            addEvent(e);
        }

        /// <summary>
        /// The jersey number comes from the parameter, not from the DTO, and Position falls back to
        /// the name of PlayerEnums.Position.None when the player has no default position.
        /// </summary>
        public void WriteAddPlayer(PlayerDTO player, int jerseyNumber, int teamid, XElement stats)
        {
            var p = new XElement("Player",
                    new XAttribute("Id", player.Id),
                    new XAttribute("Birthdate", player.Birthdate.ToRENTELIODateFormat()),
                    new XAttribute("JerseyNumber", jerseyNumber),
                    new XAttribute("Position", player.DefaultPosition != null ? player.DefaultPosition.Code : PlayerEnums.Position.None.ToString()),
                    new XAttribute("Lastname", player.Lastname),
                    new XAttribute("Firstname", player.Firstname),
                    new XAttribute("Handed", player.Handed));
            // A caller-supplied stats element is nested inside Player unchanged; when stats is
            // null nothing is added.
            if (stats != null)
            {
                p.Add(stats);
            }

            // Height, Weight and Birthnumber are optional and become attributes only when present.
            if (player.Height != null)
            {
                p.Add(new XAttribute("Height", player.Height));
            }
            if (player.Weight != null)
            {
                p.Add(new XAttribute("Weight", player.Weight));
            }
            if (player.Birthnumber.HasValue())
            {
                p.Add(new XAttribute("Birthnumber", player.Birthnumber));
            }

            var e = new XElement("GameEvent",
                new XAttribute("Type", RENTELIO.Statistics.SingleGame.Game.GameFileEvent.Player.ToString()),
                new XAttribute("TeamId", teamid),
                p);

            addEvent(e);
        }

        /// <summary>
        /// Writes one TeamRoster event for the team, with JerseyColor from jerseyCode and a
        /// PlayersInGame list holding one entry per player in the given order.
        /// </summary>
        public void WriteLineUp(List<PlayerDTO> players, string jerseyCode, int teamid)
        {
            #region Create XML
            List<XElement> teamroster = new List<XElement>();
            List<XElement> roster = new List<XElement>();
            foreach (PlayerDTO p in players)
            {
                roster.Add(getPlayerInGameElement(p));
            }
            teamroster.Add(new XElement("PlayersInGame", roster));

            var e = new XElement("GameEvent",
                new XAttribute("Type", RENTELIO.Statistics.SingleGame.Game.GameFileEvent.TeamRoster.ToString()),
                new XAttribute("TeamId", teamid),
                new XElement("TeamRoster",
                new XAttribute("JerseyColor", jerseyCode),
                    teamroster));

            addEvent(e);
            #endregion
        }

        /// <summary>
        /// Writes every given player with its tag, if any, under one PlayerTag element for the
        /// team.
        /// </summary>
        public void WritePlayerTags(List<PlayerDTO> players, int teamid)
        {
            // #Create XML
            List<XElement> roster = new List<XElement>();
            foreach(PlayerDTO p in players)
            {
                var pl = getPlayerTagElement(p);
                roster.Add(pl);
            }

            var e = new XElement("GameEvent",
                new XAttribute("Type", RENTELIO.Statistics.SingleGame.Game.GameFileEvent.PlayerTag.ToString()),
                new XAttribute("TeamId", teamid),
                new XElement("PlayerTag", roster));

            addEvent(e);
        }

        /// <summary>
        /// An empty list still writes a TeamOfficial event, with a TeamId and no Official children.
        /// </summary>
        public void WriteAddTeamOfficials(List<AvailableTeamOfficial> saveList,  int teamid)
        {
            var e = new XElement("GameEvent",
                    new XAttribute("Type", RENTELIO.Statistics.SingleGame.Game.GameFileEvent.TeamOfficial.ToString()),
                    new XAttribute("TeamId", teamid));
            foreach (AvailableTeamOfficial to in saveList)
            {
                e.Add(getAddOfficialElement(to));
            }

            addEvent(e);
        }

        /// <summary>
        /// Reuses the TeamRoster event type, but its content is OfficialsInGame instead of
        /// PlayersInGame; a null or empty list writes nothing.
        /// </summary>
        public void WriteTeamOfficials(List<TeamOfficial> saveList, int teamId)
        {
            if (saveList == null || saveList.Count == 0)
                return;

            var officials = new XElement("OfficialsInGame");

            foreach (var official in saveList)
            {
                var officialInGame = new XElement("OfficialInGame",
                        new XAttribute("OfficialId", official.Id));

                // TypeInGame is nullable; when set its enum value is written as an integer TypeId.
                if (official.TypeInGame != null)
                    officialInGame.Add(new XAttribute("TypeId", (int)official.TypeInGame.Value));

                officials.Add(officialInGame);
            }

            var EventElement = new XElement("GameEvent",
                new XAttribute("Type", RENTELIO.Statistics.SingleGame.Game.GameFileEvent.TeamRoster.ToString()),
                new XAttribute("TeamId", teamId),
                new XElement("TeamRoster", officials)
                );
            addEvent(EventElement);
        }

        /// <summary>
        /// Writes the given officials as a whole list; an empty list writes nothing, and Name is
        /// left out for an official whose name is null or empty.
        /// </summary>
        public void WriteGameOfficials(List<GameOfficialDTO> offDiffList)
        {
            if (offDiffList.Count == 0)
            {
                return;
            }
            var e = new XElement("GameEvent",
                    new XAttribute("Type", RENTELIO.Statistics.SingleGame.Game.GameFileEvent.GameOfficials.ToString()));
            var ggam = new XElement("GameOfficials");

            foreach (var o in offDiffList)
            {
                var go = new XElement("GameOfficial",
                        new XAttribute("Type", o.Type.ToString()));
                if (!o.Name.IsNullOrEmpty())
                {
                    go.Add(new XAttribute("Name", o.Name));
                }
                ggam.Add(go);
            }
            e.Add(ggam);
            addEvent(e);
        }

        /// <summary>
        /// Writes full referee records only for referees not already in currentReferees.
        /// </summary>
        public void WriteAddReferees(List<RefereeDTO> refDiffList, List<RefereeDTO> currentReferees)
        {
            // Returns early when every referee in the diff list is already current, so no empty
            // Referee event is written.
            if (!refDiffList.Any(x => !currentReferees.Select(y => y.Id).Contains(x.Id)))
                return;

            var e = new XElement("GameEvent",
                    new XAttribute("Type", RENTELIO.Statistics.SingleGame.Game.GameFileEvent.Referee.ToString()));

            foreach (var referee in refDiffList)
            {
                // The per-item check skips null entries and referees whose Id matches one already
                // current, so only new referees are written.
                if (referee != null && !currentReferees.Any(x => x.Id == referee.Id))
                {
                    var r = new XElement("Referee",
                            new XAttribute("Id", referee.Id),
                            new XAttribute("Lastname", referee.LastName),
                            new XAttribute("Firstname", referee.FirstName),
                            new XAttribute("City", referee.City),
                            new XAttribute("Nationality", referee.Nationality)
                    );
                    e.Add(r);
                }
            }

            addEvent(e);
        }

        /// <summary>
        /// Writes the assignment of the given referees to the game; an empty list writes nothing.
        /// </summary>
        public void WriteAssignReferees(List<RefereeDTO> refDiffList, List<RefereeDTO> currentReferees)
        {
            if (refDiffList.Count == 0)
            {
                return;
            }
            var e = new XElement("GameEvent",
                    new XAttribute("Type", RENTELIO.Statistics.SingleGame.Game.GameFileEvent.GameReferees.ToString()));
            var ggref = new XElement("GameReferees");

            foreach (var referee in refDiffList)
            {
                var go = new XElement("GameReferee",
                        new XAttribute("Id", referee.Id));
                // TypeInGame is cast to int for TypeInGameId; SortInGame is written only when set.
                if (referee.TypeInGame != null)
                {
                    go.Add(new XAttribute("TypeInGameId", (int)referee.TypeInGame));
                }
                if (referee.SortInGame != null)
                {
                    go.Add(new XAttribute("SortInGame", referee.SortInGame.Value));
                }
                ggref.Add(go);
            }
            e.Add(ggref);
            addEvent(e);
        }

        /// <summary>
        /// The status is written as its enum name.
        /// </summary>
        public void WriteGameStatusEvent(GameEnums.GameStatus status)
        {

            var e = new XElement("GameEvent",
                    new XAttribute("Type", RENTELIO.Statistics.SingleGame.Game.GameFileEvent.GameStatus.ToString()),
                    new XElement("GameStatus",
                        new XAttribute("Status", status.ToString())));

            addEvent(e);
        }

        /// <summary>
        /// Records that the period with the given number is deleted; only the number is sent.
        /// </summary>
        public void WritePeriodDeleteEvent(int periodToDeleteNumber)
        {
            XElement e = new XElement("GameEvent",
                new XAttribute("Type", RENTELIO.Statistics.SingleGame.Game.GameFileEvent.DeletePeriod.ToString()),
                new XElement("Period", 
                    new XAttribute("Number", periodToDeleteNumber)));

            addEvent(e);
        }

        /// <summary>
        /// Writes a period's number, type, status and actual length, with start and end times only
        /// when known.
        /// </summary>
        public void WritePeriodEvent(int perNo, GameEnums.PeriodType type, GameEnums.PeriodStatus status, int actualLength, TimeSpan? StartTime, TimeSpan? EndTime)
        {
            var periodAttrList = new List<XAttribute> {
                new XAttribute("Number", perNo),
                new XAttribute("PeriodType", type.ToString()),
                new XAttribute("Status", status.ToString()),
                new XAttribute("ActualPeriodLength", actualLength)
            };
            
            if (StartTime.HasValue){
                // The hh\:mm\:ss custom TimeSpan format gives zero-padded hours, minutes and
                // seconds, e.g. 20 minutes becomes "00:20:00"; days are not part of this format.
                periodAttrList.Add(new XAttribute("StartTime", String.Format(@"{0:hh\:mm\:ss}", StartTime.Value)));
            }

            if (EndTime.HasValue){
                periodAttrList.Add(new XAttribute("EndTime", String.Format(@"{0:hh\:mm\:ss}", EndTime.Value)));
            }

            var e = new XElement("GameEvent",
                new XAttribute("Type", RENTELIO.Statistics.SingleGame.Game.GameFileEvent.Period.ToString()),
                new XElement("Period", periodAttrList
                   ));
            addEvent(e);
        }

        /// <summary>
        /// Chooses the inner element by event type and wraps it in a GameEvent header holding type,
        /// period and time in period.
        /// </summary>
        public void WriteAddGameEvent(GameEvent gameevent)
        {
            XElement geventx;
            switch (gameevent.Type)
            {
                // GWS and PeriodStatusChanged write nothing here; shootout shots go through
                // WriteAddGWSShotEvent and period changes through WritePeriodEvent.
                case EventType.GWS:
                case EventType.PeriodStatusChanged:
                    return;
                case EventType.GameTime:
                    geventx = getGameTimeXMLEvent(gameevent as GameTime);
                    break;
                case EventType.GKSubst:
                    geventx = getGKSubstXMLEvent(gameevent as GKSubst);
                    break;
                case EventType.Goal:
                    geventx = getGoalXMLEvent(gameevent as Goal);
                    break;
                case EventType.Penalty:
                    geventx = getPenaltyXMLEvent(gameevent as Penalty);
                    break;
                case EventType.PenaltyShot:
                    geventx = getPenaltyShotXMLEvent(gameevent as PenaltyShot);
                    break;
                case EventType.Timeout:
                    geventx = getTimeOutXMLEvent(gameevent as Timeout);
                    break;
                case EventType.GameBreak:
                    geventx = getGameBreakXMLEvent(gameevent as GameBreakEvent);
                    break;
                // Any other event type returns without writing.
                default:
                    return;
            }

            XAttribute ea = null;
            // An Id of 0 gives no EditEventId; a nonzero Id is sent as EditEventId so the entry
            // refers to that existing event.
            if (gameevent.Id != 0)
            {
                ea = new XAttribute("EditEventId", gameevent.Id);
            }
            // A null XAttribute given as content is ignored by XElement, so ea adds nothing when
            // the Id is 0.
            var e = new XElement("GameEvent",
                new XAttribute("Type", gameevent.Type.ToString()),
                new XAttribute("Period", gameevent.PeriodNumber),
                new XAttribute("Time", gameevent.TimeInPeriod),
                ea);

            if (gameevent.Team != null)
            {
                e.Add(new XAttribute("TeamId", gameevent.Team.Id));
            }

            // Timeout and GameTime builders return null, so those events keep only their header
            // attributes.
            if (geventx != null)
            {
                e.Add(geventx);
            }

            addEvent(e);
        }

        /// <summary>
        /// Writes a delete marker holding only the event type and its Id as DeleteEventId; an event
        /// without a type writes nothing.
        /// </summary>
        public void WriteDeleteGameEvent(GameEvent gameevent)
        {
            if (gameevent.Type == null)
            {
                return;
            }
            
            var e = new XElement("GameEvent",
                new XAttribute("Type", gameevent.Type.ToString()),
                new XAttribute("DeleteEventId", gameevent.Id));


            addEvent(e);
        }

        /// <summary>
        /// Combines the shared GWS header with the add payload.
        /// </summary>
        public void WriteAddGWSShotEvent(GWSShot shot)
        {
            var e = getGWSShotBaseElement(shot);
            e.Add(getGWSShotAddElement(shot));
            addEvent(e);
        }

        /// <summary>
        /// Combines the same header with the delete payload, which identifies the shot by Sort.
        /// </summary>
        public void WriteDeleteGWSShotEvent(GWSShot shot)
        {
            var e = getGWSShotBaseElement(shot);
            e.Add(getGWSShotDeleteElement(shot));
            addEvent(e);
        }

        /// <summary>
        /// A GameInfo element is always written; when spectators is null it has no Spectators
        /// attribute.
        /// </summary>
        public void WriteSpectators(Int32? spectators)
        {
            var e = new XElement("GameEvent", new XAttribute("Type", RENTELIO.Statistics.SingleGame.Game.GameFileEvent.GameInfo.ToString()));
            var g = new XElement("GameInfo");
            if (spectators.HasValue)
            {
                g.Add(new XAttribute("Spectators", spectators.Value));
            }
            e.Add(g);
            addEvent(e);
        }

        /// <summary>
        /// The BP element's Type attribute holds the integer value of the best-player type.
        /// </summary>
        public void WriteBestPlayers(BestPlayerBaseDTO bestplayers)
        {
            var e = new XElement("GameEvent", new XAttribute("Type", RENTELIO.Statistics.SingleGame.Game.GameFileEvent.BestPlayer.ToString()));
            var b = new XElement("BP", new XAttribute("Type", (int)bestplayers.Type));
            switch (bestplayers.Type)
            {
                // For a single best player per team, the Home and Guest elements are always
                // written, but each has a PlayerId only when a player is chosen.
                case GameEnums.BestPlayerType.Single:
                    var bplayer = bestplayers as BestPlayerSingleDTO;
                    var home = new XElement("Home");
                    if (bplayer.BestPlayerHome.Player != null)
                    {
                        home.Add(new XAttribute("PlayerId", bplayer.BestPlayerHome.Player.Id));
                    }
                    var guest = new XElement("Guest");
                    if (bplayer.BestPlayerGuest.Player != null)
                    {
                        guest.Add(new XAttribute("PlayerId", bplayer.BestPlayerGuest.Player.Id));
                    }
                    
                    b.Add(home);
                    b.Add(guest);
                    break;
                // Any other best-player type throws before anything is written.
                default:
                    throw new NotImplementedException();
            }
            e.Add(b);
            addEvent(e);
        }

        /// <summary>
        /// Goalkeeper entries are ordered by period number; OrderBy is stable, so entries with the
        /// same period keep their input order.
        /// </summary>
        public void WriteGKStatistics(List<GKStatisticsDTO> gkStats)
        {
            var e = new XElement("GameEvent", new XAttribute("Type", RENTELIO.Statistics.SingleGame.Game.GameFileEvent.GKStat.ToString()));
            foreach(var st in gkStats.OrderBy(x => x.PeriodNumber))
            {
                var gk = new XElement("GK",
                    new XAttribute("PlayerId", st.PlayerId),
                    new XAttribute("Period", st.PeriodNumber));
                // SoGA is written only when shots on goal are above zero; an empty list still
                // writes a GKStat event with no GK children.
                if (st.SOG > 0)
                {
                    gk.Add(new XAttribute("SoGA", st.SOG));
                }
                e.Add(gk);
            }
            
            addEvent(e);
        }

        public void WriteNotes(string notes)
        {
            var e = getGameEventBaseElement(RENTELIO.Statistics.SingleGame.Game.GameFileEvent.Notes.ToString());
            // Wrapping notes in CDATA keeps markup characters in the note text as written.
            var n = new XElement("Notes", new XCData(notes));
            e.Add(n);
            addEvent(e);
        }

        public void WritePublishReport(RENTELIO.Types.Enums.ReportEnums.Game type, DateTime createdAt)
        {
            // The report element is built from the report type and the time it was created, then
            // wrapped in a PublishReport event.
            addElement(RENTELIO.Statistics.SingleGame.Game.GameFileEvent.PublishReport, type.ToXml(createdAt));
        }

        /// <summary>
        /// Writes shots on goal and faceoff counts per player, either one entry per stored period
        /// or one overall entry, depending on IsStoredByPeriod.
        /// </summary>
        public void WriteShotsFO(List<PlayerShotsFODTO> shotsFO)
        {
            var e = getGameEventBaseElement(RENTELIO.Statistics.SingleGame.Game.GameFileEvent.PlayerStat.ToString());
            foreach(var st in shotsFO)
            {
                if (st.IsStoredByPeriod)
                {
                    // Per-period data gives one Player element per period, each with a Period
                    // number, so one player can appear several times.
                    foreach(var pst in st.PeriodStats)
                    {
                        var p = new XElement("Player", new XAttribute("PlayerId", st.PlayerId));
                        p.Add(new XAttribute("Period", pst.Period.Number));
                        // Counts of zero are left out; for example SOG 3, FOWon 0, FOLost 2 gives
                        // SOG="3" FONeg="2" and no FOPos.
                        if (pst.SOG > 0)
                        {
                            p.Add(new XAttribute("SOG", pst.SOG));
                        }
                        if (pst.FOWon > 0)
                        {
                            p.Add(new XAttribute("FOPos", pst.FOWon));
                        }
                        if (pst.FOLost > 0)
                        {
                            p.Add(new XAttribute("FONeg", pst.FOLost));
                        }
                        e.Add(p);
                    }
                    
                }
                else
                {
                    // The overall entry has no Period attribute and takes its counts from Info.
                    var p = new XElement("Player", new XAttribute("PlayerId", st.PlayerId));
                    if (st.Info.SOG > 0)
                    {
                        p.Add(new XAttribute("SOG", st.Info.SOG));
                    }
                    if (st.Info.FOWon > 0)
                    {
                        p.Add(new XAttribute("FOPos", st.Info.FOWon));
                    }
                    if (st.Info.FOLost > 0)
                    {
                        p.Add(new XAttribute("FONeg", st.Info.FOLost));
                    }
                    e.Add(p);
                }
            }
            // The event is written even if no player produced an entry.
            addEvent(e);
        }

        #endregion
    }
}
