/*
 * Main launcher window: it reads the local permission through LocalAuth and starts four helper
 * programs, passing each one the chosen working folder. AuthCheck runs on load and again after the
 * AuthForm dialog closes. It fills the period label and enables each launch button only if its bit
 * is set in the returned option mask. The working folder comes from user settings when that path
 * still exists and otherwise falls back to a data folder next to the program. Choosing a new
 * folder saves it to settings right away, so the next start reuses it.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Diagnostics;
using System.Drawing;
using LocalAuth;

namespace photoAnalyzeLauncher
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// オプションフラグ
        /// </summary>
        enum OptionFlg
        {
            /// <summary>
            /// Each feature has its own bit, so one mask can combine several features; for example
            /// 0x0005 allows features OP1 and OP4 only.
            /// </summary>
            OP1_部材情報生成 = 0x0001,          // 0000 0000 0000 0001
            OP2_3次元モデル展開 = 0x0002,       // 0000 0000 0000 0010
            OP4_劣化度判定帳票 = 0x0004,        // 0000 0000 0000 0100
            OP8_集計機能 = 0x0008,              // 0000 0000 0000 1000
        };

        /// <summary>
        /// Must equal the number AuthForm passes to MakeRequest, because ReadOT is asked for the
        /// permission stored under this number.
        /// </summary>
        private const int SysNo = 10;                       // システム提供保護番号

        /// <summary>
        /// 利用許可フラグ
        /// </summary>
        private bool IsAvail = false;

        /// <summary>
        /// 利用許可オプション
        /// </summary>
        private uint AvailOption = 0x0000;

        /// <summary>
        /// 利用許可期間開始日
        /// </summary>
        private int  AvailStart = 0;

        /// <summary>
        /// 利用許可期間終了日
        /// </summary>
        private int  AvailEnd = 0;      

        /// <summary>
        /// 作業フォルダ(初期値)
        /// </summary>
        private string workingDirectory = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "data"));
        
        /// <summary>
        /// These four paths are relative to the application base directory; exceSubApp swaps the
        /// backslashes for the platform separator before it joins them.
        /// </summary>
        private string drawDevelopmentExePath = @"..\drawdevelopment\drawDevelopment.exe";

        private string meshMapperExePath = @"..\meshmapper\MeshMapTool.exe";

        private string facilityExePath = @"..\facilityinspection\FacilityInspection.exe";

        private string dataAggregationExePath = @"..\dataaggregation\DataAggregation.exe";


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            this.InitializeComponent();


        }

        /// <summary>
        /// メインフォームロード時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // 利用許可期間のチェック（ローカル認証）
            this.AuthCheck();


            // ユーザー設定値を作業フォルダとして設定します。
            string path = photoAnalyzeLauncher.Properties.Settings.Default.WorkingDirectory;

            // Properties.Settings.Default.WorkingDirectoryの値が空でないこと、パスが存在していることを確認する
            if (!String.IsNullOrEmpty(path) && Directory.Exists(path))
            {
                // 前回終了時の値をワーキングディレクトリのデフォルト値に設定する
                this.workingDirectory = Path.GetFullPath(path);
            }

            // The text box, not the field, is what the other handlers read as the working folder.
            this.WorkingDirectoryPathTextBox.Text = this.workingDirectory;
        }

        /// <summary>
        /// 作業フォルダ選択時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectWorkingDirectoryButton_Click(object sender, EventArgs e)
        {
            // CommonOpenFileDialog in folder-picker mode replaces the older FolderBrowserDialog;
            // the FolderBrowserDialog declared in the designer is not used here.
            var dialog = new CommonOpenFileDialog("フォルダ選択");
            dialog.IsFolderPicker = true;

            // 既存のパスが存在しているかチェック。存在している場合は、初期位置に設定
            var path = WorkingDirectoryPathTextBox.Text;
            // A path that no longer exists is not set as the start location, so the dialog falls
            // back to its own default.
            if(Directory.Exists(path))
            {
                dialog.InitialDirectory = path;
            }

            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                // ユーザー設定値に選択値を保存して、テキストボックスに表示します
                this.WorkingDirectoryPathTextBox.Text = dialog.FileName;
                // Saved immediately, so the choice survives even if the program does not close
                // normally.
                Properties.Settings.Default.WorkingDirectory = this.WorkingDirectoryPathTextBox.Text;
                Properties.Settings.Default.Save();
            }
            // Disposed on both the OK and the cancel path.
            dialog.Dispose();
        }

        /// <summary>
        /// 作業フォルダを開くイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openWorkingDirectoryButton_Click(object sender, EventArgs e)
        {
            // 作業フォルダが存在しない場合はエラー表示
            if (Directory.Exists(this.WorkingDirectoryPathTextBox.Text))
            {
                // Mono does not hand a folder to the desktop's opener: under Linux xdg-open is started with it.
                if (Environment.OSVersion.Platform == PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", "\"" + WorkingDirectoryPathTextBox.Text + "\"");
                else System.Diagnostics.Process.Start(WorkingDirectoryPathTextBox.Text);
            }
            else
            {
                MessageBox.Show("指定されたフォルダが存在しません", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
 
        }

        /// <summary>
        /// 部材情報生成プログラム起動ボタンを押したイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void callDrawDevelopmentButton_Click(object sender, EventArgs e)
        {
            exceSubApp(this.drawDevelopmentExePath);
        }

        /// <summary>
        /// 3次元モデル展開プログラムボタンを押したイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void callMeshMapperButton_Click(object sender, EventArgs e)
        {
            exceSubApp(this.meshMapperExePath);
        }

        /// <summary>
        /// 劣化度判定・帳票出力プログラムボタンを押したイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void callFacility_Click(object sender, EventArgs e)
        {
            exceSubApp(this.facilityExePath);
        }

        /// <summary>
        /// 集計機能プログラムボタンを押したイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void callDataAggregation_Click(object sender, EventArgs e)
        {
            exceSubApp(this.dataAggregationExePath);
        }

        private void exceSubApp(string appPath)
        {
            // Example: "..\meshmapper\MeshMapTool.exe" on Unix becomes BaseDirectory +
            // "../meshmapper/MeshMapTool.exe".
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, appPath.Replace('\\', Path.DirectorySeparatorChar));
            try
            {
                // The working folder is wrapped in quotes so a path with spaces arrives as a
                // single argument.
                System.Diagnostics.Process.Start(path, "\"" + this.WorkingDirectoryPathTextBox.Text + "\"");
            }
            catch (Exception)
            {
                // 実行ファイルが存在しない
                var fullPath = new Uri(Path.Combine(path));
                // Every exception ends up here, not just a missing file, but the message always
                // says the executable does not exist.
                MessageBox.Show("実行ファイルが存在しません\n" + fullPath.LocalPath, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void versionInfoButton_Click(object sender, EventArgs e)
        {
            var frm = new VersionInfoForm();
            
            frm.ShowDialog();
        }

        private void showAuthButton_Click(object sender, EventArgs e)
        {
            AuthForm frm = new AuthForm();
            // ShowDialog blocks until AuthForm closes, so the check below sees any code that was
            // just registered without a restart.
            frm.ShowDialog();

            // 再度、利用期間の確認を行う
            this.AuthCheck();
        }

        private void AuthCheck()
        {
            LocalAuth.LocalAuth la = new LocalAuth.LocalAuth();
            // ReadOT fills the option mask and the start and end values; these values are kept in
            // fields for the label and the buttons below.
            int rtn = la.ReadOT(MainForm.SysNo, out this.AvailOption, out this.AvailStart, out this.AvailEnd);
            if (rtn != 0)
            {
                // エラー発生時は利用不許可
                // エラー文言の作成を行います
                DateTime now = DateTime.Now;
                // Builds a yyyyMMdd-style integer so it can be compared directly with AvailStart.
                int today = now.Year * 10000 + now.Month * 100 + now.Day;
                this.IsAvail = false;
                // Only -500 distinguishes a period that has not started from one that has ended.
                // It compares today with whatever start value ReadOT wrote; any other error shows
                // the generic not-permitted text.
                if (rtn == -500)
                {
                    if (today < this.AvailStart)
                    {
                        this.lbAuthPeriod.Text = string.Format("プログラムの利用許可期間外です。");
                    }
                    else
                    {
                        this.lbAuthPeriod.Text = string.Format("プログラムの利用許可期間を過ぎています。");
                    }
                }
                else
                {
                    this.lbAuthPeriod.Text = string.Format("システム提供者により、本プログラムの起動が許可されていません。");
                }

                this.lbAuthPeriod.ForeColor = Color.Red;

                // ボタンは使用不可
                this.callDrawDevelopmentButton.Enabled = false;
                // Every launch button is disabled whatever the option mask holds, and every "no
                // permission" label is shown.
                this.callMeshMapperButton.Enabled = false;
                this.callFacility.Enabled = false;
                this.callDataAggregation.Enabled = false;

                this.lbAuthDrawDevelopmentButton.Visible = true;
                this.lbAuthMeshMapperButton.Visible = true;
                this.lbAuthFacility.Visible = true;
                this.lbAuthDataAggregation.Visible = true;
            }
            else
            {
                this.IsAvail = true;
                // Splits the yyyyMMdd-style integer by division. Example: 12345678 / 10000 = 1234,
                // (12345678 / 100) % 100 = 56, 12345678 % 100 = 78.
                int fY = this.AvailStart / 10000;
                int fM = (this.AvailStart / 100) % 100;
                int fD = this.AvailStart % 100;
                int tY = this.AvailEnd / 10000;
                int tM = (this.AvailEnd / 100) % 100;
                int tD = this.AvailEnd % 100;
                this.lbAuthPeriod.Text = string.Format("利用可能期間:{0:0000}/{1:00}/{2:00}～{3:0000}/{4:00}/{5:00}", fY, fM, fD, tY, tM, tD);
                this.lbAuthPeriod.ForeColor = Color.Black;

                // オプションフラグによりボタンの使用可・不可を設定する
                OptionFlg flg = (OptionFlg)this.AvailOption;
                // Each of the four blocks sets its button and its label together, so an enabled
                // button always hides its "no permission" label. Example: a mask of 0x0003 enables
                // the first two buttons and disables the facility and aggregation buttons.
                if ((flg & OptionFlg.OP1_部材情報生成) != 0)
                {
                    this.callDrawDevelopmentButton.Enabled = true;
                    this.lbAuthDrawDevelopmentButton.Visible = false;
                }
                else
                {
                    this.callDrawDevelopmentButton.Enabled = false;
                    this.lbAuthDrawDevelopmentButton.Visible = true;
                }
                if ((flg & OptionFlg.OP2_3次元モデル展開) != 0)
                {
                    this.callMeshMapperButton.Enabled = true;
                    this.lbAuthMeshMapperButton.Visible = false;
                }
                else
                {
                    this.callMeshMapperButton.Enabled = false;
                    this.lbAuthMeshMapperButton.Visible = true;
                }
                if ((flg & OptionFlg.OP4_劣化度判定帳票) != 0)
                {
                    this.callFacility.Enabled = true;
                    this.lbAuthFacility.Visible = false;
                }
                else
                {
                    this.callFacility.Enabled = false;
                    this.lbAuthFacility.Visible = true;
                }
                if ((flg & OptionFlg.OP8_集計機能) != 0)
                {
                    this.callDataAggregation.Enabled = true;
                    this.lbAuthDataAggregation.Visible = false;
                }
                else
                {
                    this.callDataAggregation.Enabled = false;
                    this.lbAuthDataAggregation.Visible = true;
                }
            }
        }
    }
}
