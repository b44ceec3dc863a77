/*
 * Runs damage recognition over the net images listed in the inherited NetDataSet, using the
 * thresholds of the IWizardProperties held in DataSource. The found ellipses are stored per net
 * row in the inherited damageListMap, and the control repaints to show them. Recognize does the
 * image work on a thread-pool task and replaces the map only after every image has been processed
 * without an exception; it then sets Executed and enables the apply button. Clicking that button
 * only raises ApplyClick, and a handler then calls Apply, which hands the map and the inspection
 * data to DeformationUtils.Apply. BeginRecognize and EndRecognize change only the cursor.
 */
using recognizeDamageLibrary;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FacilityInspection
{
    /// <summary>
    /// 変状検出ウィザードの一つの設定による検出結果のプレビュー
    /// </summary>
    public class DamagePreviewControl : DamageEllipsePreviewControl
    {
        private object dataSource;
        private Button applyButton;

        /// <summary>
        /// 「適用」ボタンが押された
        /// </summary>
        public event EventHandler ApplyClick;

        public DamagePreviewControl()
        {
            this.applyButton = new Button
            {
                Text = "適用",
                Enabled = false,
                Size = new Size(60, 23),
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
            };
            // The button sits 4 pixels from the right and top edges of the client area as it is at
            // construction, and the right anchor keeps that gap when the control is resized.
            this.applyButton.Location = new Point(this.ClientSize.Width - this.applyButton.Width - 4, 4);
            // The click raises ApplyClick with this control as sender; nothing is applied until a
            // handler calls Apply.
            this.applyButton.Click += (sender, e) => this.ApplyClick?.Invoke(this, EventArgs.Empty);
            this.Controls.Add(this.applyButton);
            // The title is drawn at the same top offset of 4 as the button. Setting Title does not
            // invalidate the control, so a new title appears at the next paint.
            this.Paint += this.DamagePreviewControl_TitlePaint;
        }

        /// <summary>
        /// 検出の設定（IWizardProperties）
        /// </summary>
        public object DataSource
        {
            get { return this.dataSource; }
            set { this.dataSource = value; }
        }

        public string Title { get; set; }

        /// <summary>
        /// 検出済み
        /// </summary>
        public bool Executed { get; private set; }

        public bool SettingEnabled
        {
            // Returns false when DataSource is null or is not an IWizardProperties.
            get { return (this.dataSource as IWizardProperties)?.SettingEnabled ?? false; }
        }

        public void BeginRecognize()
        {
            this.Cursor = Cursors.WaitCursor;
        }

        public void EndRecognize()
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 各断面画像に、この設定で変状検出を行う
        /// </summary>
        public async Task Recognize()
        {
            var properties = this.dataSource as IWizardProperties;
            // Rows and full paths are collected before the task starts, so the background loop
            // does not enumerate the DataSet.
            var sections = this.NetDataSet.NetDataTable
                .Select(row => new { row, path = Path.Combine(this.NetPath, row.Filename) })
                .ToList();
            var results = await Task.Run(() =>
            {
                var map = new Dictionary<NetDataSet.NetDataTableRow, List<DamageEllipse>>();
                foreach (var section in sections)
                {
                    // A row whose image file is missing gets no entry. Because the map is cleared
                    // below, any earlier result for that row is dropped.
                    if (!File.Exists(section.path)) continue;
                    // Disposing the bitmap after detection releases the file lock that
                    // Image.FromFile holds.
                    using (var bitmap = (Bitmap)Image.FromFile(section.path))
                    {
                        var recognizer = new RecognizeDamage
                        {
                            CannyT1 = properties.RecognizeCannyTL,
                            CannyT2 = properties.RecognizeCannyTH,
                            ValidRateMin = properties.RecognizeRateMin,
                            ValidRateMax = properties.RecognizeRateMax,
                            ComposeDamage = properties.ComposeDamage,
                        };
                        map[section.row] = recognizer.GetDamageInfo(bitmap, true);
                    }
                }
                return map;
            });

            // When awaited from the UI thread, this part runs back on that thread, so the map, the
            // button and the repaint change there. An exception inside the task skips all of it
            // and leaves the previous results in place.
            this.damageListMap.Clear();
            foreach (var pair in results)
            {
                this.damageListMap.Add(pair.Key, pair.Value);
            }
            this.Executed = true;
            this.applyButton.Enabled = true;
            this.Invalidate();
        }

        /// <summary>
        /// 検出結果を点検データの変状箇所にする
        /// </summary>
        public void Apply(InspectionDataSet inspectionDataSet)
        {
            DeformationUtils.Apply(this.damageListMap, inspectionDataSet);
        }

        private void DamagePreviewControl_TitlePaint(object sender, PaintEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.Title))
            {
                e.Graphics.DrawString(this.Title, this.Font, Brushes.Black, 4, 4);
            }
        }
    }
}
