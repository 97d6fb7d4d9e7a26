/*
 * Sorts disciplinary decision types into groups: whether a decision includes a suspension, cancels
 * one, may be overridden by a lower instance, or counts as no action. Each classifier is an
 * extension method that switches over the same nine named decision types and returns a fixed bool,
 * so the groups are independent and share no state. A value outside those nine, such as an integer
 * cast to the enum, falls through the switch and throws ArgumentOutOfRangeException.
 * GetSuspensionEnums lists the same three types that IncludesSuspension accepts.
 */
using System;
using System.Collections.Generic;

namespace RENTELIO.Base.Enums
{
    public static class DisciplinaryEnumExtensions
    {
        /// <summary>
        /// True only for Suspension, AutoSuspension and SuspensionFine, which are exactly the
        /// members GetSuspensionEnums returns, so adding a suspension type means changing both;
        /// Fine alone returns false while SuspensionFine returns true.
        /// </summary>
        public static bool IncludesSuspension(this DisciplinaryEnums.DisciplinaryDescisionTypeEnum e)
        {
            switch (e)
            {
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.Suspension:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.AutoSuspension:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.SuspensionFine:
                    return true;
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.Inhibition:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.Rejection:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.NoAction:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.NoLeaveToAppeal:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.Fine:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.ReferBack:
                    return false;
            }

            // Reached only when e matches no case above, since every listed case returns; the
            // exception names the parameter but does not carry the value.
            throw new ArgumentOutOfRangeException("e");
        }

        /// <summary>
        /// True only for Inhibition and ReferBack, neither of which IncludesSuspension accepts, so
        /// for the nine named types no decision both includes and cancels a suspension.
        /// </summary>
        public static bool CancelsSuspension(this DisciplinaryEnums.DisciplinaryDescisionTypeEnum e)
        {
            switch (e)
            {
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.Suspension:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.AutoSuspension:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.SuspensionFine:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.Rejection:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.NoAction:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.NoLeaveToAppeal:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.Fine:
                    return false;
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.Inhibition:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.ReferBack:
                    return true;
            }

            throw new ArgumentOutOfRangeException("e");
        }

        /// <summary>
        /// Builds a new list on each call, so a caller may add or remove entries without changing
        /// what later callers get; the order is AutoSuspension, Suspension, SuspensionFine.
        /// </summary>
        public static List<DisciplinaryEnums.DisciplinaryDescisionTypeEnum> GetSuspensionEnums()
        {
            return new List<DisciplinaryEnums.DisciplinaryDescisionTypeEnum>
            {
                DisciplinaryEnums.DisciplinaryDescisionTypeEnum.AutoSuspension,
                DisciplinaryEnums.DisciplinaryDescisionTypeEnum.Suspension,
                DisciplinaryEnums.DisciplinaryDescisionTypeEnum.SuspensionFine
            };
        }

        /// <summary>
        /// True for Rejection, NoLeaveToAppeal, NoAction and Inhibition; the three suspension
        /// types, Fine and ReferBack return false.
        /// </summary>
        public static bool IsOverrideAbleByLowerInstance(this DisciplinaryEnums.DisciplinaryDescisionTypeEnum e)
        {
            switch (e)
            {
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.Rejection:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.NoLeaveToAppeal:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.NoAction:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.Inhibition:
                    return true;
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.Suspension:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.AutoSuspension:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.SuspensionFine:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.Fine:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.ReferBack:
                    return false;
            }
            throw new ArgumentOutOfRangeException("e");
        }

        /// <summary>
        /// Counts Rejection as well as the NoAction member itself as taking no action; every other
        /// named type, including NoLeaveToAppeal, returns false.
        /// </summary>
        public static bool NoAction(this DisciplinaryEnums.DisciplinaryDescisionTypeEnum e)
        {
            switch (e)
            {
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.Rejection:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.NoAction:
                    return true;
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.Suspension:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.AutoSuspension:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.SuspensionFine:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.NoLeaveToAppeal:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.Fine:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.Inhibition:
                case DisciplinaryEnums.DisciplinaryDescisionTypeEnum.ReferBack:
                    return false;
            }
            throw new ArgumentOutOfRangeException("e");
        }
    }
}
