/*
 * Shows a fixed dialog with the program name, the running assembly's version and the plugin names
 * the caller puts into PluginNames before the dialog loads.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace dataaggregation
{
    /// <summary>
    /// バージョン情報ダイアログ（プログラム名、バージョン、組み込まれているプラグイン）
    /// </summary>
    public partial class VersionInfoForm : Form
    {
        /// <summary>
        /// 表示するプラグイン名
        /// </summary>
        public List<string> PluginNames { get; } = new List<string>();

        public VersionInfoForm()
        {
            InitializeComponent();
        }

        private void VersionInfoForm_Load(object sender, EventArgs e)
        {
            this.versionLabel.Text = "バージョン " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Names are copied only at load, so entries added to PluginNames afterwards do not
            // appear.
            this.pluginListBox.Items.AddRange(this.PluginNames.ToArray());
        }
    }
}
