namespace FacilityInspection
{
    partial class OpenInspectionForm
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
            this.netFilenameTextBox = new System.Windows.Forms.TextBox();
            this.netLabel = new System.Windows.Forms.Label();
            this.inspectionLabel = new System.Windows.Forms.Label();
            this.inspectionFilenameTextBox = new System.Windows.Forms.TextBox();
            this.selectNetFileButton = new System.Windows.Forms.Button();
            this.selectInspectionFileButton = new System.Windows.Forms.Button();
            this.openButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.openInspectionFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.openNetFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.selectPreviousInspectionFileButton = new System.Windows.Forms.Button();
            this.previousInspectionLabel = new System.Windows.Forms.Label();
            this.previousInspectionFilenameTextBox = new System.Windows.Forms.TextBox();
            this.openPreviousFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // netFilenameTextBox
            // 
            this.netFilenameTextBox.Location = new System.Drawing.Point(142, 26);
            this.netFilenameTextBox.Name = "netFilenameTextBox";
            this.netFilenameTextBox.ReadOnly = true;
            this.netFilenameTextBox.Size = new System.Drawing.Size(232, 19);
            this.netFilenameTextBox.TabIndex = 1;
            this.netFilenameTextBox.TabStop = false;
            this.netFilenameTextBox.TextChanged += new System.EventHandler(this.netFilenameTextBox_TextChanged);
            // 
            // netLabel
            // 
            this.netLabel.AutoSize = true;
            this.netLabel.Location = new System.Drawing.Point(12, 29);
            this.netLabel.Name = "netLabel";
            this.netLabel.Size = new System.Drawing.Size(89, 12);
            this.netLabel.TabIndex = 0;
            this.netLabel.Text = "部材情報ファイル:";
            // 
            // inspectionLabel
            // 
            this.inspectionLabel.AutoSize = true;
            this.inspectionLabel.Location = new System.Drawing.Point(12, 54);
            this.inspectionLabel.Name = "inspectionLabel";
            this.inspectionLabel.Size = new System.Drawing.Size(89, 12);
            this.inspectionLabel.TabIndex = 3;
            this.inspectionLabel.Text = "変状情報ファイル:";
            // 
            // inspectionFilenameTextBox
            // 
            this.inspectionFilenameTextBox.Location = new System.Drawing.Point(142, 51);
            this.inspectionFilenameTextBox.Name = "inspectionFilenameTextBox";
            this.inspectionFilenameTextBox.ReadOnly = true;
            this.inspectionFilenameTextBox.Size = new System.Drawing.Size(232, 19);
            this.inspectionFilenameTextBox.TabIndex = 4;
            this.inspectionFilenameTextBox.TabStop = false;
            this.inspectionFilenameTextBox.TextChanged += new System.EventHandler(this.inspectionFilenameTextBox_TextChanged);
            // 
            // selectNetFileButton
            // 
            this.selectNetFileButton.Location = new System.Drawing.Point(391, 24);
            this.selectNetFileButton.Name = "selectNetFileButton";
            this.selectNetFileButton.Size = new System.Drawing.Size(75, 23);
            this.selectNetFileButton.TabIndex = 2;
            this.selectNetFileButton.Text = "選択(&N)";
            this.selectNetFileButton.UseVisualStyleBackColor = true;
            this.selectNetFileButton.Click += new System.EventHandler(this.selectNetFileButton_Click);
            // 
            // selectInspectionFileButton
            // 
            this.selectInspectionFileButton.Location = new System.Drawing.Point(391, 49);
            this.selectInspectionFileButton.Name = "selectInspectionFileButton";
            this.selectInspectionFileButton.Size = new System.Drawing.Size(75, 23);
            this.selectInspectionFileButton.TabIndex = 5;
            this.selectInspectionFileButton.Text = "選択(&I)";
            this.selectInspectionFileButton.UseVisualStyleBackColor = true;
            this.selectInspectionFileButton.Click += new System.EventHandler(this.selectInspectionFileButton_Click);
            // 
            // openButton
            // 
            this.openButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.openButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.openButton.Enabled = false;
            this.openButton.Location = new System.Drawing.Point(263, 111);
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size(88, 23);
            this.openButton.TabIndex = 9;
            this.openButton.Text = "開く(&O)";
            this.openButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(371, 111);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(93, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "キャンセル(&C)";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // openInspectionFileDialog
            // 
            this.openInspectionFileDialog.Filter = "Xml ファイル|BlockTree_*.xml|すべてのファイル|*.*";
            // 
            // openNetFileDialog
            // 
            this.openNetFileDialog.Filter = "JSONファイル|BlockTree_*.json|全てのファイル|*.*";
            // 
            // selectPreviousInspectionFileButton
            // 
            this.selectPreviousInspectionFileButton.Location = new System.Drawing.Point(391, 74);
            this.selectPreviousInspectionFileButton.Name = "selectPreviousInspectionFileButton";
            this.selectPreviousInspectionFileButton.Size = new System.Drawing.Size(75, 23);
            this.selectPreviousInspectionFileButton.TabIndex = 8;
            this.selectPreviousInspectionFileButton.Text = "選択(&P)";
            this.selectPreviousInspectionFileButton.UseVisualStyleBackColor = true;
            this.selectPreviousInspectionFileButton.Click += new System.EventHandler(this.selectPreviousInspectionFileButton_Click);
            // 
            // previousInspectionLabel
            // 
            this.previousInspectionLabel.AutoSize = true;
            this.previousInspectionLabel.Location = new System.Drawing.Point(12, 79);
            this.previousInspectionLabel.Name = "previousInspectionLabel";
            this.previousInspectionLabel.Size = new System.Drawing.Size(123, 12);
            this.previousInspectionLabel.TabIndex = 6;
            this.previousInspectionLabel.Text = "前回の変状情報ファイル:";
            // 
            // previousInspectionFilenameTextBox
            // 
            this.previousInspectionFilenameTextBox.Location = new System.Drawing.Point(142, 76);
            this.previousInspectionFilenameTextBox.Name = "previousInspectionFilenameTextBox";
            this.previousInspectionFilenameTextBox.ReadOnly = true;
            this.previousInspectionFilenameTextBox.Size = new System.Drawing.Size(232, 19);
            this.previousInspectionFilenameTextBox.TabIndex = 7;
            this.previousInspectionFilenameTextBox.TabStop = false;
            // 
            // openPreviousFileDialog
            // 
            this.openPreviousFileDialog.Filter = "Xml ファイル|BlockTree_*.xml|すべてのファイル|*.*";
            this.openPreviousFileDialog.Title = "前回の変状情報ファイルを選択";
            // 
            // OpenInspectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(487, 154);
            this.Controls.Add(this.selectPreviousInspectionFileButton);
            this.Controls.Add(this.previousInspectionLabel);
            this.Controls.Add(this.previousInspectionFilenameTextBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.openButton);
            this.Controls.Add(this.selectInspectionFileButton);
            this.Controls.Add(this.selectNetFileButton);
            this.Controls.Add(this.inspectionLabel);
            this.Controls.Add(this.inspectionFilenameTextBox);
            this.Controls.Add(this.netLabel);
            this.Controls.Add(this.netFilenameTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenInspectionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "保存データを開く";
            this.Load += new System.EventHandler(this.OpenInspectionForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox netFilenameTextBox;
        private System.Windows.Forms.Label netLabel;
        private System.Windows.Forms.Label inspectionLabel;
        private System.Windows.Forms.TextBox inspectionFilenameTextBox;
        private System.Windows.Forms.Button selectNetFileButton;
        private System.Windows.Forms.Button selectInspectionFileButton;
        private System.Windows.Forms.Button openButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.OpenFileDialog openInspectionFileDialog;
        private System.Windows.Forms.OpenFileDialog openNetFileDialog;
        private System.Windows.Forms.Button selectPreviousInspectionFileButton;
        private System.Windows.Forms.Label previousInspectionLabel;
        private System.Windows.Forms.TextBox previousInspectionFilenameTextBox;
        private System.Windows.Forms.OpenFileDialog openPreviousFileDialog;
    }
}
