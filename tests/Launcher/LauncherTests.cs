/*
 * Drives the launcher's MainForm as a user would: each test starts a new form so that its Load
 * runs, reaches its private controls by field name through reflection, and answers modal dialogs
 * through ModalDialogs, whose Seen holds the texts they showed. External programs are replaced by
 * shell scripts that write what they receive into the test's temporary folder, and WaitForText
 * reads that file back. The working folder picked in one form is expected in the next form
 * started, and once the folder is deleted the form falls back to a default. Changes to PATH and to
 * the deployed folders are undone in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using photoAnalyzeLauncher;
using Tests.Common;
using Xunit;

namespace Tests.Launcher
{
    /// <summary>
    /// The launcher's jobs, through MainForm (and the AuthForm it opens) as Program starts it.
    /// The licence stand-in refuses, so the program buttons are disabled after Load: their jobs
    /// are reached by raising the buttons' own Click (what a click does once the check passes).
    /// </summary>
    public class LauncherTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own folder, created in
        /// the constructor and removed in Dispose.
        /// </summary>
        private readonly string temp = Path.Combine(Path.GetTempPath(), "launcher-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The program folders and the default data folder are all resolved against the parent of
        /// this folder.
        /// </summary>
        private readonly string baseDir = AppDomain.CurrentDomain.BaseDirectory;

        public LauncherTests()
        {
            Directory.CreateDirectory(temp);
        }

        public void Dispose()
        {
            // The delete is recursive, so it also removes the files the scripts wrote.
            Directory.Delete(temp, true);
        }

        // Program.Main's form, shown so that its Load runs.
        private static MainForm Start()
        {
            var form = new MainForm();
            form.Show();
            return form;
        }

        private static T Get<T>(Form form, string name)
        {
            // GetField returns null for an unknown name, so a misspelt field fails here with a
            // NullReferenceException rather than an assertion.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // The Click of a control, as a press raises it (also for a button the licence disabled).
        private static void RaiseClick(Control c)
        {
            // PerformClick does nothing on a disabled button, so the protected OnClick is invoked
            // directly to raise Click anyway.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        private static string WorkingFolderText(MainForm form)
        {
            return Get<TextBox>(form, "WorkingDirectoryPathTextBox").Text;
        }

        [Fact]
        public void Start_RefusedLicence_DisablesTheFourProgramsWithTheirNotices()
        {
            using (var form = Start())
            {
                var period = Get<Label>(form, "lbAuthPeriod");
                // This is the text shown when the licence check refuses, and it is drawn in red.
                Assert.Equal("システム提供者により、本プログラムの起動が許可されていません。", period.Text);
                Assert.Equal(Color.Red, period.ForeColor);
                foreach (var name in new[] { "callDrawDevelopmentButton", "callMeshMapperButton", "callFacility", "callDataAggregation" })
                {
                    Assert.False(Get<Button>(form, name).Enabled, name);
                }
                foreach (var name in new[] { "lbAuthDrawDevelopmentButton", "lbAuthMeshMapperButton", "lbAuthFacility", "lbAuthDataAggregation" })
                {
                    Assert.True(Get<Label>(form, name).Visible, name);
                }
            }
        }

        [Fact]
        public void SelectWorkingFolder_ShowsAndKeepsThePickedFolder_UntilItIsGone()
        {
            // The space and the non-ASCII characters check that the path survives the picker, the
            // saved setting and the text box unchanged.
            string picked = Path.Combine(temp, "作業 フォルダ");
            Directory.CreateDirectory(picked);
            using (var form = Start())
            using (var dialogs = new ModalDialogs())
            {
                // The folder picker is answered as a user does: the folder chosen in its tree, then OK.
                dialogs.Answer = f =>
                {
                    PickInFolderTree(f.Controls.OfType<TreeView>().Single(), picked);
                    f.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                };
                Get<Button>(form, "selectWorkingDirectoryButton").PerformClick();
                Assert.Equal(picked, WorkingFolderText(form));
            }

            // A second form shows the same folder, so the choice is kept between starts.
            using (var form = Start())
            {
                Assert.Equal(picked, WorkingFolderText(form));
            }

            Directory.Delete(picked);
            using (var form = Start())
            {
                // With baseDir at /x/tests/, the expected text is /x/data; GetFullPath removes the
                // "..".
                Assert.Equal(Path.GetFullPath(Path.Combine(baseDir, "..", "data")), WorkingFolderText(form));
            }
        }

        [Fact]
        public void OpenWorkingFolder_HandsTheFolderToTheFileManager()
        {
            // The desktop's opener (xdg-open) is replaced by a script that records what it is given.
            string record = Path.Combine(temp, "opened.txt");
            string opener = Path.Combine(temp, "xdg-open");
            // printf '%s' writes the first argument with no trailing newline, so the text can be
            // compared exactly.
            File.WriteAllText(opener, "#!/bin/sh\nprintf '%s' \"$1\" > '" + record + "'\n");
            Process.Start("chmod", "+x \"" + opener + "\"").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // With temp first on PATH, this script is found before any system opener.
            Environment.SetEnvironmentVariable("PATH", temp + Path.PathSeparator + path);
            try
            {
                using (var form = Start())
                {
                    Get<TextBox>(form, "WorkingDirectoryPathTextBox").Text = temp;
                    Get<Button>(form, "openWorkingDirectoryButton").PerformClick();
                    Assert.Equal(temp, WaitForText(record));
                }
            }
            finally
            {
                // PATH is shared by the whole process, so it is restored even when the assertion
                // fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void OpenWorkingFolder_MissingFolder_ShowsTheError()
        {
            using (var form = Start())
            using (var dialogs = new ModalDialogs())
            {
                Get<TextBox>(form, "WorkingDirectoryPathTextBox").Text = Path.Combine(temp, "gone");
                Get<Button>(form, "openWorkingDirectoryButton").PerformClick();
                Assert.Contains(dialogs.Seen, s => s.Contains("指定されたフォルダが存在しません"));
            }
        }

        [Theory]
        [InlineData("callDrawDevelopmentButton", "drawdevelopment", "drawDevelopment.exe")]
        [InlineData("callMeshMapperButton", "meshmapper", "MeshMapTool.exe")]
        [InlineData("callFacility", "facilityinspection", "FacilityInspection.exe")]
        [InlineData("callDataAggregation", "dataaggregation", "DataAggregation.exe")]
        public void ProgramButton_StartsItsProgramWithTheWorkingFolderAsOneArgument(string button, string folder, string exe)
        {
            // A stand-in program in the deployed sibling folder records the arguments it receives.
            string programDir = Path.Combine(baseDir, "..", folder);
            // This records whether the folder was created here, so that only such a folder is
            // removed afterwards.
            bool made = !Directory.Exists(programDir);
            Directory.CreateDirectory(programDir);
            string program = Path.Combine(programDir, exe);
            string record = Path.Combine(temp, "args.txt");
            // The script writes the argument count and then each argument, each followed by "|":
            // one argument "a b" gives "1|a b|", while the same path split at its space would give
            // "2|a|b|".
            File.WriteAllText(program, "#!/bin/sh\nprintf '%s|' \"$#\" \"$@\" > '" + record + "'\n");
            Process.Start("chmod", "+x \"" + program + "\"").WaitForExit();
            // This folder is never created; only its path is passed on.
            string working = Path.Combine(temp, "作業 フォルダ");
            try
            {
                using (var form = Start())
                {
                    Get<TextBox>(form, "WorkingDirectoryPathTextBox").Text = working;
                    RaiseClick(Get<Button>(form, button));
                    // The leading "1|" shows that the path containing a space arrived as a single
                    // argument.
                    Assert.Equal("1|" + working + "|", WaitForText(record));
                }
            }
            finally
            {
                File.Delete(program);
                if (made) Directory.Delete(programDir);
            }
        }

        [Fact]
        public void ProgramButton_MissingProgram_ShowsItsPath()
        {
            using (var form = Start())
            using (var dialogs = new ModalDialogs())
            {
                RaiseClick(Get<Button>(form, "callMeshMapperButton"));
                // The message is expected to hold the normalised full path of the executable after
                // a newline.
                string expected = Path.GetFullPath(Path.Combine(baseDir, "..", "meshmapper", "MeshMapTool.exe"));
                Assert.Contains(dialogs.Seen, s => s.Contains("実行ファイルが存在しません\n" + expected));
            }
        }

        [Fact]
        public void VersionInfo_ShowsTheProgramNameAndVersion()
        {
            using (var form = Start())
            using (var dialogs = new ModalDialogs())
            {
                Get<Button>(form, "versionInfoButton").PerformClick();
                // The expected version is the file version of the assembly that contains MainForm.
                string version = FileVersionInfo.GetVersionInfo(typeof(MainForm).Assembly.Location).FileVersion;
                Assert.Contains(dialogs.Seen, s => s.StartsWith("バージョン情報") && s.Contains("photoAnalyzeLauncher") && s.Contains(version));
            }
        }

        [Fact]
        public void AuthForm_RequestAndRegistrationGoThroughTheRefusingLicence()
        {
            using (var form = Start())
            using (var dialogs = new ModalDialogs())
            {
                string requestCode = null;
                // Answer runs for each modal form; any form other than AuthForm is closed at once.
                dialogs.Answer = f =>
                {
                    if (!(f is AuthForm auth))
                    {
                        f.Close();
                        return;
                    }
                    // Run from the dialog's own loop, so that the message box it opens is answered too.
                    auth.BeginInvoke((Action)(() =>
                    {
                        Get<Button>(auth, "createCodeButton").PerformClick();
                        requestCode = Get<TextBox>(auth, "tbRequestCode").Text;
                        Get<RadioButton>(auth, "rdLimitCodeRegist").PerformClick();
                        Get<TextBox>(auth, "tbLimitCode").Text = "0123-4567";
                        Get<Button>(auth, "createCodeButton").PerformClick();
                        Get<Button>(auth, "CloseButton").PerformClick();
                    }));
                };
                // PerformClick returns only after the dialog has closed, so requestCode has been
                // set by the queued action before it is read below.
                Get<Button>(form, "showAuthButton").PerformClick();

                // The refusing licence produces no request code, so the box is left empty.
                Assert.Equal("", requestCode);
                Assert.Contains(dialogs.Seen, s => s.Contains("登録できませんでした(ErrCode:101)\n登録されたコードが不正です"));
                // A failed registration leaves the program buttons disabled.
                Assert.False(Get<Button>(form, "callDrawDevelopmentButton").Enabled);
            }
        }

        // Mono's folder picker: its tree is opened down to the folder, which is then selected.
        private static void PickInFolderTree(TreeView tree, string folder)
        {
            // The search is breadth-first, starting from the top-level nodes.
            var open = new Queue<TreeNode>(tree.Nodes.Cast<TreeNode>());
            while (open.Count > 0)
            {
                TreeNode node = open.Dequeue();
                // RealPath is read by reflection because the node type exposes it only through its
                // own class.
                string real = (string)node.GetType().GetProperty("RealPath", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(node);
                if (real == folder)
                {
                    tree.SelectedNode = node;
                    return;
                }
                if (node.Parent == null || real == "MyComputer://" || folder.StartsWith(real.TrimEnd('/') + "/"))
                {
                    node.Expand();
                    foreach (TreeNode child in node.Nodes) open.Enqueue(child);
                }
            }
            // The exception is thrown when the folder is never found, for example when it lies
            // under a node that was not expanded.
            throw new DirectoryNotFoundException(folder);
        }

        private static string WaitForText(string file)
        {
            // The loop waits up to 100 × 50 ms, which is 5 seconds, for the script to create the
            // file.
            for (int i = 0; i < 100 && !File.Exists(file); i++)
            {
                Thread.Sleep(50);
            }
            // This pause gives the script time to finish writing after the file first appears.
            Thread.Sleep(100);
            return File.ReadAllText(file);
        }
    }
}
