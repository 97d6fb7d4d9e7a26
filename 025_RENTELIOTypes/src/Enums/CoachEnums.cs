/*
 * Coach dispensation fee types, coach types and categories with Description labels, and coach
 * education levels.
 */
using System.ComponentModel;

namespace RENTELIO.Types.Enums
{
    public static class CoachEnums
    {
        public enum CoachDispensationFeeType
        {
            None = 0,
            ContinuingEducation = 1,
            NotApproved = 2
        }
        
        public enum CoachType
        {
            [Description("Tränare")] Coach = 1,

            [Description("Målvaktstränare")] GoalieCoach = 2
        }

        public enum CoachTypeCategory
        {
            [Description("Junior/Senior")] JuniorSenior = 1,

            [Description("Målvakt")] Gooalie = 2,

            [Description("Barn/Undom")] KidsYouth = 3
        }

        public enum EducationLevel
        {
            /// <summary>
            /// Numeric values do not follow the names: Level4 is 5, Level6 is 4 and Level5 is 6, so
            /// never order levels by value or by name.
            /// </summary>
            Level1 = 1,
            Level2 = 2,
            Level3 = 3,
            Level4 = 5,
            Level6 = 4,
            Level5 = 6,
            Level7 = 7,
            Level8 = 8,
            NotApproved = 9,
            MV3 = 10,
            MV2 = 11,
            MV1 = 12
        }
    }
}
