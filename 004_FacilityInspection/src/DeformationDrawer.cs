/*
 * Renders inspection drawings to a Graphics. It draws a block background image, then for each
 * section a photo placed at its net layout position, deformation marks, health-level labels and
 * coloured fills, and labels for each part. Save renders seven variants of the drawing into memory
 * streams. To do so it calls DrawToBitmap, which builds a y-up matrix and calls Draw. Draw joins
 * the inspection, net and deformation rows, paints them in a fixed sequence of layers, and passes
 * each section to PaintSection. Each static helper saves graphics.Transform and restores it in a
 * finally block, and Draw clones the net matrix before PaintSection mutates it, so the caller's
 * transforms survive.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace FacilityInspection
{
    /// <summary>
    /// Holds the datasets and paths for one drawing context. The instance draw methods read them.
    /// The static helpers take everything they need as parameters, so other code can use them on
    /// their own.
    /// </summary>
    class DeformationDrawer
    {
        /// <summary>
        /// Current inspection data: parts, part types, inspection rows (one per part and section)
        /// and deformation rows.
        /// </summary>
        private InspectionDataSet inspectionDataSet;
        /// <summary>
        /// Inspection data from the previous periodic inspection. It may be null. When it is null,
        /// no previous row is found and PaintSection skips the comparison fill.
        /// </summary>
        private InspectionDataSet previousInspectionDataSet;
        /// <summary>
        /// Net layout data. Its parts and net rows give where each section is placed and its size
        /// in drawing units.
        /// </summary>
        private NetDataSet netDataSet;
        /// <summary>
        /// Supplies the level table whose Id and Name are used for level labels.
        /// </summary>
        private ViewDataSet viewDataSet;
        /// <summary>
        /// Folder that each net row's Filename is combined with to locate the section photo.
        /// </summary>
        private string netPath;
        /// <summary>
        /// Background image drawn under everything. Save opens it to size the bitmaps, so it must
        /// exist for Save. Draw skips it only when this path is null or showOverAll is set.
        /// </summary>
        private string blockImagePath;
        // 断面詳細図との共有用フィールド
        private InspectionDataSet.DeformationDataTableRow currentDeformationRow = null; 
        /// <summary>
        /// Draw mode. Form switches labels to the 24 px font. Excel fills the bitmap white and
        /// passes marginSpace to the mark helpers. View triggers neither.
        /// </summary>
        private DrawerStatus Status;
        /// <summary>
        /// Horizontal margin, in pixels, added on each side of the block image for the position
        /// outputs that have SetOffset.
        /// </summary>
        private int blockImageOffset = 25;
        /// <summary>
        /// Scale applied by Save to the bitmap size and the net matrix when ChangeScale is set. For
        /// example, an 800×600 block with offset 25 becomes (800+50)×1.3 = 1105 by 780 pixels.
        /// </summary>
        private float factor = 1.3f;
        /// <summary>
        /// Optional cache of loaded section images, keyed by full path. When it is null, each photo
        /// is loaded and disposed on every draw. Cached images are never disposed here, so the
        /// owner of the dictionary must release them.
        /// </summary>
        public Dictionary<string, Image> ImageCache { get; set; }

        /// <summary>
        /// Chooses output behaviour; see the Status field.
        /// </summary>
        public enum DrawerStatus
        {
            Form,
            View,
            Excel
        }

        /// <summary>
        /// Stores the references as given. currentDeformationRow is the row that PaintSection
        /// outlines as highlighted when Draw is called with highlighting on.
        /// </summary>
        public DeformationDrawer(InspectionDataSet inspectionDataSet, InspectionDataSet previousInspectionDataSet, NetDataSet netDataSet, ViewDataSet viewDataSet, string netPath, string blockImagePath, DrawerStatus drawerStatus, InspectionDataSet.DeformationDataTableRow currentDeformationRow = null)
        {
            this.inspectionDataSet = inspectionDataSet;
            this.previousInspectionDataSet = previousInspectionDataSet;
            this.netDataSet = netDataSet;
            this.viewDataSet = viewDataSet;
            this.netPath = netPath;
            this.blockImagePath = blockImagePath;
            this.Status = drawerStatus;
            this.currentDeformationRow = currentDeformationRow;
        }

        /// <summary>
        /// Forwards to the overload without a font.
        /// </summary>
        public static void DrawBlockImage(Graphics graphics, Matrix matrix, Font font, Image image, bool update2021Plugin, float scale = 1.0f, float brightness = 0.0f)
        {
            DrawBlockImage(graphics, matrix, image, update2021Plugin, scale, brightness);
        }

        /// <summary>
        /// Draws the block image with matrix as the base transform, optionally scaled. Inside it,
        /// the y axis is flipped about the image height so a top-down bitmap lands correctly in the
        /// y-up net space.
        /// </summary>
        public static void DrawBlockImage(Graphics graphics, Matrix matrix, Image image, bool update2021Plugin, float scale = 1.0f, float brightness = 0.0f)
        {
            // Only the caller's transform is pushed; the finally block pops it back even if
            // drawing throws.
            var graphicsStack = new Stack<Matrix>();
            graphicsStack.Push(graphics.Transform);

            try
            {
                graphics.Transform = matrix;
                // Scale is applied before the flip, so image pixels are multiplied by scale in
                // both directions.
                graphics.ScaleTransform(scale, scale);
                var imageRect = new Rectangle(0, 0, image.Width, image.Height);
                // Translating by the height and then scaling y by −1 maps image row 0 to y =
                // height. This is the same flip that PaintSection's section images use.
                graphics.TranslateTransform(0.0f, imageRect.Height);
                graphics.ScaleTransform(1.0f, -1.0f);
                var imageAttributes = new ImageAttributes();
                // The last row adds brightness to R, G and B, with results clamped to the 0–1
                // range. For example, 0.2 lifts a channel value of 100 to about 151 out of 255,
                // and a negative value darkens. Alpha is left unchanged.
                var colorMatrix = new ColorMatrix(new[] {
                    new float[] { 1,  0,  0,  0, 0 },
                    new float[] { 0,  1,  0,  0, 0 },
                    new float[] { 0,  0,  1,  0, 0 },
                    new float[] { 0,  0,  0,  1, 0 },
                    new float[] { brightness, brightness, brightness, 0, 1 },
                });
                imageAttributes.SetColorMatrix(colorMatrix);
                var destRect = new Rectangle(0, 0, image.Width, image.Height);
                graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
                imageAttributes.Dispose();

                // Draws the two side labels in image coordinates: one near the top edge at height
                // minus the font size, one at y 0. Both start at the horizontal midpoint, because
                // the DrawString point is the top-left of the text.
                if (update2021Plugin)
                {
                    using (var brush = new SolidBrush(Color.Black))
                    {
                        using (var headFont = new Font(FontFamily.GenericSansSerif, 24, GraphicsUnit.Pixel))
                        {
                            graphics.DrawString("海側", headFont, brush, image.Width / 2, image.Height - headFont.Size);
                            graphics.DrawString("陸側", headFont, brush, image.Width / 2, 0f);
                        }
                    }
                }
            }
            finally
            {
                graphics.Transform = graphicsStack.Pop();
            }
        }
        // 部材矩形を求める
        public static RectangleF GetBuzaiRect(NetDataSet.PartsDataTableRow netPartsCurrentRow)
        {
            var buzaiRect = RectangleF.Empty;

            foreach (var netRow in netPartsCurrentRow.GetNetDataTableRows())
            {
                var sectionRect = new RectangleF(netRow.NetX, netRow.NetY, netRow.NetWidth, netRow.NetHeight);

                // The first section is taken as the starting box, so the union never grows to
                // include the origin of the empty rectangle. For example, (0,0,10,5) and
                // (20,0,10,5) give (0,0,30,5).
                if (buzaiRect.IsEmpty)
                {
                    buzaiRect = sectionRect;
                }
                else
                {
                    buzaiRect = RectangleF.Union(buzaiRect, sectionRect);
                }
            }
            return buzaiRect;
        }
        // 部材区域を塗りつぶす
        public static void FillBuzaiArea(Graphics graphics, Brush fillBrush, Matrix matrix, Rectangle buzaiRect)
        {
            var graphicsStack = new Stack<Matrix>();

            graphicsStack.Push(graphics.Transform);

            try
            {
                graphics.Transform = matrix;
                graphics.FillRectangle(fillBrush, buzaiRect);
            }
            finally
            {
                graphics.Transform = graphicsStack.Pop();
            }
        }
        /// <summary>
        /// Instance form of the static overload that uses this drawer's ImageCache.
        /// </summary>
        private Rectangle DrawSectionImage(Graphics graphics, Matrix matrix, Font font, Rectangle destRect, string imagePath, float brightness)
        {
            return DrawSectionImage(graphics, matrix, destRect, imagePath, ImageCache, brightness);
        }
        /// <summary>
        /// Draws the photo at imagePath into destRect, in the section's translated net space, with
        /// the y flip. It returns destRect unchanged.
        /// </summary>
        public static Rectangle DrawSectionImage(Graphics graphics, Matrix matrix, Rectangle destRect, string imagePath, Dictionary<string, Image> imageCache, float brightness = 0.0f)
        {
            var graphicsStack = new Stack<Matrix>();
            graphicsStack.Push(graphics.Transform);

            try
            {
                // Graphics.Transform returns a copy, so changing transform does not affect the
                // graphics until it is assigned back. The net matrix is appended, then y is
                // flipped and shifted by the height so the image appears upright inside a y-up
                // net.
                var transform = graphics.Transform;
                transform.Multiply(matrix, MatrixOrder.Append);
                transform.Scale(1.0f, -1.0f);
                transform.Translate(0, -destRect.Height);
                graphics.Transform = transform;

                // ClipBounds is read after the new transform is set, so it is in the same space as
                // destRect. Sections outside the visible area are skipped without opening their
                // files.
                if (graphics.ClipBounds.IntersectsWith(destRect))
                {
                    DrawSectionImageWithCache(graphics, destRect, imagePath, imageCache, brightness);
                }
            }
            finally
            {
                graphics.Transform = graphicsStack.Pop();
            }

            return destRect;
        }
        private void DrawSectionImageWithCache(Graphics graphics, Rectangle destRect, string imagePath, float brightness)
        {
            DrawSectionImageWithCache(graphics, destRect, imagePath, ImageCache, brightness);
        }
        /// <summary>
        /// Draws the file's image if the file exists; a missing file draws nothing. With a cache,
        /// each path is loaded once and reused. Without a cache, the image is disposed right after
        /// drawing.
        /// </summary>
        private static void DrawSectionImageWithCache(Graphics graphics, Rectangle destRect, string imagePath, Dictionary<string, Image> imageCache, float brightness)
        {
            if (File.Exists(imagePath))
            {
                if(imageCache != null)
                {
                    // 画像キャッシュ有り
                    Image bitmap = null;

                    // TryGetValue runs before Add, so Add never sees a duplicate key for the same
                    // path.
                    if (!imageCache.TryGetValue(imagePath, out bitmap))
                    {
                        if (File.Exists(imagePath))
                        {
                            // キャッシュに画像を読み込む
                            bitmap = Image.FromFile(imagePath);
                            imageCache.Add(imagePath, bitmap);
                        }
                    }

                    if (bitmap != null)
                    {
                        DrawSectionImage(graphics, destRect, bitmap, brightness);
                    }
                }
                else
                {
                    // 画像キャッシュなし
                    using (Image image = Image.FromFile(imagePath))
                    {
                        DrawSectionImage(graphics, destRect, image, brightness);
                    }
                }
            }
        }

        /// <summary>
        /// Same transform as the path-based overload, but for an image already in memory and
        /// without the clip check. The font is not used.
        /// </summary>
        public static void DrawSectionImage(Graphics graphics, Matrix matrix, Font font, Image image, Rectangle destRect, float brightness)
        {
            var graphicsStack = new Stack<Matrix>();
            graphicsStack.Push(graphics.Transform);

 
            try
            {
                var transform = graphics.Transform;
                transform.Multiply(matrix, MatrixOrder.Append);
                transform.Scale(1.0f, -1.0f);
                transform.Translate(0, -destRect.Height);
                graphics.Transform = transform;

                DrawSectionImage(graphics, destRect, image, brightness);
            }
            finally
            {
                graphics.Transform = graphicsStack.Pop();
            }
        }

        /// <summary>
        /// Shared final step: draws the whole image stretched into destRect under the current
        /// transform, with brightness added through the colour matrix described in DrawBlockImage.
        /// </summary>
        private static void DrawSectionImage(Graphics graphics, Rectangle destRect, Image image, float brightness)
        {
            var imageAttributes = new ImageAttributes();
            var colorMatrix = new ColorMatrix(new[] {
                new float[] { 1,  0,  0,  0, 0 },
                new float[] { 0,  1,  0,  0, 0 },
                new float[] { 0,  0,  1,  0, 0 },
                new float[] { 0,  0,  0,  1, 0 },
                new float[] { brightness, brightness, brightness, 0, 1 },
            });
            imageAttributes.SetColorMatrix(colorMatrix);
            graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
            imageAttributes.Dispose();
        }
        /// <summary>
        /// Renders seven images, one per stream, into the given streams in imageFormat. ShowPicFlag
        /// only affects the two henjo outputs. fontsize sets the pixel font for all of them.
        /// </summary>
        public void Save(MemoryStream henjo_HariSlabImage, MemoryStream evaluationList_HariSlabImage, MemoryStream hariPosition_HariSlabImage, MemoryStream syobanPosition_HariSlabImage, MemoryStream henjo_PileHeadImage, MemoryStream pileHeadPosition_PileHeadImage, MemoryStream evaluationList_PileHeadImage, ImageFormat imageFormat, bool ShowPicFlag, float fontsize, bool update2021Plugin)
        {
            var partsTypes_Hari = new[] { "梁部"}; 
            var partsTypes_Syoban = new[] { "床版" }; 
            var partsTypes_HariSlab = new[] { "梁部", "床版" }; 
            var partsTypes_Pile = new[] { "杭頭部"};
            var partsTypes_All = new[] { "梁部", "床版" ,"杭頭部"};
            // One entry per output. The henjo images show photos and marks for all three part
            // types. The evaluation lists show only part levels. The position images show only
            // part names, with a side margin and 1.3 scaling.
            var outputOptionsList = new []
            {
                new { Output = henjo_HariSlabImage, ShowPictures = ShowPicFlag, ShowMarks = true, ShowPartsLevel = false,ShowNumber=false,PartsTypes = partsTypes_All, SetOffset = false,ChangeScale=false},
                new { Output = henjo_PileHeadImage, ShowPictures = ShowPicFlag, ShowMarks = true, ShowPartsLevel = false,ShowNumber=false,PartsTypes = partsTypes_All, SetOffset = false,ChangeScale=false},
                new { Output = evaluationList_HariSlabImage, ShowPictures = false, ShowMarks = false, ShowPartsLevel = true,ShowNumber=false,PartsTypes = partsTypes_HariSlab, SetOffset = false,ChangeScale=false},
                new { Output = evaluationList_PileHeadImage, ShowPictures = false, ShowMarks = false, ShowPartsLevel = true,ShowNumber=false,PartsTypes = partsTypes_Pile, SetOffset = false,ChangeScale=false},
                new { Output = hariPosition_HariSlabImage, ShowPictures = false, ShowMarks = false, ShowPartsLevel = false,ShowNumber=true,PartsTypes = partsTypes_Hari, SetOffset = true,ChangeScale=true},
                new { Output = syobanPosition_HariSlabImage, ShowPictures = false, ShowMarks = false, ShowPartsLevel = false,ShowNumber=true,PartsTypes = partsTypes_Syoban, SetOffset = true,ChangeScale=true},
                new { Output = pileHeadPosition_PileHeadImage, ShowPictures = false, ShowMarks = false, ShowPartsLevel = false,ShowNumber=true,PartsTypes = partsTypes_Pile, SetOffset = true,ChangeScale=true},
        };

            // Opened only to take its size. Draw reloads the background from blockImagePath for
            // each output.
            using (var blockImage = Image.FromFile(blockImagePath))
            {
                foreach (var options in outputOptionsList)
                {
                    var showPictures = options.ShowPictures;
                    var showMarks = options.ShowMarks;
                    var showMarkNumber = false;
                    var showLevels = false;
                    var showLevelsCompFillColor = false;
                    var showLevelsFillColor = false;
                    var showPartsLevel = options.ShowPartsLevel;
                    var showNumber = options.ShowNumber;
                    var partsTypes = options.PartsTypes;
                    var setOffset = options.SetOffset;
                    var changeScale = options.ChangeScale;

                    // ブロック挿絵のオフセット位置
                    int offset = 0;

                    if (setOffset)
                    {
                        offset = blockImageOffset;
                    }

                    int imagewidth = blockImage.Width + offset * 2;
                    int imageheight = blockImage.Height;

                    if (changeScale)
                    {
                        imagewidth = (int)((blockImage.Width + offset * 2) * factor);
                        imageheight = (int)(blockImage.Height * factor);
                    }



                    using (var bitmap = new Bitmap(imagewidth, imageheight))
                    {
                        using (var font = new Font(FontFamily.GenericSansSerif, fontsize, GraphicsUnit.Pixel))
                        {
                            Matrix matrix = null;

                            // Net point (x, y) maps to (x·factor + offset·factor, height −
                            // y·factor). For example, with offset 25 and height 780, net (100, 0)
                            // lands at (162.5, 780), the bottom edge. Without ChangeScale the
                            // matrix stays null, and DrawToBitmap builds an unscaled version.
                            if (changeScale)
                            {
                                matrix = new Matrix();
                                matrix.Translate(offset * factor, bitmap.Height );
                                matrix.Scale(factor, -factor);
                            }

                            DrawToBitmap(bitmap, font, showPictures, showMarks, showMarkNumber, showLevels, showLevelsCompFillColor,showLevelsFillColor,showPartsLevel, showNumber, partsTypes, offset,update2021Plugin,matrix, InterpolationMode.Default);
                            // Disposed here because DrawToBitmap only disposes matrices it creates
                            // itself.
                            matrix?.Dispose();
                            bitmap.Save(options.Output, imageFormat);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws one full image into bitmap. It uses netMatrix when one is given; otherwise it
        /// builds a y-up matrix shifted right by offset. Only parts whose type name is in
        /// partsTypes are drawn.
        /// </summary>
        public void DrawToBitmap(Bitmap bitmap, Font font, bool showPictures, bool showMarks, bool showMarkNumber, bool showLevels, bool showLevelsCompFillColor, bool showLevelsFillColor, bool showPartsLevel, bool showNumber, IEnumerable<string> partsTypes, int offset, bool update2021Plugin, Matrix netMatrix = null, InterpolationMode interpolationMode = InterpolationMode.Default)
        {
            using (var graphics = Graphics.FromImage(bitmap))
            {
                // Only Excel output gets a white background. In other modes, pixels that nothing
                // paints keep the bitmap's existing contents.
                if (Status == DrawerStatus.Excel)
                {
                    graphics.FillRectangle(Brushes.White, 0, 0, bitmap.Width, bitmap.Height);
                }

                graphics.SmoothingMode = SmoothingMode.Default;

                // Records whether this method created the matrix, so it disposes only that one and
                // never a caller's matrix.
                var ownMatrix = netMatrix == null;
                if (ownMatrix)
                {
                    netMatrix = new Matrix();
                    netMatrix.Translate(offset, bitmap.Height);
                    netMatrix.Scale(1.0f, -1.0f);
                }

                // An empty selection makes Draw treat every section as selected, so marks and
                // levels appear on all of them.
                var selectedSections = new int[] { };

                // Part rows are joined to their type by id and filtered by type name. The query is
                // deferred and runs each time Draw enumerates it.
                var partsRows = from partsRow in this.inspectionDataSet.PartsDataTable.AsEnumerable() join partsTypeRow in this.inspectionDataSet.PartsTypeDataTable.AsEnumerable() on partsRow.PartsType equals partsTypeRow.Id
                                where partsTypes.Contains(partsTypeRow.Name) select partsRow;

                var highlighting = false;

                graphics.InterpolationMode = interpolationMode;

                // 描き損ね防止のためグラフィックの初期状態を描き込む
                this.Draw(graphics, netMatrix, font, showPictures, showMarks, showMarkNumber, showLevels, showLevelsCompFillColor,showLevelsFillColor,showPartsLevel, showNumber, highlighting, selectedSections, partsRows, Rectangle.Empty, Rectangle.Empty,update2021Plugin);
                if (ownMatrix) netMatrix.Dispose();
            }
        }

        /// <summary>
        /// Pairs each requested part with the net part of the same name and with one level row. The
        /// level comes from the part's inspection rows: the first after sorting by LevelComparer.
        /// Parts with no inspection rows, or no net part of that name, are left out. The result is
        /// a deferred query.
        /// </summary>
        public IEnumerable<PartsQueryResult> PartsQuery(IEnumerable<InspectionDataSet.PartsDataTableRow> partsRows)
        {
            var levelComparer = new LevelComparer();

            // Inner join: inspection rows whose Level has no matching level row are dropped before
            // grouping.
            var partsLevelRows = from inspectionRow in this.inspectionDataSet.InspectionDataTable.AsEnumerable()
                                 join levelRow in this.viewDataSet.LevelDataTable.AsEnumerable()
                                 on inspectionRow.Level equals levelRow.Id
                                 select new { inspectionRow, levelRow };

            var partsInspectionRows = from a in partsLevelRows
                                      group a by a.inspectionRow.PartsDataTableRow into partsInspectionRow
                                      select new Tuple<InspectionDataSet.PartsDataTableRow, string, ViewDataSet.LevelDataTableRow>(partsInspectionRow.Key, partsInspectionRow.Key.Name, partsInspectionRow.OrderBy(item => item.inspectionRow.Level, levelComparer).First().levelRow);

            var partsNetRows = from parts in partsRows
                               join netPartsRow in this.netDataSet.PartsDataTable.AsEnumerable() on parts.Name equals netPartsRow.Name
                               join partsLevelRow in partsInspectionRows on parts.Id equals partsLevelRow.Item1.Id
                               select new PartsQueryResult { PartsRow = parts, NetPartsRow = netPartsRow, PartsLevelRow=partsLevelRow.Item3 };

            return partsNetRows;
        }

        /// <summary>
        /// One row of the PartsQuery result, linking the inspection part, its net layout part and
        /// its chosen level.
        /// </summary>
        public struct PartsQueryResult
        {
            public InspectionDataSet.PartsDataTableRow PartsRow;
            public NetDataSet.PartsDataTableRow NetPartsRow;
            public ViewDataSet.LevelDataTableRow PartsLevelRow;
        }

        /// <summary>
        /// Convenience overload: marks are filled whenever they are shown, showOverAll is off, and
        /// photos without brightness are still drawn.
        /// </summary>
        public void Draw(Graphics graphics, Matrix netMatrix, Font font, bool showPictures, bool showMarks, bool showMarkNumber, bool showLevels, bool showLevelsCompFillColor, bool showLevelsFillColor, bool showPartsLevel, bool showNumber, bool highlighting, int[] selectedSection, IEnumerable<InspectionDataSet.PartsDataTableRow> partsRows, Rectangle buzaiRect, Rectangle sectionRect,bool update2021Plugin)
        {
            var fillMarks = showMarks;
            Draw(graphics, netMatrix, font, showPictures, showMarks, showMarkNumber, fillMarks, showLevels, showLevelsCompFillColor,showLevelsFillColor,showPartsLevel, showNumber, highlighting, selectedSection, partsRows, buzaiRect, sectionRect, update2021Plugin, false, false);
        }

        /// <summary>
        /// Paints the background, then runs seven layer passes in order: bounds, photos with level
        /// fills, mark outlines, mark fills, section levels, part names and part levels. Later
        /// passes paint over earlier ones. buzaiRect and sectionRect are outlined only when not
        /// empty.
        /// </summary>
        public void Draw(Graphics graphics, Matrix netMatrix, Font font, bool showPictures, bool showMarks, bool showMarkNumber, bool fillMarks, bool showLevels, bool showLevelsCompFillColor, bool showLevelsFillColor, bool showPartsLevel, bool showNumber, bool highlighting, int[] selectedSection, IEnumerable<InspectionDataSet.PartsDataTableRow> partsRows, Rectangle buzaiRect, Rectangle sectionRect, bool update2021Plugin, bool showOverAll = false,bool onlyBrightness_Pictures = false)
        {
            var drawStack = new Stack<Matrix>();

            // showOverAll omits the block background.
            if (this.blockImagePath != null&&!showOverAll)
            {
                using (var blockImage = Image.FromFile(this.blockImagePath))
                {
                    if (blockImage != null)
                    {
                        DrawBlockImage(graphics, netMatrix, font, blockImage, update2021Plugin);
                    }
                }
            }

            var isBuzaiRect = !buzaiRect.IsEmpty; // 部材外形矩形

            var isSectionRect = !sectionRect.IsEmpty; // ブロック断面矩形

            // Each entry enables exactly one kind of drawing. Every section is visited in every
            // pass, so the order of entries is the stacking order.
            var layers = new[]
            {
                new { ShowPartsRect = true, ShowPictures = false, DrawMarks = false, FillMarks = false, ShowLevels = false, ShowPartsLevel = false, ShowNumber = false },
                new { ShowPartsRect = false, ShowPictures = true, DrawMarks = false, FillMarks = false, ShowLevels = false, ShowPartsLevel = false, ShowNumber = false },
                new { ShowPartsRect = false, ShowPictures = false, DrawMarks = true, FillMarks = false, ShowLevels = false, ShowPartsLevel = false, ShowNumber = false },
                new { ShowPartsRect = false, ShowPictures = false, DrawMarks = false, FillMarks = true, ShowLevels = false, ShowPartsLevel = false, ShowNumber = false },
                new { ShowPartsRect = false, ShowPictures = false, DrawMarks = false, FillMarks = false, ShowLevels = true, ShowPartsLevel = false, ShowNumber = false },
                new { ShowPartsRect = false, ShowPictures = false, DrawMarks = false, FillMarks = false, ShowLevels = false, ShowPartsLevel = false, ShowNumber = true },
                new { ShowPartsRect = false, ShowPictures = false, DrawMarks = false, FillMarks = false, ShowLevels = false, ShowPartsLevel = true, ShowNumber = false },
            };

            var partsQuery = this.PartsQuery(partsRows);

            // Each inspection row of the queried parts is paired with the net row having the same
            // part name and section name. Rows without one are dropped. Higher section ids come
            // first. The query is re-run on every pass.
            var inspectionNetPartsQueryable = from x in partsQuery
                                              join inspectionRow in inspectionDataSet.InspectionDataTable.AsEnumerable()
                                              on x.PartsRow.Id equals inspectionRow.Parts

                                              join netRow in netDataSet.NetDataTable.AsEnumerable()
                                              on new { Parts = inspectionRow.PartsDataTableRow.Name, Section = inspectionRow.SectionDataTableRow.Name } equals new { Parts = netRow.PartsDataTableRow.Name, Section = netRow.SectionDataTableRow.Name }

                                              orderby inspectionRow.Section descending

                                              select new
                                              {
                                                  // Deleted rows are excluded before reading Parts and
                                                  // Section, because fields of a deleted DataRow
                                                  // cannot be read.
                                                  InspectionRow = inspectionRow,
                                                  NetRow = netRow,
                                                  DeformationRows = (from deformationRow in inspectionDataSet.DeformationDataTable.Where(row => row.RowState != DataRowState.Deleted)
                                                                     where (deformationRow.Parts == inspectionRow.Parts) && (deformationRow.Section == inspectionRow.Section)
                                                                     select deformationRow).AsEnumerable()
                                              };

            using (var brush = new SolidBrush(Color.Black))
            {
                using (var largeFont = new Font(FontFamily.GenericSansSerif, 24, GraphicsUnit.Pixel))
                {
                    foreach (var layer in layers)
                    {
                        if (layer.ShowPartsRect)
                        {
                            if (isBuzaiRect)
                            {
                                DrawBuzaiBounds(graphics, netMatrix, buzaiRect);
                            }

                            if (isSectionRect)
                            {
                                DrawSectionBounds(graphics, netMatrix, sectionRect);
                            }
                        }

                        foreach (var section in inspectionNetPartsQueryable)
                        {
                            var inspectionRow = section.InspectionRow;
                            var netRow = section.NetRow;
                            var deformationRows = section.DeformationRows;

                            InspectionDataSet.InspectionDataTableRow previousInspectionRow = null; // 前回定期点検のブロック情報

                            if (this.previousInspectionDataSet != null)
                            {
                                // Matched by part and section ids. If the previous data has no
                                // such row, the comparison fill is skipped for this section.
                                previousInspectionRow = (from x in this.previousInspectionDataSet.InspectionDataTable
                                                         where (x.Parts == inspectionRow.Parts) && (x.Section == inspectionRow.Section)
                                                         select x).FirstOrDefault();
                            }

                            // 選択されている断面かどうか
                            var isSelectedSection = false;

                            // A null selection selects nothing, an empty one selects all, and
                            // otherwise only the first id counts. For example, {5} selects only
                            // sections whose id is 5.
                            if (selectedSection != null)
                            {
                                isSelectedSection = (selectedSection.Length == 0) ? true : (inspectionRow.Section == selectedSection[0]);
                            }

                            // PaintSection translates and scales the matrix it receives. Each
                            // section therefore gets a clone, and the original is pushed so it can
                            // be restored for the next section.
                            drawStack.Push(netMatrix);

                            try
                            {
                                netMatrix = netMatrix.Clone();

                                // Fills, outlines, mark numbers and level texts require the
                                // section to be selected; photos do not. Both level fills are
                                // enabled in the photo pass, so they sit under the marks.
                                PaintSection(graphics, netMatrix, font, largeFont,
                                             showPictures && layer.ShowPictures,
                                             showMarks && fillMarks && layer.FillMarks && isSelectedSection,
                                             showMarks && layer.DrawMarks && isSelectedSection,
                                             showMarkNumber && layer.DrawMarks && isSelectedSection, 
                                             showLevels && layer.ShowLevels && isSelectedSection, 
                                             showLevelsCompFillColor &&  layer.ShowPictures  && isSelectedSection,
                                             showLevelsFillColor && layer.ShowPictures  && isSelectedSection, 
                                             highlighting,
                                             inspectionRow, previousInspectionRow, netRow, deformationRows,onlyBrightness_Pictures);
                            }
                            finally
                            {
                                // If Clone threw, netMatrix is still the original; the comparison
                                // keeps the caller's matrix from being disposed.
                                if (netMatrix != drawStack.Peek()) netMatrix.Dispose();
                                netMatrix = drawStack.Pop();
                            }
                        }
                        // Part labels use the unmodified netMatrix at the net part's X and Y. They
                        // are drawn once per pass, but only the matching pass has a flag set.
                        foreach (var partsNetRow in partsQuery)
                        {
                            var netPartsRow = partsNetRow.NetPartsRow;
                            var partsLevelName = partsNetRow.PartsLevelRow.Name; // 部位レベル名
                            var partsLevelId = partsNetRow.PartsLevelRow.Id; // 部位レベルId
                                                                            // 描画用フォント
                            var drawFont = font;
                            if (this.Status == DrawerStatus.Form)
                            {
                                drawFont = largeFont;
                            }

                            if (showPartsLevel && layer.ShowPartsLevel)
                            {
                                // 部位レベル

                                var brushColor = brush.Color;
                                brush.Color = GetLevelColor(partsLevelId);

                                DeformationUtils.DrawString(graphics, netMatrix, String.Format("{0}", partsLevelName), drawFont, Brushes.Black, netPartsRow.X, netPartsRow.Y, brush);

                                brush.Color = brushColor;
                            }

                            if (showNumber && layer.ShowNumber)
                            {
                                // 部位名

                                var brushColor = brush.Color;
                                // Fully opaque light grey background behind the red part name.
                                var alpha = 255;
                                brush.Color = Color.FromArgb(alpha, Color.LightGray);

                                DeformationUtils.DrawString(graphics, netMatrix, String.Format(" {0} ", netPartsRow.Name), drawFont, Brushes.Red, netPartsRow.X, netPartsRow.Y, brush);

                                brush.Color = brushColor;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Outlines buzaiRect in net space with a blue 4-unit pen. Setting the pen transform to the
        /// inverse matrix cancels the net scaling, so the width is unaffected by factor. Outset
        /// alignment draws the line outside the rectangle.
        /// </summary>
        public static void DrawBuzaiBounds(Graphics graphics, Matrix matrix, Rectangle buzaiRect)
        {
            var drawStack = new Stack<Matrix>();

            drawStack.Push(graphics.Transform);

            try
            {
                using (var transform = matrix.Clone())
                {
                    using (var pen = new Pen(Color.Blue, 4))
                    {
                        transform.Invert();
                        pen.Alignment = PenAlignment.Outset;
                        pen.Transform = transform;
                        graphics.Transform = matrix;
                        graphics.DrawRectangle(pen, buzaiRect);
                    }
                }
            }
            finally
            {
                graphics.Transform = drawStack.Pop();
            }
        }

        /// <summary>
        /// Same technique as DrawBuzaiBounds, with a yellow 2-unit dotted pen. It returns
        /// sectionRect unchanged.
        /// </summary>
        private static Rectangle DrawSectionBounds(Graphics graphics, Matrix netMatrix, Rectangle sectionRect)
        {
            var drawStack = new Stack<Matrix>();

            drawStack.Push(graphics.Transform);

            try
            {
                using (var transform = netMatrix.Clone())
                {
                    using (var pen = new Pen(Color.Yellow, 2))
                    {
                        transform.Invert();
                        pen.Alignment = PenAlignment.Outset;
                        pen.DashStyle = DashStyle.Dot;
                        pen.Transform = transform;
                        graphics.Transform = netMatrix;
                        graphics.DrawRectangle(pen, sectionRect);
                    }
                }
            }
            finally
            {
                graphics.Transform = drawStack.Pop();
            }

            return sectionRect;
        }

        /// <summary>
        /// Draws one section. It does nothing unless all four net placement fields are set. It
        /// mutates netMatrix: first a translate to the section origin for the photo, then a scale
        /// into the section's own Width and Height units for everything after.
        /// </summary>
        private void PaintSection(Graphics graphics, Matrix netMatrix, Font font, Font largeFont, bool showPictures, bool fillMarks, bool drawMarks, bool showMarkNumber, bool showLevels, bool showLevelsCompFillColor, bool showLevelsFillColor, bool highlighting, InspectionDataSet.InspectionDataTableRow inspectionRow, InspectionDataSet.InspectionDataTableRow previousInspectionRow, NetDataSet.NetDataTableRow netRow, IEnumerable<InspectionDataSet.DeformationDataTableRow> deformationRows, bool isOnlyBrightness_Pictures)
        {
            if (!netRow.IsNetXNull() && !netRow.IsNetYNull() && !netRow.IsNetWidthNull() && !netRow.IsNetHeightNull())
            {
                int netX = netRow.NetX, netY = netRow.NetY;
                netMatrix.Translate(netX, netY);

                if (showPictures)
                {
                    var destRect = new Rectangle(0, 0, netRow.NetWidth, netRow.NetHeight);
                    var path = Path.Combine(netPath, netRow.Filename);

                    // Brightness is taken from the inspection row. When it is null, the photo is
                    // drawn unmodified, unless isOnlyBrightness_Pictures asks to skip such
                    // sections.
                    if (!inspectionRow.IsBrightnessNull())
                    {
                        destRect = this.DrawSectionImage(graphics, netMatrix, font, destRect, path, inspectionRow.Brightness);
                    }else if (!isOnlyBrightness_Pictures)
                    {
                        destRect = this.DrawSectionImage(graphics, netMatrix, font, destRect, path, 0);
                    }
                }

                // Maps the section's source size onto its net size. For example, a 1000-unit-wide
                // section with NetWidth 200 gives 0.2, so a mark at x 500 lands 100 net units from
                // the section's left.
                var scaleX = (float)netRow.NetWidth / netRow.Width;
                var scaleY = (float)netRow.NetHeight / netRow.Height;
                netMatrix.Scale(scaleX, scaleY);

                var marginSpace = false;
                if (Status == DrawerStatus.Excel)
                {
                    marginSpace = true;
                }

                // Fills the section at alpha 192 in a colour chosen by comparing the previous and
                // current levels, then writes the previous level's name at the section centre with
                // no background.
                if (showLevelsCompFillColor)
                {
                    if (previousInspectionRow != null)
                    {
                        var sectionRect = new Rectangle(0, 0, netRow.Width, netRow.Height);

                        using (var brush = new SolidBrush(Color.Black))
                        { 
                            brush.Color = GetCompFillColor(previousInspectionRow.Level, inspectionRow.Level, 192);

                            FillBuzaiArea(graphics, brush, netMatrix, sectionRect);

                            var prevLevelRow = viewDataSet.LevelDataTable.AsEnumerable().Where(levelRow => levelRow.Id == previousInspectionRow.Level).FirstOrDefault();

                            if (prevLevelRow != null)
                            {
                                var x = netRow.Width / 2;
                                var y = netRow.Height / 2;
                                brush.Color = GetLevelColor(prevLevelRow.Id);

                                var drawFont = font;
                                if (this.Status == DrawerStatus.Form)
                                {
                                    drawFont = largeFont;
                                }

                                DeformationUtils.DrawString(graphics, netMatrix, prevLevelRow.Name, drawFont, Brushes.Black, x, y, null);
                            }
                        }
                    }
                }
               
                // Tints the whole section with the current level's colour at alpha 192, so the
                // photo under it stays partly visible.
                if (showLevelsFillColor)
                {
                    var sectionRect = new Rectangle(0, 0, netRow.Width, netRow.Height);

                    using (var brush = new SolidBrush(Color.Black))
                    {
                        brush.Color = GetLevelColor(inspectionRow.Level, 192);

                        FillBuzaiArea(graphics, brush, netMatrix, sectionRect);
                    }
                }

                if (fillMarks)
                {
                    foreach (var deformationRow in deformationRows)
                    {
                        DeformationUtils.FillMarks(graphics, netMatrix, font, deformationRow, marginSpace);
                    }
                }

                if (drawMarks)
                {
                    foreach (var deformationRow in deformationRows)
                    {
                        // Compared by reference with the row given to the constructor, so only
                        // that exact row object is highlighted.
                        var isHighlight = highlighting && (currentDeformationRow == deformationRow);

                        DeformationUtils.DrawMarks(graphics, netMatrix, font, deformationRow, isHighlight, marginSpace);
                    }
                }

                if (showMarkNumber)
                {
                    foreach (var deformationRow in deformationRows)
                    {
                        // Rows without a centre position get no number.
                        if (!deformationRow.IsCenterPositionXNull() && !deformationRow.IsCenterPositionYNull())
                        {
                            DeformationUtils.DrawString(graphics, netMatrix, String.Format("({0})", deformationRow.Number), font, Brushes.Black, deformationRow.CenterPositionX, deformationRow.CenterPositionY, null);
                        }
                    }
                }

                if (showLevels)
                {
                    // Writes the name of each level row whose Id equals the section's level at the
                    // section centre, with a background in that level's colour.
                    var levelRows = viewDataSet.LevelDataTable.AsEnumerable().Where(levelRow => levelRow.Id == inspectionRow.Level);

                    using (var brush = new SolidBrush(Color.Black))
                    {
                        foreach (var levelRow in levelRows)
                        {
                            var x = netRow.Width / 2;
                            var y = netRow.Height / 2;
                            brush.Color = GetLevelColor(levelRow.Id);

                            var drawFont = font;
                            if (this.Status == DrawerStatus.Form)
                            {
                                drawFont = largeFont;
                            }

                            DeformationUtils.DrawString(graphics, netMatrix, String.Format("{0}", levelRow.Name), drawFont, Brushes.Black, x, y, brush);
                        }
                    }
                }
            }
        }

        // 健全度の点検レベル・部位レベルに応じた色
        private static Color GetLevelColor(int partsLevelId,int alpha = 255)
        {
            var color = Color.Black;

            switch (partsLevelId)
            {
                case 1: // Ａ 赤色
                    color = Color.FromArgb(alpha, Color.Red);
                    break;
                case 2: // Ｂ 橙色
                    color = Color.FromArgb(alpha, Color.DarkOrange);
                    break;
                case 3: // ⅢＢ 黄色
                    color = Color.FromArgb(alpha, Color.Yellow);
                    break;
                case 4: // Ｃ 緑色
                    color = Color.FromArgb(alpha, Color.Lime);
                    break;
                default: // その他 銀色
                    color = Color.FromArgb(alpha, Color.Silver);
                    break;
            }
            return color;
        }

        // 進行 橙色 維持 黄色 改善水色
        private static Color GetCompFillColor(int prevLevelId, int curLevelId, int alpha = 255)
        {
            Color color;

            if (prevLevelId == InspectionDataSetUtils.LEVEL_none || curLevelId == InspectionDataSetUtils.LEVEL_none || prevLevelId == curLevelId)
            {
                color = Color.FromArgb(alpha, Color.Yellow);
            }else if( prevLevelId > curLevelId){
                color = Color.FromArgb(alpha, Color.DarkOrange);
            }
            else { 
                color = Color.FromArgb(alpha, Color.Aqua);
            }
            return color;
        }
    }
}
