/*
 * Paints red outlines of rotated damage ellipses over each net section listed in the control's
 * map. On every paint the base transform is filled once by BuildTransform, and then each
 * row/ellipse-list pair in damageListMap is drawn in turn. For each row, a copy of that matrix is
 * shifted to the row's NetX/NetY and scaled from the row's Width/Height to its NetWidth/NetHeight.
 * This maps ellipse coordinates, which are given in the row's own size, onto the area where that
 * section is shown. Entries added through DamageListMap are read again on the next paint, and any
 * exception during painting is shown in a message box.
 */
using recognizeDamageLibrary;
using System;
using System.Windows;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FacilityInspection
{
    public class DamageEllipsePreviewControl : DamagePictureControl
    {
        /// <summary>
        /// Each net row has its own list of ellipses, and the dictionary instance is created once
        /// here and exposed as it is by the DamageListMap getter.
        /// </summary>
        protected Dictionary<NetDataSet.NetDataTableRow, List<DamageEllipse>> damageListMap = new Dictionary<NetDataSet.NetDataTableRow, List<DamageEllipse>>();

        private System.ComponentModel.IContainer components = null;

        public DamageEllipsePreviewControl()
        {
            InitializeComponent();
        }

        #region properties

        public Dictionary<NetDataSet.NetDataTableRow, List<DamageEllipse>> DamageListMap
        {
            get
            {
                return damageListMap;
            }
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// 変状を描写
        /// </summary>
        private void DamageEllipsePreviewControl_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // The matrix is created and disposed on each paint, and every section only ever works
            // on a clone of it.
            using (System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix())
            {

                try
                {
                    // The base transform is built once before the loop, so every section starts
                    // from the same view transform.
                    BuildTransform(matrix);

                    foreach (KeyValuePair<NetDataSet.NetDataTableRow, List<DamageEllipse>> pair in damageListMap)
                    {
                        PaintSection(g, matrix, pair.Key, pair.Value);
                    }

                }
                catch (Exception ex)
                {
                    // After the message is shown the handler returns, but the finally block still
                    // runs, so the Graphics transform is reset on failure as well.
                    System.Windows.Forms.MessageBox.Show(ex.ToString());
                    return;
                }
                finally
                {
                    // The paths carry their own transformed coordinates, and this only clears
                    // whatever transform the Graphics object holds when painting ends.
                    g.ResetTransform();
                }
            }
        }
        #endregion

        /// <summary>
        /// 指定された変状を描写
        /// </summary>
        private void PaintSection(Graphics graphics, System.Drawing.Drawing2D.Matrix netMatrix, NetDataSet.NetDataTableRow netRow, List<DamageEllipse> deformationRows)
        {

            // A row with any of the four net values null is skipped completely, and none of its
            // ellipses are drawn.
            if (!netRow.IsNetXNull() && !netRow.IsNetYNull() && !netRow.IsNetWidthNull() && !netRow.IsNetHeightNull())
            {
                // Cloning keeps this section's translate and scale from piling up on the next
                // section's transform.
                using (System.Drawing.Drawing2D.Matrix matrix = netMatrix.Clone())
                {
                    int offsetX = netRow.NetX;
                    int offsetY = netRow.NetY;

                    matrix.Translate(offsetX, offsetY);

                    // Multiplying by 1f forces float division, so NetWidth 200 over Width 400
                    // gives 0.5 and not the integer 0. Because Scale is prepended after Translate,
                    // points are scaled first and then shifted, so x = 100 lands at NetX + 50
                    // before the base transform is applied.
                    float rateX = 1f * netRow.NetWidth / netRow.Width;
                    float rateY = 1f * netRow.NetHeight / netRow.Height;

                    matrix.Scale(rateX, rateY);

                    foreach (DamageEllipse row in deformationRows)
                    {
                        // A null path is skipped, and each non-null path is transformed in place,
                        // drawn, and then disposed.
                        GraphicsPath path = DeformationPath(row);
                        if (path != null)
                        {
                            path.Transform(matrix);
                            DrawMarks(graphics, row, path);
                            path.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes the center position as the first two arguments and the size as the next two.
        /// </summary>
        protected static GraphicsPath DeformationPath(DamageEllipse row)
        {
            int width = row.SizeX;
            int height = row.SizeY;
            int x = row.CenterPositionX;
            int y = row.CenterPositionY;
            return DeformationUtils.RotateEllipse(x,y,width,height,row.Angle);
        }

        /// <summary>
        /// Outlines the already transformed path with a solid red pen two units wide.
        /// </summary>
        protected static void DrawMarks(Graphics graphics, DamageEllipse damage, GraphicsPath ellipse)
        {
            System.Drawing.Drawing2D.DashStyle lineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            using (Pen pen = new Pen(Color.Red, 2f))
            {
                using (Pen darkPen = new Pen(Color.Red, 2f))
                {
                    pen.DashStyle = lineStyle;
                        graphics.DrawPath(darkPen, ellipse);
                }
            }
        }

        #region IDisposable メンバ

        /// <summary>
        /// The designer container is released only on an explicit dispose, before the base control
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        /// <summary>
        /// Sets font-based autoscaling, the base view centre (158, 157), and the Paint hook;
        /// without the hook the control draws no ellipses.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DamageEllipsePreviewControl";
            base.ViewCenter = new System.Drawing.Point(158, 157);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DamageEllipsePreviewControl_Paint);
            this.ResumeLayout(false);
        }
    }
}
