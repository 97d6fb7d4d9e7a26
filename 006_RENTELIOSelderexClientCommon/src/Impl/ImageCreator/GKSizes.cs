/*
 * Holds the pixel heights and size factors for goalkeeper images. GetDefaultHeight picks a base
 * height from the style and facing angle, and GetGKScaleX gives a size factor from the shot angle
 * and the keeper's X step. GKImageCreator multiplies both with its depth factor to size the drawn
 * keeper.
 */
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;

namespace RENTELIO.Selderex.Client.Common.Impl.ImageCreator
{
    public static class GKSizes
    {
        #region Size Defaults
        public const double WidthHeightProportions = 1.0;
        public const double HeightWidthProportions = 1.0;
        public const double DefaultToMinMultiplierZ = 1.1;

        private const double DefaultStandingHeight = 280;
        private const double DefaultButterflyHeight = 260;
        private const double DefaultOnepadHeight = 265;
        private const double DefaultLayingHeight = 320;

        public const double DefaultToMinMultiplierX = 0.8;

        public const double DefaultToMaxMultiplierZ = 1.3;

        public const double DefaultToMaxMultiplierX = 1.2;

        #endregion

        /// <summary>
        /// Standing gives 280 only when facing Front and 252 at any other angle. Styles not listed
        /// fall back to 280.
        /// </summary>
        public static double GetDefaultHeight(GKStyle gkstyle, GoalAngle gkangle)
        {
            switch (gkstyle)
            {
                case GKStyle.Butterfly:
                    {
                        return DefaultButterflyHeight;
                    }
                case GKStyle.Laying:
                    {
                        return DefaultLayingHeight;
                    }
                case GKStyle.OnePadLeft:
                case GKStyle.OnePadRight:
                    {
                        return DefaultOnepadHeight;
                    }
                case GKStyle.Stand:
                    {
                        if (gkangle == GoalAngle.Front)
                        {
                            return DefaultStandingHeight;
                        }
                        else { return 252; }
                    }
                default :
                    {
                        return DefaultStandingHeight;
                    }
            }
        }
  
        /// <summary>
        /// GetGKScaleX:
        /// Scale is based on Shotangle, so foreach goal angle.
        /// </summary>
        public static double GetGKScaleX(GoalAngle shotangle, double currentXPos)
        {
            // XPos becomes a fraction of GKStepsX (10), so XPos 0 gives 0 and XPos 10 gives 1.
            double stepsmultiplier = currentXPos /( (double)GKSteps.GKStepsX);


        // Left angles shrink as XPos grows and Right angles grow, and both are built from the Z
        // constants. Left2 runs from 1.3 at XPos 0 to 0.85 at XPos 10, Left1 from 1.1 to 0.95,
        // Right1 from 0.95 to 1.1, and Right2 from 0.85 to 1.3. Front and angles not listed stay
        // at 1.
        switch (shotangle)
            {
                case GoalAngle.Left2:
                    {
                        return DefaultToMaxMultiplierZ - (stepsmultiplier * 0.45);
                    }
                case GoalAngle.Left1:
                    {
                        return DefaultToMinMultiplierZ - (stepsmultiplier * 0.15);
                    }
                case GoalAngle.Front:
                    {
                        return 1;
                    }
                case GoalAngle.Right1:
                    {
                        return DefaultToMinMultiplierZ - (1 - stepsmultiplier) * 0.15;
                    }
                case GoalAngle.Right2:
                    {
                        return DefaultToMaxMultiplierZ - (1 - stepsmultiplier)* 0.45;
                    }
                default:
                    {
                        return 1;
                    }
            }
        }
    }
}
