namespace FacilityInspection
{
    partial class WizardPropertiesForm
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
            this.settingsListBox = new System.Windows.Forms.ListBox();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.recognizeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // settingsListBox
            // 
            this.settingsListBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.settingsListBox.FormattingEnabled = true;
            this.settingsListBox.ItemHeight = 12;
            this.settingsListBox.Location = new System.Drawing.Point(0, 0);
            this.settingsListBox.Name = "settingsListBox";
            this.settingsListBox.Size = new System.Drawing.Size(284, 76);
            this.settingsListBox.TabIndex = 0;
            this.settingsListBox.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.settingsListBox_Format);
            this.settingsListBox.SelectedIndexChanged += new System.EventHandler(this.settingsListBox_SelectedIndexChanged);
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.Location = new System.Drawing.Point(0, 76);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new System.Drawing.Size(284, 262);
            this.propertyGrid.TabIndex = 1;
            this.propertyGrid.ToolbarVisible = false;
            // 
            // recognizeButton
            // 
            this.recognizeButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.recognizeButton.Location = new System.Drawing.Point(0, 338);
            this.recognizeButton.Name = "recognizeButton";
            this.recognizeButton.Size = new System.Drawing.Size(284, 23);
            this.recognizeButton.TabIndex = 2;
            this.recognizeButton.Text = "検出実行";
            this.recognizeButton.UseVisualStyleBackColor = true;
            this.recognizeButton.Click += new System.EventHandler(this.recognizeButton_Click);
            // 
            // WizardPropertiesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 361);
            this.Controls.Add(this.propertyGrid);
            this.Controls.Add(this.recognizeButton);
            this.Controls.Add(this.settingsListBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "WizardPropertiesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "検出設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WizardPropertiesForm_FormClosing);
            this.Load += new System.EventHandler(this.WizardPropertiesForm_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ListBox settingsListBox;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private System.Windows.Forms.Button recognizeButton;
    }
}
