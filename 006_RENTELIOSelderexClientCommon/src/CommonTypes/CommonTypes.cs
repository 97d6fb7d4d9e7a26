/*
 * Defines client-side view types for periods, players, tags, situations and game setup, plus
 * extension methods that copy domain objects from the Setup, Game, Shots, ToI and FaceOff
 * statistics namespaces into them. Each Translate overload reads one source object and fills a new
 * client object through internal setters, so only this assembly can fill those values. The period
 * overloads all route through SetData, which sets type, number and length in one place. Player
 * data takes two paths: PlayerDTO for lineup editing, whose comparison helpers detect lineup and
 * tag changes, and SelectedPlayer for the in-game views. Several extensions turn client objects
 * back into XML elements for period and player edit or delete messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Selderex.Types.Utility;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup.Periods;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using static RENTELIO.Base.Enums.GameEnums;
using static RENTELIO.Base.Enums.PlayerEnums;
using static RENTELIO.Types.Enums.ConnectionEnums;

namespace RENTELIO.Selderex.Client.Common.CommonTypes
{
    public static class CausingSituationTypeExtension
    {
        /// <summary>
        /// Plain field-by-field copy; type must not be null because its members are read without a
        /// check.
        /// </summary>
        public static CausingSituationType Translate(this Statistics.SingleGame.Common.Domain.Setup.SituationType type)
        {
            return new CausingSituationType
            {
                Id = type.Id,
                Sort = type.Sort,
                Name = type.Name,
                Description = type.Description
            };
        }
    }

    /// <summary>
    /// Groups a situation with its list of CausingSituationType entries; all setters are internal,
    /// so only this assembly can fill them.
    /// </summary>
    public class CausingSituation
    {
        public int Id { get; internal set; }

        public int Sort { get; internal set; }

        public string Name { get; internal set; }

        public List<CausingSituationType> Types { get; internal set; }
    }

    public class CausingSituationType
    {
        public int Id { get; internal set; }

        public int Sort { get; internal set; }

        public string Name { get; internal set; }

        public string Description { get; internal set; }
    }


    public class Tournament
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public string Organizer { get; internal set; }
    }

    public class Group
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public int Number { get; internal set; }
    }

    public class Venue
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public int Number { get; internal set; }
    }

    /// <summary>
    /// Holds only the two flags Use and IsMandatory; nothing else here reads or writes them.
    /// </summary>
    public class GoalShotTypeSetup
    {
        public bool Use { get; internal set; }
        public bool IsMandatory { get; internal set; }
    }

    public static class GoalShotTypeExtension
    {
        /// <summary>
        /// Copies the setup type and renames UsePass to HasPass; type must not be null.
        /// </summary>
        public static GoalShotType Translate(this Statistics.SingleGame.Common.Domain.Setup.GoalShotType type)
        {
            return new GoalShotType
            {
                Id = type.Id,
                Sort = type.Sort,
                Name = type.Name,
                HasPass = type.UsePass
            };
        }
    }

    public class GoalShotType
    {
        public int Id { get; internal set; }

        public int Sort { get; internal set; }

        public string Name { get; internal set; }

        public bool HasPass { get; internal set; }
    }

    public static class PeriodExtension
    {
        /// <summary>
        /// Builds a Period element for an edit message; enum values are written as member names,
        /// and Guest is derived from hometeamSide through TeamEnums.OtherSide, so the caller passes
        /// only one side.
        /// </summary>
        public static XElement ToEditXml(this Period p, TeamEnums.Side hometeamSide, TeamEnums.SideOrigin origin)
        {
            return new XElement("Period",
                new XAttribute("Origin", origin.ToString()),
                new XAttribute("Number", p.Number),
                new XAttribute("PeriodType", p.Type.ToString()),
                new XAttribute("Home", hometeamSide.ToString()),
                new XAttribute("Guest", TeamEnums.OtherSide(hometeamSide)));
        }

        /// <summary>
        /// A delete message needs only the period number to identify the period.
        /// </summary>
        public static XElement ToDeleteXml(this Period p)
        {
            return new XElement("Period",
                new XAttribute("Number", p.Number));
        }

        /// <summary>
        /// Regular.Count becomes Periods and Regular.Length becomes PeriodLength; OT and GWS go
        /// through the two overloads below, so both must be non-null.
        /// </summary>
        public static GamePeriodType Translate(this Periods period)
        {
            return new GamePeriodType
            {
                Periods = period.Regular.Count,
                PeriodLength = period.Regular.Length,
                OT = period.OT.Translate(),
                GWS = period.GWS.Translate()
            };
        }

        public static Overtime Translate(this OT period)
        {
            return new Overtime
            {
                Allow = period.Allow,
                Count = period.Count,
                Length = period.Length,
                Name = period.Name,
                SwapSides = period.SwapSides,
                Unlimited = period.Unlimited
            };
        }

        /// <summary>
        /// The parameter type is fully qualified because inside this namespace the bare name GWS
        /// refers to the client class declared below.
        /// </summary>
        public static GWS Translate(this Statistics.SingleGame.Common.Domain.Setup.Periods.GWS period)
        {
            return new GWS
            {
                Allow = period.Allow,
                Count = period.Count,
                Name = period.Name
            };
        }

        /// <summary>
        /// Generic so that it returns the caller's own type after an object initializer and can be
        /// chained; length is a separate argument because each source keeps its length in a
        /// different place.
        /// </summary>
        public static T SetData<T>(this T res, PeriodBase x, int length) where T : Period
        {
            res.ActualLength = length;
            res.Type = x.Type;
            res.Number = x.Number;
            return res;
        }

        /// <summary>
        /// Only this overload fills StartTime, EndTime and Status; the other overloads leave the
        /// times null and Status at the default value of PeriodStatus.
        /// </summary>
        public static Period Translate(this Statistics.SingleGame.Game.Domain.Period x)
        {
            return new Period
            {
                EndTime = x.Endtime,
                StartTime = x.Starttime,
                Status = x.Status
            }.SetData(x, x.ActualLength);
        }

        /// <summary>
        /// Shots periods carry no usable length here, so the caller supplies it.
        /// </summary>
        public static Period Translate(this Statistics.SingleGame.Shots.Domain.Period period, int length)
        {
            return new Period().SetData(period, length);
        }

        /// <summary>
        /// ToI periods use their DefaultLength as the ActualLength.
        /// </summary>
        public static Period Translate(this Statistics.SingleGame.ToI.Domain.Period x)
        {
            return new Period().SetData(x, x.DefaultLength);
        }

        /// <summary>
        /// As with Shots, the length comes from the caller.
        /// </summary>
        public static Period Translate(this Statistics.SingleGame.FaceOff.Domain.Period x, int length)
        {
            return new Period().SetData(x, length);
        }
    }

    public class PeriodLookup
    {
        public PeriodType Type { get; internal set; }

        public int ActualLength { get; internal set; }

        public int Number { get; internal set; }

        /// <summary>
        /// Checks only Number, so a non-Regular period numbered 1 also counts as the first period.
        /// </summary>
        public bool IsFirstPeriod => Number == 1;

        public PeriodStatus Status { get; internal set; }

        /// <summary>
        /// For example, Number 2 of type Regular gives "2", while Number 1 of any other type gives
        /// "1 (Name)", where Name is the enum member name.
        /// </summary>
        public string DisplayNameShort
        {
            get
            {
                if (Type == PeriodType.Regular)
                    return $"{Number}";
                return $"{Number} ({Type})";
            }
        }
        public string DisplayName => $"Period {DisplayNameShort}";

        /// <summary>
        /// Relies on the numeric order of PeriodStatus: any member whose value is at least that of
        /// InProgress counts as started, so reordering the enum changes this result.
        /// </summary>
        public bool IsStarted => ((int)Status) >= ((int)PeriodStatus.InProgress);

        public bool IsInProgress => Status == PeriodStatus.InProgress;

        public bool IsEnded => Status == PeriodStatus.Ended;

        public string DisplayStatus => Status.ToEnumDescription();
    }

    /// <summary>
    /// StartTime and EndTime stay null unless the period came from the Game domain overload.
    /// </summary>
    public class Period : PeriodLookup
    {
        public TimeSpan? StartTime { get; internal set; }
        public TimeSpan? EndTime { get; internal set; }
    }

    public class Overtime
    {
        public bool Allow { get; internal set; }
        public int Count { get; internal set; }
        public int Length { get; internal set; }
        public string Name { get; internal set; }
        public bool SwapSides { get; internal set; }
        public bool Unlimited { get; internal set; }
    }

    public class GWS
    {
        public bool Allow { get; internal set; }
        public int Count { get; internal set; }
        public string Name { get; internal set; }
    }

    public class GamePeriodType
    {
        public int Periods { get; internal set; }
        public int PeriodLength { get; internal set; }
        public Overtime OT { get; internal set; }
        public GWS GWS { get; internal set; }

        /// <summary>
        /// For example, Periods 0, OT null or with Count 0, and GWS.Allow true gives true, while
        /// Periods 3 gives false. OT.Allow is not checked, only OT.Count.
        /// </summary>
        public bool IsGWSOnly => Periods == 0 && (OT == null || OT.Count == 0) && GWS != null && GWS.Allow;
    }

    public static class PlayerExtensions
    {
        /// <summary>
        /// Null or empty text and text that Enum.TryParse rejects both give null rather than an
        /// exception; TryParse also accepts numeric text, so a string of digits can produce a
        /// Position.
        /// </summary>
        public static Position TranslatePosition(this string x)
        {
            if (x.IsNullOrEmpty())   //doesn't have value
                return null;

            if (Enum.TryParse(x, out PlayerEnums.Position pos))
                return pos.Translate();
            return null;
        }

        /// <summary>
        /// Code and Name both hold the enum member name, so they are always equal for positions
        /// built here.
        /// </summary>
        public static Position Translate(this PlayerEnums.Position pos)
        {
            return new Position
            {
                Enum = pos,
                Code = pos.ToString(),
                Name = pos.ToString()
            };
        }

        /// <summary>
        /// Lets callers pass a nullable position directly and get null back when it has no value.
        /// </summary>
        public static Position Translate(this PlayerEnums.Position? pos)
        {
            if (!pos.HasValue)  //doesn't have value
                return null;

            return pos.Value.Translate();
        }

        /// <summary>
        /// Returns null for a null player. PlayerTag is created only when TagId has a value and
        /// carries only TagId, so its Id stays 0. Because Tag.Equals compares Id only, two such
        /// tags compare equal whatever their TagId. LineSort is left unset.
        /// </summary>
        public static PlayerDTO TranslatePlayer(this Statistics.SingleGame.Game.Domain.Player x)
        {
            if (x == null)
                return null;
            return new PlayerDTO
            {
                Birthdate = x.Birthdate,
                Birthnumber = x.Birthnumber,
                Captain = x.Captain,
                CurrentClubname = x.CurrentClubName,
                DefaultPosition = x.DefaultPosition.Translate(),
                ExemptionPlayer = x.ExemptionPlayer,
                Firstname = x.Firstname,
                PreferredName = x.PreferredName,
                Handed = x.Handed,
                Height = x.Height,
                Id = x.Id,
                JerseyNumber = x.Jerseynumber,
                Lastname = x.Lastname,
                Line = x.Line,
                PositionInGame = x.Position.Translate(),
                Starting = x.Starting,
                Weight = x.Weight,
                YouthClubname = x.YouthClubName,
                PlayerTag = x.TagId.HasValue() ? new Tag() { TagId = x.TagId } : null,
                Suspended = x.IsSuspended,
                AccumulatedPenalties = x.AccumulatedPenalties
            };
        }

        /// <summary>
        /// Builds an unassigned roster entry: Line, PositionInGame, Captain and LineSort are null
        /// and Starting is false, so IsAssigned is false. PlayerTag and AccumulatedPenalties are
        /// not set.
        /// </summary>
        public static PlayerDTO Translate(this AvailablePlayer plr, ref int maxJersey)
        {
            PlayerDTO acurPlr = new PlayerDTO();

            acurPlr.Birthdate = plr.Birthdate;
            acurPlr.Birthnumber = plr.Birthnumber;
            acurPlr.Captain = null;
            acurPlr.CurrentClubname = plr.CurrentClub;
            acurPlr.DefaultPosition = TranslatePosition(plr.Position);
            acurPlr.ExemptionPlayer = plr.ExemptionPlayer;
            acurPlr.Firstname = plr.Firstname;
            acurPlr.PreferredName = plr.PreferredName;
            // Falls back to Handed.L when the source gives no handedness.
            acurPlr.Handed = plr.Handed.HasValue() ? plr.Handed.ToEnum<Handed>() : Handed.L;
            acurPlr.Height = plr.Height;
            acurPlr.Id = plr.Id;
            // A missing jersey takes the next number from the caller's counter, which is
            // pre-incremented through ref. For example, with maxJersey 30, two players without
            // numbers get 31 and 32 and the counter ends at 32; a player with jersey 7 leaves it
            // untouched.
            acurPlr.JerseyNumber = plr.Jerseynumber ?? ++maxJersey;
            acurPlr.Lastname = plr.Lastname;
            acurPlr.Line = null;
            acurPlr.PositionInGame = null;
            acurPlr.LineSort = null;
            acurPlr.Starting = false;
            acurPlr.Weight = plr.Weight;
            acurPlr.YouthClubname = plr.YouthClubName;
            acurPlr.Suspended = plr.Suspended;

            return acurPlr;
        }

        /// <summary>
        /// TagShortCode becomes ShortId; the other three fields keep their names.
        /// </summary>
        public static Tag Translate(this ClubTag tag)
        {
            return new Tag
            {
                Id = tag.Id,
                ShortId = tag.TagShortCode,
                TagId = tag.TagId,
                ClubId = tag.ClubId
            };
        }

        /// <summary>
        /// Returns a new instance with the same four values, so later changes to the copy do not
        /// touch the original.
        /// </summary>
        public static Tag Copy(this Tag tag)
        {
            return new Tag
            {
                Id = tag.Id,
                ShortId = tag.ShortId,
                TagId = tag.TagId,
                ClubId = tag.ClubId
            };
        }
    }

    /// <summary>
    /// Only Equals(Tag) compares by Id; the == operator still compares references, so identical
    /// tags from different Translate calls are not == to each other.
    /// </summary>
    public class Tag : IEquatable<Tag>
    {
        public int Id { get; set; }
        public string ShortId { get; set; }
        public string TagId { get; set; }
        public int ClubId { get; set; }

        /// <summary>
        /// Returns false when other is null, so a tag never equals null; only Id is compared, ShortId,
        /// TagId and ClubId are ignored.
        /// </summary>
        public bool Equals(Tag other)
        {
            if (other == null)
                return false;
            return Id == other.Id;
        }
    }

    /// <summary>
    /// Its properties are plain auto-properties and raise no change notifications.
    /// </summary>
    public class Position : NotificationObject
    {
        public PlayerEnums.Position Enum { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class PlayerDTO : NotificationObject
    {
        private int _JerseyNumber;
        private Tag _PlayerTag;
        private bool _Suspended;

        public int Id { get; internal set; }

        public DateTime Birthdate { get; internal set; }
        public string Birthnumber { get; internal set; }
        public string Firstname { get; internal set; }

        public string PreferredName { get; internal set; }

        public string Lastname { get; internal set; }

        /// <summary>
        /// The setter raises PropertyChanged only when the number actually changes.
        /// </summary>
        public int JerseyNumber
        {
            get { return _JerseyNumber; }
            internal set
            {
                if (_JerseyNumber == value)
                    return;
                _JerseyNumber = value;
                RaisePropertyChanged(() => JerseyNumber);
            }
        }

        public Tag PlayerTag
        {
            get { return _PlayerTag; }
            // Raises PropertyChanged on every set, even when the same tag is assigned again.
            set
            {
                _PlayerTag = value;
                RaisePropertyChanged(() => PlayerTag);
            }
        }

        /// <summary>
        /// Valid numbers are 1 through 99, so 0 and 100 both fail; numbers handed out by the
        /// ++maxJersey fallback can pass 99.
        /// </summary>
        public bool ValidJerseyNumber => JerseyNumber > 0 && JerseyNumber < 100;
        public Handed Handed { get; internal set; }
        public int? Height { get; internal set; }
        public int? Weight { get; internal set; }
        public bool ExemptionPlayer { get; internal set; }
        public string YouthClubname { get; internal set; }
        public string CurrentClubname { get; internal set; }

        public bool Suspended
        {
            get { return _Suspended; }
            // Also raises DisplayNameFull, because that string includes the suspension marker.
            set
            {
                _Suspended = value;
                RaisePropertyChanged(() => Suspended);
                RaisePropertyChanged(() => DisplayNameFull);
            }
        }
        public Position DefaultPosition
        {
            get;
            internal set;
        }
        public int? LineSort { get; internal set; }
        public CaptainType? Captain { get; internal set; }
        public Line? Line { get; internal set; }
        public bool Starting { get; internal set; }

        public Position PositionInGame
        {
            get { return _PositionInGame; }
            // Compares Position references, so assigning a new Position with the same Enum still
            // raises PropertyChanged.
            internal set
            {
                if (_PositionInGame == value)
                    return;

                _PositionInGame = value;
                RaisePropertyChanged(() => PositionInGame);
            }
        }
        private Position _PositionInGame;

        public string InfoDisplay { get; set; }
        public string BirthdateDisplay => $"{Birthdate.ToRENTELIODateFormat()}";
        public string DisplayName => $"{Lastname}, {Firstname}";
        /// <summary>
        /// Substring(0, 1) needs a non-empty Firstname: an empty string throws
        /// ArgumentOutOfRangeException and null throws NullReferenceException.
        /// </summary>
        public string DisplayNameShort => $"{Lastname}, {Firstname.Substring(0, 1)}";
        /// <summary>
        /// For example, Lastname L, Firstname F, PreferredName P and Suspended true gives "L, P (F)
        /// *Suspended". ExemptionPlayer takes precedence, so a suspended exemption player shows
        /// only " *D".
        /// </summary>
        public string DisplayNameFull => $"{Lastname}, {(PreferredName.HasValue() ? (PreferredName + " (" + Firstname + ")") : Firstname)}{(ExemptionPlayer ? " *D" : (Suspended ? " *Suspended" : ""))}";
        public bool IsAssigned => Line.HasValue && PositionInGame != null;
        /// <summary>
        /// Checks only LineSort and ignores Line and PositionInGame.
        /// </summary>
        public bool IsAssignedOnExtraLine => LineSort.HasValue;

        /// <summary>
        /// Only fields already set on this player are compared; a null Line, PositionInGame or
        /// LineSort never counts as a difference. For example, a player with no line but position X
        /// returns false for any line as long as pos equals X.
        /// </summary>
        public bool IsAssignedOnDifferent(Line line, PlayerEnums.Position? pos, int? lineSort)
        {
            if (Line != null && Line != line) return true;
            if (PositionInGame != null && PositionInGame.Enum != pos) return true;
            if (LineSort != null && LineSort != lineSort) return true;
            return false;
        }

        /// <summary>
        /// GK and EG both count here, while IsAssignedGKNotEG accepts only GK.
        /// </summary>
        public bool IsAssignedGK => PositionInGame != null && (PositionInGame.Enum == PlayerEnums.Position.GK || PositionInGame.Enum == PlayerEnums.Position.EG);
        public bool IsAssignedGKNotEG => PositionInGame != null && (PositionInGame.Enum == PlayerEnums.Position.GK);
        /// <summary>
        /// Not the exact opposite of IsAssignedGK: with no PositionInGame, both are false.
        /// </summary>
        public bool IsAssignedPlayer => PositionInGame != null && (PositionInGame.Enum != PlayerEnums.Position.GK && PositionInGame.Enum != PlayerEnums.Position.EG);
        public Dictionary<int, int> AccumulatedPenalties { get; internal set; }
        /// <summary>
        /// Sums the dictionary values, not the keys; for example {1: 2, 5: 1} gives 3. A null
        /// dictionary gives null and an empty one gives 0.
        /// </summary>
        public int? AccumulatedPenaltiesCount => AccumulatedPenalties == null ? (int?)null : AccumulatedPenalties.Values.Sum(x => x);

        /// <summary>
        /// Compares the lineup fields only; positions are compared by Code, and LineSort is not
        /// compared. plr must not be null.
        /// </summary>
        public bool IsDifferent(PlayerDTO plr)
        {
            if (plr.PositionInGame != null && PositionInGame != null && plr.PositionInGame.Code != this.PositionInGame.Code)
                return true;
            if (plr.PositionInGame == null && PositionInGame != null)
                return true;
            if (plr.PositionInGame != null && PositionInGame == null)
                return true;
            if (plr.Line != Line)
                return true;
            if (plr.Captain != Captain)
                return true;
            if (plr.Starting != Starting)
                return true;

            return false;
        }

        /// <summary>
        /// Returns the negation of Tag.Equals, so it is true when the tags differ by Id and also
        /// when only one of the two players has a tag.
        /// </summary>
        public bool HasDifferentTag(PlayerDTO plr)
        {
            if (PlayerTag != null)
                return !PlayerTag.Equals(plr.PlayerTag);

            // Here PlayerTag is null and Tag.Equals(null) returns false, so this reduces to
            // whether the other player has a tag.
            return plr.PlayerTag != null && !plr.PlayerTag.Equals(PlayerTag);
        }

        /// <summary>
        /// Copies the lineup fields from another player and shares its Position instance by
        /// reference. The Line, Captain, Starting and LineSort setters raise nothing, so IsAssigned
        /// and IsAssignedGK are raised explicitly; PositionInGame raises its own notification.
        /// </summary>
        public void CopyAttributes(PlayerDTO from)
        {
            if (from == null)
                return;

            Starting = from.Starting;
            Line = from.Line;
            PositionInGame = from.PositionInGame;
            Captain = from.Captain;
            LineSort = from.LineSort;

            RaisePropertyChanged(() => IsAssigned);
            RaisePropertyChanged(() => IsAssignedGK);
        }
    }

    public static class SelectedPlayerExtensions
    {
        /// <summary>
        /// A shots delete message identifies the player by jersey number only.
        /// </summary>
        public static XElement ToShotsDeleteXml(this SelectedPlayer x)
        {
            return new XElement("Delete",
                new XAttribute("JerseyNumber", x.JerseyNumber));
        }

        /// <summary>
        /// The optional arguments override jersey, line and position; enums are written as ints.
        /// Without linenumber, x.Line must have a value or Line.Value throws
        /// InvalidOperationException.
        /// </summary>
        public static XElement ToShotsEditXml(this SelectedPlayer x,
            int? jerseyno = null, int? linenumber = null, PlayerEnums.Position? pos = null)
        {
            var t = new XElement("Edit",
                new XAttribute("Id", x.Id),
                new XAttribute("Birthdate", x.Birthdate.ToRENTELIODateFormat()),
                new XAttribute("JerseyNumber", jerseyno.HasValue ? jerseyno.Value : x.JerseyNumber),
                new XAttribute("Lastname", x.Lastname),
                new XAttribute("Firstname", x.Firstname),
                new XAttribute("Position", pos.HasValue ? (int)pos.Value : (int)x.PositionInGame),
                new XAttribute("Handed", (int)x.Handed),
                new XAttribute("Line", linenumber.HasValue ? linenumber.Value : (int)x.Line.Value));

            // Birthnumber is added only when present, because an XAttribute cannot hold a null
            // value.
            if (x.Birthnumber != null)
                t.Add(new XAttribute("Birthnumber", x.Birthnumber));
            return t;
        }

        /// <summary>
        /// When x is null, a jersey number still yields a placeholder player through
        /// ConstructJerseyOnly, with pos defaulting to Forward; without a jersey it gives null.
        /// jerseyno and pos are ignored when x is non-null.
        /// </summary>
        public static SelectedPlayer Translate(this Statistics.SingleGame.Shots.Domain.Player x,
            int? jerseyno = null, PlayerEnums.Position pos = PlayerEnums.Position.Forward)

        {
            if (x == null)
            {
                if (jerseyno.HasValue)
                    return SelectedPlayer.ConstructJerseyOnly(jerseyno.Value, pos);
                else
                    return null;
            }

            return new SelectedPlayer
            {
                Id = x.Id,
                Birthdate = x.Birthdate,
                Birthnumber = x.Birthnumber,
                Firstname = x.Firstname,
                Lastname = x.Lastname,
                JerseyNumber = x.Jerseynumber,
                Handed = x.Handed,
                Line = x.Line,
                PositionInGame = x.Position,
            };
        }

        /// <summary>
        /// x.Position must have a value, or Position.Value throws InvalidOperationException.
        /// </summary>
        public static SelectedPlayer TranslateSelectedPlayer(this Statistics.SingleGame.Game.Domain.Player x)
        {
            if (x == null)
                return null;
            return new SelectedPlayer
            {
                Id = x.Id,
                Birthdate = x.Birthdate,
                Birthnumber = x.Birthnumber,
                Firstname = x.Firstname,
                Lastname = x.Lastname,
                JerseyNumber = x.Jerseynumber,
                Handed = x.Handed,
                Line = x.Line,
                PositionInGame = x.Position.Value
            };
        }

        public static SelectedPlayer Translate(this Statistics.SingleGame.FaceOff.Domain.Player x)
        {
            if (x == null)
                return null;
            return new SelectedPlayer
            {
                Id = x.Id,
                Birthdate = x.Birthdate,
                Birthnumber = x.Birthnumber,
                Firstname = x.Firstname,
                Lastname = x.Lastname,
                JerseyNumber = x.Jerseynumber,
                Handed = x.Handed,
                Line = x.Line,
                PositionInGame = x.Position,
            };
        }

        public static SelectedPlayer Translate(this Statistics.SingleGame.ToI.Domain.Player x)
        {
            if (x == null)
                return null;
            return new SelectedPlayer
            {
                Id = x.Id,
                Birthdate = x.Birthdate,
                Birthnumber = x.Birthnumber,
                Firstname = x.Firstname,
                Lastname = x.Lastname,
                JerseyNumber = x.Jerseynumber,
                Handed = x.Handed,
                Line = x.Line,
                PositionInGame = x.Position,
            };
        }

        /// <summary>
        /// HasGM is not copied, so it is false on the copy. The initializer overrides the
        /// constructor defaults for IsInPlay and IsOnIce, and the NameDisplay and JerseyDisplay
        /// assignments have no effect because those setters ignore their value.
        /// </summary>
        public static SelectedPlayer Copy(this SelectedPlayer p)
        {
            return new SelectedPlayer
            {
                Birthdate = p.Birthdate,
                Firstname = p.Firstname,
                Birthnumber = p.Birthnumber,
                Handed = p.Handed,
                Id = p.Id,
                IsEnabled = p.IsEnabled,
                IsInPlay = p.IsInPlay,
                IsOnIce = p.IsOnIce,
                JerseyDisplay = p.JerseyDisplay,
                JerseyNumber = p.JerseyNumber,
                Lastname = p.Lastname,
                Line = p.Line,
                NameDisplay = p.NameDisplay,
                PositionInGame = p.PositionInGame
            };
        }
    }

    public class SelectedPlayer : PropertyChangedImplementation
    {
        public string DisplayNameFull => $"{JerseyNumber}: {DisplayName}";

        public int Id
        {
            get;
            internal set;
        }
        public DateTime Birthdate
        {
            get;
            internal set;
        }
        public string Birthnumber
        {
            get;
            internal set;
        }
        public string Firstname
        {
            get;
            internal set;
        }
        public string Lastname
        {
            get;
            internal set;
        }
        public string DisplayName => $"{Lastname}, {Firstname}";
        public string NameDisplay
        {
            get
            {
                return DisplayName;
            }
            set { /* Nothing happens as property is read-only. */
            }
        }
        public int JerseyNumber
        {
            get;
            internal set;
        }
        public string JerseyDisplay
        {
            get
            {
                return JerseyNumber.ToString();
            }
            set { /* Nothing happens as property is read-only. */
            }
        }
        public Handed Handed
        {
            get;
            internal set;
        }
        public Line? Line
        {
            get;
            internal set;
        }
        public PlayerEnums.Position PositionInGame
        {
            get;
            internal set;
        }
        public bool HasGM
        {
            // HasGM, IsEnabled and IsInPlay raise PropertyChanged on every set, while IsOnIce
            // raises only on a real change.
            get => _HasGM;
            set
            {
                _HasGM = value;
                RaisePropertyChanged(() => HasGM);
            }
        }
        private bool _HasGM;

        public bool IsEnabled
        {
            get => _IsEnabled;
            internal set
            {
                _IsEnabled = value;
                RaisePropertyChanged(() => IsEnabled);
            }
        }
        private bool _IsEnabled;

        public bool IsInPlay
        {
            get => _IsInPlay;
            internal set
            {
                _IsInPlay = value;
                RaisePropertyChanged(() => IsInPlay);
            }
        }
        private bool _IsInPlay;

        public bool IsOnIce
        {
            get { return _IsOnIce; }
            set
            {
                if (_IsOnIce == value)
                    return;
                _IsOnIce = value;
                RaisePropertyChanged(() => IsOnIce);
            }
        }
        private bool _IsOnIce;

        /// <summary>
        /// PositionInGame is not nullable, so IsGK and IsPlayer are exact opposites.
        /// </summary>
        public bool IsGK => PositionInGame == PlayerEnums.Position.GK || PositionInGame == PlayerEnums.Position.EG;
        public bool IsPlayer => PositionInGame != PlayerEnums.Position.GK && PositionInGame != PlayerEnums.Position.EG;

        /// <summary>
        /// A new player starts in play and off the ice.
        /// </summary>
        public SelectedPlayer()
        {
            IsInPlay = true;
            IsOnIce = false;
        }

        /// <summary>
        /// Builds a nameless placeholder: Lastname "N/A" and an empty Firstname give a DisplayName
        /// of "N/A, ", and Id stays 0. GK gets Line.GK; any other position, including EG, gets the
        /// line argument or 1. For example, jersey 12, Forward and no line give line value 1.
        /// </summary>
        public static SelectedPlayer ConstructJerseyOnly(int jerseyno, PlayerEnums.Position pos, int? line = null)
        {
            return new SelectedPlayer
            {
                Firstname = "",
                Lastname = "N/A",
                JerseyNumber = jerseyno,
                Line = pos == PlayerEnums.Position.GK ? PlayerEnums.Line.GK : (Line?)(line ?? 1),
                PositionInGame = pos
            };
        }
    }

    /// <summary>
    /// The game connection status is fixed at construction by its private setter, while the shots
    /// status can be set by anyone. None of these properties raise change notifications.
    /// </summary>
    public class TeamStatisticsDisplay : NotificationObject
    {
        public TeamStatisticsDisplay(ConnectionStatus? gameconn)
        {
            ConnectionStatusGame = gameconn;
        }

        public ConnectionStatus? ConnectionStatusShots { get; set; }

        public ConnectionStatus? ConnectionStatusGame { get; private set; }

        public string TeamName { get; internal set; }

        public string SOGDisplay { get; internal set; }
        public string SavesDisplay { get; internal set; }
        public string PIMDisplay { get; internal set; }
    }
}
