/*
 * Maps a setup action type from the statistics domain onto the client's ActionType model.
 */
using System;
using RENTELIO.Base.Enums;
using Domain=RENTELIO.Statistics.SingleGame.Common.Domain;
using static RENTELIO.Base.Enums.GameEnums;

namespace RENTELIO.Selderex.Client.Shots.Types
{
    public static class ActionTypeExtension
    {
        /// <summary>
        /// Returns null for null input; otherwise it copies the fields and converts the numeric Id
        /// to a GameEnums.ActionType value through ToEnum.
        /// </summary>
        public static ActionType Translate(this Domain.Setup.ActionType action)
        {
            if (action == null)
                return null;
            var ae = action.Id.ToEnum<GameEnums.ActionType>();
            return new ActionType { Code = action.Code, Sign = action.Sign, Sort = action.Sort, Description = action.Description, Enum = ae, Name = action.Name, ShortKey = action.ShortKey };
        }
    }

    public class ActionType
    {
        public string Code { get; set; }
        /// <summary>
        /// Most setters are internal, so outside this assembly only Code and ShortKey can be
        /// changed after creation.
        /// </summary>
        public string Sign { get; internal set; }
        public string Name { get; internal set; }
        public string ShortKey { get; set; }
        public int Sort { get; internal set; }
        public string Description { get; internal set; }

        public GameEnums.ActionType Enum { get; internal set; }
    }
}
