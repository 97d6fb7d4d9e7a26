/*
 * Holds the goal image size and, for each shot angle, the horizontal start and end of the goal
 * front, plus its vertical extent. GKImageCreator uses the Y bounds to find the goal's vertical
 * centre.
 */
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;

namespace RENTELIO.Selderex.Client.Common.Impl.ImageCreator
{
    public static class GoalSizes
    {
        #region Goal Size Defaults
        /// <summary>
        /// These 1000 by 600 dimensions are also passed to ConvertToDrawingPos when the puck is
        /// placed.
        /// </summary>
        public const double GoalWidth = 1000;
        public const double GoalHeight = 600;
        private const double GoalLeft2StartX = 425;
        private const double GoalLeft2EndX = 580;
        private const double GoalLeft1StartX = 380;
        private const double GoalLeft1EndX = 617;
        private const double GoalFrontStartX = 350;
        private const double GoalFrontEndX = 650;
        private const double GoalRight1StartX = 375;
        private const double GoalRight1EndX = 630;
        private const double GoalRight2StartX = 430;
        private const double GoalRight2EndX = 570;

        /// <summary>
        /// The vertical centre used for the keeper is (195 + 390) / 2 = 292.5.
        /// </summary>
        public const double GoalFrontStartY = 195;
        public const double GoalFrontEndY = 390;
        #endregion

        /// <summary>
        /// Left1 returns 380 and 617, which is a width of 237. Any angle not listed returns 350 for
        /// both start and end.
        /// </summary>
        public static double GetGoalX(GoalAngle angle, bool start)
        {
            switch (angle)
                         {
                             case GoalAngle.Left2:
                                 return start ? GoalLeft2StartX : GoalLeft2EndX;
                             case GoalAngle.Left1:
                                 return start ? GoalLeft1StartX : GoalLeft1EndX;
                             case GoalAngle.Front:
                                {
                                    return start ? GoalFrontStartX : GoalFrontEndX;
                                 }
                             case GoalAngle.Right1:
                                 return start ? GoalRight1StartX : GoalRight1EndX;
                             case GoalAngle.Right2:
                                 return start ? GoalRight2StartX : GoalRight2EndX;
                             default:
                                 return GoalFrontStartX;
                         }
        }
    }
}
