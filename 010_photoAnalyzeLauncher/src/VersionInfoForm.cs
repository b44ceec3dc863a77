using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace photoAnalyzeLauncher
{
    /// <summary>
    /// バージョン情報画面
    /// </summary>
    public partial class VersionInfoForm : Form
    {
        public VersionInfoForm()
        {
            this.InitializeComponent();

            // プログラム名とファイルバージョンを表示します
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            this.lbProductName.Text = info.ProductName;
            this.lbVersion.Text = "バージョン " + info.FileVersion;
        }
    }
}
