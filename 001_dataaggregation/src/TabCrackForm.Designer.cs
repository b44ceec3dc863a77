namespace dataaggregation
{
    partial class TabCrackForm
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
            this.crackDataGridView = new System.Windows.Forms.DataGridView();
            this.PartsNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CrackWidth3LessThanColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CrackWidth3OrMoreColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.crackDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // crackDataGridView
            // 
            this.crackDataGridView.AllowUserToAddRows = false;
            this.crackDataGridView.AllowUserToDeleteRows = false;
            this.crackDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.crackDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.crackDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.crackDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PartsNameColumn,
            this.CrackWidth3LessThanColumn,
            this.CrackWidth3OrMoreColumn});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.crackDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.crackDataGridView.Location = new System.Drawing.Point(11, 57);
            this.crackDataGridView.Name = "crackDataGridView";
            this.crackDataGridView.ReadOnly = true;
            this.crackDataGridView.RowHeadersVisible = false;
            this.crackDataGridView.RowTemplate.Height = 42;
            this.crackDataGridView.Size = new System.Drawing.Size(550, 233);
            this.crackDataGridView.TabIndex = 0;
            // 
            // PartsNameColumn
            // 
            this.PartsNameColumn.DataPropertyName = "SectionName";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.PartsNameColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.PartsNameColumn.HeaderText = "";
            this.PartsNameColumn.Name = "PartsNameColumn";
            this.PartsNameColumn.ReadOnly = true;
            this.PartsNameColumn.Width = 60;
            // 
            // CrackWidth3LessThanColumn
            // 
            this.CrackWidth3LessThanColumn.DataPropertyName = "CrackWidth3LessThanCount";
            this.CrackWidth3LessThanColumn.HeaderText = "ひび割れ幅 3mm未満";
            this.CrackWidth3LessThanColumn.Name = "CrackWidth3LessThanColumn";
            this.CrackWidth3LessThanColumn.ReadOnly = true;
            this.CrackWidth3LessThanColumn.Width = 140;
            // 
            // CrackWidth3OrMoreColumn
            // 
            this.CrackWidth3OrMoreColumn.DataPropertyName = "CrackWidth3OrMoreCount";
            this.CrackWidth3OrMoreColumn.HeaderText = "ひび割れ幅 3mm以上";
            this.CrackWidth3OrMoreColumn.Name = "CrackWidth3OrMoreColumn";
            this.CrackWidth3OrMoreColumn.ReadOnly = true;
            this.CrackWidth3OrMoreColumn.Width = 140;
            // 
            // TabCrackForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 302);
            this.Controls.Add(this.crackDataGridView);
            this.Name = "TabCrackForm";
            this.Text = "TabLevelForm";
            this.Controls.SetChildIndex(this.crackDataGridView, 0);
            ((System.ComponentModel.ISupportInitialize)(this.crackDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView crackDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn PartsNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CrackWidth3LessThanColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CrackWidth3OrMoreColumn;
    }
}
