/*
 * Dialog that collects a template xlsx path and an output xlsx path. The constructors store a base
 * directory and a default output file name, and Load points both file dialogs at that directory.
 * The select buttons copy the chosen paths into read-only text boxes. Their TextChanged handlers
 * enable the OK-result execute button only once both boxes hold text.
 */
using System;
using System.Windows.Forms;

namespace FacilityInspection
{
    /// <summary>
    /// Xlsx帳票出力ダイアログ
    /// </summary>
    public partial class XlsxExportForm : Form
    {
        /// <summary>
        /// Baseのパス
        /// </summary>
        private string BaseDirectoryPath { get; set; }

        /// <summary>
        /// テンプレートファイル指定ダイアログ
        /// </summary>
        public OpenFileDialog TemplateFileDialog { get { return this.openTemplateFileDialog; } }

        /// <summary>
        /// 出力ファイル指定ダイアログ
        /// </summary>
        public SaveFileDialog ExportFileDialog { get { return this.saveExportFileDialog; } }

        /// <summary>
        /// インスタンスを初期化する。
        /// </summary>
        public XlsxExportForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初期化コンストラクタ
        /// </summary>
        public XlsxExportForm(string baseDirectoryPath, int blockNo, string szExportTitle)
            : this()
        {
            this.StartPosition = FormStartPosition.CenterParent;
            this.BaseDirectoryPath = baseDirectoryPath;
            this.Text = szExportTitle;
            // The title minus every "出力" becomes the name prefix: for example, title "点検診断記録表出力"
            // with blockNo 3 gives "点検診断記録表_Block3.xlsx". A null title throws here.
            this.saveExportFileDialog.FileName = string.Format("{0}_Block{1}.xlsx", szExportTitle.Replace("出力", ""),blockNo);
        }

        /// <summary>
        /// 初期化コンストラクタ
        /// </summary>
        public XlsxExportForm( string baseDirectoryPath, int blockNo )
            : this()
        {
            // Without a title argument, the window caption stays as the designer set it and the
            // prefix is fixed.
            this.BaseDirectoryPath = baseDirectoryPath;
            this.saveExportFileDialog.FileName = string.Format("点検診断記録表_Block{0}.xlsx", blockNo);
        }

        /// <summary>
        /// ファイルの初期ディレクトリを設定する。
        /// </summary>
        private void XlsxExportForm_Load(object sender, EventArgs e)
        {
            // With the parameterless constructor, BaseDirectoryPath is never assigned, so null is
            // passed to both dialogs.
            this.openTemplateFileDialog.InitialDirectory = this.BaseDirectoryPath;
            this.saveExportFileDialog.InitialDirectory = this.BaseDirectoryPath;
        }

        /// <summary>
        /// テンプレートファイルを選択する。
        /// </summary>
        private void selectTemplateFileButton_Click(object sender, EventArgs e)
        {
            // On cancel, the previously shown path is kept.
            if (this.openTemplateFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.templateFilenameTextBox.Text = this.openTemplateFileDialog.FileName;
            }
        }

        /// <summary>
        /// 出力ファイルを選択する。
        /// </summary>
        private void selectExportFileButton_Click(object sender, EventArgs e)
        {
            if (this.saveExportFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.exportFilenameTextBox.Text = this.saveExportFileDialog.FileName;
            }
        }

        /// <summary>
        /// テンプレートファイル名が変更された時に発生するイベントを処理する。
        /// </summary>
        private void templateFilenameTextBox_TextChanged(object sender, EventArgs e)
        {
            // The same test runs in both handlers because either path may be chosen first. The
            // boxes are read-only, so only the dialogs change them.
            this.ExecuteButton.Enabled = this.templateFilenameTextBox.TextLength > 0 && this.exportFilenameTextBox.TextLength > 0;
        }

        /// <summary>
        /// 出力ファイル名が変更された時に発生するイベントを処理する。
        /// </summary>
        private void exportFilenameTextBox_TextChanged(object sender, EventArgs e)
        {
            this.ExecuteButton.Enabled = this.templateFilenameTextBox.TextLength > 0 && this.exportFilenameTextBox.TextLength > 0;
        }
    }
}
