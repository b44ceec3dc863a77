using System;
using System.Windows.Forms;

namespace FacilityInspection
{
    /// <summary>
    /// 変状検出ウィザードの設定を選んで編集し、検出を実行する道具窓
    /// </summary>
    public partial class WizardPropertiesForm : Form
    {
        public event EventHandler SelectedIndexChanged;
        public event EventHandler Recognize;

        public WizardPropertiesForm()
        {
            InitializeComponent();
        }

        public int SelectedIndex
        {
            get { return settingsListBox.SelectedIndex; }
            // Values at or above the item count are ignored instead of throwing; -1 clears the
            // selection.
            set { if (value < settingsListBox.Items.Count) settingsListBox.SelectedIndex = value; }
        }

        public void BeginRecognize()
        {
            // Stays disabled until EndRecognize, so Recognize cannot be raised twice while one run
            // is in progress.
            recognizeButton.Enabled = false;
            Cursor = Cursors.WaitCursor;
        }

        public void EndRecognize()
        {
            recognizeButton.Enabled = true;
            Cursor = Cursors.Default;
        }

        private void WizardPropertiesForm_Load(object sender, EventArgs e)
        {
            settingsListBox.DataSource = WizardSettings.Default.Settings;
        }

        private void settingsListBox_Format(object sender, ListControlConvertEventArgs e)
        {
            // The label is the item's 1-based position in the shared list, e.g. the first item
            // shows as 設定(1). It follows list order, not anything stored in the item.
            e.Value = string.Format("設定({0})", WizardSettings.Default.Settings.IndexOf(e.ListItem as WizardProperties) + 1);
        }

        private void settingsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid edits the selected WizardProperties in place, so edits go straight into
            // WizardSettings.Default.Settings.
            propertyGrid.SelectedObject = settingsListBox.SelectedItem;
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        private void recognizeButton_Click(object sender, EventArgs e)
        {
            Recognize?.Invoke(this, EventArgs.Empty);
        }

        private void WizardPropertiesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 閉じても親の「設定」メニューで再表示できるように隠すだけにする
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
