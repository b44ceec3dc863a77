namespace drawDevelopment
{
    partial class BuzaiDataCreationForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelPileFile = new System.Windows.Forms.Label();
            this.textPileFile = new System.Windows.Forms.TextBox();
            this.buttonPileFile = new System.Windows.Forms.Button();
            this.labelConfigFile = new System.Windows.Forms.Label();
            this.textConfigFile = new System.Windows.Forms.TextBox();
            this.buttonConfigFile = new System.Windows.Forms.Button();
            this.labelOutputDir = new System.Windows.Forms.Label();
            this.textOutputDir = new System.Windows.Forms.TextBox();
            this.buttonOutputDir = new System.Windows.Forms.Button();
            this.labelPileShape = new System.Windows.Forms.Label();
            this.comboPileShape = new System.Windows.Forms.ComboBox();
            this.checkDrawNumber = new System.Windows.Forms.CheckBox();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.labelBlock = new System.Windows.Forms.Label();
            this.listBlocks = new System.Windows.Forms.ListBox();
            this.labelParts = new System.Windows.Forms.Label();
            this.listParts = new System.Windows.Forms.ListBox();
            this.checkShowName = new System.Windows.Forms.CheckBox();
            this.pictureBlock = new System.Windows.Forms.PictureBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.sectionImageDrawer = new drawDevelopment.SectionImageDrawer(this.components);
            this.viewDataSet = new drawDevelopment.ViewDataSet();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBlock)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPileFile
            // 
            this.labelPileFile.AutoSize = true;
            this.labelPileFile.Location = new System.Drawing.Point(12, 18);
            this.labelPileFile.Name = "labelPileFile";
            this.labelPileFile.Size = new System.Drawing.Size(89, 12);
            this.labelPileFile.TabIndex = 0;
            this.labelPileFile.Text = "杭座標ファイル";
            // 
            // textPileFile
            // 
            this.textPileFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textPileFile.Location = new System.Drawing.Point(130, 15);
            this.textPileFile.Name = "textPileFile";
            this.textPileFile.Size = new System.Drawing.Size(770, 19);
            this.textPileFile.TabIndex = 1;
            // 
            // buttonPileFile
            // 
            this.buttonPileFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPileFile.Location = new System.Drawing.Point(910, 13);
            this.buttonPileFile.Name = "buttonPileFile";
            this.buttonPileFile.Size = new System.Drawing.Size(78, 23);
            this.buttonPileFile.TabIndex = 2;
            this.buttonPileFile.Text = "参照...";
            this.buttonPileFile.UseVisualStyleBackColor = true;
            this.buttonPileFile.Click += new System.EventHandler(this.buttonPileFile_Click);
            // 
            // labelConfigFile
            // 
            this.labelConfigFile.AutoSize = true;
            this.labelConfigFile.Location = new System.Drawing.Point(12, 48);
            this.labelConfigFile.Name = "labelConfigFile";
            this.labelConfigFile.Size = new System.Drawing.Size(101, 12);
            this.labelConfigFile.TabIndex = 3;
            this.labelConfigFile.Text = "設定情報ファイル";
            // 
            // textConfigFile
            // 
            this.textConfigFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textConfigFile.Location = new System.Drawing.Point(130, 45);
            this.textConfigFile.Name = "textConfigFile";
            this.textConfigFile.Size = new System.Drawing.Size(770, 19);
            this.textConfigFile.TabIndex = 4;
            // 
            // buttonConfigFile
            // 
            this.buttonConfigFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConfigFile.Location = new System.Drawing.Point(910, 43);
            this.buttonConfigFile.Name = "buttonConfigFile";
            this.buttonConfigFile.Size = new System.Drawing.Size(78, 23);
            this.buttonConfigFile.TabIndex = 5;
            this.buttonConfigFile.Text = "参照...";
            this.buttonConfigFile.UseVisualStyleBackColor = true;
            this.buttonConfigFile.Click += new System.EventHandler(this.buttonConfigFile_Click);
            // 
            // labelOutputDir
            // 
            this.labelOutputDir.AutoSize = true;
            this.labelOutputDir.Location = new System.Drawing.Point(12, 78);
            this.labelOutputDir.Name = "labelOutputDir";
            this.labelOutputDir.Size = new System.Drawing.Size(77, 12);
            this.labelOutputDir.TabIndex = 6;
            this.labelOutputDir.Text = "出力先フォルダ";
            // 
            // textOutputDir
            // 
            this.textOutputDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textOutputDir.Location = new System.Drawing.Point(130, 75);
            this.textOutputDir.Name = "textOutputDir";
            this.textOutputDir.Size = new System.Drawing.Size(770, 19);
            this.textOutputDir.TabIndex = 7;
            // 
            // buttonOutputDir
            // 
            this.buttonOutputDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOutputDir.Location = new System.Drawing.Point(910, 73);
            this.buttonOutputDir.Name = "buttonOutputDir";
            this.buttonOutputDir.Size = new System.Drawing.Size(78, 23);
            this.buttonOutputDir.TabIndex = 8;
            this.buttonOutputDir.Text = "参照...";
            this.buttonOutputDir.UseVisualStyleBackColor = true;
            this.buttonOutputDir.Click += new System.EventHandler(this.buttonOutputDir_Click);
            // 
            // labelPileShape
            // 
            this.labelPileShape.AutoSize = true;
            this.labelPileShape.Location = new System.Drawing.Point(12, 108);
            this.labelPileShape.Name = "labelPileShape";
            this.labelPileShape.Size = new System.Drawing.Size(53, 12);
            this.labelPileShape.TabIndex = 9;
            this.labelPileShape.Text = "杭頭形状";
            // 
            // comboPileShape
            // 
            this.comboPileShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPileShape.FormattingEnabled = true;
            this.comboPileShape.Location = new System.Drawing.Point(130, 105);
            this.comboPileShape.Name = "comboPileShape";
            this.comboPileShape.Size = new System.Drawing.Size(121, 20);
            this.comboPileShape.TabIndex = 10;
            // 
            // checkDrawNumber
            // 
            this.checkDrawNumber.AutoSize = true;
            this.checkDrawNumber.Checked = true;
            this.checkDrawNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkDrawNumber.Location = new System.Drawing.Point(280, 107);
            this.checkDrawNumber.Name = "checkDrawNumber";
            this.checkDrawNumber.Size = new System.Drawing.Size(144, 16);
            this.checkDrawNumber.TabIndex = 11;
            this.checkDrawNumber.Text = "展開図に部材番号を描く";
            this.checkDrawNumber.UseVisualStyleBackColor = true;
            // 
            // buttonCreate
            // 
            this.buttonCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCreate.Location = new System.Drawing.Point(910, 103);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(78, 23);
            this.buttonCreate.TabIndex = 12;
            this.buttonCreate.Text = "作成";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // labelBlock
            // 
            this.labelBlock.AutoSize = true;
            this.labelBlock.Location = new System.Drawing.Point(12, 142);
            this.labelBlock.Name = "labelBlock";
            this.labelBlock.Size = new System.Drawing.Size(41, 12);
            this.labelBlock.TabIndex = 13;
            this.labelBlock.Text = "ブロック";
            // 
            // listBlocks
            // 
            this.listBlocks.FormattingEnabled = true;
            this.listBlocks.ItemHeight = 12;
            this.listBlocks.Location = new System.Drawing.Point(12, 160);
            this.listBlocks.Name = "listBlocks";
            this.listBlocks.Size = new System.Drawing.Size(150, 124);
            this.listBlocks.TabIndex = 14;
            this.listBlocks.SelectedIndexChanged += new System.EventHandler(this.listBlocks_SelectedIndexChanged);
            // 
            // labelParts
            // 
            this.labelParts.AutoSize = true;
            this.labelParts.Location = new System.Drawing.Point(12, 294);
            this.labelParts.Name = "labelParts";
            this.labelParts.Size = new System.Drawing.Size(29, 12);
            this.labelParts.TabIndex = 15;
            this.labelParts.Text = "部材";
            // 
            // listParts
            // 
            this.listParts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listParts.FormattingEnabled = true;
            this.listParts.ItemHeight = 12;
            this.listParts.Location = new System.Drawing.Point(12, 312);
            this.listParts.Name = "listParts";
            this.listParts.Size = new System.Drawing.Size(150, 352);
            this.listParts.TabIndex = 16;
            this.listParts.SelectedIndexChanged += new System.EventHandler(this.listParts_SelectedIndexChanged);
            // 
            // checkShowName
            // 
            this.checkShowName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkShowName.AutoSize = true;
            this.checkShowName.Checked = true;
            this.checkShowName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkShowName.Location = new System.Drawing.Point(12, 672);
            this.checkShowName.Name = "checkShowName";
            this.checkShowName.Size = new System.Drawing.Size(96, 16);
            this.checkShowName.TabIndex = 17;
            this.checkShowName.Text = "部材名を表示";
            this.checkShowName.UseVisualStyleBackColor = true;
            this.checkShowName.CheckedChanged += new System.EventHandler(this.checkShowName_CheckedChanged);
            // 
            // pictureBlock
            // 
            this.pictureBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBlock.BackColor = System.Drawing.Color.White;
            this.pictureBlock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBlock.Location = new System.Drawing.Point(175, 142);
            this.pictureBlock.Name = "pictureBlock";
            this.pictureBlock.Size = new System.Drawing.Size(813, 546);
            this.pictureBlock.TabIndex = 18;
            this.pictureBlock.TabStop = false;
            this.pictureBlock.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBlock_Paint);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "すべてのファイル (*.*)|*.*";
            // 
            // viewDataSet
            // 
            this.viewDataSet.DataSetName = "ViewDataSet";
            // 
            // BuzaiDataCreationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.pictureBlock);
            this.Controls.Add(this.checkShowName);
            this.Controls.Add(this.listParts);
            this.Controls.Add(this.labelParts);
            this.Controls.Add(this.listBlocks);
            this.Controls.Add(this.labelBlock);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.checkDrawNumber);
            this.Controls.Add(this.comboPileShape);
            this.Controls.Add(this.labelPileShape);
            this.Controls.Add(this.buttonOutputDir);
            this.Controls.Add(this.textOutputDir);
            this.Controls.Add(this.labelOutputDir);
            this.Controls.Add(this.buttonConfigFile);
            this.Controls.Add(this.textConfigFile);
            this.Controls.Add(this.labelConfigFile);
            this.Controls.Add(this.buttonPileFile);
            this.Controls.Add(this.textPileFile);
            this.Controls.Add(this.labelPileFile);
            this.Name = "BuzaiDataCreationForm";
            this.Text = "部材情報生成";
            this.Load += new System.EventHandler(this.BuzaiDataCreationForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBlock)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelPileFile;
        private System.Windows.Forms.TextBox textPileFile;
        private System.Windows.Forms.Button buttonPileFile;
        private System.Windows.Forms.Label labelConfigFile;
        private System.Windows.Forms.TextBox textConfigFile;
        private System.Windows.Forms.Button buttonConfigFile;
        private System.Windows.Forms.Label labelOutputDir;
        private System.Windows.Forms.TextBox textOutputDir;
        private System.Windows.Forms.Button buttonOutputDir;
        private System.Windows.Forms.Label labelPileShape;
        private System.Windows.Forms.ComboBox comboPileShape;
        private System.Windows.Forms.CheckBox checkDrawNumber;
        private System.Windows.Forms.Button buttonCreate;
        private System.Windows.Forms.Label labelBlock;
        private System.Windows.Forms.ListBox listBlocks;
        private System.Windows.Forms.Label labelParts;
        private System.Windows.Forms.ListBox listParts;
        private System.Windows.Forms.CheckBox checkShowName;
        private System.Windows.Forms.PictureBox pictureBlock;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private SectionImageDrawer sectionImageDrawer;
        private ViewDataSet viewDataSet;
    }
}
