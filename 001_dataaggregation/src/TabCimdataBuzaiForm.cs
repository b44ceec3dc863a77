using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using dataaggregation.Model;
using LocalAuth;

namespace dataaggregation
{
    public partial class TabCimdataBuzaiForm : TabBaseForm
    {
        /// <summary>
        /// Holds the rows of every block. If it is null, the grid stays empty.
        /// </summary>
        List<CAggregationByCIMBuzai_Item> m_arAggregationByCIM;

        public TabCimdataBuzaiForm()
        {
            InitializeComponent();
        }

        public TabCimdataBuzaiForm(MainForm form, string szBasePath, int[] arBlockNumbers, List<CAggregationByCIMBuzai_Item> arAggregationByCIM)
        :base(form, szBasePath, arBlockNumbers, "CIM連係データ(部材毎)集計")
        {
            InitializeComponent();
            m_arAggregationByCIM = arAggregationByCIM;
        }

        protected override void displayBlockData_BlockChange(int nBlockNumber)
        {
            // Cleared before the null check, so a null source leaves no old rows behind.
            cimDataGridView.Rows.Clear();
            cimDataGridView.Refresh();

            if (null == m_arAggregationByCIM)
            {
                return;
            }

            List<CAggregationByCIMBuzai_Item> arCurDataRow
                = selectCurDataList(nBlockNumber);

            displayCIMGridData(arCurDataRow);
        }

        protected override void exportCSVData(string szFileName, int nBlockNumber)
        {
            List<CAggregationByCIMBuzai_Item> arCurDataRow
                = selectCurDataList(nBlockNumber);

            if (ExportAttributesCsv(szFileName, arCurDataRow))
            {
                successFileOpen(szFileName);
            }
        }

        /// <summary>
        /// Block 0 returns the stored list itself, not a copy. Any other number returns a new list
        /// of the matching rows in their original order.
        /// </summary>
        private List<CAggregationByCIMBuzai_Item> selectCurDataList(int nBlockNumber)
        {
            // 全ブロック選択時
            if (nBlockNumber == 0)
            {
                return m_arAggregationByCIM;
            }

            var arCurDataRow = new List<CAggregationByCIMBuzai_Item>();
            foreach (var row in m_arAggregationByCIM)
            {
                if (row.BlockNumber == nBlockNumber)
                {
                    arCurDataRow.Add(row);
                }
            }
            return arCurDataRow;
        }

        private void displayCIMGridData(List<CAggregationByCIMBuzai_Item> arAggregationByCIM)
        {
            cimDataGridView.Rows.Clear();
            // Rows are added first and then filled by index. The cell order must match the
            // designer's column order: coordinate, beam, slab, pile, comment. An empty list adds
            // none, as Add refuses a count of zero.
            if (arAggregationByCIM.Any()) cimDataGridView.Rows.Add(arAggregationByCIM.Count());

            for (int nPos = 0; nPos < arAggregationByCIM.Count(); nPos++)
            {
                CAggregationByCIMBuzai_Item item = arAggregationByCIM[nPos];
                int nCol = 0;
                cimDataGridView.Rows[nPos].Cells[nCol++].Value = item.BuzaiCoord;
                cimDataGridView.Rows[nPos].Cells[nCol++].Value = item.BeamLevel;
                cimDataGridView.Rows[nPos].Cells[nCol++].Value = item.SlabLevel;
                cimDataGridView.Rows[nPos].Cells[nCol++].Value = item.PileLevel;
                cimDataGridView.Rows[nPos].Cells[nCol++].Value = item.Comment;
            }

            cimDataGridView.Refresh();
        }

        /// <summary>
        /// Overwrites any existing file. Returns true only when every line was written; any
        /// exception is shown in a message box and gives false.
        /// </summary>
        public bool ExportAttributesCsv(string szCSVPathFile, List<CAggregationByCIMBuzai_Item> arCurDataRow)
        {
            bool bRet = false;
            try
            {
                using (var sw = new StreamWriter(szCSVPathFile, false, Encoding.GetEncoding("Shift_JIS")))
                {
                    // There are two header lines, Japanese labels first and then field keys. The
                    // file has six columns, one more than the grid, because the evaluation month
                    // comes before the comment.
                    sw.WriteLine(string.Format("{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}", DEF_DELIMITER,
                                               "部材座標", "梁 判定(a～d)", "床版 判定(a～d)", "杭頭 判定(a～d)", "評価年月", "所見(コメント)"));
                    sw.WriteLine(string.Format("{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}", DEF_DELIMITER,
                                               "coord", "b_rank", "s_rank", "p_rank", "year_month", "comment"));

                    // The same month is stamped on every row as a four-digit year and a two-digit
                    // month, so month 3 ends in "03".
                    var strYearMonth = String.Format("{0:0000}{1:00}", dateTimePicker.Value.Year, dateTimePicker.Value.Month);
                    for (int nPos = 0; nPos < arCurDataRow.Count(); nPos++)
                    {
                        CAggregationByCIMBuzai_Item item = arCurDataRow[nPos];

                        // Only the comment is quoted, with its quotes doubled, so commas in a remark
                        // stay inside one field.
                        sw.WriteLine(string.Format("{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}\"{6}\"", DEF_DELIMITER,
                                                   item.BuzaiCoord, item.BeamLevel, item.SlabLevel, item.PileLevel,
                                                   strYearMonth, item.Comment.Replace("\"", "\"\"")));
                    }
                }
                bRet = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            return bRet;
        }
    }
}
