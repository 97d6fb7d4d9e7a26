/*
 * Lists four event kinds with fixed integer values 0 to 3.
 */
namespace RENTELIO.Statistics.SingleGame.FOLight
{
    public enum FOLightEvent
    {
        Players = 0,
        Period = 1,
        DeletePeriod = 2,
        FaceOff = 3
    }
}
