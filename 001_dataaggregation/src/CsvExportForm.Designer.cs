namespace dataaggregation
{
    partial class CsvExportForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.cancelButton = new System.Windows.Forms.Button();
            this.ExecuteButton = new System.Windows.Forms.Button();
            this.selectExportFileButton = new System.Windows.Forms.Button();
            this.exportLabel = new System.Windows.Forms.Label();
            this.exportFilenameTextBox = new System.Windows.Forms.TextBox();
            this.saveExportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(340, 55);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(93, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "キャンセル(&C)";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // ExecuteButton
            // 
            this.ExecuteButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ExecuteButton.Enabled = false;
            this.ExecuteButton.Location = new System.Drawing.Point(232, 55);
            this.ExecuteButton.Name = "ExecuteButton";
            this.ExecuteButton.Size = new System.Drawing.Size(88, 23);
            this.ExecuteButton.TabIndex = 3;
            this.ExecuteButton.Text = "実行(&O)";
            this.ExecuteButton.UseVisualStyleBackColor = true;
            // 
            // selectExportFileButton
            // 
            this.selectExportFileButton.Location = new System.Drawing.Point(358, 15);
            this.selectExportFileButton.Name = "selectExportFileButton";
            this.selectExportFileButton.Size = new System.Drawing.Size(75, 23);
            this.selectExportFileButton.TabIndex = 2;
            this.selectExportFileButton.Text = "選択(&E)";
            this.selectExportFileButton.UseVisualStyleBackColor = true;
            this.selectExportFileButton.Click += new System.EventHandler(this.selectExportFileButton_Click);
            // 
            // exportLabel
            // 
            this.exportLabel.AutoSize = true;
            this.exportLabel.Location = new System.Drawing.Point(13, 20);
            this.exportLabel.Name = "exportLabel";
            this.exportLabel.Size = new System.Drawing.Size(65, 12);
            this.exportLabel.TabIndex = 0;
            this.exportLabel.Text = "出力ファイル:";
            // 
            // exportFilenameTextBox
            // 
            this.exportFilenameTextBox.Location = new System.Drawing.Point(90, 17);
            this.exportFilenameTextBox.Name = "exportFilenameTextBox";
            this.exportFilenameTextBox.ReadOnly = true;
            this.exportFilenameTextBox.Size = new System.Drawing.Size(262, 19);
            this.exportFilenameTextBox.TabIndex = 1;
            this.exportFilenameTextBox.TabStop = false;
            this.exportFilenameTextBox.TextChanged += new System.EventHandler(this.exportFilenameTextBox_TextChanged);
            // 
            // saveExportFileDialog
            // 
            this.saveExportFileDialog.Filter = "CSV ファイル|*.csv|全てのファイル|*.*";
            // 
            // CsvExportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(456, 95);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.ExecuteButton);
            this.Controls.Add(this.selectExportFileButton);
            this.Controls.Add(this.exportLabel);
            this.Controls.Add(this.exportFilenameTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CsvExportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "集計出力";
            this.Load += new System.EventHandler(this.CsvExportForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button ExecuteButton;
        private System.Windows.Forms.Button selectExportFileButton;
        private System.Windows.Forms.Label exportLabel;
        private System.Windows.Forms.TextBox exportFilenameTextBox;
        private System.Windows.Forms.SaveFileDialog saveExportFileDialog;
    }
}
