namespace dataaggregation
{
    partial class TabBaseForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button outputButton;
        private System.Windows.Forms.ComboBox aggregationComboBox;
        private System.Windows.Forms.Label aggregationTargetLabel;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            this.outputButton = new System.Windows.Forms.Button();
            this.aggregationComboBox = new System.Windows.Forms.ComboBox();
            this.aggregationTargetLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // outputButton
            // 
            this.outputButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.outputButton.Location = new System.Drawing.Point(445, 9);
            this.outputButton.Name = "outputButton";
            this.outputButton.Size = new System.Drawing.Size(115, 42);
            this.outputButton.TabIndex = 26;
            this.outputButton.Text = "ファイル出力";
            this.outputButton.UseVisualStyleBackColor = true;
            this.outputButton.Click += new System.EventHandler(this.outputButton_Click);
            // 
            // aggregationComboBox
            // 
            this.aggregationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aggregationComboBox.FormattingEnabled = true;
            this.aggregationComboBox.Location = new System.Drawing.Point(90, 5);
            this.aggregationComboBox.Name = "aggregationComboBox";
            this.aggregationComboBox.Size = new System.Drawing.Size(121, 20);
            this.aggregationComboBox.TabIndex = 25;
            this.aggregationComboBox.SelectedIndexChanged += new System.EventHandler(this.aggregationComboBox_SelectedIndexChanged);
            // 
            // aggregationTargetLabel
            // 
            this.aggregationTargetLabel.AutoSize = true;
            this.aggregationTargetLabel.Location = new System.Drawing.Point(12, 9);
            this.aggregationTargetLabel.Name = "aggregationTargetLabel";
            this.aggregationTargetLabel.Size = new System.Drawing.Size(65, 12);
            this.aggregationTargetLabel.TabIndex = 24;
            this.aggregationTargetLabel.Text = "■集計対象";
            // 
            // TabBaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 176);
            this.Controls.Add(this.outputButton);
            this.Controls.Add(this.aggregationComboBox);
            this.Controls.Add(this.aggregationTargetLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TabBaseForm";
            this.Text = "TabBaseForm";
            this.Shown += new System.EventHandler(this.TabBaseForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
