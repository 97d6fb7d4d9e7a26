/*
 * Fixed ids for the GK and FBT coach courses.
 */
namespace RENTELIO.Types.Constants
{
    public static class CoachConstants
    {
        public const int CourseGKId = 1;
        public const int CourseFBTId = 30;
    }
}
