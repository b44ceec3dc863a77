/*
 * Shows, per structural part, the total area and how many findings fall into each deterioration
 * level, for one block or for the whole facility, and writes the same figures to a CSV file. The
 * base form calls displayBlockData_BlockChange to fill the grid and exportCSVData to write the
 * file. Both get their rows from selectCurDataList, which filters the list given to the
 * constructor by block number or merges it by part for block 0. The grid and the CSV share one
 * order: part name, area, levels 1 to 4, then the unset level.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using LocalAuth;
using dataaggregation.Model;
using dataaggregation.DataSet;

namespace dataaggregation
{
    public class TabLevelForm : dataaggregation.TabBaseForm
    {
        /// <summary>
        /// Holds the items for every block as passed to the constructor, each with a BlockNumber,
        /// PartsTypeId, AreaValue and five level counts. It stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private List<CAggregationByLevel_Item> m_arAggregationByLevel = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView levelDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn PartsNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AreaValueColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LevelAColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LevelBColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LevelCColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LevelDColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NonLevelColumn;
        
        public TabLevelForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Keeps the list reference as given; the last base argument is the tab title.
        /// </summary>
        public TabLevelForm(MainForm form, string szBasePath, int[] arBlockNumbers, List<CAggregationByLevel_Item> arAggregationByLevel)
            : base(form, szBasePath, arBlockNumbers, "劣化度集計")
        {
            this.InitializeComponent();
            this.m_arAggregationByLevel = arAggregationByLevel;
        }

        /// <summary>
        /// The grid is cleared first, so with no list the tab shows an empty table instead of stale
        /// rows.
        /// </summary>
        protected override void displayBlockData_BlockChange(int nBlockNumber)
        {
            this.levelDataGridView.Rows.Clear();
            this.levelDataGridView.Refresh();

            if (this.m_arAggregationByLevel == null)
            {
                return;
            }

            // 表示対象の劣化度情報リストを選択する
            List<CAggregationByLevel_Item> arCurDataRow = this.selectCurDataList(nBlockNumber);
            
            // 表示
            this.displayLevelGridData(arCurDataRow);

        }

        /// <summary>
        /// Block 0 gets the facility-wide title and other numbers get a per-block one. The file is
        /// opened only when ExportAttributesCsv reports success.
        /// </summary>
        protected override void exportCSVData(string szFileName, int nBlockNumber)
        {
            // 表示タイトルの設定
            string szTitle = (nBlockNumber == 0) ? "施設全体の集計" : String.Format("ブロック{0}の集計", nBlockNumber);
            szTitle = String.Format("■劣化度集計結果（{0}）", szTitle);

            // 表示対象の劣化度情報リストを選択する
            List<CAggregationByLevel_Item> arCurDataRow = this.selectCurDataList(nBlockNumber);

            if (this.ExportAttributesCsv(szFileName, szTitle, arCurDataRow))
            {
                this.successFileOpen(szFileName);
            }
        }

        /// <summary>
        /// Block 0 groups every item by PartsTypeId in ascending order and passes each key with its
        /// group to the item constructor, giving one row per part across all blocks. Other numbers
        /// keep that block's items sorted by part. Both branches also fill the grid, so an export
        /// redraws the table and a display call fills it twice with the same rows.
        /// </summary>
        private List<CAggregationByLevel_Item> selectCurDataList(int nBlockNumber)
        {
            List<CAggregationByLevel_Item> arCurDataRow = null;

            if (nBlockNumber == 0)
            {
                // "施設全体"

                arCurDataRow = new List<CAggregationByLevel_Item>();
                foreach (var wkGroup in m_arAggregationByLevel.GroupBy(x => x.PartsTypeId).OrderBy(x => x.Key))
                {
                    arCurDataRow.Add(new CAggregationByLevel_Item(wkGroup.Key, wkGroup.ToList()));
                }
                this.displayLevelGridData(arCurDataRow);
            }
            else
            {
                // "ブロック nn"

                arCurDataRow = m_arAggregationByLevel
                    .Where(x => x.BlockNumber == nBlockNumber)
                    .OrderBy(x => x.PartsTypeId).ToList();
                this.displayLevelGridData(arCurDataRow);
            }

            return arCurDataRow;
        }

        /// <summary>
        /// An area of 0 shows "---" instead of a number; otherwise the stored area is divided by
        /// 1,000,000 for the square-metre column, so 3,000,000 shows as 3. The five level counts
        /// follow in column order, with the fifth going to the unset column.
        /// </summary>
        private void displayLevelGridData(List<CAggregationByLevel_Item> arCurDataRow)
        {
            this.levelDataGridView.Rows.Clear();
            if (arCurDataRow.Any()) this.levelDataGridView.Rows.Add(arCurDataRow.Count());

            for (int lpCnt = 0; lpCnt < arCurDataRow.Count(); lpCnt++)
            {
                CAggregationByLevel_Item levelItem = arCurDataRow[lpCnt];

                // nCol moves on after each cell whether or not the area is 0, which keeps the
                // level counts in their own columns.
                int nCol = 0;

                this.levelDataGridView.Rows[lpCnt].Cells[nCol++].Value = ConstInspectionDataSet.dicParts2Name[levelItem.PartsTypeId];
                if ( levelItem.AreaValue == 0)
                {
                    this.levelDataGridView.Rows[lpCnt].Cells[nCol++].Value = "---";
                }
                else
                {
                    this.levelDataGridView.Rows[lpCnt].Cells[nCol++].Value = levelItem.AreaValue / 1000000; // m2表記
                }
                this.levelDataGridView.Rows[lpCnt].Cells[nCol++].Value = levelItem.Level1Count;
                this.levelDataGridView.Rows[lpCnt].Cells[nCol++].Value = levelItem.Level2Count;
                this.levelDataGridView.Rows[lpCnt].Cells[nCol++].Value = levelItem.Level3Count;
                this.levelDataGridView.Rows[lpCnt].Cells[nCol++].Value = levelItem.Level4Count;
                this.levelDataGridView.Rows[lpCnt].Cells[nCol++].Value = levelItem.Level5Count;
            }

            this.levelDataGridView.Refresh();
        }

        /// <summary>
        /// Writes a Shift_JIS file, replacing any existing one: the title, then for each item a
        /// bullet line with the part name, an area line, a header line, five "name,count" lines and
        /// a blank line. An exception is shown in a message box and false is returned, so the
        /// caller does not open the file.
        /// </summary>
        public bool ExportAttributesCsv(String szCSVPathFile, String szTitleString, List<CAggregationByLevel_Item> arCurDataRow)
        {
            bool bResult = false;

            try
            {
                using (StreamWriter swCsv = new StreamWriter(szCSVPathFile, false, Encoding.GetEncoding("Shift_JIS")))
                {
                    swCsv.NewLine = Environment.NewLine;

                    // タイトルライン
                    swCsv.WriteLine(szTitleString);

                    for (int lpCnt = 0; lpCnt < arCurDataRow.Count(); lpCnt++)
                    {
                        var levelItem = arCurDataRow[lpCnt];
                        swCsv.WriteLine("・" + ConstInspectionDataSet.dicParts2Name[levelItem.PartsTypeId]);

                        // This follows the same rule as the grid: 0 is written as "---" and any
                        // other area is divided by 1,000,000, so 3,000,000 gives the area label, a
                        // comma and 3.
                        if (levelItem.AreaValue == 0)
                        {
                            swCsv.WriteLine(String.Format("合計面積(m2){0}---", ","));
                        }
                        else
                        {
                            swCsv.WriteLine(String.Format("合計面積(m2){0}{1}", ",", levelItem.AreaValue / 1000000));
                        }

                        // Levels 1 to 4 use display keys 1 to 4, while Level5Count is written
                        // under key -1.
                        swCsv.WriteLine("劣化度,集計数");
                        // 劣化度1
                        swCsv.WriteLine(String.Format("{1}{0}{2}", ",", ConstInspectionDataSet.dicLevelDispPos2Name[1], levelItem.Level1Count));
                        // 劣化度2
                        swCsv.WriteLine(String.Format("{1}{0}{2}", ",", ConstInspectionDataSet.dicLevelDispPos2Name[2], levelItem.Level2Count));
                        // 劣化度3
                        swCsv.WriteLine(String.Format("{1}{0}{2}", ",", ConstInspectionDataSet.dicLevelDispPos2Name[3], levelItem.Level3Count));
                        // 劣化度4
                        swCsv.WriteLine(String.Format("{1}{0}{2}", ",", ConstInspectionDataSet.dicLevelDispPos2Name[4], levelItem.Level4Count));
                        // 未設定
                        swCsv.WriteLine(String.Format("{1}{0}{2}", ",", ConstInspectionDataSet.dicLevelDispPos2Name[-1], levelItem.Level5Count));
                        swCsv.WriteLine(""); // 空行

                    }
                }

                // Set only after the using block closes the file, so true means every line was
                // written.
                bResult = true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            return bResult;
        }

        /// <summary>
        /// Disposes the designer container, then lets the base form clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.levelDataGridView = new System.Windows.Forms.DataGridView();
            this.PartsNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AreaValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LevelAColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LevelBColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LevelCColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LevelDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NonLevelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.levelDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // levelDataGridView
            // 
            this.levelDataGridView.AllowUserToAddRows = false;
            this.levelDataGridView.AllowUserToDeleteRows = false;
            this.levelDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.levelDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.levelDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.levelDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PartsNameColumn,
            this.AreaValueColumn,
            this.LevelAColumn,
            this.LevelBColumn,
            this.LevelCColumn,
            this.LevelDColumn,
            this.NonLevelColumn});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.levelDataGridView.DefaultCellStyle = dataGridViewCellStyle7;
            this.levelDataGridView.Location = new System.Drawing.Point(11, 57);
            this.levelDataGridView.Name = "levelDataGridView";
            this.levelDataGridView.ReadOnly = true;
            this.levelDataGridView.RowHeadersVisible = false;
            this.levelDataGridView.RowTemplate.Height = 42;
            this.levelDataGridView.Size = new System.Drawing.Size(550, 233);
            this.levelDataGridView.TabIndex = 0;
            // 
            // PartsNameColumn
            // 
            this.PartsNameColumn.DataPropertyName = "SectionName";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.PartsNameColumn.DefaultCellStyle = dataGridViewCellStyle8;
            this.PartsNameColumn.HeaderText = "";
            this.PartsNameColumn.Name = "PartsNameColumn";
            this.PartsNameColumn.ReadOnly = true;
            this.PartsNameColumn.Width = 60;
            // 
            // AreaValueColumn
            // 
            this.AreaValueColumn.HeaderText = "面積（㎡）";
            this.AreaValueColumn.Name = "AreaValueColumn";
            this.AreaValueColumn.ReadOnly = true;
            this.AreaValueColumn.Width = 80;
            // 
            // LevelAColumn
            // 
            this.LevelAColumn.HeaderText = "劣化度a";
            this.LevelAColumn.Name = "LevelAColumn";
            this.LevelAColumn.ReadOnly = true;
            this.LevelAColumn.Width = 80;
            // 
            // LevelBColumn
            // 
            this.LevelBColumn.HeaderText = "劣化度b";
            this.LevelBColumn.Name = "LevelBColumn";
            this.LevelBColumn.ReadOnly = true;
            this.LevelBColumn.Width = 80;
            // 
            // LevelCColumn
            // 
            this.LevelCColumn.HeaderText = "劣化度c";
            this.LevelCColumn.Name = "LevelCColumn";
            this.LevelCColumn.ReadOnly = true;
            this.LevelCColumn.Width = 80;
            // 
            // LevelDColumn
            // 
            this.LevelDColumn.HeaderText = "劣化度d";
            this.LevelDColumn.Name = "LevelDColumn";
            this.LevelDColumn.ReadOnly = true;
            this.LevelDColumn.Width = 80;
            // 
            // NonLevelColumn
            // 
            this.NonLevelColumn.HeaderText = "未設定";
            this.NonLevelColumn.Name = "NonLevelColumn";
            this.NonLevelColumn.ReadOnly = true;
            this.NonLevelColumn.Width = 80;
            // 
            // TabLevelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 302);
            this.Controls.Add(this.levelDataGridView);
            this.Name = "TabLevelForm";
            this.Text = "TabLevelForm";
            this.Controls.SetChildIndex(this.levelDataGridView, 0);
            ((System.ComponentModel.ISupportInitialize)(this.levelDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
