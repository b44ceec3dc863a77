using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.DrawDevelopment
{
    /// <summary>
    /// Input files for 002 made by the tests: two blocks of 3×2 piles (3 m × 4 m spacing) and
    /// a settings file for them, in the formats FileReader reads.
    /// </summary>
    internal static class InputFiles
    {
        public const string Piles =
            "0,35.0,139.0\nX,Y\n12\n0,0\n3,0\n6,0\n0,4\n3,4\n6,4\n10,0\n13,0\n16,0\n10,4\n13,4\n16,4\n\n\n2,1\n-1,5,7,-1\n9,5,17,-1\n";

        public static string Config(string direction = "0") =>
            "#block\n2\n#size\n800,600\n800,600,400,600\n#undrawn\n#direction\n" + direction + "\n#sort\n0\n#slabLengthMM\n500,500,500,500\n";

        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dd-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string Write(string dir, string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        public static T Get<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>Clicks a control of a form that is not shown (Mono's PerformClick needs it visible).</summary>
        public static void Click(Control control) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }
}
