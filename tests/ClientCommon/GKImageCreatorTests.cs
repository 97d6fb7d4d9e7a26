using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;
using RENTELIO.Selderex.Client.Common.Impl.ImageCreator;
using Xunit;

namespace Selderex.Tests.ClientCommon
{
    /// <summary>
    /// 006's GKImageCreator, which the Shots program's goal position screen (020) asks for the size of
    /// the keeper it draws.
    /// </summary>
    public class GKImageCreatorTests
    {
        [Fact]
        public void TheKeepersSizeIsThatOfThePositionAskedFor_NotOfTheOneBefore()
        {
            var creator = new GKImageCreator();
            var shot = new XYPosition { XPos = 50, YPos = 15 };
            var near = new GoalKeeperPosition(shot, true);
            var deep = new GoalKeeperPosition(shot, true) { ZPos = 5 };
            creator.CalculateGKXPos(near);
            var size = (creator.CalculateGKHeight(near), creator.CalculateGKWidth(near));

            creator.CalculateGKXPos(deep);

            Assert.Equal(size, (creator.CalculateGKHeight(near), creator.CalculateGKWidth(near)));
        }
    }
}
