/*
 * Lets the user pick three files, a JSON file, an XML file and a second XML file from the previous
 * inspection, each through its own OpenFileDialog, and shows each chosen path in a read-only text
 * box. The constructor stores a base directory, and Load makes it the starting folder of all three
 * dialogs. The open button, which closes the form with DialogResult.OK, is enabled only while the
 * first two boxes both hold a path; the previous-inspection file is optional. The dialogs
 * themselves are exposed, so a caller reads the chosen paths from their FileName.
 */
using System;
using System.Windows.Forms;

namespace FacilityInspection
{
    public partial class OpenInspectionForm : Form
    {
        /// <summary>
        /// Only read in Load, so its value applies to every dialog opened while this form is shown.
        /// </summary>
        private string BaseDirectoryPath { get; set; }

        /// <summary>
        /// These return the dialog objects rather than a path; FileName holds the last file
        /// accepted in each one.
        /// </summary>
        public OpenFileDialog NetFileDialog { get { return openNetFileDialog; } }
        public OpenFileDialog InspectionFileDialog { get { return openInspectionFileDialog; } }
        public OpenFileDialog PreviousFileDialog { get { return openPreviousFileDialog; } }

        public OpenInspectionForm(string baseDirectoryPath)
        {
            InitializeComponent();
            BaseDirectoryPath = baseDirectoryPath;
        }

        private void selectNetFileButton_Click(object sender, EventArgs e)
        {
            // On Cancel the text box keeps its earlier path, so a choice made before is not lost.
            if (openNetFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                netFilenameTextBox.Text = openNetFileDialog.FileName;
            }
        }

        private void selectInspectionFileButton_Click(object sender, EventArgs e)
        {
            if (openInspectionFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                inspectionFilenameTextBox.Text = openInspectionFileDialog.FileName;
            }
        }

        private void selectPreviousInspectionFileButton_Click(object sender, EventArgs e)
        {
            if (openPreviousFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                previousInspectionFilenameTextBox.Text = openPreviousFileDialog.FileName;
            }
        }

        private void OpenInspectionForm_Load(object sender, EventArgs e)
        {
            // Load runs before the user can press a select button, so every dialog first opens in
            // the base directory.
            openNetFileDialog.InitialDirectory = BaseDirectoryPath;
            openInspectionFileDialog.InitialDirectory = BaseDirectoryPath;
            openPreviousFileDialog.InitialDirectory = BaseDirectoryPath;
        }

        private void netFilenameTextBox_TextChanged(object sender, EventArgs e)
        {
            // The boxes are read-only, so their text changes only through the select buttons. The
            // previous-inspection box has no TextChanged handler, so it never affects this button.
            openButton.Enabled = netFilenameTextBox.TextLength > 0
                && inspectionFilenameTextBox.TextLength > 0;
        }

        private void inspectionFilenameTextBox_TextChanged(object sender, EventArgs e)
        {
            // This is the same rule as the handler above, kept in both so that either box changing
            // re-evaluates it.
            openButton.Enabled = netFilenameTextBox.TextLength > 0
                && inspectionFilenameTextBox.TextLength > 0;
        }
    }
}
