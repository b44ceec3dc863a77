using System;
using System.Windows.Forms;

namespace dataaggregation
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// 引数は集計対象フォルダ（ランチャーが作業フォルダを渡す）。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // MainForm() alone leaves m_arBlockNumbers null, so the folder constructor is always used.
            Application.Run(new MainForm(args.Length > 0 ? args[0] : ""));
        }
    }
}
