/*
 * Goalkeeper angles ordered left to right, so Front has the value 2.
 */
namespace RENTELIO.Statistics.SingleGame.Shots.Domain
{
    public enum GoalkeeperAngle
    {
        Left2, Left1, Front, Right1, Right2
    }
}
