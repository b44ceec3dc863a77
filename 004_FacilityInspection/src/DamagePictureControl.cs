/*
 * Shows a block image with its section pictures at a zoom chosen from a fixed list of scales. Load
 * fills the scale table, selects 100% and takes the cached block bitmaps from the
 * SectionImageDrawer. A change of the current scale row sets the view scale, which swaps those
 * bitmaps and repaints. Paint maps net coordinates into the scrolled, zoomed view and draws the
 * pre-composited bitmap up to 200% and the separately drawn block and pictures above it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FacilityInspection
{
    public partial class DamagePictureControl : ScalableControl
    {
        /// <summary>
        /// Supplies the cached bitmaps, the block size and the per-section drawing; each use in
        /// this control checks it for null.
        /// </summary>
        protected SectionImageDrawer sectionImageDrawer;

        private NetDataSet netDataSet;

        /// <summary>
        /// Bitmaps from FindBlockImage for the current zoom: the plain block image and one with the
        /// section pictures already drawn in.
        /// </summary>
        private Image blockImageOrigin;
        private Image blockImageWithPicture;
        private string netPath;
        private string blockImagePath;
        /// <summary>
        /// Scale key the cached bitmaps were rendered at, relative to the block size.
        /// </summary>
        float blockImageScale = 1.0f;

        public DamagePictureControl()
        {
            InitializeComponent();

        }

        public NetDataSet NetDataSet
        {
            get { return this.netDataSet; }
            set { this.netDataSet = value; }
        }

        public string BlockImagePath
        {
            get { return this.blockImagePath; }
            set { this.blockImagePath = value; }
        }

        public string NetPath
        {
            get { return this.netPath; }
            set { this.netPath = value; }
        }

        public Dictionary<string, Image> ImageCache { get; set; }
        public SectionImageDrawer SectionImageDrawer { get => sectionImageDrawer; set => sectionImageDrawer = value; }
        public bool Update2021Plugin { get; set; }

        /// <summary>
        /// Matrix.Translate and Scale prepend by default, so a point goes through these steps
        /// bottom to top: the block centre is moved to the origin, the point is zoomed with y
        /// flipped, then it is moved to the scroll-area centre and by the scroll position. Example:
        /// block 200x100, scale 2, scroll area 400x200, unscrolled: net (0,0) becomes (-100,-50),
        /// then (-200,100), then (0,200), the area's bottom-left.
        /// </summary>
        protected Matrix BuildTransform(Matrix netMatrix)
        {
            var scale = this.ViewScale;

            netMatrix.Translate(this.AutoScrollPosition.X, this.AutoScrollPosition.Y);
            netMatrix.Translate(this.AutoScrollMinSize.Width / 2, this.AutoScrollMinSize.Height / 2);
            netMatrix.Scale(scale, -scale);
            netMatrix.Translate(-this.BlockSize.Width / 2, -this.BlockSize.Height / 2);
            return netMatrix;
        }

        private void DamagePictureControl_Paint(object sender, PaintEventArgs e)
        {
            Image blockImage = (this.ViewScale <= 2) ? this.blockImageWithPicture : this.blockImageOrigin;

            // Above 200% the cached bitmap is skipped and the drawer paints the block image and
            // each picture from their files.
            var showImages = (this.ViewScale > 2);
            var showMarks = true;

            var graphics = e.Graphics;

            using (var netMatrix = new Matrix())
            {
                try
                {
                    this.BuildTransform(netMatrix);

                    graphics.InterpolationMode = InterpolationMode.NearestNeighbor;

                    if (!showImages && this.blockImagePath != null)
                    {
                        // The cached bitmap is blockImageScale times the block size, so the
                        // reciprocal brings it back to net units.
                        DeformationDrawer.DrawBlockImage(graphics, netMatrix, null, blockImage, this.Update2021Plugin, 1/blockImageScale, 0);
                    }
                    if (this.sectionImageDrawer != null)
                    {
                        this.sectionImageDrawer.Draw(graphics, netMatrix, showImages, showImages, showMarks, Update2021Plugin);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
                finally
                {
                    graphics.ResetTransform();
                }
            }

            this.CheckAutoScrollPosition();
        }

        private void DamagePictureControl_Load(object sender, EventArgs e)
        {
            // Ordered largest first, so in the wheel handler a lower index means a larger zoom.
            var scales = new[] {
                new { Scale = 32.00f },
                new { Scale = 28.00f },
                new { Scale = 24.00f },
                new { Scale = 20.00f },
                new { Scale = 16.00f },
                new { Scale = 14.00f },
                new { Scale = 12.00f },
                new { Scale = 10.00f },
                new { Scale = 8.00f },
                new { Scale = 6.00f },
                new { Scale = 4.00f },
                new { Scale = 3.50f },
                new { Scale = 3.00f },
                new { Scale = 2.75f },
                new { Scale = 2.50f },
                new { Scale = 2.25f },
                new { Scale = 2.00f },
                new { Scale = 1.75f },
                new { Scale = 1.50f },
                new { Scale = 1.25f },
                new { Scale = 1.00f },
                new { Scale = 0.75f },
                new { Scale = 0.50f },
                new { Scale = 0.25f },
            };


            this.scaleBindingSource.SuspendBinding();
            this.scaleViewDataSet.BeginInit();
            foreach (var scale in scales)
            {
                var row = this.scaleViewDataSet.ScaleDataTable.NewScaleDataTableRow();
                // The label is truncated to whole percent: 2.75 gives "275%".
                row.Name = $"{(int)(scale.Scale * 100)}%";
                row.Scale = scale.Scale;
                row.Table.Rows.Add(row);
            }
            this.scaleViewDataSet.EndInit();
            this.scaleBindingSource.ResumeBinding();
            // Subscribed after the rows exist and before Position is set, so selecting the 1.0 row
            // runs SetViewScale(1).
            this.scaleBindingSource.CurrentChanged += this.scaleBindingSource_CurrentChanged;
            this.scaleBindingSource.Position = this.scaleBindingSource.Find("Scale", 1.0f);

            if (this.sectionImageDrawer != null)
            {
                var res = this.sectionImageDrawer.FindBlockImage(1);
                this.blockImageScale = res.Item1;
                this.blockImageOrigin = res.Item2;
                this.blockImageWithPicture = res.Item3;

                this.BlockSize = this.sectionImageDrawer.BlockSize;
            }

            this.SetAutoScrollMinSize();
            this.SetViewCenter(this.AutoScrollMinSize.Width / 2, this.AutoScrollMinSize.Height / 2);

            this.netImageBindingSource.DataMember = "NetDataTable";
            this.netImageBindingSource.DataSource = this.netDataSet;
        }

        private void scaleBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            if (this.scaleBindingSource.Current is DataRowView view)
            {
                var current = view.Row as ViewDataSet.ScaleDataTableRow;
                this.SetViewScale(current.Scale);
            }
            else {
                // With no current row the zoom falls back to 100%.
                this.SetViewScale(1f);
            }
        }

        private void DamagePictureControl_ViewScaleChanged(object sender, EventArgs e)
        {
            // A new zoom can cross a cached scale: 1.25 moves from the 1x to the 2x bitmaps.
            this.resetBlockImage();

            this.Invalidate();
        }

        private void resetBlockImage(){
            // Without a sectionImageDrawer (Load allows that) there are no cached images to swap.
            if (this.sectionImageDrawer == null) return;
            var res = this.sectionImageDrawer.FindBlockImage(this.ViewScale);
            this.blockImageScale = res.Item1;
            this.blockImageOrigin = res.Item2;
            this.blockImageWithPicture = res.Item3;
        }

        private void DamagePictureControl_MouseZoom(object sender, MouseEventArgs e)
        {
            var position = this.scaleBindingSource.Position;

            // One wheel notch is 120 units. Example: at 100% (index 20), two notches up (240) give
            // index 18, which is 150%. Results are clamped to the first and last row.
            var value = e.Delta / 120;
            if (this.scaleBindingSource.Position - value < 0)
            {
                position = 0;
            }
            else if (this.scaleBindingSource.Position - value > this.scaleBindingSource.Count - 1)
            {
                position = this.scaleBindingSource.Count - 1;
            }
            else
            {
                position = this.scaleBindingSource.Position - value;
            }

            var current = (this.scaleBindingSource.Current as System.Data.DataRowView).Row;
            var scaleRow = this.scaleBindingSource[position] as DataRowView;
            var row = scaleRow.Row as ViewDataSet.ScaleDataTableRow;

            // The cursor-anchored adjustment uses the target scale before Position moves, which
            // then fires CurrentChanged with that same scale.
            this.AdjustScale(e.Location, row.Scale);

            this.scaleBindingSource.Position = position;

            (e as HandledMouseEventArgs).Handled = true;
        }
        
    }
}
