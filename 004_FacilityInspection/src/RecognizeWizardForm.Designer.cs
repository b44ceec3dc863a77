namespace FacilityInspection
{
    partial class RecognizeWizardForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.settingBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.recognizeContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.検出実行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.適用ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wizardSettingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.settingBindingSource)).BeginInit();
            this.recognizeContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardSettingsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1089, 568);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // settingBindingSource
            // 
            this.settingBindingSource.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.settingBindingSource_ListChanged);
            // 
            // recognizeContextMenuStrip
            // 
            this.recognizeContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.設定ToolStripMenuItem,
            this.検出実行ToolStripMenuItem,
            this.適用ToolStripMenuItem});
            this.recognizeContextMenuStrip.Name = "recognizeContextMenuStrip";
            this.recognizeContextMenuStrip.Size = new System.Drawing.Size(138, 70);
            // 
            // 設定ToolStripMenuItem
            // 
            this.設定ToolStripMenuItem.Name = "設定ToolStripMenuItem";
            this.設定ToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.設定ToolStripMenuItem.Text = "設定(&P)";
            this.設定ToolStripMenuItem.Click += new System.EventHandler(this.設定ToolStripMenuItem_Click);
            // 
            // 検出実行ToolStripMenuItem
            // 
            this.検出実行ToolStripMenuItem.Name = "検出実行ToolStripMenuItem";
            this.検出実行ToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.検出実行ToolStripMenuItem.Text = "検出実行(&R)";
            this.検出実行ToolStripMenuItem.Click += new System.EventHandler(this.検出実行ToolStripMenuItem_Click);
            // 
            // 適用ToolStripMenuItem
            // 
            this.適用ToolStripMenuItem.Enabled = false;
            this.適用ToolStripMenuItem.Name = "適用ToolStripMenuItem";
            this.適用ToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.適用ToolStripMenuItem.Text = "適用(&A)";
            this.適用ToolStripMenuItem.Click += new System.EventHandler(this.適用ToolStripMenuItem_Click);
            // 
            // wizardSettingsBindingSource
            // 
            this.wizardSettingsBindingSource.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.wizardSettingsBindingSource_ListChanged);
            // 
            // RecognizeWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1113, 592);
            this.ContextMenuStrip = this.recognizeContextMenuStrip;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "RecognizeWizardForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "変状検出結果の比較";
            this.Load += new System.EventHandler(this.RecognizeWizardForm_Load);
            this.Resize += new System.EventHandler(this.RecognizeWizardForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.settingBindingSource)).EndInit();
            this.recognizeContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wizardSettingsBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.BindingSource settingBindingSource;
        private System.Windows.Forms.ContextMenuStrip recognizeContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 検出実行ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 適用ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 設定ToolStripMenuItem;
        private System.Windows.Forms.BindingSource wizardSettingsBindingSource;
    }
}
