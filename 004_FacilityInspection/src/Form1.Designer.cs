namespace FacilityInspection
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.picturesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.marksMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.markNumberMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillMarksMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.levelsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.levelsFillMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compareFillMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.partsLevelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.numberMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlyBrightnessMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.detectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addPhotoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.wizardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gpsPhotoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.recordMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.photoBookMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.partsInfoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.summaryCsvMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.criteriaMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.legendMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licenseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scaleComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.editPanel = new System.Windows.Forms.Panel();
            this.damageInputPanel = new System.Windows.Forms.Panel();
            this.photoListBox = new System.Windows.Forms.ListBox();
            this.photoLabel = new System.Windows.Forms.Label();
            this.memoTextBox = new System.Windows.Forms.TextBox();
            this.memoLabel = new System.Windows.Forms.Label();
            this.crackWidthTextBox = new System.Windows.Forms.TextBox();
            this.crackWidthLabel = new System.Windows.Forms.Label();
            this.kindsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.deformationListBox = new System.Windows.Forms.ListBox();
            this.deformationLabel = new System.Windows.Forms.Label();
            this.brightnessUpDown = new System.Windows.Forms.NumericUpDown();
            this.brightnessLabel = new System.Windows.Forms.Label();
            this.levelComboBox = new System.Windows.Forms.ComboBox();
            this.levelLabel = new System.Windows.Forms.Label();
            this.sectionListBox = new System.Windows.Forms.ListBox();
            this.sectionLabel = new System.Windows.Forms.Label();
            this.partsListBox = new System.Windows.Forms.ListBox();
            this.partsLabel = new System.Windows.Forms.Label();
            this.canvas = new FacilityInspection.InspectionCanvas();
            this.openNetFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.openDamageFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.openPhotoFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveCsvFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.menuStrip.SuspendLayout();
            this.editPanel.SuspendLayout();
            this.damageInputPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.viewMenu,
            this.editMenu,
            this.toolMenu,
            this.exportMenu,
            this.helpMenu,
            this.scaleComboBox});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1008, 27);
            this.menuStrip.TabIndex = 0;
            // 
            // fileMenu
            // 
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openMenuItem,
            this.newMenuItem,
            this.saveMenuItem,
            this.exitMenuItem});
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Text = "ファイル(&F)";
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.Text = "開く(&O)...";
            this.openMenuItem.Click += new System.EventHandler(this.openMenuItem_Click);
            this.newMenuItem.Name = "newMenuItem";
            this.newMenuItem.Text = "新規作成(&N)...";
            this.newMenuItem.Click += new System.EventHandler(this.newMenuItem_Click);
            this.saveMenuItem.Name = "saveMenuItem";
            this.saveMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveMenuItem.Text = "保存(&S)";
            this.saveMenuItem.Click += new System.EventHandler(this.saveMenuItem_Click);
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Text = "終了(&X)";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // viewMenu
            // 
            this.viewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.picturesMenuItem,
            this.marksMenuItem,
            this.markNumberMenuItem,
            this.fillMarksMenuItem,
            this.levelsMenuItem,
            this.levelsFillMenuItem,
            this.compareFillMenuItem,
            this.partsLevelMenuItem,
            this.numberMenuItem,
            this.onlyBrightnessMenuItem});
            this.viewMenu.Name = "viewMenu";
            this.viewMenu.Text = "表示(&V)";
            this.picturesMenuItem.Checked = true;
            this.picturesMenuItem.CheckOnClick = true;
            this.picturesMenuItem.Name = "picturesMenuItem";
            this.picturesMenuItem.Text = "写真";
            this.picturesMenuItem.CheckedChanged += new System.EventHandler(this.viewMenuItem_CheckedChanged);
            this.marksMenuItem.Checked = true;
            this.marksMenuItem.CheckOnClick = true;
            this.marksMenuItem.Name = "marksMenuItem";
            this.marksMenuItem.Text = "変状";
            this.marksMenuItem.CheckedChanged += new System.EventHandler(this.viewMenuItem_CheckedChanged);
            this.markNumberMenuItem.Checked = true;
            this.markNumberMenuItem.CheckOnClick = true;
            this.markNumberMenuItem.Name = "markNumberMenuItem";
            this.markNumberMenuItem.Text = "変状番号";
            this.markNumberMenuItem.CheckedChanged += new System.EventHandler(this.viewMenuItem_CheckedChanged);
            this.fillMarksMenuItem.CheckOnClick = true;
            this.fillMarksMenuItem.Name = "fillMarksMenuItem";
            this.fillMarksMenuItem.Text = "変状の種類で塗りつぶす";
            this.fillMarksMenuItem.CheckedChanged += new System.EventHandler(this.viewMenuItem_CheckedChanged);
            this.levelsMenuItem.Checked = true;
            this.levelsMenuItem.CheckOnClick = true;
            this.levelsMenuItem.Name = "levelsMenuItem";
            this.levelsMenuItem.Text = "劣化度";
            this.levelsMenuItem.CheckedChanged += new System.EventHandler(this.viewMenuItem_CheckedChanged);
            this.levelsFillMenuItem.CheckOnClick = true;
            this.levelsFillMenuItem.Name = "levelsFillMenuItem";
            this.levelsFillMenuItem.Text = "劣化度で色分け";
            this.levelsFillMenuItem.CheckedChanged += new System.EventHandler(this.viewMenuItem_CheckedChanged);
            this.compareFillMenuItem.CheckOnClick = true;
            this.compareFillMenuItem.Name = "compareFillMenuItem";
            this.compareFillMenuItem.Text = "前回点検との比較で色分け";
            this.compareFillMenuItem.CheckedChanged += new System.EventHandler(this.viewMenuItem_CheckedChanged);
            this.partsLevelMenuItem.CheckOnClick = true;
            this.partsLevelMenuItem.Name = "partsLevelMenuItem";
            this.partsLevelMenuItem.Text = "部材の劣化度";
            this.partsLevelMenuItem.CheckedChanged += new System.EventHandler(this.viewMenuItem_CheckedChanged);
            this.numberMenuItem.Checked = true;
            this.numberMenuItem.CheckOnClick = true;
            this.numberMenuItem.Name = "numberMenuItem";
            this.numberMenuItem.Text = "部材名";
            this.numberMenuItem.CheckedChanged += new System.EventHandler(this.viewMenuItem_CheckedChanged);
            this.onlyBrightnessMenuItem.CheckOnClick = true;
            this.onlyBrightnessMenuItem.Name = "onlyBrightnessMenuItem";
            this.onlyBrightnessMenuItem.Text = "明るさを設定した写真のみ";
            this.onlyBrightnessMenuItem.CheckedChanged += new System.EventHandler(this.viewMenuItem_CheckedChanged);
            // 
            // editMenu
            // 
            this.editMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.detectMenuItem,
            this.importMenuItem,
            this.deleteMenuItem,
            this.addPhotoMenuItem});
            this.editMenu.Name = "editMenu";
            this.editMenu.Text = "変状(&D)";
            this.detectMenuItem.Name = "detectMenuItem";
            this.detectMenuItem.Text = "変状検出(&R)";
            this.detectMenuItem.Click += new System.EventHandler(this.detectMenuItem_Click);
            this.importMenuItem.Name = "importMenuItem";
            this.importMenuItem.Text = "変状取込(&I)...";
            this.importMenuItem.Click += new System.EventHandler(this.importMenuItem_Click);
            this.deleteMenuItem.Name = "deleteMenuItem";
            this.deleteMenuItem.Text = "変状削除(&D)";
            this.deleteMenuItem.Click += new System.EventHandler(this.deleteMenuItem_Click);
            this.addPhotoMenuItem.Name = "addPhotoMenuItem";
            this.addPhotoMenuItem.Text = "写真追加(&P)...";
            this.addPhotoMenuItem.Click += new System.EventHandler(this.addPhotoMenuItem_Click);
            // 
            // toolMenu
            // 
            this.toolMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wizardMenuItem,
            this.gpsPhotoMenuItem});
            this.toolMenu.Name = "toolMenu";
            this.toolMenu.Text = "ツール(&T)";
            this.wizardMenuItem.Name = "wizardMenuItem";
            this.wizardMenuItem.Text = "変状検出ウィザード(&W)...";
            this.wizardMenuItem.Click += new System.EventHandler(this.wizardMenuItem_Click);
            this.gpsPhotoMenuItem.Name = "gpsPhotoMenuItem";
            this.gpsPhotoMenuItem.Text = "位置情報付き写真(&G)...";
            this.gpsPhotoMenuItem.Click += new System.EventHandler(this.gpsPhotoMenuItem_Click);
            // 
            // exportMenu
            // 
            this.exportMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.recordMenuItem,
            this.photoBookMenuItem,
            this.partsInfoMenuItem,
            this.summaryCsvMenuItem});
            this.exportMenu.Name = "exportMenu";
            this.exportMenu.Text = "出力(&E)";
            this.recordMenuItem.Name = "recordMenuItem";
            this.recordMenuItem.Text = "点検診断記録表(&R)...";
            this.recordMenuItem.Click += new System.EventHandler(this.recordMenuItem_Click);
            this.photoBookMenuItem.Name = "photoBookMenuItem";
            this.photoBookMenuItem.Text = "写真台帳(&P)...";
            this.photoBookMenuItem.Click += new System.EventHandler(this.photoBookMenuItem_Click);
            this.partsInfoMenuItem.Name = "partsInfoMenuItem";
            this.partsInfoMenuItem.Text = "部材情報(&B)...";
            this.partsInfoMenuItem.Click += new System.EventHandler(this.partsInfoMenuItem_Click);
            this.summaryCsvMenuItem.Name = "summaryCsvMenuItem";
            this.summaryCsvMenuItem.Text = "集計CSV(&C)...";
            this.summaryCsvMenuItem.Click += new System.EventHandler(this.summaryCsvMenuItem_Click);
            // 
            // helpMenu
            // 
            this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.criteriaMenuItem,
            this.legendMenuItem,
            this.licenseMenuItem,
            this.versionMenuItem});
            this.helpMenu.Name = "helpMenu";
            this.helpMenu.Text = "ヘルプ(&H)";
            this.criteriaMenuItem.Name = "criteriaMenuItem";
            this.criteriaMenuItem.Text = "判定基準(&C)";
            this.criteriaMenuItem.Click += new System.EventHandler(this.criteriaMenuItem_Click);
            this.legendMenuItem.Name = "legendMenuItem";
            this.legendMenuItem.Text = "凡例(&L)";
            this.legendMenuItem.Click += new System.EventHandler(this.legendMenuItem_Click);
            this.licenseMenuItem.Name = "licenseMenuItem";
            this.licenseMenuItem.Text = "ライセンス(&I)";
            this.licenseMenuItem.Click += new System.EventHandler(this.licenseMenuItem_Click);
            this.versionMenuItem.Name = "versionMenuItem";
            this.versionMenuItem.Text = "バージョン情報(&A)";
            this.versionMenuItem.Click += new System.EventHandler(this.versionMenuItem_Click);
            // 
            // scaleComboBox
            // 
            this.scaleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scaleComboBox.Name = "scaleComboBox";
            this.scaleComboBox.Size = new System.Drawing.Size(80, 23);
            this.scaleComboBox.SelectedIndexChanged += new System.EventHandler(this.scaleComboBox_SelectedIndexChanged);
            // 
            // editPanel
            // 
            this.editPanel.Controls.Add(this.damageInputPanel);
            this.editPanel.Controls.Add(this.deformationListBox);
            this.editPanel.Controls.Add(this.deformationLabel);
            this.editPanel.Controls.Add(this.brightnessUpDown);
            this.editPanel.Controls.Add(this.brightnessLabel);
            this.editPanel.Controls.Add(this.levelComboBox);
            this.editPanel.Controls.Add(this.levelLabel);
            this.editPanel.Controls.Add(this.sectionListBox);
            this.editPanel.Controls.Add(this.sectionLabel);
            this.editPanel.Controls.Add(this.partsListBox);
            this.editPanel.Controls.Add(this.partsLabel);
            this.editPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.editPanel.Name = "editPanel";
            this.editPanel.Padding = new System.Windows.Forms.Padding(4);
            this.editPanel.Size = new System.Drawing.Size(240, 702);
            this.editPanel.TabIndex = 1;
            // 
            // partsLabel, partsListBox
            // 
            this.partsLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.partsLabel.Name = "partsLabel";
            this.partsLabel.Size = new System.Drawing.Size(232, 18);
            this.partsLabel.Text = "部材";
            this.partsListBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.partsListBox.IntegralHeight = false;
            this.partsListBox.Name = "partsListBox";
            this.partsListBox.Size = new System.Drawing.Size(232, 140);
            this.partsListBox.SelectedIndexChanged += new System.EventHandler(this.partsListBox_SelectedIndexChanged);
            // 
            // sectionLabel, sectionListBox
            // 
            this.sectionLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionLabel.Name = "sectionLabel";
            this.sectionLabel.Size = new System.Drawing.Size(232, 18);
            this.sectionLabel.Text = "部位";
            this.sectionListBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.sectionListBox.IntegralHeight = false;
            this.sectionListBox.Name = "sectionListBox";
            this.sectionListBox.Size = new System.Drawing.Size(232, 70);
            this.sectionListBox.SelectedIndexChanged += new System.EventHandler(this.sectionListBox_SelectedIndexChanged);
            // 
            // levelLabel, levelComboBox
            // 
            this.levelLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.levelLabel.Name = "levelLabel";
            this.levelLabel.Size = new System.Drawing.Size(232, 18);
            this.levelLabel.Text = "劣化度";
            this.levelComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.levelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.levelComboBox.Name = "levelComboBox";
            this.levelComboBox.SelectedIndexChanged += new System.EventHandler(this.levelComboBox_SelectedIndexChanged);
            // 
            // brightnessLabel, brightnessUpDown
            // 
            this.brightnessLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.brightnessLabel.Name = "brightnessLabel";
            this.brightnessLabel.Size = new System.Drawing.Size(232, 18);
            this.brightnessLabel.Text = "写真の明るさ";
            this.brightnessUpDown.Dock = System.Windows.Forms.DockStyle.Top;
            this.brightnessUpDown.Name = "brightnessUpDown";
            this.brightnessUpDown.ValueChanged += new System.EventHandler(this.brightnessUpDown_ValueChanged);
            // 
            // deformationLabel, deformationListBox
            // 
            this.deformationLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.deformationLabel.Name = "deformationLabel";
            this.deformationLabel.Size = new System.Drawing.Size(232, 18);
            this.deformationLabel.Text = "変状番号";
            this.deformationListBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.deformationListBox.IntegralHeight = false;
            this.deformationListBox.Name = "deformationListBox";
            this.deformationListBox.Size = new System.Drawing.Size(232, 80);
            this.deformationListBox.SelectedIndexChanged += new System.EventHandler(this.deformationListBox_SelectedIndexChanged);
            // 
            // damageInputPanel（変状情報入力プラグインで使える）
            // 
            this.damageInputPanel.Controls.Add(this.photoListBox);
            this.damageInputPanel.Controls.Add(this.photoLabel);
            this.damageInputPanel.Controls.Add(this.memoTextBox);
            this.damageInputPanel.Controls.Add(this.memoLabel);
            this.damageInputPanel.Controls.Add(this.crackWidthTextBox);
            this.damageInputPanel.Controls.Add(this.crackWidthLabel);
            this.damageInputPanel.Controls.Add(this.kindsCheckedListBox);
            this.damageInputPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.damageInputPanel.Name = "damageInputPanel";
            this.kindsCheckedListBox.CheckOnClick = true;
            this.kindsCheckedListBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.kindsCheckedListBox.IntegralHeight = false;
            this.kindsCheckedListBox.Name = "kindsCheckedListBox";
            this.kindsCheckedListBox.Size = new System.Drawing.Size(232, 130);
            this.kindsCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.kindsCheckedListBox_ItemCheck);
            this.crackWidthLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.crackWidthLabel.Name = "crackWidthLabel";
            this.crackWidthLabel.Size = new System.Drawing.Size(232, 18);
            this.crackWidthLabel.Text = "ひび割れ幅(mm)";
            this.crackWidthTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.crackWidthTextBox.Name = "crackWidthTextBox";
            this.crackWidthTextBox.TextChanged += new System.EventHandler(this.crackWidthTextBox_TextChanged);
            this.memoLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.memoLabel.Name = "memoLabel";
            this.memoLabel.Size = new System.Drawing.Size(232, 18);
            this.memoLabel.Text = "メモ";
            this.memoTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.memoTextBox.Multiline = true;
            this.memoTextBox.Name = "memoTextBox";
            this.memoTextBox.Size = new System.Drawing.Size(232, 60);
            this.memoTextBox.TextChanged += new System.EventHandler(this.memoTextBox_TextChanged);
            this.photoLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.photoLabel.Name = "photoLabel";
            this.photoLabel.Size = new System.Drawing.Size(232, 18);
            this.photoLabel.Text = "写真";
            this.photoListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.photoListBox.IntegralHeight = false;
            this.photoListBox.Name = "photoListBox";
            // 
            // canvas
            // 
            this.canvas.AutoScroll = true;
            this.canvas.BackColor = System.Drawing.Color.White;
            this.canvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.canvas.Name = "canvas";
            this.canvas.TabIndex = 2;
            this.canvas.MouseZoom += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(this.canvas_MouseZoom);
            this.canvas.Paint += new System.Windows.Forms.PaintEventHandler(this.canvas_Paint);
            this.canvas.MouseClick += new System.Windows.Forms.MouseEventHandler(this.canvas_MouseClick);
            // 
            // file dialogs
            // 
            this.openNetFileDialog.Filter = "部材情報ファイル|BlockTree_*.json";
            this.openNetFileDialog.Title = "部材情報ファイルを選択";
            this.openDamageFileDialog.Filter = "変状データ|*.json";
            this.openDamageFileDialog.Title = "変状データを選択";
            this.openPhotoFileDialog.Filter = "写真|*.jpg;*.jpeg;*.png";
            this.openPhotoFileDialog.Title = "写真を選択";
            this.saveCsvFileDialog.Filter = "CSVファイル|*.csv";
            this.saveCsvFileDialog.Title = "集計CSVの出力先";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.canvas);
            this.Controls.Add(this.editPanel);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Form1";
            this.Text = "劣化度判定・帳票出力";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.damageInputPanel.ResumeLayout(false);
            this.damageInputPanel.PerformLayout();
            this.editPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.brightnessUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem openMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMenu;
        private System.Windows.Forms.ToolStripMenuItem picturesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem marksMenuItem;
        private System.Windows.Forms.ToolStripMenuItem markNumberMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fillMarksMenuItem;
        private System.Windows.Forms.ToolStripMenuItem levelsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem levelsFillMenuItem;
        private System.Windows.Forms.ToolStripMenuItem compareFillMenuItem;
        private System.Windows.Forms.ToolStripMenuItem partsLevelMenuItem;
        private System.Windows.Forms.ToolStripMenuItem numberMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onlyBrightnessMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editMenu;
        private System.Windows.Forms.ToolStripMenuItem detectMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addPhotoMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolMenu;
        private System.Windows.Forms.ToolStripMenuItem wizardMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gpsPhotoMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportMenu;
        private System.Windows.Forms.ToolStripMenuItem recordMenuItem;
        private System.Windows.Forms.ToolStripMenuItem photoBookMenuItem;
        private System.Windows.Forms.ToolStripMenuItem partsInfoMenuItem;
        private System.Windows.Forms.ToolStripMenuItem summaryCsvMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenu;
        private System.Windows.Forms.ToolStripMenuItem criteriaMenuItem;
        private System.Windows.Forms.ToolStripMenuItem legendMenuItem;
        private System.Windows.Forms.ToolStripMenuItem licenseMenuItem;
        private System.Windows.Forms.ToolStripMenuItem versionMenuItem;
        private System.Windows.Forms.ToolStripComboBox scaleComboBox;
        private System.Windows.Forms.Panel editPanel;
        private System.Windows.Forms.Panel damageInputPanel;
        private System.Windows.Forms.ListBox photoListBox;
        private System.Windows.Forms.Label photoLabel;
        private System.Windows.Forms.TextBox memoTextBox;
        private System.Windows.Forms.Label memoLabel;
        private System.Windows.Forms.TextBox crackWidthTextBox;
        private System.Windows.Forms.Label crackWidthLabel;
        private System.Windows.Forms.CheckedListBox kindsCheckedListBox;
        private System.Windows.Forms.ListBox deformationListBox;
        private System.Windows.Forms.Label deformationLabel;
        private System.Windows.Forms.NumericUpDown brightnessUpDown;
        private System.Windows.Forms.Label brightnessLabel;
        private System.Windows.Forms.ComboBox levelComboBox;
        private System.Windows.Forms.Label levelLabel;
        private System.Windows.Forms.ListBox sectionListBox;
        private System.Windows.Forms.Label sectionLabel;
        private System.Windows.Forms.ListBox partsListBox;
        private System.Windows.Forms.Label partsLabel;
        private InspectionCanvas canvas;
        private System.Windows.Forms.OpenFileDialog openNetFileDialog;
        private System.Windows.Forms.OpenFileDialog openDamageFileDialog;
        private System.Windows.Forms.OpenFileDialog openPhotoFileDialog;
        private System.Windows.Forms.SaveFileDialog saveCsvFileDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    }
}
