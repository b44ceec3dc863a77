/*
 * Two fixed-border dialogs that display reference images from the project resources.
 * ShowCriteriaForm has two tabs, one per part type, and a single picture box that follows the
 * selected tab and swaps to that type's criteria image. ShowLegendForm shows one legend image,
 * loaded when the form opens.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FacilityInspection.Properties;

namespace FacilityInspection
{
    /// <summary>
    /// 代表画像参照画面のクラス
    /// </summary>
    public class ShowCriteriaForm : Form
    {
        private IContainer components;
        private TabControl partsTypeTabControl;
        private TabPage hariSlabPage;
        private PictureBox criteriaPictureBox;
        private TabPage pilePage;

        public ShowCriteriaForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ロードイベント.
        /// </summary>
        private void ShowCriteriaForm_Load(object sender, EventArgs e)
        {
            // The designer already set index 0, so setting it again is not expected to raise the
            // tab-change handler, which is why the first image is assigned here directly.
            this.partsTypeTabControl.SelectedIndex = 0;
            this.criteriaPictureBox.Image = Resources.judgebase_slabbeam;
            this.criteriaPictureBox.Invalidate();
        }

        /// <summary>
        /// 選択されているタブを変更したときの処理.
        /// </summary>
        private void partsTypeTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both tabs share one picture box, and adding it to the selected page's controls moves
            // it there, since a control has only one parent.
            this.partsTypeTabControl.SelectedTab.Controls.Add(this.criteriaPictureBox);

            // Index 0 is the slab/beam page, and any other index shows the pile image.
            if ( partsTypeTabControl.SelectedIndex == 0 )
            {
                this.criteriaPictureBox.Image = Resources.judgebase_slabbeam;
            }
            else
            { 
                this.criteriaPictureBox.Image = Resources.judgebase_pile;
            }
            this.criteriaPictureBox.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.partsTypeTabControl = new TabControl();
            this.hariSlabPage = new TabPage();
            this.criteriaPictureBox = new PictureBox();
            this.pilePage = new TabPage();
            this.partsTypeTabControl.SuspendLayout();
            this.hariSlabPage.SuspendLayout();
            ((ISupportInitialize)this.criteriaPictureBox).BeginInit();
            this.SuspendLayout();
            // 
            // partsTypeTabControl
            // 
            this.partsTypeTabControl.Controls.Add(this.hariSlabPage);
            this.partsTypeTabControl.Controls.Add(this.pilePage);
            this.partsTypeTabControl.Location = new Point(5, 5);
            this.partsTypeTabControl.Name = "partsTypeTabControl";
            this.partsTypeTabControl.SelectedIndex = 0;
            this.partsTypeTabControl.Size = new Size(726, 425);
            this.partsTypeTabControl.TabIndex = 0;
            this.partsTypeTabControl.SelectedIndexChanged += new EventHandler(this.partsTypeTabControl_SelectedIndexChanged);
            // 
            // hariSlabPage
            // 
            this.hariSlabPage.Controls.Add(this.criteriaPictureBox);
            this.hariSlabPage.Location = new Point(4, 22);
            this.hariSlabPage.Name = "hariSlabPage";
            this.hariSlabPage.Padding = new Padding(3);
            this.hariSlabPage.Size = new Size(718, 399);
            this.hariSlabPage.TabIndex = 0;
            this.hariSlabPage.Text = "床版・梁部";
            this.hariSlabPage.UseVisualStyleBackColor = true;
            // 
            // criteriaPictureBox
            // 
            this.criteriaPictureBox.Location = new Point(3, 3);
            this.criteriaPictureBox.Name = "criteriaPictureBox";
            this.criteriaPictureBox.Size = new Size(710, 391);
            this.criteriaPictureBox.TabIndex = 0;
            this.criteriaPictureBox.TabStop = false;
            // 
            // pilePage
            // 
            this.pilePage.Location = new Point(4, 22);
            this.pilePage.Name = "pilePage";
            this.pilePage.Padding = new Padding(3);
            this.pilePage.Size = new Size(718, 399);
            this.pilePage.TabIndex = 1;
            this.pilePage.Text = "杭頭部";
            this.pilePage.UseVisualStyleBackColor = true;
            // 
            // ShowCriteriaForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(733, 432);
            this.Controls.Add(this.partsTypeTabControl);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowCriteriaForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "劣化度判定基準";
            this.Load += new EventHandler(this.ShowCriteriaForm_Load);
            this.partsTypeTabControl.ResumeLayout(false);
            this.hariSlabPage.ResumeLayout(false);
            ((ISupportInitialize)this.criteriaPictureBox).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Dialog that shows the legend image at a fixed size, with equal minimum and maximum sizes so
    /// it cannot be resized.
    /// </summary>
    public class ShowLegendForm : Form
    {
        private IContainer components;
        private PictureBox showLegendPictureBox;

        public ShowLegendForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ロードイベント.
        /// </summary>
        private void ShowLegendForm_Load(object sender, EventArgs e)
        {
            this.showLegendPictureBox.Image = Resources.legend_large;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.showLegendPictureBox = new PictureBox();
            ((ISupportInitialize)this.showLegendPictureBox).BeginInit();
            this.SuspendLayout();
            // 
            // showLegendPictureBox
            // 
            this.showLegendPictureBox.Location = new Point(6, 7);
            this.showLegendPictureBox.Name = "showLegendPictureBox";
            this.showLegendPictureBox.Size = new Size(182, 272);
            this.showLegendPictureBox.TabIndex = 0;
            this.showLegendPictureBox.TabStop = false;
            // 
            // ShowLegendForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(195, 285);
            this.Controls.Add(this.showLegendPictureBox);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximumSize = new Size(211, 322);
            this.MinimumSize = new Size(211, 322);
            this.Name = "ShowLegendForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "凡例";
            this.Load += new EventHandler(this.ShowLegendForm_Load);
            ((ISupportInitialize)this.showLegendPictureBox).EndInit();
            this.ResumeLayout(false);
        }
    }
}
