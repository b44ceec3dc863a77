/*
 * Lets the user pick an output CSV path, then confirm or cancel the export. The read-only path box
 * changes only through the save dialog, and its TextChanged handler enables the execute button,
 * which closes the form with DialogResult OK; the caller can read the chosen path through
 * ExportFileDialog.
 */
using System;
using System.Windows.Forms;

namespace dataaggregation
{
    /// <summary>
    /// CSV集計出力ダイアログ
    /// </summary>
    public partial class CsvExportForm : Form
    {
        /// <summary>
        /// Baseのパス
        /// </summary>
        private string BaseDirectoryPath { get; set; }

        /// <summary>
        /// 出力ファイル指定ダイアログ
        /// </summary>
        public SaveFileDialog ExportFileDialog { get { return this.saveExportFileDialog; } }

        /// <summary>
        /// インスタンスを初期化する。
        /// </summary>
        public CsvExportForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初期化コンストラクタ
        /// </summary>
        /// <param name="baseDirectoryPath">出力先の初期フォルダ</param>
        /// <param name="defaultFileName">出力ファイル名の初期値</param>
        public CsvExportForm(string baseDirectoryPath, string defaultFileName)
            : this()
        {
            this.StartPosition = FormStartPosition.CenterParent;
            // Kept until Load, when it becomes the save dialog's initial folder.
            this.BaseDirectoryPath = baseDirectoryPath;
            this.saveExportFileDialog.FileName = defaultFileName;
        }

        /// <summary>
        /// ファイルの初期ディレクトリを設定する。
        /// </summary>
        private void CsvExportForm_Load(object sender, EventArgs e)
        {
            // With the parameterless constructor, BaseDirectoryPath is still null here.
            this.saveExportFileDialog.InitialDirectory = this.BaseDirectoryPath;
        }

        /// <summary>
        /// 出力ファイルを選択する。
        /// </summary>
        private void selectExportFileButton_Click(object sender, EventArgs e)
        {
            if (this.saveExportFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Cancelling the dialog leaves the previous path and the execute button's state
                // unchanged.
                this.exportFilenameTextBox.Text = this.saveExportFileDialog.FileName;
            }
        }

        /// <summary>
        /// 出力ファイル名が変更された時に発生するイベントを処理する。
        /// </summary>
        private void exportFilenameTextBox_TextChanged(object sender, EventArgs e)
        {
            // An empty path keeps the execute button disabled, so that button can't return OK
            // until a file has been chosen.
            this.ExecuteButton.Enabled = this.exportFilenameTextBox.TextLength > 0;
        }
    }
}
