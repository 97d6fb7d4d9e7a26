/*
 * Base data for a player tied to a team type T, XML parsing of its shared attributes, and the
 * record of a published game report. ParseBase fills a player from attributes and applies defaults
 * for optional ones. ReportPublishedInfo.Parse reads a Report child and replaces the game's entry
 * of the same type, so the set in GameBase holds the latest publish time per report type. Equality
 * of players and of reports rests on a single field each.
 */
using System;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.Common.Domain
{
    public abstract class PlayerBase<T> : IEquatable<PlayerBase<T>> where T : TeamBase
    {
        public int Id { get; internal set; }
        /// <summary>
        /// Set only by the constructor, so a player stays with the team it was created for.
        /// </summary>
        public T Team { get; private set; }

        public DateTime Birthdate { get; internal set; }

        public string Birthnumber { get; internal set; }

        public int Jerseynumber { get; internal set; }

        public string Lastname { get; set; }

        public string Firstname { get; internal set; }

        public string PreferredName { get; internal set; }

        public PlayerEnums.Position Position { get; internal set; }

        public PlayerEnums.Handed Handed { get; internal set; }

        public PlayerEnums.Line Line { get; internal set; }

        public PlayerBase(T team)
        {
            this.Team = team;
        }

        /// <summary>
        /// Only the jersey number is compared, so players of different teams with the same number
        /// are equal.
        /// </summary>
        public bool Equals(PlayerBase<T> other)
        {
            return this.Jerseynumber.Equals(other.Jerseynumber);
        }
        public override int GetHashCode()
        {
            return this.Jerseynumber.GetHashCode();
        }
    }

    internal static class PlayerExtensions
    {
        /// <summary>
        /// TTeam appears only in a constraint, so C# cannot infer it and callers must give both
        /// type arguments.
        /// </summary>
        public static T ParseBase<T, TTeam>(this T player, XElement node) where T : PlayerBase<TTeam> where TTeam : TeamBase
        {
            player.Id = node.ReadAInt("Id");

            player.Birthdate = node.ReadADate("Birthdate");

            player.Birthnumber = node.ReadAStringNull("Birthnumber");

            player.Jerseynumber = node.ReadAInt("JerseyNumber");

            player.Lastname = node.ReadAString("Lastname");

            player.Firstname = node.ReadAString("Firstname");

            // A missing PreferredName stays null; a present one is trimmed.
            player.PreferredName = node.ReadAStringNull("PreferredName")?.Trim();

            player.Position = node.ReadAEnum<PlayerEnums.Position>("Position");

            // A missing Handed attribute becomes PlayerEnums.Handed.None; Position and Line use
            // the non-null readers.
            player.Handed = node.ReadAEnumNull<PlayerEnums.Handed>("Handed") ?? PlayerEnums.Handed.None;

            player.Line = node.ReadAEnum<PlayerEnums.Line>("Line");


            return player;
        }
    }

    public class ReportPublishedInfo : IEquatable<ReportPublishedInfo>
    {
        public int TypeId { get; internal set; }
        public DateTime PublishedAt { get; internal set; }

        public override int GetHashCode()
        {
            return this.TypeId.GetHashCode();
        }

        /// <summary>
        /// Equality by TypeId matches GetHashCode, which lets the HashSet in GameBase treat reports
        /// of one type as duplicates.
        /// </summary>
        public bool Equals(ReportPublishedInfo other)
        {
            return other.TypeId.Equals(this.TypeId);
        }

        public static void Parse(XElement element, GameBase game)
        {
            var n = element.Element("Report");
            var typeid = n.ReadAIntNull("TypeId");
            var publishedtime = n.ReadADateTimeNull("PublishedAt");

            // If either attribute is missing, the existing entries stay as they are.
            if (!typeid.HasValue || !publishedtime.HasValue)
            {
                return;
            }

            // Removal comes first because HashSet.Add would refuse a new entry with the same
            // TypeId and keep the old PublishedAt.
            game.ReportsPublishedList.RemoveWhere(x => x.TypeId == typeid.Value);
            game.ReportsPublishedList.Add(new ReportPublishedInfo
            {
                PublishedAt = publishedtime.Value,
                TypeId = typeid.Value
            });
        }
    }
}
