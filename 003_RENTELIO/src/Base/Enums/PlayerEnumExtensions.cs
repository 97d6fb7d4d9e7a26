/*
 * Derives player categories from birthdates, ages, transfer types, request types and positions
 * through switch and comparison helpers. The licence helpers chain from a birthdate to an age,
 * then to a LicenseType, and optionally to its id via ToId. The TransferType and Position switches
 * list members explicitly and throw ArgumentOutOfRangeException for anything else, so a new enum
 * member must be added to every switch that receives it. The request-type helpers use plain
 * equality tests instead, so unlisted members fall to one side rather than throwing.
 */
using System;
using RENTELIO.Base.Extensions;
using static RENTELIO.Base.Enums.PlayerEnums;

namespace RENTELIO.Base.Enums
{
    public static class PlayerEnumExtensions
    {
        /// <summary>
        /// Both birthdate overloads measure age at fromDate when given, otherwise at the local
        /// DateTime.Today, so the result for the same birthdate can change from day to day.
        /// </summary>
        public static int GetPlayerLicenseTypId(this DateTime birthdate, DateTime? fromDate = null) =>
            GetPlayerLicenseTyp(birthdate, fromDate).ToId();

        public static LicenseType GetPlayerLicenseTyp(this DateTime birthdate, DateTime? fromDate = null)
            => GetPlayerLicenseType(birthdate.CalculateAge(fromDate ?? DateTime.Today));

        public static int GetPlayerLicenseTypeId(this int age) => GetPlayerLicenseType(age).ToId();

        /// <summary>
        /// Thresholds are inclusive: an age of 8 or less, including zero or negative, gives
        /// TKHLicense, 9 through 40 gives StandardLicense, and 41 or more gives RLicense. Example:
        /// 40 gives StandardLicense and 41 gives RLicense.
        /// </summary>
        public static LicenseType GetPlayerLicenseType(this int age) =>
            age <= 8
                ? LicenseType.TKHLicense
                : age <= 40
                ? LicenseType.StandardLicense
                : LicenseType.RLicense;

        /// <summary>
        /// Only International and ExistingITC return true; TryOut and SwedishReRegistration pass
        /// IsValidInternationalTransfer yet return false here.
        /// </summary>
        public static bool CanBeUnlimited(this TransferType type)
        {
            switch (type)
            {
                case TransferType.National:
                case TransferType.NHL:
                case TransferType.Gymnasie:
                case TransferType.LetterOfApproval:
                case TransferType.TryOut:
                case TransferType.ApplySwedishPlayer:
                case TransferType.OnlyITC:
                case TransferType.SwedishPlayersAbroad:
                case TransferType.ForeignPlayersAbroad:
                case TransferType.SwedishReRegistration:
                    return false;
                case TransferType.International:
                case TransferType.ExistingITC:
                    return true;
                default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// International, TryOut, ExistingITC and SwedishReRegistration return true; OnlyITC is
        /// false here even though NeedITC returns true for it.
        /// </summary>
        public static bool IsValidInternationalTransfer(this TransferType type)
        {
            switch (type)
            {
                case TransferType.National:
                case TransferType.NHL:
                case TransferType.Gymnasie:
                case TransferType.LetterOfApproval:
                case TransferType.ApplySwedishPlayer:
                case TransferType.OnlyITC:
                case TransferType.SwedishPlayersAbroad:
                case TransferType.ForeignPlayersAbroad:
                    return false;
                case TransferType.International:
                case TransferType.TryOut:
                case TransferType.ExistingITC:
                case TransferType.SwedishReRegistration:
                    return true;
                default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        

        /// <summary>
        /// Only International and OnlyITC return true; ExistingITC returns false here although both
        /// checks above return true for it.
        /// </summary>
        public static bool NeedITC(this TransferType type)
        {
            switch (type)
            {
                case TransferType.National:
                case TransferType.NHL:
                case TransferType.Gymnasie:
                case TransferType.LetterOfApproval:
                case TransferType.TryOut:
                case TransferType.ApplySwedishPlayer:
                case TransferType.SwedishPlayersAbroad:
                case TransferType.ForeignPlayersAbroad:
                case TransferType.ExistingITC:
                case TransferType.SwedishReRegistration:
                    return false;
                case TransferType.International:
                case TransferType.OnlyITC:
                    return true;
                default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Any member other than Transfer and Express counts as including contracting, so a newly
        /// added request type does too unless it is excluded here.
        /// </summary>
        public static bool IncludesContracting(this TransferRequestType type) =>
                type != TransferRequestType.Transfer && type != TransferRequestType.Express;

        /// <summary>
        /// TransferAndContract makes both this and IncludesContracting true, while Express makes
        /// both false.
        /// </summary>
        public static bool IncludesTransfer(this TransferRequestType type) =>
            type == TransferRequestType.Transfer || type == TransferRequestType.TransferAndContract;

        public static bool IsForward(this Position type)
        {
            switch (type)
            {
                case Position.GK:
                case Position.LD:
                case Position.RD:
                    return false;
                case Position.RW:
                case Position.CE:
                case Position.LW:
                    return true;
                // EG is not a forward here, yet ToPlayerType maps it to F, so IsForward and a
                // player type of F cannot be used interchangeably.
                case Position.EG:
                    return false;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type));
            }
        }

        /// <summary>
        /// For the listed members, the goalkeeper, defence, wing and centre predicates pick out GK,
        /// LD/RD, LW/RW and CE respectively; EG gives false in every one of them.
        /// </summary>
        public static bool IsGoalkeeper(this Position type)
        {
            switch (type)
            {
                case Position.GK:
                    return true;
                case Position.RD:
                case Position.LD:
                case Position.RW:
                case Position.CE:
                case Position.LW:
                case Position.EG:
                    return false;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type));
            }
        }

        public static bool IsDefensmen(this Position type)
        {
            switch (type)
            {
                case Position.GK:
                    return false;
                case Position.RD:
                case Position.LD:
                    return true;
                case Position.RW:
                case Position.CE:
                case Position.LW:
                case Position.EG:
                    return false;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type));
            }
        }

        public static bool IsWingmen(this Position type)
        {
            switch (type)
            {
                case Position.GK:
                case Position.RD:
                case Position.LD:
                case Position.CE:
                case Position.EG:
                    return false;
                case Position.LW:
                case Position.RW:
                    return true;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type));
            }
        }

        public static bool IsCenter(this Position type)
        {
            switch (type)
            {
                case Position.GK:
                case Position.RD:
                case Position.LD:
                case Position.RW:
                case Position.LW:
                case Position.EG:
                    return false;
                case Position.CE:
                    return true;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type));
            }
        }

        /// <summary>
        /// Collapses positions into three types: GK, D for either defence side, and F for the
        /// remaining four listed positions; unlisted values throw.
        /// </summary>
        public static PlayerEnums.Type ToPlayerType(this Position pos)
        {
            switch (pos)
            {
                case Position.GK:
                    return PlayerEnums.Type.GK;
                case Position.RD:
                case Position.LD:
                    return PlayerEnums.Type.D;
                case Position.RW:
                case Position.CE:
                case Position.LW:
                case Position.EG:
                    return PlayerEnums.Type.F;
                default:
                    throw new ArgumentOutOfRangeException("type");
            }
        }
    }
}
