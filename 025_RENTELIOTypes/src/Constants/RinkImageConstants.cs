/*
 * Rink image pixel sizes and the drawing coordinate range. The default image (1280 by 640) and the
 * drawing range (60 by 30) share a 2:1 aspect.
 */
namespace RENTELIO.Types.Constants
{
    public static class RinkImageConstants
    {
        public const double RinkImgLeftBlueLineX = 460;
        public const double RinkImgDefaultWidth = 1280;
        public const double RinkImgDefaultHeight = 640;

        public static class DrawingConstants
        {
            public const double PositionXMin = 0;
            public const double PositionYMin = 0;
            public const double PositionXMax = 60;
            public const double PositionYMax = 30;
        }
    }
}
