/*
 * Allows only one running copy of the application per machine, using a named mutex that every user
 * can open, and then opens Form1 on a target folder. If another process holds the mutex, the
 * already running process from the same executable path is brought to the front, or a message is
 * shown when no such process is found. The target folder is the first command-line argument made
 * absolute, or the current directory when none is given or it cannot be resolved. The mutex is
 * released after the form closes, and only if this process took ownership of it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace FacilityInspection
{
    static class Program
    {
        private static class Win32ApiUsed
        {
            private const int SW_RESTORE = 9;

            [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
            private static extern bool SetForegroundWindow(IntPtr hWnd);

            [DllImport("user32.dll", EntryPoint = "ShowWindowAsync")]
            private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

            [DllImport("user32.dll", EntryPoint = "IsIconic")]
            private static extern bool IsIconic(IntPtr hWnd);

            /// <summary>
            /// Restores the window first when it is minimized, because bringing it to the front
            /// alone would leave it minimized.
            /// </summary>
            public static void WakeupWindow(IntPtr hWnd)
            {
                if (IsIconic(hWnd))
                {
                    ShowWindowAsync(hWnd, SW_RESTORE);
                }
                SetForegroundWindow(hWnd);
            }
        }

        /// <summary>
        ///  アプリケーションのメイン エントリ ポイント
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Mutex myMutex = createMyMutex();
            bool hasHandle = false;

            try
            {
                try
                {
                    // A zero timeout tests the mutex and returns at once: true means this process
                    // now owns it.
                    hasHandle = myMutex.WaitOne(0, false);
                }
                catch (AbandonedMutexException)
                {
                    // The previous owner ended without releasing the mutex. The wait still grants
                    // ownership, so this counts as acquired.
                    hasHandle = true;
                }

                if (!hasHandle)
                {
                    // 多重起動禁止
                    Process previousProcess = getPreviousProcess();
                    // Null also results when the holder's module path cannot be read, such as a
                    // process run by another user.
                    if (previousProcess == null)
                    {
                        MessageBox.Show("多重起動はできません。");
                        return;
                    }
                    else
                    {
                        // 既に起動している場合は最前面に持ってくる
                        Win32ApiUsed.WakeupWindow(previousProcess.MainWindowHandle);
                        return;
                    }
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                string targetDir = Directory.GetCurrentDirectory();
                if (args.Count() > 0)
                {
                    try
                    {
                        // A relative argument resolves against the current directory. An invalid
                        // path throws, and targetDir keeps the current directory.
                        targetDir = Path.GetFullPath(args[0]);
                    }
                    catch { }
                }

                Application.Run(new Form1(targetDir));
            }
            finally
            {
                // Only the owner may call ReleaseMutex. Calling it without ownership throws, so
                // the flag guards the call.
                if (hasHandle)
                    myMutex.ReleaseMutex();

                myMutex.Close();
            }
        }

        /// <summary>
        /// 多重起動防御用のミューテックスを作る
        /// </summary>
        private static Mutex createMyMutex()
        {
            string mutexName = "photoanalyze_facilityinspection";

            // OSで一つだけに制限する
            mutexName = @"Global\" + mutexName;

            // セキュリティを調整する
            // （他ユーザーが作成したMutexにもアクセスできるようにする）
            MutexAccessRule rule = new MutexAccessRule(
                new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                MutexRights.FullControl,
                AccessControlType.Allow);
            MutexSecurity security = new MutexSecurity();
            security.AddAccessRule(rule);

            bool createdNew;
            // The mutex is not owned when created. Main takes ownership with WaitOne.
            Mutex myMutex = new Mutex(false, mutexName, out createdNew, security);

            return myMutex;
        }

        /// <summary>
        /// 自分と同じ実行ファイルで既に起動しているプロセスを返す。
        /// </summary>
        /// <returns>既に起動しているプロセス、起動していない場合はnull</returns>
        private static Process getPreviousProcess()
        {
            Process current = Process.GetCurrentProcess();

            foreach (Process process in Process.GetProcessesByName(current.ProcessName))
            {
                // 自分は除外
                if (process.Id == current.Id)
                {
                    continue;
                }

                // プロセスのフルパスで比較して同じなら、既に起動しているプロセスと判断
                try
                {
                    // The full paths are compared without regard to case. A copy of the executable
                    // in another folder with the same process name is not matched.
                    if (String.Compare(process.MainModule.FileName, current.MainModule.FileName, true) == 0)
                    {
                        return process;
                    }
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    // Another user's process denies reading its MainModule; it is not ours to raise.
                }
            }

            return null;
        }

    }
}
