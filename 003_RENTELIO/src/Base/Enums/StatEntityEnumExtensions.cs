/*
 * Classifies StatEntityType values with equality tests for the composite, sub and group kinds.
 */
using static RENTELIO.Base.Enums.StatEntityEnums;

namespace RENTELIO.Base.Enums
{
    public static class StatEntityEnumExtensions
    {
        /// <summary>
        /// True for both Composite and Sub, the union of IsMainComposite and IsSubComposite.
        /// </summary>
        public static bool IsCompositeOrSub(this StatEntityType type)
        {
            if (type == StatEntityType.Sub)
                return true;
            if (type == StatEntityType.Composite)
                return true;
            return false;
        }

        public static bool IsMainComposite(this StatEntityType type)
        {
            if (type == StatEntityType.Composite)
                return true;
            return false;
        }

        public static bool IsSubComposite(this StatEntityType type)
        {
            if (type == StatEntityType.Sub)
                return true;
            return false;
        }

        /// <summary>
        /// Only Group returns true; Group is false for all three composite checks above.
        /// </summary>
        public static bool IsGroupOneToOne(this StatEntityType type)
        {
            if (type == StatEntityType.Group)
                return true;
            return false;
        }
    }
}
