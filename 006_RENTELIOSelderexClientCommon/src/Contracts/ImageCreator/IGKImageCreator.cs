/*
 * Creates a goalkeeper image stream and the geometry behind it: the shot angle from a position and
 * playing direction, keeper and puck coordinates, keeper size, and a Z scale and step. Puck
 * position and size are nullable inputs, yet each result is a plain double.
 */
using System.IO;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;

namespace RENTELIO.Selderex.Client.Common.Contracts.ImageCreator
{
    public interface IGKImageCreator
    {
        MemoryStream CreateImage(GKImageDTO gk);

        GoalAngle CalculateShotAngle(XYPosition ShotFrom, bool playingToLeft);

        double CalculateGKYPos(GoalKeeperPosition gkp);
        double CalculateGKXPos(GoalKeeperPosition gkp);

        double CalculatePuckXPos(double? pos, double? pucksize);
        double CalculatePuckYPos(double? pos, double? pucksize);

        double CalculateGKHeight(GoalKeeperPosition gkp);
        double CalculateGKWidth(GoalKeeperPosition gkp);

        double GetGKScaleZ();
        double GkStepZ();
    }

}
