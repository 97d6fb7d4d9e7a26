/*
 * Renders a goal snapshot as a PNG. It loads the goal image for the shot angle from the embedded
 * resources of an already loaded assembly, can draw a goalkeeper image sized and placed from a
 * GoalKeeperPosition, draws the puck, then crops the result. The placement math reads the GKSteps,
 * GKSizes, GKOffsets and GoalSizes tables through private helpers, and all of those helpers read
 * the shared _CurrentPosition field. Each public Calculate method sets that field first, so
 * CreateImage relies on CalculateGKXPos and CalculateGKYPos running before the private width and
 * height helpers. Because of that shared field, one instance handles only one position at a time.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;
using RENTELIO.Selderex.Client.Common.Contracts.ImageCreator;

namespace RENTELIO.Selderex.Client.Common.Impl.ImageCreator
{
    /// <summary>
    /// Combines GK Position and Puck with the
    /// goal image.
    /// </summary>
    public class GKImageCreator : IGKImageCreator
    {     
        #region Consts

        /// <summary>
        /// The puck is drawn as a 15 by 15 square. Half of that size (7.5) moves the puck's centre
        /// onto the given position.
        /// </summary>
        private const double PuckSize = 15;
        private const string AssemblyName = "RENTELIO.Selderex.Gui.Infrastructure";
        /// <summary>
        /// The first slot takes the folder and the second takes the image name. For example, folder
        /// Goal and name goal_left1 give ...Resources.Images.Goal.goal_left1.png.
        /// </summary>
        private const string ImagePath = "RENTELIO.Selderex.Gui.Infrastructure.Resources.Images.{0}.{1}.png";
        private const string GoalkeeperDir = "Goalkeeper";
        private const string GoalDir = "Goal";
        private const string PuckDir = "Puck";
        #endregion

        #region HelperMethods
        /// <summary>
        /// Looks for the assembly by simple name among those already loaded into the current
        /// AppDomain. If none matches, SingleOrDefault gives null, the call on it throws
        /// NullReferenceException, and that is rethrown as a plain Exception. If more than one
        /// assembly matches, SingleOrDefault throws InvalidOperationException, which is not caught
        /// here.
        /// </summary>
        private System.IO.Stream GetImgFiles(string dir, string imgname)
        {
            try
            {
                return (AppDomain.CurrentDomain.GetAssemblies().SingleOrDefault(x => x.GetName().Name.Equals(AssemblyName)))
                        .GetManifestResourceStream(string.Format(ImagePath, dir, imgname));
            }
            catch (System.NullReferenceException)
            {
                throw new Exception(string.Format("Could not load Resource - Goalkeeper"));
            }
        }

        /// <summary>
        /// Puck Pos defines center, we need left side of puck.
        /// </summary>
        private XYPosition CenterOfPuck(XYPosition pos)
        {
            // Both coordinates move by PuckSize / 2, so a centre at (100, 200) becomes a top-left
            // corner of (92.5, 192.5).
            return new XYPosition
            {
                XPos = pos.XPos - (PuckSize / 2),
                YPos = pos.YPos - (PuckSize / 2)
            };
        }

        /// <summary>
        /// Returns only the style prefix, ending in an underscore; CreateGkImageName appends the
        /// angle. Any style not listed falls back to the standing prefix.
        /// </summary>
        private string GetGKStyleImageName(GoalKeeperPosition gkp)
        {
            switch (gkp.Style)
            {
                case GKStyle.Stand:
                    {
                        return "gk_standing_";
                    }
                case GKStyle.Butterfly:
                    {
                        return "gk_butterfly_";
                    }
                case GKStyle.OnePadLeft:
                    {
                        return "gk_onepadleft_";
                    }
                case GKStyle.OnePadRight:
                    {
                        return "gk_onepadright_";
                    }
                case GKStyle.Laying:
                    {
                        return "gk_laying_";
                    }
                default:
                    {
                        return "gk_standing_";
                    }
            }
        }
        private string CreateGkImageName(GoalKeeperPosition gkp, bool mirror)
        {
            // For a mirrored keeper, the angle goes through Mirror() before the name is built, and
            // CreateImage later flips the loaded bitmap horizontally, so the two steps belong
            // together. Example: Butterfly with angle Left1, not mirrored, gives
            // gk_butterfly_left1.
            var gkangle = mirror ? gkp.GKAngle.Mirror() : gkp.GKAngle;
            return GetGKStyleImageName(gkp) + gkangle.ToString().ToLower();
        }

        /// <summary>
        /// The goal image depends only on the shot angle; for example, Front gives goal_front.
        /// </summary>
        private string CreateGoalImageName(GoalKeeperPosition gkp)
        {
            //goal_left1.png
            return "goal_" + gkp.ShotAngle.ToString().ToLower();
        }

        /// <summary>
        /// Every helper below reads this field, so the public Calculate methods set it before any
        /// size or scale getter is called. Sharing one instance across threads would mix
        /// positions.
        /// </summary>
        private GoalKeeperPosition _CurrentPosition { get; set; }
        private double getGKMinX()
        {
            return GKSteps.GetGKX(_CurrentPosition.ShotAngle, true);
        }
        private double getGKMaxX()
        {
            return GKSteps.GetGKX(_CurrentPosition.ShotAngle, false);
        }

        private double getGKDifferenceX()
        {
            return getGKMaxX() - getGKMinX();
        }

        /// <summary>
        /// For Front, the range is 650 - 350 = 300, so each of the 10 X steps is 30 pixels.
        /// </summary>
        private double gkStepX()
        {
            return getGKDifferenceX() / GKSteps.GKStepsX;
        }

        private double getGKScaleX()
        {
            return GKSizes.GetGKScaleX(_CurrentPosition.ShotAngle, _CurrentPosition.XPos);
        }

        #region
        private double getGKOffsetY()
        {
            return GKOffsets.GetGKOffset(_CurrentPosition.Style, _CurrentPosition.GKAngle, _CurrentPosition.ShotAngle);
        }
        #endregion

        private double gkStepZ()
        {
            return 1.0;
        }

        /// <summary>
        /// ZPos is divided by GKStepsZ (5), and that fraction scales the 0.3 that
        /// DefaultToMaxMultiplierZ has above 1.0, added to a base of 1.1. So ZPos 0 gives 1.1 and
        /// ZPos 5 gives 1.4.
        /// </summary>
        private double getGKScaleZ()
        {
            var posdiv = _CurrentPosition.ZPos / GKSteps.GKStepsZ;
            return GKSizes.DefaultToMinMultiplierZ + (posdiv * (GKSizes.DefaultToMaxMultiplierZ - 1.0));
        }

        /// <summary>
        /// This is the combined factor. For example, a Front shot (X scale 1) with ZPos 0 gives
        /// 1.1.
        /// </summary>
        private double getGKScale()
        {
            return getGKScaleX() * getGKScaleZ();
        }

        /// <summary>
        /// Stores gkp for the helpers, then multiplies the default height for the style and angle
        /// by the scale. For example, standing at Front with ZPos 0 gives 280 × 1.1 = 308.
        /// </summary>
        public double CalculateGKHeight(GoalKeeperPosition gkp)
        {
            _CurrentPosition = gkp;
            return defaultHeight() * getGKScale();
        }


        /// <summary>
        /// Width is height times WidthHeightProportions, which is 1.0, so the width equals the
        /// height.
        /// </summary>
        public double CalculateGKWidth(GoalKeeperPosition gkp)
        {
            _CurrentPosition = gkp;
            return calculateGKHeight() * GKSizes.WidthHeightProportions;
        }

        /// <summary>
        /// This private variant reads _CurrentPosition as it already stands, so its result belongs
        /// to whichever position a public Calculate method set last.
        /// </summary>
        private double calculateGKWidth()
        {
            return calculateGKHeight() * GKSizes.WidthHeightProportions;
        }

        private double defaultHeight()
        {
            return GKSizes.GetDefaultHeight(_CurrentPosition.Style, _CurrentPosition.GKAngle);

        }
        private double calculateGKHeight()
        {
            return defaultHeight() * getGKScale();
        }

        private double getGoalStartX()
        {
            return GoalSizes.GetGoalX(_CurrentPosition.ShotAngle, true);
        }

        private double getGoalEndX()
        {
            return GoalSizes.GetGoalX(_CurrentPosition.ShotAngle, false);
        }
        private double getGoalStartY()
        {
            return GoalSizes.GoalFrontStartY;
        }

        private double getGoalEndY()
        {
            return GoalSizes.GoalFrontEndY;
        }

        private double getGoalWidth()
        {
            return getGoalEndX() - getGoalStartX();
        }

        private double centerOfGoalY()
        {
            return ( GoalSizes.GoalFrontEndY + GoalSizes.GoalFrontStartY ) / 2;
        }
        #endregion


        /**
         * The CropImage() function takes a Bitmap object and a Rectangle 
         * object and returns a cropped image.
         */
        private static Bitmap cropImage(Bitmap bmpImage, Rectangle cropArea)
        {
            return bmpImage.Clone(cropArea, bmpImage.PixelFormat);
        }

        private static Bitmap cropImage(Bitmap bmpImage, int newWidth, int newHeight, int offsetX = 0, int offsetY = 0)
        {
            // Centres the crop window, then shifts it by the offsets. For a 1000 by 600 bitmap
            // cropped to 600 by 350 with offsetY -25, startX = 200 and startY = 125 - 25 = 100.
            // The rectangle must lie inside the bitmap for Clone to succeed.
            int startX = (bmpImage.Width - newWidth) / 2 + offsetX;
            int startY = (bmpImage.Height - newHeight) / 2 + offsetY;
            return cropImage(bmpImage, new Rectangle(startX, startY, newWidth, newHeight));
        }


        /// <summary>
        /// The steps run in this order: load the goal image, draw the keeper if visible, draw the
        /// puck if a position is set, crop, and encode as PNG. The goal stream, bitmap and Graphics
        /// are disposed on return, while the MemoryStream goes to the caller.
        /// </summary>
        public MemoryStream CreateImage(GKImageDTO gk)
        {
            using Stream goalStream = GetImgFiles(GoalDir, CreateGoalImageName(gk.GKPosition));
            using Bitmap goal = new Bitmap(goalStream);
            using Graphics graph = Graphics.FromImage(goal);

            if (gk.GKVisible)
            {
                Bitmap goalKeeper = new Bitmap(GetImgFiles(GoalkeeperDir, CreateGkImageName(gk.GKPosition, gk.IsMirrored)));
                if (gk.IsMirrored)
                {
                    goalKeeper.RotateFlip(RotateFlipType.RotateNoneFlipX);
                }
                // C# evaluates arguments left to right, so CalculateGKXPos sets _CurrentPosition
                // to gk.GKPosition before calculateGKWidth and calculateGKHeight read it. All four
                // values are truncated to int.
                graph.DrawImage(goalKeeper, (int)CalculateGKXPos(gk.GKPosition), (int)CalculateGKYPos(gk.GKPosition), (int)calculateGKWidth(), (int)calculateGKHeight());
            }
            // here center of puck is placed on the position, so we need to 
            // move x and y of puck for half the puck size so our puck is excaclty on the position
  
            if (gk.PuckPosition != null)
            {
                Bitmap puck = new Bitmap(GetImgFiles(PuckDir, PuckDir));
                // The puck position is converted using the 1000 by 600 goal dimensions, then moved
                // from its centre to its top-left corner.
                var puckpos = CenterOfPuck(gk.PuckPosition.ConvertToDrawingPos(GoalSizes.GoalWidth, GoalSizes.GoalHeight));
                graph.DrawImage(puck, (float)puckpos.XPos, (float)puckpos.YPos, (float)PuckSize, (float)PuckSize);
            }


            // Keeps a 600 by 350 window, centred and moved up 25 pixels.
            Bitmap cropped = cropImage(goal, 600, 350, 0, -25);

            MemoryStream ms = new MemoryStream();
            // After Save, the stream position sits at its end, so callers that use Read must
            // rewind first. ToArray, which ShotImageResolverFactory uses, returns all bytes
            // whatever the position.
            cropped.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            return ms;
        }

        public GoalAngle CalculateShotAngle(XYPosition ShotFrom, bool playingToLeft)
        {
            // This class never gives a shot angle; every call throws.
            throw new NotSupportedException();
        }



        #region CalculateGKPosition
        /// <summary>
        /// Calculating Y position.
        /// </summary>
        public double CalculateGKYPos(GoalKeeperPosition gkp)
        {
            // The vertical centre of the goal front is (195 + 390) / 2 = 292.5. The style and shot
            // offset is added, then half the keeper height is subtracted to get the top edge.
            // Standing at Front with ZPos 0 gives 292.5 - 10 - 154 = 128.5.
            _CurrentPosition = gkp;

            //get y of center of goal
            //calculate offset for all gkstyles
            return centerOfGoalY() + getGKOffsetY() - (calculateGKHeight() / 2);

        }

        /// <summary>
        /// X just needs middle of rect.
        /// </summary>
        public double CalculateGKXPos(GoalKeeperPosition gkp)
        {
            _CurrentPosition = gkp;
            // The keeper's centre is MinX plus XPos steps, and subtracting half the width gives
            // the left edge. Standing at Front with XPos 5 and ZPos 0 gives 350 + 5 × 30 - 308 / 2
            // = 346.
            return getGKMinX() + (gkp.XPos * gkStepX()) - (calculateGKWidth() / 2);
        }
        #endregion



        #region Methods not needed
        public double CalculatePuckXPos(double? pos, double? pucksize)
        {
            if (!pucksize.HasValue)
                pucksize = PuckSize;

            // A null position yields 0, and a missing size defaults to 15, so position 100 gives
            // 92.5.
            return pos == null ? 0 : pos.Value - (pucksize.Value / 2);
        }

        public double CalculatePuckYPos(double? pos, double? pucksize)
        {
            if (!pucksize.HasValue)
                pucksize = PuckSize;

            return pos == null ? 0 : pos.Value - (pucksize.Value / 2);
        }




        /// <summary>
        /// Reads _CurrentPosition without setting it, so the result reflects the last position
        /// passed to a public Calculate method.
        /// </summary>
        public double GetGKScaleZ()
        {
            var posdiv = _CurrentPosition.ZPos / GKSteps.GKStepsZ;
            return GKSizes.DefaultToMinMultiplierZ + (posdiv * (GKSizes.DefaultToMaxMultiplierZ - 1.0));
        }

        public double GkStepZ()
        {
            return 1.0;
        }
        #endregion
    }
}
