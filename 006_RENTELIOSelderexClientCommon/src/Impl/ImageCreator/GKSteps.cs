/*
 * Holds, for each shot angle, the horizontal pixel range over which the goalkeeper's centre moves,
 * plus the step counts that divide that range and the depth. GKOffsets supplies the vertical shift
 * for each style and shot angle. GKImageCreator reads both when placing the keeper image on the
 * goal.
 */
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;

namespace RENTELIO.Selderex.Client.Common.Impl.ImageCreator
{
    public static class GKSteps
    {
        /// <summary>
        /// XPos counts tenths of the horizontal range, and ZPos counts fifths of the depth scale.
        /// </summary>
        public const int GKStepsX = 10;
        public const int GKStepsZ = 5;
        #region Steps Defaults
        private const double GKLeft2MinX = 360;
        private const double GKLeft2MaxX = 680;

        private const double GKLeft1MinX = 300;
        private const double GKLeft1MaxX = 680;

        private const double GKFrontMinX = 350;
        private const double GKFrontMaxX = 650;

        private const double GKRight1MinX = 300;
        private const double GKRight1MaxX = 680;

        private const double GKRight2MinX = 360;
        private const double GKRight2MaxX = 680;
        #endregion

        /// <summary>
        /// When min is true the left bound is returned, otherwise the right. For example, Left2
        /// spans 360 to 680, so one X step is 32 pixels. Angles not listed use the Front range.
        /// </summary>
        public static double GetGKX(GoalAngle angle, bool min)
        {
            switch (angle)
            {
                case GoalAngle.Left2:
                    return min ? GKLeft2MinX : GKLeft2MaxX;
                case GoalAngle.Left1:
                    return min ? GKLeft1MinX : GKLeft1MaxX;
                case GoalAngle.Front:
                    {
                        return min ? GKFrontMinX : GKFrontMaxX;
                    }
                case GoalAngle.Right1:
                    return min ? GKRight1MinX : GKRight1MaxX;
                case GoalAngle.Right2:
                    return min ? GKRight2MinX : GKRight2MaxX;
                default:
                    return min ? GKFrontMinX : GKFrontMaxX;
            }
        }
    }

    public static class GKOffsets
    {
        #region Offset Defaults
        private const double OffsetYStanding = -10;
        private const double OffsetYButterfly = 10;
        private const double OffsetYOnepad = 10;
        private const double OffsetYLaying = -10;
        private const double OffsetYDiffLeft = 10;
        #endregion


        /// <summary>
        /// Adds a part for the style and a part for the shot angle; styles not listed and Front
        /// shots add 0. Example: Butterfly at Left2 gives 10 + 8 = 18, which moves the keeper 18
        /// pixels down because drawing Y grows downward.
        /// </summary>
        public static double GetGKOffset(GKStyle style, GoalAngle gkangle, GoalAngle shotangle)
        {        
            double offset = 0.0;
            switch (style)
            {
                case GKStyle.Butterfly:
                    offset += OffsetYButterfly;
                    break;
                case GKStyle.Laying:
                    offset += OffsetYLaying;
                    break;
                case GKStyle.OnePadLeft:
                case GKStyle.OnePadRight:
                    offset += OffsetYOnepad;
                    break;
                case GKStyle.Stand:
                    offset += OffsetYStanding;
                    break;
            }

            if (shotangle == GoalAngle.Left1)
            {
                offset += OffsetYDiffLeft;
            }
            if (shotangle == GoalAngle.Left2)
            {
                offset += 8;
            }
            if (shotangle == GoalAngle.Right1)
            {
                offset += 10;
            }
            if (shotangle == GoalAngle.Right2)
            {
                offset += 8;
            }

            return offset;
        }     
    }
}
