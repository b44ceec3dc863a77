/*
 * Shows one DamagePreviewControl per WizardProperties entry side by side in a single-row table,
 * runs recognition on them and applies one preview's result to the InspectionDataSet. Load creates
 * the preview list, binds WizardSettings.Default and opens an owned WizardPropertiesForm. From
 * then on, changes in settingBindingSource either rebuild all previews or only redo the column
 * layout. The rule everything depends on is that settingBindingSource item i,
 * damagePictureControls[i] and table column i describe the same setting. Zoom and pan are mirrored
 * to every preview, and the selected index is kept in step between the properties form, the
 * binding position and the preview borders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FacilityInspection
{
    public partial class RecognizeWizardForm : Form
    {
        private NetDataSet netDataSet;
        private InspectionDataSet inspectionDataSet;
        /// <summary>
        /// Handed to each preview as it is created, together with the data set, paths and drawer
        /// below.
        /// </summary>
        private Dictionary<string, Image> imageCache;
        private string netPath;
        private string blockImagePath;

        protected SectionImageDrawer sectionImageDrawer;

        /// <summary>
        /// This is null until Load, and both ListChanged handlers return early while it is null.
        /// Element i pairs with settingBindingSource item i.
        /// </summary>
        protected BindingList<DamagePreviewControl> damagePictureControls;
        protected WizardPropertiesForm wizardPropertiesForm;

        public NetDataSet NetDataSet { get { return netDataSet; } set { netDataSet = value; } }
        public InspectionDataSet InspectionDataSet { get { return inspectionDataSet; } set { inspectionDataSet = value; } }

        public float ViewScale { get; set; }

        public Dictionary<string, Image> ImageCache { get { return imageCache; } set { imageCache = value; } }

        public string NetPath { get { return netPath; } set { netPath = value; } }
        public string BlockImagePath { get { return blockImagePath; } set { blockImagePath = value; } }

        public SectionImageDrawer SectionImageDrawer { get { return sectionImageDrawer; } set { sectionImageDrawer = value; } }

        public RecognizeWizardForm()
        {
            InitializeComponent();
        }

        private void RecognizeWizardForm_Load(object sender, EventArgs e)
        {
            // This must be created before the data source is set. That assignment raises Reset,
            // the handler below then rebinds settingBindingSource, and its Reset builds the
            // previews into this list.
            damagePictureControls = new BindingList<DamagePreviewControl>();
            //datasource(設定)
            wizardSettingsBindingSource.DataSource = WizardSettings.Default;

            //child form
            wizardPropertiesForm = new WizardPropertiesForm();
            // Owning the properties window keeps it in front of this form. Its Recognize and
            // SelectedIndexChanged events are forwarded to the handlers below.
            wizardPropertiesForm.Owner = this;
            wizardPropertiesForm.Recognize += wizardPropertiesForm_Recognize;
            wizardPropertiesForm.SelectedIndexChanged += wizardPropertiesForm_SelectedIndexChanged;
            wizardPropertiesForm.Show();
        }

        private void RecognizeWizardForm_Resize(object sender, EventArgs e)
        {
            // Resizing only recomputes column widths and visibility; it never recreates the
            // previews.
            ResetTableLayoutPanel(this, EventArgs.Empty);
        }

        private void damagePictureControl_ViewScaleChanged(object sender, EventArgs eventArgs)
        {
            // The scale and center of the control that changed are copied to every preview, itself
            // included, so all previews show the same region.
            var damagePictureControl = sender as DamagePictureControl;
            var viewScale = damagePictureControl.ViewScale;
            var viewCenter = damagePictureControl.ViewCenter;

            foreach (var dpc in damagePictureControls)
            {
                dpc.ViewScale = viewScale;
                dpc.ViewCenter = viewCenter;
            }
        }

        private void damagePictureControl_ViewCenterChanged(object sender, EventArgs e)
        {
            var viewCenter = (sender as DamagePictureControl).ViewCenter;
            foreach (var dpc in damagePictureControls)
            {
                dpc.ViewCenter = viewCenter;
            }
        }

        private void damagePictureControl_Enter(object sender, EventArgs e)
        {
            var dpc = sender as DamagePreviewControl;

            // The focused preview is found by reference, and its index becomes the selection in
            // the properties window.
            for (int i = 0; i < damagePictureControls.Count; i++)
            {
                if (damagePictureControls[i] == dpc)
                    wizardPropertiesForm.SelectedIndex = i;
            }
        }

        private void damagePreviewControl_ApplyClick(object sender, EventArgs e)
        {
            // This picks the preview by the binding source's current position. The range check
            // skips the case where Position is -1 or past the list.
            var pos = settingBindingSource.Position;
            if (0 <= pos && pos < damagePictureControls.Count)
            {
                var previewControl = damagePictureControls[pos];
                ApplyDamage(previewControl);
            }
        }

        private void wizardSettingsBindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Mono's BindingSource raises Reset already from EndInit in InitializeComponent; the
            // settings are bound in Load, as under .NET.
            if (damagePictureControls == null) return;
            // Reset and a replaced Settings property both rebind the list; any other change is
            // ignored here.
            switch (e.ListChangedType)
            {
                case ListChangedType.Reset:
                    //リセット時にはSettingsをソースに設定し直す
                    settingBindingSource.DataSource = WizardSettings.Default.Settings;
                    break;
                case ListChangedType.ItemChanged:
                    //Settingsの再設定時には入れ替えbindingsourceを再設定し直す
                    if (e.PropertyDescriptor.Name == "Settings")
                        settingBindingSource.DataSource = WizardSettings.Default.Settings;
                    break;
            }
        }


        /// <summary>
        /// picturebox を再配置する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void settingBindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            // This guard covers ListChanged events raised before Load creates the list.
            if (damagePictureControls == null) return;
            switch (e.ListChangedType)
            {
                case ListChangedType.Reset:
                    ResetPreviewControls();
                    break;
                case ListChangedType.ItemAdded:
                    {
                        var list = settingBindingSource.List as BindingList<WizardProperties>;
                        // The title is numbered from one, so NewIndex 2 gives 設定(3).
                        var title = string.Format("設定({0})", e.NewIndex + 1);
                        var dpc = NewPreviewControl(list[e.NewIndex], title);

                        damagePictureControls.Add(dpc);

                        //add column
                        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent));
                        // Passing -1, -1 lets the panel place the control, then SetColumn pins it
                        // to the column matching its list index.
                        tableLayoutPanel1.Controls.Add(dpc, -1, -1);       // 新しいセルの位置を指定しない
                        tableLayoutPanel1.SetColumn(dpc, e.NewIndex);
                        tableLayoutPanel1.SetRow(dpc, 0);

                        //update column properties
                        ResetTableLayoutPanel(this, EventArgs.Empty);
                    }
                    break;
                case ListChangedType.ItemChanged:
                    //update column properties
                    ResetTableLayoutPanel(this, EventArgs.Empty);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This is a full rebuild. The old previews are disposed, and one new preview is created
        /// per setting in binding order, which restores the index pairing.
        /// </summary>
        private void ResetPreviewControls()
        {
            //remove controls
            tableLayoutPanel1.Controls.Clear();
            tableLayoutPanel1.ColumnStyles.Clear();

            foreach (var it in damagePictureControls) it.Dispose();
            damagePictureControls.Clear();

            foreach (WizardProperties it in settingBindingSource)
            {
                var title = string.Format("設定({0})", damagePictureControls.Count + 1);
                var dpc = NewPreviewControl(it, title);
                damagePictureControls.Add(dpc);
            }

            #region CalcColumns
            //calc coclumns
            int columns = WizardSettings.Default.Settings
                .Where(it => it.SettingEnabled)
                .Sum(it => 1);
            for (int i = 0; i < settingBindingSource.Count; i++)
            {
                var enabled = (settingBindingSource[i] as WizardProperties).SettingEnabled;
                tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, enabled ? 100f / columns : 0));
            }


            // The panel is as wide as its height times the enabled count, making each visible
            // column roughly square. With nothing enabled this is 0, and 100f / columns is never
            // evaluated.
            tableLayoutPanel1.Width = tableLayoutPanel1.Height * columns;

            for (int i = 0; i < settingBindingSource.Count; i++)
            {
                var dpc = damagePictureControls[i];
                var enabled = (settingBindingSource[i] as WizardProperties).SettingEnabled;

                // A disabled preview is hidden but keeps its column, so indexes stay aligned.
                dpc.Visible = enabled;
                tableLayoutPanel1.Controls.Add(dpc, -1, -1);
                tableLayoutPanel1.SetColumn(dpc, i);
                tableLayoutPanel1.SetRow(dpc, 0);
            }
            #endregion CalcColumns
        }

        private DamagePreviewControl NewPreviewControl(WizardProperties wizardProperties, string title)
        {
            // The shared values are read from this form's properties at this moment, so they need
            // to be set before Load binds the settings.
            var control = new DamagePreviewControl
            {
                NetDataSet = this.NetDataSet,
                ImageCache = this.ImageCache,
                NetPath = this.NetPath,
                BlockImagePath = this.BlockImagePath,
                SectionImageDrawer = this.SectionImageDrawer,
                AutoScroll = true,
                Dock = DockStyle.Fill,
                DataSource = wizardProperties,
            };
            control.ViewScaleChanged += damagePictureControl_ViewScaleChanged;
            control.ViewCenterChanged += damagePictureControl_ViewCenterChanged;
            control.Enter += damagePictureControl_Enter;
            control.ApplyClick += damagePreviewControl_ApplyClick;
            control.Title = title;

            return control;
        }

        /// <summary>
        /// This updates the existing column styles in place. ColumnStyles and damagePictureControls
        /// must already have at least one entry per binding item.
        /// </summary>
        private void ResetTableLayoutPanel(object sender, EventArgs e)
        {
            //calc coclumns
            int columns = settingBindingSource.Cast<WizardProperties>()
                .Where(it => it.SettingEnabled)
                .Sum(it => 1);
            tableLayoutPanel1.Width = tableLayoutPanel1.Height * columns;
            for (int i = 0; i < settingBindingSource.Count; i++)
            {
                var enabled = (settingBindingSource[i] as WizardProperties).SettingEnabled;
                tableLayoutPanel1.ColumnStyles[i].Width = enabled ? 100f / columns : 0;
            }
            //relocate column position
            for (int i = 0; i < settingBindingSource.Count; i++)
            {
                var dpc = damagePictureControls[i];
                var enabled = (settingBindingSource[i] as WizardProperties).SettingEnabled;

                dpc.Visible = enabled;
                tableLayoutPanel1.SetColumn(dpc, i);
                tableLayoutPanel1.SetRow(dpc, 0);
            }
        }

        private void wizardPropertiesForm_Recognize(object sender, EventArgs e)
        {
            // This goes through the menu item, and PerformClick does nothing while the item is
            // disabled, so a request during a running recognition is ignored.
            検出実行ToolStripMenuItem.PerformClick();
        }

        private void wizardPropertiesForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            var index = wizardPropertiesForm.SelectedIndex;
            //settinging binding source
            if (settingBindingSource.Position != index)
                settingBindingSource.Position = index;

            //change border
            for (int i = 0; i < damagePictureControls.Count; i++)
            {
                var dpc = damagePictureControls[i];
                var sel = i == index;
                dpc.BorderStyle = sel ? BorderStyle.Fixed3D : BorderStyle.None;
                dpc.BackColor = sel ? Color.LightGray : SystemColors.Control;
                // The selected preview gets a sunken border, a grey background and focus; all
                // others are reset.
                if (sel) dpc.Focus();
            }
        }

        private void 設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (wizardPropertiesForm != null)
            {
                wizardPropertiesForm.Show();
                // This shows the window again, restores it if minimized and brings it to the
                // front.
                if (wizardPropertiesForm.WindowState == FormWindowState.Minimized)
                    wizardPropertiesForm.WindowState = FormWindowState.Normal;
                wizardPropertiesForm.Activate();
            }
        }

        private async void 検出実行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //start wait cursor
            検出実行ToolStripMenuItem.Enabled = false;
            // The menu item and every view are put into the recognizing state before the await, so
            // a second run cannot start meanwhile.
            wizardPropertiesForm.BeginRecognize();
            foreach (var it in damagePictureControls) it.BeginRecognize();
            try
            {
                // The finally block below restores all views even if recognition throws.
                await 直列検出実行();
            }
            finally
            {
                //stop wait cursor 
                検出実行ToolStripMenuItem.Enabled = true;
                wizardPropertiesForm.EndRecognize();
                foreach (var it in damagePictureControls) it.EndRecognize();

                var index = settingBindingSource.Position;
                // 適用 becomes usable only when the current setting's preview has a result.
                適用ToolStripMenuItem.Enabled =
                    index >= 0
                    && damagePictureControls[index].Executed;
            }
        }

        private void 適用ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (var it in damagePictureControls)
            {
                // Only a preview holding focus that already has a result is applied.
                if (it.ContainsFocus && it.Executed)
                {
                    ApplyDamage(it);
                }
            }
        }

        /// <summary>
        /// Runs one preview at a time in list order. Disabled settings and previews that already
        /// have a result are skipped, so a repeated run only processes the rest.
        /// </summary>
        private async Task 直列検出実行()
        {
            //キューダンプ（直列）
            for (int i = 0; i < settingBindingSource.Count; i++)
            {
                var it = damagePictureControls[i];
                if ((settingBindingSource[i] as WizardProperties).SettingEnabled && !it.Executed)
                {
                    await it.Recognize();
                }
            }
        }

        private async Task 並列検出実行()
        {
            //キューダンプ（並列）
            await Task.WhenAll(damagePictureControls
                .Where(it => it.SettingEnabled && !it.Executed)
                .Select(it => it.Recognize())
                .ToArray());
        }

        private void ApplyDamage(DamagePreviewControl damagePreviewControl)
        {
            //今の値を画像異常に反映する
            damagePreviewControl.Apply(inspectionDataSet);

            //現在の設定値を静的なSettingsに登録する
            var wizardProperties = settingBindingSource.Current as WizardProperties;
            Properties.Settings.Default.RecognizeCannyTL = wizardProperties.RecognizeCannyTL;
            Properties.Settings.Default.RecognizeCannyTH = wizardProperties.RecognizeCannyTH;
            Properties.Settings.Default.RecognizeRateMin = wizardProperties.RecognizeRateMin;
            Properties.Settings.Default.RecognizeRateMax = wizardProperties.RecognizeRateMax;
            Properties.Settings.Default.ComposeDamage = wizardProperties.ComposeDamage;
            // Setting DialogResult closes the form when it was shown with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                // A fixed extended window-style flag is ORed in here. It is read only when the
                // window handle is created.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

    }
}
