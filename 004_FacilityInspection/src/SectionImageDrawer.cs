/*
 * Renders a block image with the section pictures placed on it, and caches pre-rendered copies of
 * the block so a control can pick one by zoom. PrepareImages loads the block image once. For
 * scales 1 and 2 it stores a resized plain copy and a copy with the section pictures drawn in
 * through Draw. FindBlockImage returns the cached pair nearest above a view scale. Draw maps net
 * coordinates through a matrix, working on a cloned matrix for each row of the net table. The
 * paths, the data set and ImageCache are read during PrepareImages, and disposal empties both
 * caches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;

namespace FacilityInspection {
    public class SectionImageDrawer : System.ComponentModel.Component {
        private NetDataSet netDataSet;
        private string netPath;
        private string blockImagePath;
        private System.ComponentModel.IContainer components;

        private Size blockSize;
        /// <summary>
        /// Keyed by render scale; the two dictionaries are filled in PrepareImages and emptied in
        /// Clear together.
        /// </summary>
        private Dictionary<float, Image> blockImageOrigins = new Dictionary<float, Image>();
        private Dictionary<float, Image> blockImageWithPictures = new Dictionary<float, Image>();

        public SectionImageDrawer() {
            InitializeComponent();
        }

        /// <summary>
        /// Added to the container, so disposing the container disposes this component and its
        /// cached bitmaps.
        /// </summary>
        public SectionImageDrawer(System.ComponentModel.IContainer container) {
            container.Add(this);

            InitializeComponent();
        }

        public NetDataSet NetDataSet {
            get { return this.netDataSet; }
            set { this.netDataSet = value; }
        }

        public string BlockImagePath {
            get { return this.blockImagePath; }
            set { this.blockImagePath = value; }
        }

        public string NetPath {
            get { return this.netPath; }
            set { this.netPath = value; }
        }

        public Dictionary<string, Image> ImageCache { get; set; }

        public Size BlockSize { get => blockSize; protected set => blockSize = value; }

        public bool Update2021Plugin { get; set; }

        /// <summary>
        /// Calling this again without Clear throws, because Dictionary.Add rejects a scale already
        /// cached. offset stays 0, so pictures start at the bitmap's left edge.
        /// </summary>
        public void PrepareImages() {
            if (blockImagePath != null) {
                int offset = 0;
                var scales = new float[] { 1f, 2f, };
                using (var blockImage = new Bitmap(blockImagePath)) {
                    // Also what BlockSize reports afterwards; the sizes below truncate, so a
                    // 201x101 block at scale 2 gives 402x202.
                    blockSize = blockImage.Size;

                    scales.AsEnumerable().ToList().ForEach(scale => {
                        var size = new Size((int)(this.blockSize.Width * scale), (int)(this.blockSize.Height * scale));
                        var bitmap = new Bitmap(size.Width, size.Height);
                        using (var graphics = Graphics.FromImage(bitmap)) {
                            graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                            graphics.DrawImage(blockImage, new Rectangle(new Point(0, 0), size));
                        }

                        this.blockImageOrigins.Add(scale, bitmap);

                        // size is passed by ref but is not changed by the callee.
                        var blockImageWithPicture = this.CreateBitmapWithPicture(offset, blockImage, scale, ref size, Update2021Plugin);
                        this.blockImageWithPictures.Add(scale, blockImageWithPicture);
                    });
                }
            }
        }

        /// <summary>
        /// Runs on Disposed: resets the size and disposes every cached bitmap.
        /// </summary>
        private void OnDisposed(object sender, EventArgs e) {
            this.blockSize = new Size();

            this.Clear();
        }

        public void Clear() {
            this.blockImageOrigins.Values.ToList().ForEach(it => {
                it.Dispose();
            });
            this.blockImageOrigins.Clear();

            this.blockImageWithPictures.Values.ToList().ForEach(it => {
                it.Dispose();
            });
            this.blockImageWithPictures.Clear();
        }

        public Tuple<float, Image, Image> FindBlockImage(float viewScale) {
            // Picks the smallest cached scale not below viewScale. With keys {1,2}, 0.5 and 1 give
            // 1 and 1.25 gives 2. Above 2 no key fits and the default pair has a null Value, so
            // the largest key is used; with empty caches the result is (0, null, null).
            var origin = this.blockImageOrigins.OrderBy(it => it.Key).FirstOrDefault(it => viewScale <= it.Key);
            var withPicture = this.blockImageWithPictures.OrderBy(it => it.Key).FirstOrDefault(it => viewScale <= it.Key);

            if (origin.Value == null) {
                origin = this.blockImageOrigins.OrderByDescending(it => it.Key).FirstOrDefault();
                withPicture = this.blockImageWithPictures.OrderByDescending(it => it.Key).FirstOrDefault();
            }

            return Tuple.Create(origin.Key, origin.Value, withPicture.Value);
        }

        public Bitmap CreateBitmapWithPicture(int offset, Bitmap blockImage, float scale, ref Size imageSize, bool update2021Plugin) {
            // Resamples the block to imageSize, then maps net units onto it with y up: the origin
            // is at the bottom-left shifted by offset, and net units are multiplied by scale to
            // fill the enlarged bitmap.
            var bitmap = new Bitmap(blockImage, imageSize);
            using (var matrix = new Matrix()) {
                matrix.Translate(offset, bitmap.Height);
                matrix.Scale(scale, -scale);

                this.DrawToBitmap(bitmap, true, true, false, offset, update2021Plugin, matrix, InterpolationMode.NearestNeighbor);
            }
            return bitmap;
        }

        public void Draw(Graphics graphics, Matrix netMatrix, bool showBlockImage, bool showPictures, bool showMarks,
            bool update2021Plugin) {

            var stack = new Stack<Matrix>();
            if (showBlockImage && this.blockImagePath != null) {
                // The block image is read from disk on every call and disposed afterwards.
                using (var blockImage = Image.FromFile(this.blockImagePath)) {
                    if (blockImage != null) {
                        DeformationDrawer.DrawBlockImage(graphics, netMatrix, blockImage, update2021Plugin, 1f, 0);
                    }
                }
            }
            if (this.netDataSet != null) {
                foreach (var netRow in this.netDataSet.NetDataTable.AsEnumerable()) {
                    // The caller's matrix is saved and each row gets a clone, so the Translate in
                    // PaintSection affects only that row. The clone is disposed and the original
                    // restored, even on an exception.
                    stack.Push(netMatrix); try { netMatrix = netMatrix.Clone(); this.PaintSection(graphics, netMatrix, showPictures, netRow); } finally { if (netMatrix != stack.Peek()) netMatrix.Dispose(); netMatrix = stack.Pop(); }
                }
            }
        }

        private void PaintSection(Graphics graphics, Matrix netMatrix, bool showPictures, NetDataSet.NetDataTableRow netRow) {
            // A row missing any of its position or size values is skipped.
            if (!netRow.IsNetXNull() && !netRow.IsNetYNull() && !netRow.IsNetWidthNull() && !netRow.IsNetHeightNull() ) {
                var netX = netRow.NetX;
                var netY = netRow.NetY;
                netMatrix.Translate(netX, netY);

                if (showPictures) {
                    var rect = new Rectangle(0, 0, netRow.NetWidth, netRow.NetHeight);
                    // Picture files are resolved against NetPath, and ImageCache is handed on to
                    // the drawer.
                    var filePath = Path.Combine(this.netPath, netRow.Filename);
                    rect = DeformationDrawer.DrawSectionImage(graphics, netMatrix, rect, filePath, ImageCache, 0);
                }
            }
        }

        public void DrawToBitmap(Bitmap bitmap, bool showBlockImage, bool showPictures, bool showMarks, int offset, bool update2021Plugin, Matrix netMatrix = null, InterpolationMode interpolationMode = InterpolationMode.Default) {
            using (var graphics = Graphics.FromImage(bitmap)) {
                graphics.SmoothingMode = SmoothingMode.Default;
                // Without a caller matrix, a 1:1 y-flip with its origin at the bottom-left is
                // built; only that matrix is disposed here.
                var ownMatrix = netMatrix == null;
                if (ownMatrix) {
                    netMatrix = new Matrix();
                    netMatrix.Translate(offset, bitmap.Height);
                    netMatrix.Scale(1, -1);
                }
                graphics.InterpolationMode = interpolationMode;

                this.Draw(graphics, netMatrix, showBlockImage, showPictures, showMarks, update2021Plugin);
                if (ownMatrix) netMatrix.Dispose();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.Disposed += new EventHandler(this.OnDisposed);
        }
    }
}
