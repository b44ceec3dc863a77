using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Tests.Common
{
    /// <summary>
    /// Answers the modal dialogs (message boxes, forms shown with ShowDialog) that a handler opens
    /// while the test runs it on the UI thread: each dialog's text is recorded and the dialog is
    /// handed to <see cref="Answer"/> (by default it is closed with its cancel result).
    /// </summary>
    public sealed class ModalDialogs : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 50 };
        private readonly HashSet<Form> known;
        public List<string> Seen { get; } = new List<string>();
        public Action<Form> Answer { get; set; } = f => f.Close();

        public ModalDialogs()
        {
            known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (known.Contains(f) || !f.Visible || !f.Modal) continue;
                    known.Add(f);
                    Seen.Add(string.Join("\n", new[] { f.Text, BodyText(f) }.Concat(AllTexts(f))));
                    Answer(f);
                }
            };
            timer.Start();
        }

        // Mono's message box draws its text itself: it is read from the form's field.
        private static string BodyText(Form f)
        {
            var field = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return field?.GetValue(f) as string ?? "";
        }

        private static IEnumerable<string> AllTexts(Control c)
        {
            foreach (Control child in c.Controls)
            {
                if (!string.IsNullOrEmpty(child.Text)) yield return child.Text;
                foreach (string t in AllTexts(child)) yield return t;
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
