/*
 * Converts shot-statistics domain actions into the client's action models and writes those models
 * out as XML. Translate on a domain ActionBase picks the overload for the runtime type. Each typed
 * overload fills the players and type-specific fields, then SetData copies the common fields and
 * builds a ShotInfo through GetShotInfo and the SetShotInfo overloads. ToXml goes the other way:
 * it writes the common attributes on an Action element, then calls the XElement SetData overload
 * for the model's type. Convert maps a display event to an ActionDisplay.
 */
using System;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;
using RENTELIO.Selderex.Client.Shots.Types.Action;
using Domain=RENTELIO.Statistics.SingleGame.Shots.Domain.Actions;
using DSGCommon=RENTELIO.Statistics.SingleGame.Common.Domain;
using SPL=RENTELIO.Selderex.Client.Common.CommonTypes;
using Base = RENTELIO.Base.Enums.GameEnums;

namespace RENTELIO.Selderex.Client.Shots.Types
{
    public static class ActionExtensions
    {
        /// <summary>
        /// Builds the shot info that every translated action carries. Game situation and formatted
        /// time come from any action. The else-if chain adds opponent goals and goal details only
        /// for goal, SSG and SPG actions, and the first matching type wins. Other action types keep
        /// OpponentGoals and the causing-situation fields unset.
        /// </summary>
        public static ShotInfo GetShotInfo(this Domain.ActionBase x)
        {
            var res = new ShotInfo {GameSituation = x.GameSituation, GameTime = x.TimeInPeriod.ToRENTELIOGameTimeFormat(true) };
            if (x is Domain.ActionGoalFor)
                res.SetShotInfo(x as Domain.ActionGoalFor);
            else if (x is Domain.ActionSSGFor)
                res.SetShotInfo(x as Domain.ActionSSGFor);
            else if (x is Domain.ActionSPGFor)
                res.SetShotInfo(x as Domain.ActionSPGFor);
            
            return res;
        }

        public static void SetShotInfo(this ShotInfo info, Domain.ActionSSGFor assg)
        {
            if (assg != null)
            {
                // Copies GoalsFor from the action's Opposite; a null assg leaves info unchanged.
                info.OpponentGoals = assg.Opposite.GoalsFor;
            }
        }

        public static void SetShotInfo(this ShotInfo info, Domain.ActionGoalFor ag)
        {
            if (ag != null)
            {
                info.OpponentGoals = ag.Opposite.GoalsFor;
                // The null-conditional reads turn missing references into null ids, and ToXml then
                // leaves out the matching XML.
                info.CausingSituationId = ag.CausingSituation?.Id;
                info.CausingSituationTypeId = ag.SituationType?.Id;
                info.GoalShotTypeId = ag.ShotType?.Id;

            }
        }
        public static void SetShotInfo(this ShotInfo info, Domain.ActionSPGFor aspg)
        {
            if (aspg != null)
            {
                info.OpponentGoals = aspg.Opposite.GoalsFor;
            }
        }

        /// <summary>
        /// Copies the fields shared by every action type onto an already created model and returns
        /// that same instance. This is why the typed Translate overloads can cast the result back
        /// to their own type. If either argument is null, nothing is set and res comes back as
        /// given.
        /// </summary>
        public static ActionBase SetData(this ActionBase res, Domain.ActionBase x)
        {
            if (res == null || x == null)
                return res;

            // CreatedAt arrives as seconds and is stored as today's midnight plus that offset, so
            // 3661 becomes 01:01:01 today. ToXml reads it back through TimeOfDay, so 3661
            // round-trips, while 90000 lands on tomorrow at 01:00 and is written back as 3600.
            res.CreatedAt = DateTime.Today.AddSeconds(x.CreatedAt);
            res.Period = new PeriodLookup { Number = x.PeriodNumber, Type = x.Period.Type };
            res.Team = x.Team.Translate();
            res.Id = x.EventId;
            res.ShotInfo = x.GetShotInfo();
            res.Position = x.Position.Translate();
            res.ActionType = x.ActionType.Translate();
            return res;

        }

        public static ActionBodyCheck Translate(this Domain.ActionBodyCheckFor x)
        {
            // Both the acting and the opposing player are resolved from their jersey numbers with
            // Forward as the position passed in. The goal and SSG translations pass GK for the
            // opposing goalkeeper instead.
            var res = new ActionBodyCheck {
                Player = x.PlayerOrNull.Translate(x.PlayerJersey, PlayerEnums.Position.Forward),
                OpponentPlayer = x.Opposite.PlayerOrNull.Translate(x.Opposite.PlayerJersey, PlayerEnums.Position.Forward)
            };
            return (ActionBodyCheck)res.SetData(x);
        }
        public static ActionBDCKA Translate(this Domain.ActionBDCKAFor x)
        {
            var res = new ActionBDCKA
            {
                Player = x.PlayerOrNull.Translate(x.PlayerJersey, PlayerEnums.Position.Forward)
            };


            return (ActionBDCKA)res.SetData(x);
        }
        public static ActionGoal Translate(this Domain.ActionGoalFor x)
        {
            // GKPosition receives the whole action in its Translate call, unlike the pass and puck
            // positions.
            var res = new ActionGoal
            {
                GoalKeeperPosition = x.GKPosition.Translate(x),
                PassPosition = x.PassPosition.Translate(),
                PuckGoalPosition = x.PuckPosition.Translate(),
                Player = x.ScorerOrNull.Translate(x.ScorerJersey, PlayerEnums.Position.Forward),
                OpponentPlayer = x.Opposite.GoalKeeperOrNull.Translate(x.Opposite.GoalKeeperJersey, PlayerEnums.Position.GK)

            };

            return (ActionGoal)res.SetData(x);
        }

       
        public static ActionSBP Translate(this Domain.ActionSBPFor x)
        {
            var res = new ActionSBP {
                Player = x.ShooterOrNull.Translate(x.ShooterJersey, PlayerEnums.Position.Forward),
                OpponentPlayer = x.Opposite.PlayerOrNull.Translate(x.Opposite.PlayerJersey, PlayerEnums.Position.Forward)
            };

            return (ActionSBP)res.SetData(x);
        }
        public static ActionSBLA Translate(this Domain.ActionSBLAFor x)
        {
            var res = new ActionSBLA
            {
                Player = x.PlayerOrNull.Translate(x.PlayerJersey, PlayerEnums.Position.Forward)
            };

            return (ActionSBLA)res.SetData(x);
        }
        public static ActionSPG Translate(this Domain.ActionSPGFor x)
        {
            var res = new ActionSPG {
                Player = x.ShooterOrNull.Translate(x.ShooterJersey, PlayerEnums.Position.Forward) ,
            };

            return (ActionSPG) res.SetData(x);
        }
        public static ActionSSG Translate(this Domain.ActionSSGFor x)
        {
            var res = new ActionSSG {
                Player = x.ShooterOrNull.Translate(x.ShooterJersey, PlayerEnums.Position.Forward),
                OpponentPlayer = x.Opposite.GoalKeeperOrNull.Translate(x.Opposite.GoalKeeperJersey, PlayerEnums.Position.GK)
            };

            return (ActionSSG)res.SetData(x);
        }
        public static ActionTodo Translate(this Domain.ActionTodoFor x)
        {
            var res = new ActionTodo {
                Player = x.PlayerOrNull.Translate(x.PlayerJersey, PlayerEnums.Position.Forward),
                OpponentPlayer = x.Opposite.PlayerOrNull.Translate(x.Opposite.PlayerJersey, PlayerEnums.Position.Forward)
            };

            return (ActionTodo)res.SetData(x);
        }
        public static ActionGiveaway Translate(this Domain.ActionGiveawayFor x)
        {
            var res = new ActionGiveaway
            {
                Player = x.PlayerOrNull.Translate(x.PlayerJersey, PlayerEnums.Position.Forward),
                
            };

            return (ActionGiveaway)res.SetData(x);
        }
        public static ActionTakeaway Translate(this Domain.ActionTakeawayFor x)
        {
            var res = new ActionTakeaway
            {
                Player = x.PlayerOrNull.Translate(x.PlayerJersey, PlayerEnums.Position.Forward)
            };

            return (ActionTakeaway)res.SetData(x);
        }



        /// <summary>
        /// Checks the runtime type in the order listed and returns the result of the first match.
        /// Null input, or a type not listed, gives null, so callers must handle a null result.
        /// </summary>
        public static ActionBase Translate(this Domain.ActionBase x)
        {
            if (x == null)
                return null;
            if (x is Domain.ActionBodyCheckFor)
                return (x as Domain.ActionBodyCheckFor).Translate();
            if (x is Domain.ActionBDCKAFor)
                return (x as Domain.ActionBDCKAFor).Translate();
            if (x is Domain.ActionGoalFor)
                return (x as Domain.ActionGoalFor).Translate();
            if (x is Domain.ActionSBPFor)
                return (x as Domain.ActionSBPFor).Translate();
            if (x is Domain.ActionSBLAFor)
                return (x as Domain.ActionSBLAFor).Translate();
            if (x is Domain.ActionSPGFor)
                return (x as Domain.ActionSPGFor).Translate();
            if (x is Domain.ActionSSGFor)
                return (x as Domain.ActionSSGFor).Translate();
            if (x is Domain.ActionTodoFor)
                return (x as Domain.ActionTodoFor).Translate();
            if (x is Domain.ActionGiveawayFor)
                return (x as Domain.ActionGiveawayFor).Translate();
            if (x is Domain.ActionTakeawayFor)
                return (x as Domain.ActionTakeawayFor).Translate();

            return null;
        }

        /// <summary>
        /// IsMyEvent is true only when the event's team id equals thisclientteamid; the other
        /// fields are copied as the display event supplies them.
        /// </summary>
        public static ActionDisplay Convert(this RENTELIO.Statistics.SingleGame.Shots.Display.DisplayEvent x, int thisclientteamid)
        {
            return new ActionDisplay
            {
                ActionType = x.ActionType,
                CreatedAt = x.CreatedAtDisplay,
                EventDisplay = x.EventDisplay,
                GameTime = x.GameTimeDisplay,
                Id = x.EventId,
                IsValid = x.IsValid,
                ErrorInfo = x.ErrorInfo,
                MainSort = x.MainSort,
                Period = x.PeriodNumber,
                PlayerJersey = x.JerseyDisplay,
                TimeInPeriod = x.TimeInPeriod,
                
                TeamId = x.Team.Id,
                Team = x.TeamNameLong,
                IsMyEvent = x.Team.Id == thisclientteamid,
                IsPossible = x.IsPossible
            };
        }

        /// <summary>
        /// Returns null when there is no id, so a type given without an id is dropped. LINQ to XML
        /// ignores null content in Add, so the caller can add the result without checking it. With
        /// id 5 and type 2 it yields a CausingSituation element with Id=5 and Type=2.
        /// </summary>
        static XElement getCausingSituationXml(int? id, int? type)
        {
            if (id.HasValue)
            {
                var res = new XElement("CausingSituation");
                if (id.HasValue)
                    res.Add(new XAttribute("Id", id.Value));
                if (type.HasValue)
                    res.Add(new XAttribute("Type", type.Value));
                return res;
            }
            return null;
        }


        /// <summary>
        /// Returns null for a missing position, which Add then ignores. Otherwise X and Y pass
        /// through Domain.Position.ConvertX and ConvertY and are written as attributes of an
        /// element named attribname.
        /// </summary>
        internal static XElement ToXml(this XYPosition pos, string attribname)
        {
            if (pos == null) return null;

            var x = Domain.Position.ConvertX(pos.XPos);
            var y = Domain.Position.ConvertY(pos.YPos);
            return new XElement(attribname, new XAttribute("X", x), new XAttribute("Y", y));
        }

        internal static void SetData(this XElement e, ActionBodyCheck action)
        {
        }

        /// <summary>
        /// Adds goal details as child elements in a fixed order: pass position, causing situation,
        /// shot type (only when an id is set), puck position, then the goalkeeper position, whose
        /// ToXml takes the opponent player. A missing pass position, puck position or causing
        /// situation adds nothing.
        /// </summary>
        internal static void SetData(this XElement e, ActionGoal action)
        {
            e.Add(action.PassPosition.ToXml("PassPosition"));
            e.Add(getCausingSituationXml(action.ShotInfo.CausingSituationId, action.ShotInfo.CausingSituationTypeId));
            if (action.ShotInfo.GoalShotTypeId.HasValue)
                e.Add(new XElement("GoalShotType", new XAttribute("Id", action.ShotInfo.GoalShotTypeId.Value)));

            e.Add(action.PuckGoalPosition.ToXml("PuckGoalPosition"));
            e.Add(action.GoalKeeperPosition.ToXml(action.OpponentPlayer));
        }

        internal static void SetData(this XElement e, ActionSBP action)
        {

        }

        internal static void SetData(this XElement e, ActionSPG action)
        {

        }

        internal static void SetData(this XElement e, ActionSSG action)
        {

        }
        internal static void SetData(this XElement e, ActionTodo action)
        {

        }

        internal static void SetData(this XElement e, ActionTakeaway action)
        {
            // IsPossible is written as "1" only when true; when false, nothing is written.
            if (action.IsPossible)
            {
                e.Add(new XAttribute("IsPossible", "1"));
            }
        }
        internal static void SetData(this XElement e, ActionGiveaway action)
        {
            if (action.IsPossible)
            {
                e.Add(new XAttribute("IsPossible", "1"));
            }
        }

        /// <summary>
        /// Builds one Action element with CreatedAt as whole seconds since midnight. Code,
        /// GameSituation, OpponentGoals, the jersey numbers, Time and Position are added only when
        /// present. ShotInfo is read without a null check, so the action must carry one, as SetData
        /// always assigns. The closing chain adds type-specific content; ActionBDCKA and ActionSBLA
        /// match none of its branches and get only the common attributes.
        /// </summary>
        public static XElement ToXml(this ActionBase action)
        {
            var res = new XElement("Action", new XAttribute("CreatedAt", (int)action.CreatedAt.TimeOfDay.TotalSeconds));

            if (action.ActionType != null)
                res.Add(new XAttribute("Code", action.ActionType.Code));

            if (action.ShotInfo.GameSituation.HasValue)
                res.Add(new XAttribute("GameSituation", action.ShotInfo.GameSituation));
            if (action.ShotInfo.OpponentGoals.HasValue)
                res.Add(new XAttribute("OpponentGoals", action.ShotInfo.OpponentGoals));

            if (action.Player != null)
                res.Add(new XAttribute("PlayerJersey", action.Player.JerseyNumber));
            if (action.OpponentPlayer != null)
                res.Add(new XAttribute("OpponentJersey", action.OpponentPlayer.JerseyNumber));

            if (action.ShotInfo.GameTimeInSeconds.HasValue)
                res.Add(new XAttribute("Time", action.ShotInfo.GameTimeInSeconds.Value));

            if (action.Position != null)
                res.Add(action.Position.ToXml("Position"));
            
            if (action is ActionBodyCheck)
                res.SetData(action as ActionBodyCheck);
            else if (action is ActionGoal)
                res.SetData(action as ActionGoal);
            else if (action is ActionSBP)
                res.SetData(action as ActionSBP);
            else if (action is ActionSPG)
                res.SetData(action as ActionSPG);
            else if (action is ActionSSG)
                res.SetData(action as ActionSSG);
            else if (action is ActionTodo)
                res.SetData(action as ActionTodo);
            else if (action is ActionTakeaway)
                res.SetData(action as ActionTakeaway);
            else if (action is ActionGiveaway)
                res.SetData(action as ActionGiveaway);

            return res;
        }

    }
}
