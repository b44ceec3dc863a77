/*
 * Draws text centered on a point given in model coordinates, optionally over a filled,
 * black-outlined box the size of the measured text.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace drawDevelopment
{
    class BuzaiUtils
    {
        public static void DrawString(Graphics graphics, Matrix matrix, string text, Font font, Brush brush, int x, int y, Brush textBoundsBrush = null)
        {
            using (var textOffsetMatrix = new Matrix())
            {
                var points = new[] { new Point(x, y) };
                matrix.TransformPoints(points);
                var size = graphics.MeasureString(text, font);
                // Shifts by half the measured size: text 40 by 20 at transformed point (100, 50)
                // starts at (80, 40); the integer Point array rounds both steps.
                textOffsetMatrix.Translate(-size.Width / 2, -size.Height / 2);

                textOffsetMatrix.TransformPoints(points);

                if (textBoundsBrush != null)
                {
                    using (var pen = new Pen(Color.Black, 1))
                    {
                        graphics.FillRectangle(textBoundsBrush, points[0].X, points[0].Y, size.Width, size.Height);
                        graphics.DrawRectangle(pen, points[0].X, points[0].Y, size.Width, size.Height);
                    }
                }

                graphics.DrawString(text, font, brush, points[0]);
            }
        }
    }
}
