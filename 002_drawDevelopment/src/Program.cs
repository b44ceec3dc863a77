/*
 * Lets only one instance of the drawing tool run and then starts its main form. Main tries,
 * without waiting, to own a named mutex in the Global namespace. If another process already holds
 * it, Main finds that process by name and executable path, brings its main window to the front (or
 * shows a message when none is found) and returns. Otherwise it runs BuzaiDataCreationForm,
 * passing the first command-line argument when there is one. The mutex is released after the form
 * closes.
 */
using LocalAuth;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace drawDevelopment {
    static class Program {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            // The mutex is created before the try so that the finally block can close it;
            // hasHandle stays false until WaitOne or the abandoned case grants ownership.
            System.Threading.Mutex mutex = createMyMutex();
            //多重起動していないかMutexで確認する
            bool hasHandle = false;

            try {
                //Mutexの所有権を要求する
                //多重起動していないかどうかを調べる
                //(MutexをWaitOneの引数に指定して待機する)
                //タイムアウト時間を0にして即座に確認するようにしている
                try {
                    hasHandle = mutex.WaitOne(0, false);
                } catch (AbandonedMutexException) {
                    //別のアプリケーションがMutexを解放しないで終了した時
                    hasHandle = true;
                }

                //Mutexの取得に失敗した時は多重起動しているとしてアプリを終了
                if (!hasHandle) {                    
                    Process previousProcess = getPreviousProcess();
                    // Null means no other process had both the same name and a readable, matching
                    // main module path, so only a message can be shown.
                    if(previousProcess == null) {
                        MessageBox.Show("多重起動はできません。");
                        return;
                    }

                    //最前面に呼び戻す
                    Win32ApiUsed.WakeupWindow(previousProcess.MainWindowHandle);
                    return;
                }

                //実際に行うアプリケーションの初期化処理 
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                //引数の有無で、部材データ(値が変更不可状態)を生成するか編集するかを分ける
                if (args.Count() == 0) {
                    // With no argument the form starts without input; otherwise only args[0] is
                    // passed, and any further arguments are ignored.
                    Application.Run(new BuzaiDataCreationForm());
                } else {
                    Application.Run(new BuzaiDataCreationForm(args[0]));
                }
                
            } finally {
                // ReleaseMutex throws when called by a thread that does not own the mutex, so it
                // runs only when ownership was granted; Close runs in both cases.
                if (hasHandle) {
                    //Mutexを解放する
                    mutex.ReleaseMutex();
                }
                mutex.Close();
            }
        }

        /// <summary>
        /// Mutexの作成(MutexSecurityを使ったセキュリティ設定付き)
        /// </summary>
        /// <returns></returns>
        private static Mutex createMyMutex() {
            //Mutexに名前を付ける
            //Global\を付けることで他セッションからもMutexが見えるようになる
            string mutexName = "photoanalyze_drawdevelopment";

            mutexName = "Global\\" + mutexName;

            //作成するMutexのセキュリティを設定する
            //*他のユーザからも通常通りにアクセスできるセキュリティ設定
            MutexAccessRule allowRule = new MutexAccessRule(
                new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                MutexRights.FullControl,
                AccessControlType.Allow);
            MutexSecurity mutexSecurity = new MutexSecurity();
            mutexSecurity.AddAccessRule(allowRule);

            //Mutexを作成する
            bool createdNew;
            // The Everyone rule with FullControl lets a process under another account open and
            // wait on the same mutex. initiallyOwned is false, so ownership is taken only by the
            // WaitOne call in Main.
            Mutex mutex = new Mutex(false, mutexName, out createdNew, mutexSecurity);

            return mutex;
        }

        /// <summary>
        /// Matches by process name first, then compares main module file paths case-insensitively,
        /// skipping its own Id; the first match is returned.
        /// </summary>
        private static Process getPreviousProcess() {
            Process currentProcess = Process.GetCurrentProcess();

            //現在動作中の同じアプリケーション名(拡張子を除く)を持つプロセスを探す
            Process[] processs = Process.GetProcessesByName(currentProcess.ProcessName);
            foreach (Process p in processs) {
                //現在のプロセスのIDが同じなら、自分自身なので、無視する
                if(p.Id == currentProcess.Id) continue;

                //プロセスのメインモジュールのファイル名が同じとき
                try {
                    if(string.Compare(p.MainModule.FileName, currentProcess.MainModule.FileName, true) == 0) {
                        return p;
                    }
                } catch (System.ComponentModel.Win32Exception) {
                    // Reading MainModule throws for a process this one cannot access, such as one
                    // in another user's session; that process is skipped.
                }
            }

            return null;
        }

        //Win32 APIを使用するクラス
        private static class Win32ApiUsed {
            private const int SW_RESTORE = 9;

            [DllImport("user32.dll")]
            private static extern bool SetForegroundWindow(IntPtr hWnd);

            [DllImport("user32.dll")]
            private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

            [DllImport("user32.dll")]
            private static extern bool IsIconic(IntPtr hWnd);

            /// <summary>
            /// A minimized window is restored first (SW_RESTORE) and then brought to the
            /// foreground.
            /// </summary>
            public static void WakeupWindow(IntPtr hWnd) {
                if (IsIconic(hWnd)) {
                    ShowWindowAsync(hWnd, SW_RESTORE);
                }
                SetForegroundWindow(hWnd);
            }
        }
    }
}
