using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

using dataaggregation.Model;
using LocalAuth;

namespace dataaggregation
{
    public partial class TabBaseForm : Form
    {
        protected MainForm _mainForm;

        protected String _szBasePath = String.Empty;
        protected const string DEF_DELIMITER = ",";

        protected string _szAggregationTitle = "集計";                 // 集計対象


        /// <summary>
        /// Stays true until the form is shown. Assigning DataSource in the constructor raises
        /// SelectedIndexChanged, and this flag keeps that event from reaching the derived override
        /// before the derived constructor has stored its data.
        /// </summary>
        private bool m_isInitializing = true;

        public TabBaseForm()
        {
            InitializeComponent();
        }

        public TabBaseForm(MainForm form, string szBasePath, int[] arBlockNumbers, string szAggregationTitle)
            : this()
        {
            _mainForm = form;
            _szBasePath = szBasePath;
            _szAggregationTitle = szAggregationTitle;

            // With no blocks the combo box gets no items. Export and selection are disabled, and
            // SelectedValue stays null.
            if (arBlockNumbers.Any())
            {
                var blockComboBoxSource = new List<KeyValuePair<int, string>>();
                // Key 0 stands for all blocks, and the derived tabs treat 0 as no filter.
                blockComboBoxSource.Add(new KeyValuePair<int, string>(0, "全ブロック"));
                foreach (int nBlockNumber in arBlockNumbers)
                {
                    blockComboBoxSource.Add(new KeyValuePair<int, string>(nBlockNumber, "ブロック" + nBlockNumber.ToString()));
                }

                // 集計対象
                this.aggregationComboBox.DataSource = blockComboBoxSource;
                this.aggregationComboBox.DisplayMember = "Value";
                this.aggregationComboBox.ValueMember = "Key";
            }
            else
            {
                this.outputButton.Enabled = false;
                this.aggregationComboBox.Enabled = false;
            }
        }

        private void TabBaseForm_Shown(object sender, EventArgs e)
        {
            m_isInitializing = false;

            // Fills the grid once for the item selected at startup, because earlier selection
            // changes were ignored.
            this.aggregationComboBox_SelectedIndexChanged(this, EventArgs.Empty);
        }

        private void outputButton_Click(object sender, EventArgs e)
        {
            // SelectedValue is not null here, because the button is disabled when there are no
            // blocks.
            int nBlockNumber = (int)aggregationComboBox.SelectedValue;

            string szDefFileName;
            // The default name is the title plus a block suffix, so block 3 on the member tab
            // gives "CIM連係データ(部材毎)集計_Block3.csv".
            if (nBlockNumber == 0)
            {
                szDefFileName = "_全ブロック.csv";
            }
            else
            {
                szDefFileName = String.Format("_Block{0}.csv", nBlockNumber);
            }

            // 接頭文字を付ける
            szDefFileName = _szAggregationTitle + szDefFileName;

            string szFileName;
            using (var csvExportForm = new CsvExportForm(_szBasePath, szDefFileName))
            {
                if (csvExportForm.ShowDialog(_mainForm) != DialogResult.OK)
                {
                    return;
                }
                szFileName = csvExportForm.ExportFileDialog.FileName;
            }

            _mainForm.Enabled = false;

            Cursor csrBackup = Cursor.Current;

            exportCSVData(szFileName, nBlockNumber);

            _mainForm.Enabled = true;

            Cursor.Current = csrBackup;
        }

        private void aggregationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_isInitializing || aggregationComboBox.SelectedValue == null)
            {
                return;
            }

            this._mainForm.Enabled = false;

            Cursor backupCursor = Cursor.Current;

            this.displayBlockData_BlockChange((int)aggregationComboBox.SelectedValue);

            this._mainForm.Enabled = true;

            Cursor.Current = backupCursor;
        }

        /// <summary>
        /// These are placeholders; each tab overrides them to fill its grid and write its file.
        /// </summary>
        protected virtual void displayBlockData_BlockChange(int nBlockNumber)
        {
            MessageBox.Show("ブロック" + nBlockNumber.ToString());
        }

        protected virtual void exportCSVData(string szFileName, int nBlockNumber)
        {
            MessageBox.Show("ファイル名：" + szFileName);
        }

        protected void successFileOpen(string szFileName)
        {
            string szMessage = String.Format("集計出力が完了しました.\n出力先を開きますか？");
            if (MessageBox.Show(_mainForm, szMessage, _szAggregationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information)
                == DialogResult.Yes)
            {
                // Opens the written file with the program associated with its extension.
                // Mono does not hand a file to the desktop's opener: under Linux xdg-open is started with it.
                if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", "\"" + szFileName + "\"");
                else Process.Start(szFileName);
            }
        }
    }
}
