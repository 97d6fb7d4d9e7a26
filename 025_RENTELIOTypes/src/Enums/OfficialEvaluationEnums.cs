/*
 * Evaluation category types and strength or weakness quality types.
 */
namespace RENTELIO.Types.Enums
{
    public static class OfficialEvaluationEnums
    {
        public enum CategoryType
        {
            Categories = 1,
            Consistency = 2
        }

        public enum QualityType
        {
            Strength = 1,
            Weakness = 2,
            StrengthAndWeakness = 3
        }
    }
}
