using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;
using RENTELIO.Selderex.Client.Common.Contracts.ImageCreator;

namespace RENTELIO.Selderex.Client.Common.Impl.ImageCreator
{
    /// <summary>
    /// Draws a rink with its lines and circles and puts each shot on it as a marker in the team's
    /// colour with its drawing text (jersey and sign). The rink is 60 x 30 in position units, so
    /// the lines are placed in those units and scaled to the image size.
    /// </summary>
    public class RinkImageCreator : IRinkImageCreator
    {
        #region Consts

        private const double MarkerSize = 16;
        /// <summary>
        /// Same blue line ratio as XYPositionExtension.GetStartEndCoordinates.
        /// </summary>
        private const double BlueLineRatio = 0.359375D;
        private const double GoalLineX = 4;
        private const double CornerRadius = 8.5;
        private const double CircleRadius = 4.5;
        private const double EndZoneDotX = 10;
        private const double EndZoneDotY = 7;
        private static readonly Color HomeColor = Color.FromArgb(0, 70, 160);
        private static readonly Color GuestColor = Color.FromArgb(200, 30, 30);

        #endregion

        /// <summary>
        /// The events are drawn as given: a caller that mirrors a team passes that team's
        /// mirrored draw list, and the rink itself looks the same either way, so the mirror flags
        /// change nothing here. The returned stream holds a PNG and is positioned at its end.
        /// </summary>
        public MemoryStream CreateImage(IList<DrawEvent> shots, double rinkWidth, double rinkHeight, bool mirrorhome = false, bool mirrorguest = false)
        {
            using (Bitmap rink = new Bitmap((int)rinkWidth, (int)rinkHeight))
            using (Graphics graph = Graphics.FromImage(rink))
            {
                graph.SmoothingMode = SmoothingMode.AntiAlias;
                graph.Clear(Color.White);
                drawRink(graph, rinkWidth, rinkHeight);

                using (Font font = new Font(FontFamily.GenericSansSerif, (float)(MarkerSize * 0.75), FontStyle.Bold, GraphicsUnit.Pixel))
                {
                    foreach (var shot in shots)
                    {
                        drawEvent(graph, font, shot, rinkWidth, rinkHeight);
                    }
                }

                MemoryStream ms = new MemoryStream();
                rink.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms;
            }
        }

        private static float toX(double x, double rinkWidth)
        {
            return (float)(x / PositionConstants.PositionXMax * rinkWidth);
        }

        private static float toY(double y, double rinkHeight)
        {
            return (float)(y / PositionConstants.PositionYMax * rinkHeight);
        }

        private void drawRink(Graphics graph, double rinkWidth, double rinkHeight)
        {
            float w = (float)rinkWidth - 1;
            float h = (float)rinkHeight - 1;
            float blue = (float)(BlueLineRatio * rinkWidth);
            float lineWidth = toX(0.3, rinkWidth);

            // Boards with rounded corners.
            float cw = toX(CornerRadius, rinkWidth) * 2;
            float ch = toY(CornerRadius, rinkHeight) * 2;
            using (GraphicsPath boards = new GraphicsPath())
            using (Pen boardPen = new Pen(Color.Black, 2))
            {
                boards.AddArc(0, 0, cw, ch, 180, 90);
                boards.AddArc(w - cw, 0, cw, ch, 270, 90);
                boards.AddArc(w - cw, h - ch, cw, ch, 0, 90);
                boards.AddArc(0, h - ch, cw, ch, 90, 90);
                boards.CloseFigure();
                graph.DrawPath(boardPen, boards);
            }

            using (Pen red = new Pen(Color.Red, lineWidth))
            using (Pen thinRed = new Pen(Color.Red, 2))
            using (Pen bluePen = new Pen(Color.Blue, lineWidth))
            using (Brush redBrush = new SolidBrush(Color.Red))
            using (Brush blueBrush = new SolidBrush(Color.Blue))
            {
                // Centre line, blue lines and goal lines.
                graph.DrawLine(red, w / 2, 0, w / 2, h);
                graph.DrawLine(bluePen, blue, 0, blue, h);
                graph.DrawLine(bluePen, w - blue, 0, w - blue, h);
                graph.DrawLine(thinRed, toX(GoalLineX, rinkWidth), 0, toX(GoalLineX, rinkWidth), h);
                graph.DrawLine(thinRed, w - toX(GoalLineX, rinkWidth), 0, w - toX(GoalLineX, rinkWidth), h);

                // Centre circle and the four end zone circles.
                drawCircle(graph, new Pen(Color.Blue, 2), blueBrush, PositionConstants.PositionXMax / 2, PositionConstants.PositionYMax / 2, rinkWidth, rinkHeight);
                foreach (double x in new[] { EndZoneDotX, PositionConstants.PositionXMax - EndZoneDotX })
                {
                    foreach (double y in new[] { EndZoneDotY, PositionConstants.PositionYMax - EndZoneDotY })
                    {
                        drawCircle(graph, thinRed, redBrush, x, y, rinkWidth, rinkHeight);
                    }
                }
            }
        }

        private void drawCircle(Graphics graph, Pen pen, Brush dot, double x, double y, double rinkWidth, double rinkHeight)
        {
            float rx = toX(CircleRadius, rinkWidth);
            float ry = toY(CircleRadius, rinkHeight);
            float cx = toX(x, rinkWidth);
            float cy = toY(y, rinkHeight);
            graph.DrawEllipse(pen, cx - rx, cy - ry, rx * 2, ry * 2);
            graph.FillEllipse(dot, cx - 3, cy - 3, 6, 6);
        }

        /// <summary>
        /// A shot after a pass also gets a dashed line from the pass position. An event without a
        /// position is not drawn.
        /// </summary>
        private void drawEvent(Graphics graph, Font font, DrawEvent shot, double rinkWidth, double rinkHeight)
        {
            if (shot.Position == null)
                return;

            var pos = shot.Position.ConvertToDrawingPos(rinkWidth, rinkHeight);
            var color = shot.Team != null && shot.Team.IsGuest ? GuestColor : HomeColor;

            using (Pen pen = new Pen(color, 2))
            using (Brush brush = new SolidBrush(color))
            {
                if (shot.PassPosition != null)
                {
                    var pass = shot.PassPosition.ConvertToDrawingPos(rinkWidth, rinkHeight);
                    pen.DashStyle = DashStyle.Dash;
                    graph.DrawLine(pen, (float)pass.XPos, (float)pass.YPos, (float)pos.XPos, (float)pos.YPos);
                    pen.DashStyle = DashStyle.Solid;
                }

                float half = (float)(MarkerSize / 2);
                graph.DrawEllipse(pen, (float)pos.XPos - half, (float)pos.YPos - half, (float)MarkerSize, (float)MarkerSize);

                if (!string.IsNullOrEmpty(shot.Text))
                {
                    graph.DrawString(shot.Text, font, brush, (float)pos.XPos + half, (float)pos.YPos - half);
                }
            }
        }
    }
}
