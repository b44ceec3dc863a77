/*
 * Renders a block image with section pictures laid over it. PrepareImages loads the block image
 * from BlockImagePath once and caches two bitmaps for each of scales 1 and 2: a plain scaled copy
 * and a copy with pictures drawn on. FindBlockImage later picks from those caches by view scale.
 * Drawing runs through DrawToBitmap or Draw, then one PaintSection call per row of NetDataSet's
 * table, each row getting its own clone of the transform matrix. NetPath and ImageCache are handed
 * to BuzaiDrawer for the section pictures.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

using System.IO;

namespace drawDevelopment
{
    public class SectionImageDrawer : Component
    {
        private NetDataSet netDataSet;
        private string netPath;
        /// <summary>
        /// Scaled copies of the block image keyed by scale factor, without pictures; only Clear
        /// disposes them.
        /// </summary>
        private Dictionary<float, Image> blockImageOrigins = new Dictionary<float, Image>();
        /// <summary>
        /// Copies at the same scales with section pictures painted on by CreateBitmapWithPicture.
        /// </summary>
        private Dictionary<float, Image> blockImageWithPictures = new Dictionary<float, Image>();
        private string blockImagePath;
        /// <summary>
        /// Pixel size of the source block image at scale 1, recorded by PrepareImages.
        /// </summary>
        private Size blockSize;
        private IContainer components;

        public SectionImageDrawer()
        {
            InitializeComponent();
        }

        public SectionImageDrawer(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        public NetDataSet NetDataSet
        {
            get { return netDataSet; }
            set { netDataSet = value; }
        }

        public string BlockImagePath
        {
            get { return blockImagePath; }
            set { blockImagePath = value; }
        }

        public string NetPath
        {
            get { return netPath; }
            set { netPath = value; }
        }

        public Dictionary<string, Image> ImageCache { get; set; }

        public Size BlockSize
        {
            get { return blockSize; }
            protected set { blockSize = value; }
        }

        /// <summary>
        /// Fills both caches for scales 1 and 2 and does nothing when BlockImagePath is null. Keys
        /// go in through Dictionary.Add, so a second call without Clear throws on the duplicate
        /// scale. Example: a 300 x 200 source gives 300 x 200 and 600 x 400 bitmaps.
        /// </summary>
        public void PrepareImages()
        {
            if (blockImagePath != null)
            {
                int offset = 0;
                float[] scales = new[] { 1f, 2f };
                using (var blockImage = new Bitmap(blockImagePath))
                {
                    blockSize = blockImage.Size;
                    scales.AsEnumerable().ToList().ForEach(scale =>
                    {
                        var imageSize = new Size((int)(blockSize.Width * scale), (int)(blockSize.Height * scale));
                        var blockOrigin = new Bitmap(imageSize.Width, imageSize.Height);
                        using (var graphics = Graphics.FromImage(blockOrigin))
                        {
                            // Nearest-neighbour keeps block pixels as sharp squares when doubling
                            // instead of blending them.
                            graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                            graphics.DrawImage(blockImage, new Rectangle(new Point(0, 0), imageSize));
                        }
                        blockImageOrigins.Add(scale, blockOrigin);
                        var blockImageWithPicture = CreateBitmapWithPicture(offset, blockImage, scale, ref imageSize);
                        blockImageWithPictures.Add(scale, blockImageWithPicture);

                    });
                }
            }
        }

        /// <summary>
        /// Disposes every cached bitmap and empties both caches, which is needed before
        /// PrepareImages can run again.
        /// </summary>
        public void Clear()
        {
            blockImageOrigins.Values.ToList().ForEach(it => it.Dispose());
            blockImageOrigins.Clear();
            blockImageWithPictures.Values.ToList().ForEach(it => it.Dispose());
            blockImageWithPictures.Clear();
        }

        /// <summary>
        /// Picks the smallest cached scale that is at least viewScale: 0.5 or 1 gives scale 1, and
        /// 1.5 gives 2. For 3 nothing matches, the default pair has a null Value, and the largest
        /// scale, 2, is used instead. With empty caches the result is (0, null, null).
        /// </summary>
        public Tuple<float, Image, Image> FindBlockImage(float viewScale)
        {
            KeyValuePair<float, Image> blockImageOrigin = blockImageOrigins.OrderBy(it => it.Key).FirstOrDefault(it => viewScale <= it.Key);
            KeyValuePair<float, Image> blockImageWithPicture = blockImageWithPictures.OrderBy(it => it.Key).FirstOrDefault(it => viewScale <= it.Key);
            if( blockImageOrigin.Value == null)
            {
                blockImageOrigin = blockImageOrigins.OrderByDescending(it => it.Key).FirstOrDefault();
                blockImageWithPicture = blockImageWithPictures.OrderByDescending(it => it.Key).FirstOrDefault();
            }
            return  Tuple.Create(blockImageOrigin.Key, blockImageOrigin.Value, blockImageWithPicture.Value);
        }

        /// <summary>
        /// Copies blockImage resized to imageSize, then draws the block and the pictures onto it
        /// through a Y-flipped matrix. Matrix calls prepend by default, so a net point (x, y) maps
        /// to (x·scale + offset, height − y·scale). With scale 2, height 400 and offset 0, the
        /// point (10, 30) lands at (20, 340).
        /// </summary>
        public Bitmap CreateBitmapWithPicture(int offset, Bitmap blockImage, float scale, ref Size imageSize)
        {
            var blockImageWithPicture = new Bitmap(blockImage, imageSize);
            using (var netMatrix = new Matrix())
            {
                netMatrix.Translate(offset, blockImageWithPicture.Height);
                netMatrix.Scale(scale, -scale);
                DrawToBitmap(blockImageWithPicture, true, true, false, offset, netMatrix, InterpolationMode.NearestNeighbor);
            }
            return blockImageWithPicture;
        }

        private void PaintSection(Graphics graphics, Matrix netMatrix, bool showPictures, NetDataSet.NetDataTableRow netRow)
        {
            // A row lacking any of position or size is skipped entirely.
            if (!netRow.IsNetXNull() && !netRow.IsNetYNull() && !netRow.IsNetWidthNull() && !netRow.IsNetHeightNull())
            {
                int x = netRow.NetX;
                int y = netRow.NetY;
                // The translation is prepended, so NetX and NetY are in net units and are scaled
                // and flipped with the rest. netMatrix is Draw's per-row clone, so this shift does
                // not leak into the next row.
                netMatrix.Translate(x, y);
                if (showPictures)
                {
                    var rectangle = new Rectangle(0, 0, netRow.NetWidth, netRow.NetHeight);

                    // Path.Combine throws ArgumentNullException if NetPath or Filename is null.
                    var filePath = Path.Combine(netPath, netRow.Filename);
                    rectangle = BuzaiDrawer.DrawSectionImage(graphics, netMatrix, rectangle, filePath, ImageCache);
                }
            }

        }

        /// <summary>
        /// Draws through a Graphics that is disposed on exit. Without a matrix, the default flips Y
        /// about the bitmap's bottom edge and shifts by offset, mapping (x, y) to (x + offset,
        /// Height − y) at scale 1.
        /// </summary>
        public void DrawToBitmap(Bitmap bitmap, bool showBlockImage, bool showPictures, bool showMarks, int offset, Matrix netMatrix = null, InterpolationMode interpolationMode = InterpolationMode.Default)
        {
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.SmoothingMode = SmoothingMode.Default;

                if (netMatrix == null)
                {
                    netMatrix = new Matrix();
                    netMatrix.Translate(offset, bitmap.Height);
                    netMatrix.Scale(1, -1);
                }

                graphics.InterpolationMode = interpolationMode;
                Draw(graphics, netMatrix, showBlockImage, showPictures, showMarks);
            }
        }

        /// <summary>
        /// Draws the block image first so sections paint over it. The block file is reopened and
        /// drawn at factor 1 on every call rather than taken from the caches.
        /// </summary>
        public void Draw(Graphics graphics, Matrix netMatrix, bool showBlockImage, bool showPictures, bool showMarks)
        {
            // 矩形の配筋図面
            // aNetTableをforeachしている途中でaNetTableに対して
            // 行を追加や削除などの更新が行われる事態になると
            // Collection was modified; enumeration operation may not execute.
            // という例外が出ます。

            var netMatrixStack = new Stack<Matrix>();
            if (showBlockImage && blockImagePath != null)
            {
                // The using releases the file handle that Image.FromFile keeps open.
                using (var blockImage = Image.FromFile(blockImagePath))
                {
                    if (blockImage != null)
                    {
                        BuzaiDrawer.DrawBlockImage(graphics, netMatrix, blockImage, 1f);
                    }
                }
            }

            if (netDataSet != null)
            {
                foreach (var aNetRow in netDataSet.NetDataTable.AsEnumerable())
                {
                    // The current matrix is saved and a clone is used for the row. The finally
                    // block releases the clone and restores the saved one even if painting
                    // throws, so one row's translation never shifts the next.
                    netMatrixStack.Push(netMatrix);
                    try
                    {
                        netMatrix = netMatrix.Clone();
                        PaintSection(graphics, netMatrix, showPictures, aNetRow);
                    }
                    finally
                    {
                        netMatrix.Dispose();
                        netMatrix = netMatrixStack.Pop();
                    }
                }
            }
        }

        /// <summary>
        /// Standard component dispose; it leaves the cached bitmaps alone, and only Clear disposes
        /// those.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
