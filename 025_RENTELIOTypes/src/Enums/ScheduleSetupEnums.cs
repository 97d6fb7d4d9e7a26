/*
 * Status values for a group's schedule setup, numbered 1 through 4.
 */
namespace RENTELIO.Types.Enums
{
    public static class ScheduleSetupEnums
    {
        public enum GroupSetupStatus
        {
            SetupCreated = 1,
            RoundsCreated = 2,
            GamesMoved = 3,
            ScheduleLocked = 4
        }
    }
}
