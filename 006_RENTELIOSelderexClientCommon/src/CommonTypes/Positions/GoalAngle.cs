/*
 * Five angles ordered left to right, with Front at value 2.
 */
namespace RENTELIO.Selderex.Client.Common.CommonTypes.Positions
{
    public enum GoalAngle
    {
        Left2,
        Left1,
        Front,
        Right1,
        Right2
    }
}
