/*
 * Builds combined game numbers and prefixed, zero-padded reference strings from integer ids.
 * Nullable overloads return an empty string for null. Padding sets only a minimum width, so 42
 * formats as "GC-000042" and 1234567 as "GC-1234567".
 */
using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Base.Extensions
{
    public static class IdExtensions
    {
        public static int CreateCupGameNumber(this int groupnumber, int number)
        {
            // Packs the two values as groupnumber * 1000 + number, so 12 and 5 give 12005; results
            // stay distinct only while number is 0 to 999.
            return groupnumber * 1000 + number;
        }

        public static string ToGameChangeNumber(this int? value)
        {
            if (!value.HasValue)
            {
                return string.Empty;
            }

            return $"GC-{value.Value:000000}";
        }

        public static string ToGameChangeNumber(this int value)
        {
            return ToGameChangeNumber((int?)value);
        }

        public static string ToPlayerETransferNumber(this int? value)
        {
            if (!value.HasValue)
            {
                return string.Empty;
            }

            return $"E-{value.Value:000000}";
        }

        public static string ToPlayerETransferNumber(this int value)
        {
            return ToPlayerETransferNumber((int?)value);
        }

        public static string ToExemptionApplicationNumber(this int value)
        {
            return $"DI-{value:000000}";
        }

        public static string ToExemptionApplicationNumber(this int? value)
        {
            if (!value.HasValue)
            {
                return string.Empty;
            }

            return ToExemptionApplicationNumber(value.Value);
        }

        public static string ToPermissionApplicationNumber(this int? value)
        {
            if (!value.HasValue)
            {
                return string.Empty;
            }

            return $"IT-{value.Value:000000}";
        }

        public static string ToPermissionApplicationNumber(this int value)
        {
            return ToPermissionApplicationNumber((int?)value);
        }

        public static string ToPlayerReleaseNumber(this int? value)
        {
            if (!value.HasValue)
            {
                return string.Empty;
            }

            return $"PR-{value.Value:000000}";
        }

        public static string ToPlayerReleaseNumber(this int value)
        {
            return ToPlayerReleaseNumber((int?)value);
        }

        public static int CreateGameNumber(this int groupnumber, int number)
        {
            // Same packing as CreateCupGameNumber.
            return groupnumber * 1000 + number;
        }

        public static string ToDisciplinaryIssueNo(this int? value, string district)
        {
            if (!value.HasValue)
            {
                return string.Empty;
            }

            // District is trimmed, so a present value with a null district throws; 7 with district
            // " A " gives "D-A-000007".
            return $"D-{district.Trim()}-{value.Value:000000}";
        }

        public static string ToDisciplinaryIssueNo(this int value, string district)
        {
            return ((int?)value).ToDisciplinaryIssueNo(district);
        }

        public static string ToIdrottsId(this int? value)
        {
            if (!value.HasValue)
            {
                return string.Empty;
            }

            // Eight digits and no hyphen: 42 gives "IID00000042".
            return $"IID{value.Value:00000000}";
        }

        public static string ToInternationalTransferCardNumber(this PlayerEnums.TransferType transferTypeEnum, int id)
        {
            // Each of the four transfer types gets its own prefix with six-digit padding, so
            // TryOut with 5 gives "TRY-000005". Any other value throws
            // ArgumentOutOfRangeException.
            switch (transferTypeEnum)
            {
                case PlayerEnums.TransferType.International:
                    return $"ITC-{id:000000}";
                case PlayerEnums.TransferType.ExistingITC:
                    return $"EITC-{id:000000}";
                case PlayerEnums.TransferType.SwedishReRegistration:
                    return $"RSS-{id:000000}";
                case PlayerEnums.TransferType.TryOut:
                    return $"TRY-{id:000000}";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
