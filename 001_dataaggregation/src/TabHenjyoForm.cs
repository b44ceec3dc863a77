/*
 * Shows, per structural part, how many of each of seven deformation types were counted, either for
 * one block or for the whole facility, and writes the same figures to a CSV file. The base form
 * drives it through two overrides: displayBlockData_BlockChange fills the on-screen grid and
 * exportCSVData writes the file. Both get their rows from selectCurDataList, which filters the
 * list given to the constructor by block number, or merges it by part when the block number is 0.
 * The grid columns and the CSV lines follow the same fixed order of counts, so a new deformation
 * type has to be added to both.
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
    public class TabHenjyoForm : dataaggregation.TabBaseForm
    {
        /// <summary>
        /// Holds the items for every block as passed to the constructor; each carries a
        /// BlockNumber, a PartsTypeId and the seven counts. It stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private List<CAggregationByDeformationType_Item> m_arAggregationByDeformationType = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView henjyoDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn PartsNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CrackColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn HakuriColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TekkinColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn YuuriColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn RousuiColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn UkiColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn EtcColumn;

        public TabHenjyoForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Stores the list reference as given, without copying or checking it; the last base
        /// argument is the tab title.
        /// </summary>
        public TabHenjyoForm(MainForm form, string szBasePath, int[] arBlockNumbers, List<CAggregationByDeformationType_Item> arAggregationByDeformationType): base(form, szBasePath, arBlockNumbers, "変状種類別集計")
        {
            this.InitializeComponent();
            this.m_arAggregationByDeformationType = arAggregationByDeformationType;
        }

        /// <summary>
        /// Clears the grid before the null check, so a form without data shows an empty table
        /// rather than the previous block's rows.
        /// </summary>
        protected override void displayBlockData_BlockChange(int nBlockNumber)
        {
            this.henjyoDataGridView.Rows.Clear();
            this.henjyoDataGridView.Refresh();

            if (this.m_arAggregationByDeformationType == null)
            {
                return;
            }

            // 表示対象の変状種類別情報リストを選択する
            List<CAggregationByDeformationType_Item> arCurDataRow = this.selectCurDataList(nBlockNumber);
            
            // 表示
            this.displayHenjyoGridData(arCurDataRow);
        }

        /// <summary>
        /// Block 0 gets the facility-wide title and any other number gets a title with that block
        /// number, so 4 gives the block-4 heading. The file is opened through successFileOpen only
        /// when writing succeeded.
        /// </summary>
        protected override void exportCSVData(string szFileName, int nBlockNumber)
        {
            // 表示タイトルの設定
            string szTitle = (nBlockNumber == 0) ? "施設全体の集計" : String.Format("ブロック{0}の集計", nBlockNumber);
            szTitle = String.Format("■変状種類別集計結果（{0}）", szTitle);

            // 表示対象の変状種類別情報リストを選択する
            List<CAggregationByDeformationType_Item> arCurDataRow = this.selectCurDataList(nBlockNumber);
            
            if (this.ExportAttributesCsv(szFileName, szTitle, arCurDataRow))
            {
                this.successFileOpen(szFileName);
            }
        }

        /// <summary>
        /// Block 0 merges every block: items are grouped by PartsTypeId in ascending order, and
        /// each key with its group is passed to the item constructor, giving one row per part. For
        /// example, items for part 1 in blocks 1 and 2 plus part 3 in block 1 become two rows, part
        /// 1 then part 3. Any other number keeps only that block's items, sorted by part, and a
        /// number with no items yields an empty list.
        /// </summary>
        private List<CAggregationByDeformationType_Item> selectCurDataList(int nBlockNumber)
        {
            List<CAggregationByDeformationType_Item> arCurDataRow = null;

            if (nBlockNumber == 0)
            {
                // "施設全体"

                arCurDataRow = new List<CAggregationByDeformationType_Item>();
                foreach (var wkGroup in m_arAggregationByDeformationType.GroupBy(x => x.PartsTypeId).OrderBy(x => x.Key))
                {
                    arCurDataRow.Add(new CAggregationByDeformationType_Item(wkGroup.Key, wkGroup.ToList()));
                }
                // This branch also fills the grid, so exporting the facility-wide totals redraws
                // the table as well, and a display call fills it twice with the same rows.
                this.displayHenjyoGridData(arCurDataRow);
            }
            else
            {
                // "ブロック nn"

                arCurDataRow = m_arAggregationByDeformationType
                    .Where(x => x.BlockNumber == nBlockNumber)
                    .OrderBy(x => x.PartsTypeId).ToList();
            }

            return arCurDataRow;
        }

        /// <summary>
        /// Each row gets the part name, then the seven counts in the designer's column order:
        /// crack, separation, exposed rebar, free lime, leakage, lifting and other. The default
        /// cell style formats the counts with N0, so 1234 shows as 1,234.
        /// </summary>
        private void displayHenjyoGridData(List<CAggregationByDeformationType_Item> arAggregationByHenjyo)
        {
            this.henjyoDataGridView.Rows.Clear();
            // All rows are added in one call before the cells are filled, so the loop can index
            // Rows by the list position. An empty list adds none, as Add refuses a count of zero.
            if (arAggregationByHenjyo.Any()) this.henjyoDataGridView.Rows.Add(arAggregationByHenjyo.Count());

            for (int lpCnt = 0; lpCnt < arAggregationByHenjyo.Count(); lpCnt++)
            {
                CAggregationByDeformationType_Item typeItem = arAggregationByHenjyo[lpCnt];

                // nCol advances after each assignment, so reordering these lines moves values into
                // other columns.
                int nCol = 0;

                // The part name comes from the shared name table, looked up by PartsTypeId.
                this.henjyoDataGridView.Rows[lpCnt].Cells[nCol++].Value = ConstInspectionDataSet.dicParts2Name[typeItem.PartsTypeId];
                this.henjyoDataGridView.Rows[lpCnt].Cells[nCol++].Value = typeItem.CrackCount;
                this.henjyoDataGridView.Rows[lpCnt].Cells[nCol++].Value = typeItem.SeparationCount;
                this.henjyoDataGridView.Rows[lpCnt].Cells[nCol++].Value = typeItem.ExposedCount;
                this.henjyoDataGridView.Rows[lpCnt].Cells[nCol++].Value = typeItem.FreeLimeCount;
                this.henjyoDataGridView.Rows[lpCnt].Cells[nCol++].Value = typeItem.LeakageCount;
                this.henjyoDataGridView.Rows[lpCnt].Cells[nCol++].Value = typeItem.LiftingCount;
                this.henjyoDataGridView.Rows[lpCnt].Cells[nCol++].Value = typeItem.OtherCount;

            }

            this.henjyoDataGridView.Refresh();
        }

        /// <summary>
        /// Writes a Shift_JIS file, replacing any existing one: the title line, then for each item
        /// a bullet line with the part name, a header line, seven "name,count" lines keyed by
        /// display positions 1 to 7, and a blank line. A part with 5 cracks gives a line with the
        /// crack name, a comma and 5. Any exception is shown in a message box and the method
        /// returns false, so the caller skips opening the file.
        /// </summary>
        public bool ExportAttributesCsv(String szCSVPathFile, String szTitleString, List<CAggregationByDeformationType_Item> arCurDataRow)
        {
            bool bResult = false;

            try
            {
                using (StreamWriter swCsv = new StreamWriter(szCSVPathFile, false, System.Text.Encoding.GetEncoding("Shift_JIS")))
                {
                    swCsv.NewLine = Environment.NewLine;

                    // タイトルライン
                    swCsv.WriteLine(szTitleString);

                    for (int lpCnt = 0; lpCnt < arCurDataRow.Count(); lpCnt++)
                    {
                        var typeItem = arCurDataRow[lpCnt];
                        swCsv.WriteLine("・" + ConstInspectionDataSet.dicParts2Name[typeItem.PartsTypeId]);
                        swCsv.WriteLine("変状種類,集計数");

                        // ひび割れ
                        swCsv.WriteLine(String.Format("{1}{0}{2}", ",", ConstInspectionDataSet.dicDeformationTypeDispPos2Name[1], typeItem.CrackCount));
                        // 剥離
                        swCsv.WriteLine(String.Format("{1}{0}{2}", ",", ConstInspectionDataSet.dicDeformationTypeDispPos2Name[2], typeItem.SeparationCount));
                        // 鉄筋露出
                        swCsv.WriteLine(String.Format("{1}{0}{2}", ",", ConstInspectionDataSet.dicDeformationTypeDispPos2Name[3], typeItem.ExposedCount));
                        // 遊離石灰
                        swCsv.WriteLine(String.Format("{1}{0}{2}", ",", ConstInspectionDataSet.dicDeformationTypeDispPos2Name[4], typeItem.FreeLimeCount));
                        // 漏水
                        swCsv.WriteLine(String.Format("{1}{0}{2}", ",", ConstInspectionDataSet.dicDeformationTypeDispPos2Name[5], typeItem.LeakageCount));
                        // 浮き
                        swCsv.WriteLine(String.Format("{1}{0}{2}", ",", ConstInspectionDataSet.dicDeformationTypeDispPos2Name[6], typeItem.LiftingCount));
                        // その他
                        swCsv.WriteLine(String.Format("{1}{0}{2}", ",", ConstInspectionDataSet.dicDeformationTypeDispPos2Name[7], typeItem.OtherCount));
                        swCsv.WriteLine(""); // 空行

                    }
                }

                // Reached only after the using block has closed the file, so true means every line
                // was written.
                bResult = true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            return bResult;
        }

        /// <summary>
        /// Disposes the designer container before the base form's own cleanup.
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.henjyoDataGridView = new System.Windows.Forms.DataGridView();
            this.PartsNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CrackColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HakuriColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TekkinColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.YuuriColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RousuiColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UkiColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EtcColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.henjyoDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // henjyoDataGridView
            // 
            this.henjyoDataGridView.AllowUserToAddRows = false;
            this.henjyoDataGridView.AllowUserToDeleteRows = false;
            this.henjyoDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.henjyoDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.henjyoDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.henjyoDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PartsNameColumn,
            this.CrackColumn,
            this.HakuriColumn,
            this.TekkinColumn,
            this.YuuriColumn,
            this.RousuiColumn,
            this.UkiColumn,
            this.EtcColumn});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Format = "N0";
            dataGridViewCellStyle2.NullValue = null;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.henjyoDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.henjyoDataGridView.Location = new System.Drawing.Point(11, 57);
            this.henjyoDataGridView.Name = "henjyoDataGridView";
            this.henjyoDataGridView.ReadOnly = true;
            this.henjyoDataGridView.RowHeadersVisible = false;
            this.henjyoDataGridView.RowTemplate.Height = 42;
            this.henjyoDataGridView.Size = new System.Drawing.Size(550, 233);
            this.henjyoDataGridView.TabIndex = 0;
            // 
            // PartsNameColumn
            // 
            this.PartsNameColumn.DataPropertyName = "SectionName";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.PartsNameColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.PartsNameColumn.HeaderText = "";
            this.PartsNameColumn.Name = "PartsNameColumn";
            this.PartsNameColumn.ReadOnly = true;
            this.PartsNameColumn.Width = 60;
            // 
            // CrackColumn
            // 
            this.CrackColumn.HeaderText = "ひび割れ";
            this.CrackColumn.Name = "CrackColumn";
            this.CrackColumn.ReadOnly = true;
            this.CrackColumn.Width = 80;
            // 
            // HakuriColumn
            // 
            this.HakuriColumn.HeaderText = "剥離";
            this.HakuriColumn.Name = "HakuriColumn";
            this.HakuriColumn.ReadOnly = true;
            this.HakuriColumn.Width = 80;
            // 
            // TekkinColumn
            // 
            this.TekkinColumn.HeaderText = "鉄筋露出";
            this.TekkinColumn.Name = "TekkinColumn";
            this.TekkinColumn.ReadOnly = true;
            this.TekkinColumn.Width = 80;
            // 
            // YuuriColumn
            // 
            this.YuuriColumn.HeaderText = "遊離石灰";
            this.YuuriColumn.Name = "YuuriColumn";
            this.YuuriColumn.ReadOnly = true;
            this.YuuriColumn.Width = 80;
            // 
            // RousuiColumn
            // 
            this.RousuiColumn.HeaderText = "漏水";
            this.RousuiColumn.Name = "RousuiColumn";
            this.RousuiColumn.ReadOnly = true;
            this.RousuiColumn.Width = 80;
            // 
            // UkiColumn
            // 
            this.UkiColumn.HeaderText = "うき";
            this.UkiColumn.Name = "UkiColumn";
            this.UkiColumn.ReadOnly = true;
            this.UkiColumn.Width = 80;
            // 
            // EtcColumn
            // 
            this.EtcColumn.HeaderText = "その他";
            this.EtcColumn.Name = "EtcColumn";
            this.EtcColumn.ReadOnly = true;
            this.EtcColumn.Width = 60;
            // 
            // TabHenjyoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 302);
            this.Controls.Add(this.henjyoDataGridView);
            this.Name = "TabHenjyoForm";
            this.Text = "TabHenjyoForm";
            this.Controls.SetChildIndex(this.henjyoDataGridView, 0);
            ((System.ComponentModel.ISupportInitialize)(this.henjyoDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
