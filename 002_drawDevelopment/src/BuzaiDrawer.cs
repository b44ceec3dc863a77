/*
 * Draws part-related overlays onto a GDI+ surface whose placement is given by a Matrix: centered
 * name labels, blue frames around selected parts, and bitmap images placed through vertically
 * flipped transforms. Draw walks every parts row of the net data set in three passes, with labels
 * first and selection frames last, so frames lie over labels. Each static helper saves
 * graphics.Transform before changing it and restores it in a finally block, so callers see the
 * transform unchanged even if drawing throws. Section images can be loaded through a shared cache
 * keyed by file path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace drawDevelopment
{
    class BuzaiDrawer
    {
        private NetDataSet netDataSet;
        private ViewDataSet viewDataSet;
        private string netPath;
        private string blockImagePath;
        /// <summary>
        /// When set, section images loaded by path are kept here and reused across draws; this
        /// class does not dispose them, so their files stay open through Image.FromFile. When null,
        /// each image is loaded and disposed for a single draw.
        /// </summary>
        public Dictionary<string, Image> ImageCache { get; set; }

        private int blockImageOffset = 25; // 杭図の上の部材画像の改行幅
        private float factor = 1.3f; // 杭図の上の部材画像の拡大率

        public BuzaiDrawer(NetDataSet netDataSet, ViewDataSet viewDataSet, string netPath, string blockImagePath)
        {
            this.netDataSet = netDataSet;
            this.viewDataSet = viewDataSet;
            this.netPath = netPath;
            this.blockImagePath = blockImagePath;
        }

        /// <summary>
        /// Draws image with its top-left at the origin of matrix, scaled by scale, then flipped
        /// vertically within its own height; for a 50-pixel-high image, source row 0 lands at y=50
        /// and row 50 at y=0 before matrix applies.
        /// </summary>
        public static void DrawBlockImage(Graphics graphics, Matrix matrix, Image image, float scale = 1.0f)
        {
            var transformStack = new Stack<Matrix>();
            // The Transform getter returns a copy, so the pushed matrix is the saved state that
            // the finally block restores and then disposes.
            transformStack.Push(graphics.Transform);
            try
            {
                graphics.Transform = matrix;
                graphics.ScaleTransform(scale, scale);
                var rect = new Rectangle(0, 0, image.Width, image.Height);
                graphics.TranslateTransform(0.0f, rect.Height);
                graphics.ScaleTransform(1.0f, -1.0f);
                var attr = new ImageAttributes();
                var destRect = new Rectangle(0, 0, image.Width, image.Height);
                graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attr);
                attr.Dispose();
            }
            finally
            {
                var savedMatrix = transformStack.Pop();
                graphics.Transform = savedMatrix;
                savedMatrix.Dispose();
            }
        }

        /// <summary>
        /// Returns the union of the net rectangles of the part's rows, or RectangleF.Empty when it
        /// has none.
        /// </summary>
        public static RectangleF GetBuzaiRect(NetDataSet.PartsDataTableRow netPartsCurrentRow)
        {
            RectangleF buzaiRect = RectangleF.Empty;
            foreach (var netRow in netPartsCurrentRow.GetNetDataTableRows())
            {
                var subRect = new RectangleF(netRow.NetX, netRow.NetY, netRow.NetWidth, netRow.NetHeight);
                // RectangleF.IsEmpty is also true for zero or negative width or height, so a
                // degenerate first rectangle is replaced by the next one rather than widening the
                // union.
                if (buzaiRect.IsEmpty)
                {
                    buzaiRect = subRect;
                }
                else
                {
                    buzaiRect = RectangleF.Union(buzaiRect, subRect);
                }
            }
            return buzaiRect;
        }

        /// <summary>
        /// Outlines buzaiRect, given in the coordinates that matrix maps from, with a blue frame.
        /// </summary>
        public static void DrawBuzaiBounds(Graphics graphics, Matrix matrix, Rectangle buzaiRect)
        {
            var transformStack = new Stack<Matrix>();
            transformStack.Push(graphics.Transform);
            try
            {
                using (var invertMatrix = matrix.Clone())
                using (var pen = new Pen(Color.Blue, 6.0f))
                {
                    invertMatrix.Invert();
                    // Outset makes the stroke grow outward from the rectangle instead of
                    // straddling its edge.
                    pen.Alignment = PenAlignment.Outset;
                    // The inverse of matrix cancels its scaling, so the stroke stays about 6
                    // device units wide at any zoom; with matrix scaling by 0.5, the inverse
                    // scales by 2 and the two cancel.
                    pen.Transform = invertMatrix;
                    graphics.Transform = matrix;
                    graphics.DrawRectangle(pen, buzaiRect);
                }
            }
            finally
            {
                var savedMatrix = transformStack.Pop();
                graphics.Transform = savedMatrix;
                savedMatrix.Dispose();
            }
        }

        /// <summary>
        /// Draws the image at imagePath into destRect under matrix appended to the current
        /// transform, mirrored vertically, and returns destRect unchanged; nothing is drawn when
        /// destRect lies outside the clip.
        /// </summary>
        public static Rectangle DrawSectionImage(Graphics graphics, Matrix matrix, Rectangle destRect, string imagePath, Dictionary<string, Image> imageCache)
        {
            var transformStack = new Stack<Matrix>();
            transformStack.Push(graphics.Transform);
            try
            {
                var currentMatrix = graphics.Transform;
                // Append applies the existing graphics transform to a point first and matrix after
                // it.
                currentMatrix.Multiply(matrix, MatrixOrder.Append);
                // Scale and Translate prepend, so a point is first shifted by -destRect.Height and
                // then mirrored: with a height of 100, y=0 maps to 100 and y=100 to 0, turning the
                // image upright.
                currentMatrix.Scale(1.0f, -1.0f);
                currentMatrix.Translate(0.0f, -destRect.Height);

                graphics.Transform = currentMatrix;
                // The setter copies the matrix into the Graphics, so the local one can be disposed
                // at once.
                currentMatrix.Dispose();

                // ClipBounds is reported in the new world coordinates, the same space as destRect,
                // so images outside the visible area are neither loaded nor drawn.
                if (graphics.ClipBounds.IntersectsWith(destRect))
                {
                    DrawSectionImageWithCache(graphics, destRect, imagePath, imageCache);
                }
            }
            finally
            {
                var savedMatrix = transformStack.Pop();
                graphics.Transform = savedMatrix;
                savedMatrix.Dispose();
            }
            return destRect;
        }
        /// <summary>
        /// Uses the instance ImageCache, which may be null.
        /// </summary>
        private void DrawSectionImageWithCache(Graphics graphics, Rectangle destRect, string imagePath)
        {
            DrawSectionImageWithCache(graphics, destRect, imagePath, ImageCache);
        }

        private static void DrawSectionImageWithCache(Graphics graphics, Rectangle destRect, string imagePath, Dictionary<string, Image> imageCache)
        {
            // A missing file draws nothing and raises no error.
            if (File.Exists(imagePath))
            {
                if (imageCache != null)
                {
                    // 画像のキャッシュが存在すれば、それを使い、無い場合は新しく作る
                    Image image = null;
                    // On a miss, the image is loaded and stored under its path, so later draws of
                    // the same path reuse the open Image.
                    if (!imageCache.TryGetValue(imagePath, out image)
                        && File.Exists(imagePath))
                    {
                        image = Image.FromFile(imagePath);
                        imageCache.Add(imagePath, image);
                    }

                    if (image != null)
                    {
                        DrawSectionImage(graphics, destRect, image);
                    }
                }
                else
                {
                    // Without a cache, the image is loaded for this draw only and disposed right
                    // after.
                    using (var image = Image.FromFile(imagePath))
                    {
                        DrawSectionImage(graphics, destRect, image);
                    }
                }
            }
        }

        /// <summary>
        /// Stretches the whole image into destRect, so a destRect of a different size scales it.
        /// </summary>
        private static void DrawSectionImage(Graphics graphics, Rectangle destRect, Image image)
        {
            var attr = new ImageAttributes();

            graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attr);
            attr.Dispose();
        }


        /// <summary>
        /// Draws labels and selection frames for every parts row; netMatrix maps part coordinates
        /// to the surface, and selectBuzaiList must not be null because the last pass calls
        /// Contains on it for every row.
        /// </summary>
        public void Draw(Graphics graphics, Matrix netMatrix, Font font, bool showPictures, bool showNumber, List<string> selectBuzaiList)
        {
            // Passes run in array order, so all labels are drawn before any selection frame and
            // frames stay on top of labels.
            var showItems = new[] {
                new { ShowNumber = true, ShowPictures = false, ShowSelectBuzai = false },
                new { ShowNumber = false, ShowPictures = true, ShowSelectBuzai = false },
                new { ShowNumber = false, ShowPictures = false, ShowSelectBuzai = true } // ShowSelectBuzai == true の時に、部材名を描いた後で選択枠を描く
            };
            // A deferred query, enumerated again in each pass.
            var netPartsRows = netDataSet.PartsDataTable.Select(netPartsRow => netPartsRow);
            using (var solidBrush = new SolidBrush(Color.Black))
            using (var buzaiFont = new Font(FontFamily.GenericSansSerif, 24.0f, GraphicsUnit.Pixel))
            {
                foreach (var showItem in showItems)
                {
                    foreach (var netPartsRow in netPartsRows)
                    {
                        var currentFont = font;

                        // Labels need both the showNumber argument and the pass flag, so they are
                        // drawn only in the first pass.
                        if (showNumber && showItem.ShowNumber)
                        {
                            var oldColor = solidBrush.Color;

                            int alpha = 255;
                            solidBrush.Color = Color.FromArgb(alpha, Color.LightGray);

                            // Selected parts get a light yellow box instead of light gray; the red
                            // text is the same in both branches.
                            if (selectBuzaiList.Contains(netPartsRow.Name))
                            {
                                solidBrush.Color = Color.FromArgb(alpha, Color.LightYellow);

                                BuzaiUtils.DrawString(graphics, netMatrix, string.Format(" {0} ", netPartsRow.Name), currentFont, Brushes.Red, netPartsRow.X, netPartsRow.Y, solidBrush);
                            }
                            else
                            {
                                BuzaiUtils.DrawString(graphics, netMatrix, string.Format(" {0} ", netPartsRow.Name), currentFont, Brushes.Red, netPartsRow.X, netPartsRow.Y, solidBrush);
                            }

                            // Restores the shared brush color so the next row starts from the same
                            // state.
                            solidBrush.Color = oldColor;
                        }

                        if (showItem.ShowSelectBuzai && selectBuzaiList.Contains(netPartsRow.Name))
                        {
                            RectangleF buzaiRect = GetBuzaiRect(netPartsRow);

                            // The union is rounded to whole units for the integer Rectangle
                            // overload.
                            DrawBuzaiBounds(graphics, netMatrix, Rectangle.Round(buzaiRect));
                        }
                    }
                }

            }
        }
    }

}
