namespace dataaggregation
{
    partial class TabCimdataBlockForm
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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cimDataGridView = new System.Windows.Forms.DataGridView();
            this.BlockNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeamLevel1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeamLevel2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeamLevel3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeamLevel4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SlabLevel1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SlabLevel2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SlabLevel3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SlabLevel4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PileLevel1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PileLevel2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PileLevel3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PileLevel4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BlockLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.yearMonthLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cimDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // cimDataGridView
            // 
            this.cimDataGridView.AllowUserToAddRows = false;
            this.cimDataGridView.AllowUserToDeleteRows = false;
            this.cimDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.cimDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.cimDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cimDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BlockNumber,
            this.BeamLevel1,
            this.BeamLevel2,
            this.BeamLevel3,
            this.BeamLevel4,
            this.SlabLevel1,
            this.SlabLevel2,
            this.SlabLevel3,
            this.SlabLevel4,
            this.PileLevel1,
            this.PileLevel2,
            this.PileLevel3,
            this.PileLevel4,
            this.BlockLevel});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.cimDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.cimDataGridView.Location = new System.Drawing.Point(11, 57);
            this.cimDataGridView.Name = "cimDataGridView";
            this.cimDataGridView.ReadOnly = true;
            this.cimDataGridView.RowHeadersVisible = false;
            this.cimDataGridView.RowTemplate.Height = 42;
            this.cimDataGridView.Size = new System.Drawing.Size(550, 233);
            this.cimDataGridView.TabIndex = 0;
            // 
            // BlockNumber
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.BlockNumber.DefaultCellStyle = dataGridViewCellStyle3;
            this.BlockNumber.HeaderText = "ブロックNo";
            this.BlockNumber.Name = "BlockNumber";
            this.BlockNumber.ReadOnly = true;
            this.BlockNumber.Width = 75;
            // 
            // BeamLevel1
            // 
            this.BeamLevel1.HeaderText = "梁 aの数";
            this.BeamLevel1.Name = "BeamLevel1";
            this.BeamLevel1.ReadOnly = true;
            this.BeamLevel1.Width = 90;
            // 
            // BeamLevel2
            // 
            this.BeamLevel2.HeaderText = "梁 bの数";
            this.BeamLevel2.Name = "BeamLevel2";
            this.BeamLevel2.ReadOnly = true;
            this.BeamLevel2.Width = 90;
            // 
            // BeamLevel3
            // 
            this.BeamLevel3.HeaderText = "梁 cの数";
            this.BeamLevel3.Name = "BeamLevel3";
            this.BeamLevel3.ReadOnly = true;
            this.BeamLevel3.Width = 90;
            // 
            // BeamLevel4
            // 
            this.BeamLevel4.HeaderText = "梁 dの数";
            this.BeamLevel4.Name = "BeamLevel4";
            this.BeamLevel4.ReadOnly = true;
            this.BeamLevel4.Width = 90;
            // 
            // SlabLevel1
            // 
            this.SlabLevel1.HeaderText = "床版 aの数";
            this.SlabLevel1.Name = "SlabLevel1";
            this.SlabLevel1.ReadOnly = true;
            this.SlabLevel1.Width = 90;
            // 
            // SlabLevel2
            // 
            this.SlabLevel2.HeaderText = "床版 bの数";
            this.SlabLevel2.Name = "SlabLevel2";
            this.SlabLevel2.ReadOnly = true;
            this.SlabLevel2.Width = 90;
            // 
            // SlabLevel3
            // 
            this.SlabLevel3.HeaderText = "床版 cの数";
            this.SlabLevel3.Name = "SlabLevel3";
            this.SlabLevel3.ReadOnly = true;
            this.SlabLevel3.Width = 90;
            // 
            // SlabLevel4
            // 
            this.SlabLevel4.HeaderText = "床版 dの数";
            this.SlabLevel4.Name = "SlabLevel4";
            this.SlabLevel4.ReadOnly = true;
            this.SlabLevel4.Width = 90;
            // 
            // PileLevel1
            // 
            this.PileLevel1.HeaderText = "杭頭 aの数";
            this.PileLevel1.Name = "PileLevel1";
            this.PileLevel1.ReadOnly = true;
            this.PileLevel1.Width = 90;
            // 
            // PileLevel2
            // 
            this.PileLevel2.HeaderText = "杭頭 bの数";
            this.PileLevel2.Name = "PileLevel2";
            this.PileLevel2.ReadOnly = true;
            this.PileLevel2.Width = 90;
            // 
            // PileLevel3
            // 
            this.PileLevel3.HeaderText = "杭頭 cの数";
            this.PileLevel3.Name = "PileLevel3";
            this.PileLevel3.ReadOnly = true;
            this.PileLevel3.Width = 90;
            // 
            // PileLevel4
            // 
            this.PileLevel4.HeaderText = "杭頭 dの数";
            this.PileLevel4.Name = "PileLevel4";
            this.PileLevel4.ReadOnly = true;
            this.PileLevel4.Width = 90;
            // 
            // BlockLevel
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.BlockLevel.DefaultCellStyle = dataGridViewCellStyle4;
            this.BlockLevel.HeaderText = "ブロック評価";
            this.BlockLevel.Name = "BlockLevel";
            this.BlockLevel.ReadOnly = true;
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.CustomFormat = "yyyy年MM月";
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker.Location = new System.Drawing.Point(286, 6);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.ShowUpDown = true;
            this.dateTimePicker.Size = new System.Drawing.Size(83, 19);
            this.dateTimePicker.TabIndex = 27;
            // 
            // yearMonthLabel
            // 
            this.yearMonthLabel.AutoSize = true;
            this.yearMonthLabel.Location = new System.Drawing.Point(227, 9);
            this.yearMonthLabel.Name = "yearMonthLabel";
            this.yearMonthLabel.Size = new System.Drawing.Size(53, 12);
            this.yearMonthLabel.TabIndex = 28;
            this.yearMonthLabel.Text = "評価年月";
            // 
            // TabCimdataBlockForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 302);
            this.Controls.Add(this.yearMonthLabel);
            this.Controls.Add(this.dateTimePicker);
            this.Controls.Add(this.cimDataGridView);
            this.Name = "TabCimdataBlockForm";
            this.Text = "TabLevelForm";
            this.Controls.SetChildIndex(this.cimDataGridView, 0);
            this.Controls.SetChildIndex(this.dateTimePicker, 0);
            this.Controls.SetChildIndex(this.yearMonthLabel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.cimDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView cimDataGridView;
        private System.Windows.Forms.DateTimePicker dateTimePicker;
        private System.Windows.Forms.Label yearMonthLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn BlockNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn BeamLevel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn BeamLevel2;
        private System.Windows.Forms.DataGridViewTextBoxColumn BeamLevel3;
        private System.Windows.Forms.DataGridViewTextBoxColumn BeamLevel4;
        private System.Windows.Forms.DataGridViewTextBoxColumn SlabLevel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn SlabLevel2;
        private System.Windows.Forms.DataGridViewTextBoxColumn SlabLevel3;
        private System.Windows.Forms.DataGridViewTextBoxColumn SlabLevel4;
        private System.Windows.Forms.DataGridViewTextBoxColumn PileLevel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn PileLevel2;
        private System.Windows.Forms.DataGridViewTextBoxColumn PileLevel3;
        private System.Windows.Forms.DataGridViewTextBoxColumn PileLevel4;
        private System.Windows.Forms.DataGridViewTextBoxColumn BlockLevel;
    }
}
