namespace FacilityInspection
{
    partial class DamagePictureControl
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
            this.scaleBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.scaleViewDataSet = new FacilityInspection.ViewDataSet();
            this.netImageBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.scaleBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleViewDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.netImageBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // scaleBindingSource
            // 
            this.scaleBindingSource.DataMember = "ScaleDataTable";
            this.scaleBindingSource.DataSource = this.scaleViewDataSet;
            // 
            // scaleViewDataSet
            // 
            this.scaleViewDataSet.DataSetName = "ViewDataSet";
            this.scaleViewDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // DamagePictureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "DamagePictureControl";
            this.Size = new System.Drawing.Size(317, 315);
            this.ViewScaleChanged += new System.EventHandler<System.EventArgs>(this.DamagePictureControl_ViewScaleChanged);
            this.MouseZoom += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(this.DamagePictureControl_MouseZoom);
            this.Load += new System.EventHandler(this.DamagePictureControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DamagePictureControl_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.scaleBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleViewDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.netImageBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.BindingSource scaleBindingSource;
        private ViewDataSet scaleViewDataSet;
        private System.Windows.Forms.BindingSource netImageBindingSource;
    }
}
