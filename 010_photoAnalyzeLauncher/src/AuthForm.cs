/*
 * Lets the user either produce a request code or register a time-limit code through the LocalAuth
 * library. The selected radio button decides which of the two runs when the execute button is
 * pressed. The radio handlers enable only the text box that belongs to the selected action.
 * MainForm opens this dialog modally and checks the permission again after it closes.
 */
using System;
using System.Windows.Forms;
using LocalAuth;

namespace photoAnalyzeLauncher
{
    /// <summary>
    /// 利用申請画面
    /// </summary>
    public partial class AuthForm : Form
    {
        public AuthForm()
        {
            this.InitializeComponent();
        }

        #region "コントロールイベント"

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void createCodeButton_Click(object sender, EventArgs e)
        {
            // リクエストコードの作成を行う
            if (this.rdRequestCodeCreate.Checked == true)
            {
                LocalAuth.LocalAuth la = new LocalAuth.LocalAuth();
                string  requestCode = string.Empty; 
                // Passes the same number that MainForm holds as SysNo. The generated code comes
                // back through requestCode and is shown in the read-only box.
                la.MakeRequest(10u, out requestCode); // システム提供保護番号
                this.tbRequestCode.Text = requestCode;
                // Focuses the box and selects the whole code so the user can copy it straight
                // away.
                this.tbRequestCode.Select();
                this.tbRequestCode.SelectAll();

            }
            // 時限制限コードの登録を行う
            else
            {
                string timelimit = this.tbLimitCode.Text;

                LocalAuth.LocalAuth la = new LocalAuth.LocalAuth();
               // The entered text is passed exactly as typed, so an empty box is sent as an empty
               // string.
               int rtn = la.RegistOT(timelimit);
                // Only a positive result counts as a failure; zero or a negative value is reported
                // as success. Codes other than 101, 301 and 501 get just the ErrCode header line
                // with no explanation.
                if (rtn > 0)
                {
                    string buf = "登録できませんでした(ErrCode:" + rtn.ToString() + ")\n";
                    switch (rtn)
                    {
                        case 101:
                            buf += "登録されたコードが不正です";
                            break;
                        case 301:
                            buf += "他のパソコンの識別コードが利用されています";
                            break;
                        case 501:
                            buf += "利用期間を過ぎています";
                            break;
                    }
                    MessageBox.Show(buf);
                }
                else
                {
                    MessageBox.Show("登録できました");
                }
            }
        }


        /// <summary>
        /// Switches to request mode: the request-code box is enabled and the time-limit box is
        /// disabled.
        /// </summary>
        private void rdRequestCodeCreate_CheckedChanged(object sender, EventArgs e)
        {
            this.tbRequestCode.Enabled = true;
            this.tbLimitCode.Enabled = false;
        }

        private void rdLimitCodeRegist_CheckedChanged(object sender, EventArgs e)
        {
            this.tbRequestCode.Enabled = false;
            this.tbLimitCode.Enabled = true;
        }
        #endregion
    }
}
