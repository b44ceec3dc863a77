/*
 * Shows crack counts per part type in a read-only grid, split into widths under 3 mm and at or
 * above 3 mm, and exports them as a Shift_JIS text report. The constructor keeps the aggregation
 * list. selectCurDataList either totals it per part type for block 0 or filters it to one block,
 * and both the block-change display and the export use that result. The file holds a title, then
 * for each part a name line, a column line, two count lines and a blank line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Plugin;

using dataaggregation.Model;

using dataaggregation.DataSet;

namespace dataaggregation
{
    public partial class TabCrackForm : TabBaseForm
    {
        /// <summary>
        /// Set only by the second constructor and kept by reference. Null means there is nothing to
        /// show, which the block-change display checks.
        /// </summary>
        private List<CAggregationByCrackWidth_Item> m_arAggregationByCrackWidth = null;

        /// <summary>
        /// TabCrackFormクラスの新しいインスタンスを初期化します
        /// </summary>
        public TabCrackForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// TabCrackFormクラスの新しいインスタンスを初期化します
        /// </summary>
        /// <param name="arAggregationByCrackWidth">ひび割れ幅集計結果</param>
        public TabCrackForm(MainForm form, string szBasePath, int[] arBlockNumbers, List<CAggregationByCrackWidth_Item> arAggregationByCrackWidth) : base(form, szBasePath, arBlockNumbers, "ひび割れ幅による分類集計")
        {
            InitializeComponent();

            m_arAggregationByCrackWidth = arAggregationByCrackWidth;
        }

        /// <summary>
        /// 選択ブロック変更時の集計結果表示
        /// </summary>
        /// <param name="nBlockNumber">選択ブロック</param>
        protected override void displayBlockData_BlockChange(int nBlockNumber)
        {
            // Emptied and redrawn before the null check, so a form without data shows no leftover
            // rows.
            crackDataGridView.Rows.Clear();
            crackDataGridView.Refresh();
            if (m_arAggregationByCrackWidth == null)
            {
                return;
            }

            // For block 0 the selection step already fills the grid with the totals, so the call
            // below draws the same rows a second time.
            List<CAggregationByCrackWidth_Item> arAggregationByCrackWidth = selectCurDataList(nBlockNumber);

            // 集計結果を表示
            displayCrackGridData(arAggregationByCrackWidth);
        }

        /// <summary>
        /// ひび割れ幅集計結果出力
        /// </summary>
        /// <param name="szFileName">ファイル名（フルパス）</param>
        /// <param name="nBlockNumber">ブロックNo</param>
        protected override void exportCSVData(string szFileName, int nBlockNumber)
        {
            // Block 0 titles the report as the whole facility; block 3, for example, gives
            // ■ひび割れ幅による分類集計結果（ブロック3の集計）.
            string szBlockNo = nBlockNumber == 0 ? "施設全体の集計" : string.Format("ブロック{0}の集計", nBlockNumber);
            string szTitle = string.Format("■ひび割れ幅による分類集計結果（{0}）", szBlockNo);

            // Selecting block 0 also redraws the grid with the per-part totals, since
            // selectCurDataList fills the grid in that case.
            List<CAggregationByCrackWidth_Item> arCurDataRow = selectCurDataList(nBlockNumber);

            // The file is opened only when every line was written. Failures are already reported
            // in a message box.
            if (ExportAttributesCsv(szFileName, szTitle, arCurDataRow))
            {
                successFileOpen(szFileName);
            }
        }

        /// <summary>
        /// 出力用データ選択
        /// </summary>
        /// <param name="nBlockNumber">ブロックNo</param>
        /// <returns></returns>
        private List<CAggregationByCrackWidth_Item> selectCurDataList(int nBlockNumber)
        {
            List<CAggregationByCrackWidth_Item> arCurDataRow = null;
            // Block 0 builds one totals item per part type. Items are grouped by PartsTypeId in
            // ascending key order, so items of types 2, 1 and 2 from any blocks become two rows,
            // type 1 then type 2, each built by the constructor from its group.
            if (nBlockNumber == 0)
            {
                // 全ブロックの場合
                // 部材IDごとに集計
                arCurDataRow = new List<CAggregationByCrackWidth_Item>();
                foreach (var grouping in m_arAggregationByCrackWidth.GroupBy(x => x.PartsTypeId).OrderBy(x => x.Key))
                {
                    arCurDataRow.Add(new CAggregationByCrackWidth_Item(grouping.Key, grouping.ToList()));
                }

                // グリッドに表示
                displayCrackGridData(arCurDataRow);
            }
            else
            {
                // Other blocks keep only their own items, sorted by PartsTypeId. OrderBy is
                // stable, so items of the same type stay in their stored order, and an unknown
                // block gives an empty list.
                arCurDataRow = m_arAggregationByCrackWidth.Where(x => x.BlockNumber == nBlockNumber).OrderBy(x => x.PartsTypeId).ToList();
            }

            return arCurDataRow;
        }

        /// <summary>
        /// 幅データ一覧表示
        /// </summary>
        /// <param name="arAggregationByCrackWidth"></param>
        private void displayCrackGridData(List<CAggregationByCrackWidth_Item> arAggregationByCrackWidth)
        {
            // Rows are added in bulk and then filled by index, so the count must equal the list
            // length. An empty list adds none, as Add refuses a count of zero.
            crackDataGridView.Rows.Clear();
            if (arAggregationByCrackWidth.Any()) crackDataGridView.Rows.Add(arAggregationByCrackWidth.Count());

            for (int nRow = 0; nRow < arAggregationByCrackWidth.Count(); nRow++)
            {
                // Each row has three cells in the designer's column order: the part name looked up
                // in dicParts2Name by PartsTypeId, then the two width counts.
                CAggregationByCrackWidth_Item curRow = arAggregationByCrackWidth[nRow];
                int nCol = 0;
                crackDataGridView.Rows[nRow].Cells[nCol++].Value = ConstInspectionDataSet.dicParts2Name[curRow.PartsTypeId];              // 部材
                crackDataGridView.Rows[nRow].Cells[nCol++].Value = curRow.CrackWidth3LessThanCount;     // ひび割れ幅 3mm未満
                crackDataGridView.Rows[nRow].Cells[nCol++].Value = curRow.CrackWidth3OrMoreCount;     // ひび割れ幅 3mm以上
            }

            // 画面の描画更新
            crackDataGridView.Refresh();
        }

        /// <summary>
        /// CSV出力
        /// </summary>
        /// <param name="szCSVPathFile">CSVパスファイル名</param>
        /// <param name="szTitleString">タイトル文字列</param>
        /// <param name="arCurDataRow">出力対象の集計データリスト</param>
        /// <returns></returns>
        public bool ExportAttributesCsv(string szCSVPathFile, string szTitleString, List<CAggregationByCrackWidth_Item> arCurDataRow)
        {
            bool bRet = false;

            try
            {
                // Overwrites any existing file rather than appending, and writes Shift_JIS text.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(szCSVPathFile, false, System.Text.Encoding.GetEncoding("Shift_JIS")))
                {
                    // 改行コードはWindows形式(\r\n)に設定。
                    sw.NewLine = Environment.NewLine;

                    // タイトル
                    sw.WriteLine(szTitleString);

                    // データ
                    for (int nRow = 0; nRow < arCurDataRow.Count(); nRow++)
                    {
                        // Each part gets its own section. It has a bullet line with its name, a
                        // header line, and one line per width class labelled from
                        // dicCrackWidthDispPos2Name keys 1 and 2. An empty line then separates it
                        // from the next part.
                        CAggregationByCrackWidth_Item curRow = arCurDataRow[nRow];

                        // 部材名
                        sw.WriteLine("・"+ ConstInspectionDataSet.dicParts2Name[curRow.PartsTypeId]);

                        // カラム
                        sw.WriteLine(string.Format("{1}{0}{2}"
                                                          , ","
                                                          , "ひび割れ幅"
                                                          , "ひび割れ発生箇所数"
                                                          ));

                        // ひび割れ幅 3mm未満の行を出力
                        sw.WriteLine(string.Format("{1}{0}{2}"
                                                      , ","
                                                      , ConstInspectionDataSet.dicCrackWidthDispPos2Name[1]
                                                      , curRow.CrackWidth3LessThanCount
                                                      ));

                        // ひび割れ幅 3mm以上の行を出力
                        sw.WriteLine(string.Format("{1}{0}{2}"
                                                      , ","
                                                      , ConstInspectionDataSet.dicCrackWidthDispPos2Name[2]
                                                      , curRow.CrackWidth3OrMoreCount
                                                      ));
                        // 空行
                        sw.WriteLine("");
                    }
                }
                // Reached only after the writer is disposed, so true means the file was written
                // and closed.
                bRet = true;
            }
            catch (Exception ex)
            {
                // Any exception is shown with its full text, and false is returned. Lines written
                // before the failure may remain in the file.
                MessageBox.Show(ex.ToString());
            }

            return bRet;
        }
    }
}
