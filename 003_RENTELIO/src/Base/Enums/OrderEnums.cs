/*
 * Defines order, payable and payment enums as nested types of one static class, with extension
 * methods that translate between them. OrderCategory and PayableTypeCategory hold the same twelve
 * categories at the same numbers 1 to 12 and convert both ways, while transfer and
 * transfer-request types from PlayerEnums, brought in by the static using, map one way to a
 * PayableType. Each conversion that meets a value it does not handle throws
 * ArgumentOutOfRangeException; IsSwedbankPay instead answers false.
 */
using System;
using static RENTELIO.Base.Enums.PlayerEnums;

namespace RENTELIO.Base.Enums
{
    public static class OrderEnums
    {
        /// <summary>
        /// Counting on from TransferContract = 1 gives UserProducts 12; CupFee and CupTeamFee are
        /// fixed at 30 and 31 and have no PayableTypeCategory counterpart.
        /// </summary>
        public enum OrderCategory
        {
            TransferContract = 1,
            PlayerRegistration,
            GroupFees, Exemptions, Coach,
            InternationalTransfer,
            GamePermission,
            GameChanges,
            Membership,
            RefereeInsurance,
            TeamInsurances,
            UserProducts,

            CupFee = 30,
            CupTeamFee = 31
        }

        public enum PayableStatus
        {
            Created = 1, Initiated, Payed, Cancelled, Invoiced, Deleted, Credited
        }

        /// <summary>
        /// Values come in blocks of ten: PlayerTransfer 10 counts on to TryOut 15, EntryFee 20 and
        /// InsuranceFee 21, ContinuingEducation 50 to LateCoachReg 52, InternationalGames 60 and
        /// NationalGames 61, GameChangeRequest 70 and GameChangeRequestLate 71.
        /// </summary>
        public enum PayableType
        {
            PlayerTransfer = 10, PlayerTransferContract, PlayerContract, ITC, LetterOfApproval,
            TryOut,
            EntryFee = 20, InsuranceFee, 
            SeasonRegistration = 30, 
            ExemptionFee = 40,
            ContinuingEducation = 50, NotApproved, LateCoachReg,

            InternationalGames = 60, NationalGames,

            /// <summary>
            /// Listed out of order but numbered 16 and 17, which continue the block that ends with
            /// TryOut = 15, so no two members share a value.
            /// </summary>
            SwedishReRegistration = 16,
            ExistingITC = 17,

            GameChangeRequest = 70, GameChangeRequestLate,

            ClubMembership = 80,

            RefereeInsuranceFee = 90,

            Product = 110
        }

        /// <summary>
        /// Same numbers as OrderCategory for 1 to 12; the names differ only in SIFMembership for
        /// Membership and RefereeInsurances for RefereeInsurance.
        /// </summary>
        public enum PayableTypeCategory
        {
            TransferContract = 1,
            PlayerRegistration,
            GroupFees, Exemptions, Coach,
            InternationalTransfer,
            GamePermission,
            GameChanges,
            SIFMembership,
            RefereeInsurances,
            TeamInsurances,
            UserProducts
        }

        /// <summary>
        /// Each case maps to the OrderCategory with the same number, and ToPayableCategory undoes
        /// it: GamePermission (7) gives OrderCategory.GamePermission (7) and back.
        /// </summary>
        public static OrderCategory ToOrderCategory(this PayableTypeCategory type)
        {
            switch (type)
            {
                case PayableTypeCategory.TransferContract:
                    return OrderCategory.TransferContract;
                case PayableTypeCategory.PlayerRegistration:
                    return OrderCategory.PlayerRegistration;
                case PayableTypeCategory.GroupFees:
                    return OrderCategory.GroupFees;
                case PayableTypeCategory.Exemptions:
                    return OrderCategory.Exemptions;
                case PayableTypeCategory.Coach:
                    return OrderCategory.Coach;
                case PayableTypeCategory.InternationalTransfer:
                    return OrderCategory.InternationalTransfer;
                case PayableTypeCategory.GamePermission:
                    return OrderCategory.GamePermission;
                case PayableTypeCategory.GameChanges:
                    return OrderCategory.GameChanges;
                case PayableTypeCategory.SIFMembership:
                    return OrderCategory.Membership;
                case PayableTypeCategory.RefereeInsurances:
                    return OrderCategory.RefereeInsurance;
                case PayableTypeCategory.TeamInsurances:
                    return OrderCategory.TeamInsurances;
                case PayableTypeCategory.UserProducts:
                    return OrderCategory.UserProducts;
                // Only values outside 1 to 12 get here.
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// CupFee (30) and CupTeamFee (31) have no case and throw through the default branch, so
        /// this direction covers fewer values than ToOrderCategory, which handles every named
        /// member.
        /// </summary>
        public static PayableTypeCategory ToPayableCategory(this OrderCategory type)
        {
            switch (type)
            {
                case OrderCategory.TransferContract:
                    return PayableTypeCategory.TransferContract;
                case OrderCategory.PlayerRegistration:
                    return PayableTypeCategory.PlayerRegistration;
                case OrderCategory.GroupFees:
                    return PayableTypeCategory.GroupFees;
                case OrderCategory.Exemptions:
                    return PayableTypeCategory.Exemptions;
                case OrderCategory.Coach:
                    return PayableTypeCategory.Coach;
                case OrderCategory.InternationalTransfer:
                    return PayableTypeCategory.InternationalTransfer;
                case OrderCategory.GamePermission:
                    return PayableTypeCategory.GamePermission;
                case OrderCategory.GameChanges:
                    return PayableTypeCategory.GameChanges;
                case OrderCategory.Membership:
                    return PayableTypeCategory.SIFMembership;
                case OrderCategory.RefereeInsurance:
                    return PayableTypeCategory.RefereeInsurances;
                case OrderCategory.TeamInsurances:
                    return PayableTypeCategory.TeamInsurances;
                case OrderCategory.UserProducts:
                    return PayableTypeCategory.UserProducts;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// International and OnlyITC both give ITC (13), so the payable type alone cannot tell
        /// those two transfer types apart.
        /// </summary>
        public static PayableType ToPayableType(this TransferType type)
        {
            switch (type)
            {
                case TransferType.International:
                case TransferType.OnlyITC:
                    return PayableType.ITC;
                case TransferType.ExistingITC:
                    return PayableType.ExistingITC;
                case TransferType.SwedishReRegistration:
                    return PayableType.SwedishReRegistration;
                case TransferType.LetterOfApproval:
                    return PayableType.LetterOfApproval;
                case TransferType.TryOut:
                    return PayableType.TryOut;

                // These named transfer types throw without carrying the value, while an unnamed
                // value reaches the default and its exception also holds the value.
                case TransferType.National:
                case TransferType.NHL:
                case TransferType.Gymnasie:
                case TransferType.ApplySwedishPlayer:
                case TransferType.SwedishPlayersAbroad:
                case TransferType.ForeignPlayersAbroad:
                    throw new ArgumentOutOfRangeException(nameof(type));
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Transfer, TransferAndContract and Contract map to PayableType 10, 11 and 12.
        /// </summary>
        public static PayableType ToPayableType(this PlayerEnums.TransferRequestType type)
        {
            switch (type)
            {
                case TransferRequestType.Transfer:
                    return PayableType.PlayerTransfer;
                case TransferRequestType.TransferAndContract:
                    return PayableType.PlayerTransferContract;
                case TransferRequestType.Contract:
                    return PayableType.PlayerContract;
                // Express shares the default branch and throws like any unnamed value.
                case TransferRequestType.Express:
                default:
                    throw new ArgumentOutOfRangeException(nameof(type));
            }
        }

        /// <summary>
        /// UnDefined is 0, so an unset PaymentType reads as UnDefined; the rest count from Manual =
        /// 1 to Invoice = 10.
        /// </summary>
        public enum PaymentType
        {
            UnDefined=0, 
            Manual = 1, 
            Free, 
            CreditCard, 
            Visa, 
            Mastercard, 
            Trustly, 
            Card, 
            Swish,
            PayExDirect,
            Invoice
        }

        /// <summary>
        /// Returns true only for CreditCard and Trustly; Invoice, every other named type and
        /// unnamed values return false, so the method never throws.
        /// </summary>
        public static bool IsSwedbankPay(this PaymentType type)
        {
            switch (type)
            {
                case PaymentType.CreditCard:
                case PaymentType.Trustly:
                    return true;
                case PaymentType.Invoice:
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Created is 0, so an unset status reads as Created; the rest count on to PartiallyPaid =
        /// 8.
        /// </summary>
        public enum PaymentStatus
        {
            Created = 0, Pending, Denied, Confirmed, Cancelled, Credited, Error,
            CreditInit,
            PartiallyPaid
        }
    }
}
