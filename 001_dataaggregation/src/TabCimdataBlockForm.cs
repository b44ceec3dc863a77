/*
 * Shows CIM aggregation counts per block in a read-only grid and writes them to a Shift_JIS CSV.
 * The list handed to the constructor is kept in one field. Both the block-change display and the
 * CSV export narrow that list with selectCurDataList, where block 0 stands for every block, and
 * then pass the result to the grid filler or the CSV writer. The grid has fourteen columns. The
 * CSV adds the year and month chosen in the picker and an empty comment field to each row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Plugin;

using dataaggregation.Model;

namespace dataaggregation
{
    public partial class TabCimdataBlockForm : TabBaseForm
    {
        /// <summary>
        /// Holds the whole aggregation list given to the second constructor. It stays null when the
        /// parameterless constructor is used, which the block-change display checks before reading
        /// it.
        /// </summary>
        private List<CAggregationByCIMBlock_Item> m_arAggregationByCIM = null;

        /// <summary>
        /// TabCimdataBlockFormクラスの新しいインスタンスを初期化します
        /// </summary>
        public TabCimdataBlockForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// TabCimdataBlockFormクラスの新しいインスタンスを初期化します
        /// </summary>
        /// <param name="arAggregationByCIM">CIM連係データ集計結果</param>
        public TabCimdataBlockForm(MainForm form, string szBasePath, int[] arBlockNumbers, List<CAggregationByCIMBlock_Item> arAggregationByCIM)
            : base(form, szBasePath, arBlockNumbers, "CIM連係データ集計")
        {
            InitializeComponent();

            // The list is stored by reference, not copied, so later changes to the caller's list
            // show up in the next display or export.
            m_arAggregationByCIM = arAggregationByCIM;
        }

        /// <summary>
        /// 選択ブロック変更時の集計結果表示
        /// </summary>
        /// <param name="nBlockNumber">選択ブロック</param>
        protected override void displayBlockData_BlockChange(int nBlockNumber)
        {
            // The grid is emptied and redrawn before the null check, so a form without data shows
            // an empty grid rather than the previous block's rows.
            cimDataGridView.Rows.Clear();
            cimDataGridView.Refresh();
            if (m_arAggregationByCIM == null)
            {
                return;
            }

            // With block 0 this is the full list. Otherwise it holds only items whose BlockNumber
            // matches, so block 3 keeps just the items numbered 3, and an unknown block yields an
            // empty list that leaves the grid empty.
            List<CAggregationByCIMBlock_Item> arAggregationByCIM = selectCurDataList(nBlockNumber);
            displayCIMGridData(arAggregationByCIM);
        }

        /// <summary>
        /// cimデータ集計結果出力
        /// </summary>
        /// <param name="szFileName">ファイル名（フルパス）</param>
        /// <param name="nBlockNumber">ブロックNo</param>
        protected override void exportCSVData(string szFileName, int nBlockNumber)
        {
            // Uses the same selection as the grid, so the file holds the same rows the grid shows
            // for that block number.
            List<CAggregationByCIMBlock_Item> arAggregationByCIM = selectCurDataList(nBlockNumber);

            // The file is opened only when the writer reports success. A failure has already been
            // shown to the user in a message box.
            if (this.ExportAttributesCsv(szFileName, arAggregationByCIM))
            {
                successFileOpen(szFileName);
            }
        }

        /// <summary>
        /// 出力用データ選択
        /// </summary>
        /// <param name="nBlockNumber">ブロックNo</param>
        /// <returns></returns>
        private List<CAggregationByCIMBlock_Item> selectCurDataList(int nBlockNumber)
        {
            List<CAggregationByCIMBlock_Item> arCurDataRow = null;
            // Block number 0 means all blocks, and the stored list itself is returned without
            // copying, so callers must not modify it.
            if (nBlockNumber == 0)
            {
                arCurDataRow = m_arAggregationByCIM;
            }
            else
            {
                // For any other number a new list is built in the stored order, holding only
                // matching items. No match gives an empty list, never null.
                arCurDataRow = new List<CAggregationByCIMBlock_Item>();
                foreach (var item in m_arAggregationByCIM)
                {
                    if (item.BlockNumber == nBlockNumber)
                    {
                        arCurDataRow.Add(item);
                    }
                }
            }

            return arCurDataRow;
        }

        /// <summary>
        /// CIM取得リスト表示
        /// </summary>
        /// <param name="arAggregationByCIM"></param>
        private void displayCIMGridData(List<CAggregationByCIMBlock_Item> arAggregationByCIM)
        {
            cimDataGridView.Rows.Clear();
            // All rows are added in one call first, then filled by index, so the count must equal
            // the list length. An empty list adds none, as Add refuses a count of zero.
            if (arAggregationByCIM.Any()) cimDataGridView.Rows.Add(arAggregationByCIM.Count());

            for (int nRow = 0; nRow < arAggregationByCIM.Count(); nRow++)
            {
                // nCol advances once per assignment, so these lines must follow the designer's
                // column order: block number, four beam counts, four slab counts, four pile-head
                // counts, then the block rank. Moving a line would put a value under the wrong
                // header.
                CAggregationByCIMBlock_Item curRow = arAggregationByCIM[nRow];
                int nCol = 0;
                cimDataGridView.Rows[nRow].Cells[nCol++].Value = curRow.BlockNumber;     // ブロックNo
                cimDataGridView.Rows[nRow].Cells[nCol++].Value = curRow.BeamLevel1Count; // 梁_a
                cimDataGridView.Rows[nRow].Cells[nCol++].Value = curRow.BeamLevel2Count; // 梁_b
                cimDataGridView.Rows[nRow].Cells[nCol++].Value = curRow.BeamLevel3Count; // 梁_c
                cimDataGridView.Rows[nRow].Cells[nCol++].Value = curRow.BeamLevel4Count; // 梁_d
                cimDataGridView.Rows[nRow].Cells[nCol++].Value = curRow.SlabLevel1Count; // 床版_a
                cimDataGridView.Rows[nRow].Cells[nCol++].Value = curRow.SlabLevel2Count; // 床版_b
                cimDataGridView.Rows[nRow].Cells[nCol++].Value = curRow.SlabLevel3Count; // 床版_c
                cimDataGridView.Rows[nRow].Cells[nCol++].Value = curRow.SlabLevel4Count; // 床版_d
                cimDataGridView.Rows[nRow].Cells[nCol++].Value = curRow.PileLevel1Count; // 杭頭_a
                cimDataGridView.Rows[nRow].Cells[nCol++].Value = curRow.PileLevel2Count; // 杭頭_b
                cimDataGridView.Rows[nRow].Cells[nCol++].Value = curRow.PileLevel3Count; // 杭頭_c
                cimDataGridView.Rows[nRow].Cells[nCol++].Value = curRow.PileLevel4Count; // 杭頭_d
                cimDataGridView.Rows[nRow].Cells[nCol++].Value = curRow.CalculationBlockRank(); // ブロック評価(全部材を対象)
            }

            // 画面の描画更新
            cimDataGridView.Refresh();
        }

        /// <summary>
        /// CSV出力
        /// </summary>
        /// <param name="szCSVPathFile">CSVパスファイル名</param>
        /// <param name="arCurDataRow">出力対象の集計データリスト</param>
        /// <returns></returns>
        public bool ExportAttributesCsv(string szCSVPathFile, List<CAggregationByCIMBlock_Item> arCurDataRow)
        {
            // Stays false unless the whole file is written without an exception, and the caller
            // opens the file only when this is true.
            bool bRet = false;

            try
            {
                // The second argument, false, overwrites any existing file rather than appending,
                // and all text is written in Shift_JIS encoding.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(szCSVPathFile, false, System.Text.Encoding.GetEncoding("Shift_JIS")))
                {
                    // タイトル
                    sw.WriteLine(string.Format("{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}{0}{8}{0}{9}{0}{10}{0}{11}{0}{12}{0}{13}{0}{14}{0}{15}{0}{16}"
                                                  , ","
                                                  , "ブロックNo"
                                                  , "梁 aの数"
                                                  , "梁 bの数"
                                                  , "梁 cの数"
                                                  , "梁 dの数"
                                                  , "床版 aの数"
                                                  , "床版 bの数"
                                                  , "床版 cの数"
                                                  , "床版 dの数"
                                                  , "杭頭 aの数"
                                                  , "杭頭 bの数"
                                                  , "杭頭 cの数"
                                                  , "杭頭 dの数"
                                                  , "評価年月"
                                                  , "ブロック評価"
                                                  , "所見(コメント)"
                                                  ));

                    // タイトル
                    sw.WriteLine(string.Format("{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}{0}{8}{0}{9}{0}{10}{0}{11}{0}{12}{0}{13}{0}{14}{0}{15}{0}{16}"
                                                  , ","
                                                  , "bl_no"
                                                  , "b_num_a"
                                                  , "b_num_b"
                                                  , "b_num_c"
                                                  , "b_num_d"
                                                  , "s_num_a"
                                                  , "s_num_b"
                                                  , "s_num_c"
                                                  , "s_num_d"
                                                  , "p_num_a"
                                                  , "p_num_b"
                                                  , "p_num_c"
                                                  , "p_num_d"
                                                  , "year_month"
                                                  , "rank_bl"
                                                  , "comment"
                                                  ));

                    // 評価年月
                    string yearMonth = string.Format("{0:0000}{1:00}", dateTimePicker.Value.Year, dateTimePicker.Value.Month);

                    // データ
                    for (int nRow = 0; nRow < arCurDataRow.Count(); nRow++)
                    {
                        // Each data row has the same sixteen fields as the two header rows: block
                        // number, twelve counts, year and month, block rank, and an empty comment
                        // that ends the line as "". The year and month are formatted once before
                        // the loop as four digits plus two zero-padded digits, so a month of 7
                        // ends in 07, and that same value goes on every row.
                        CAggregationByCIMBlock_Item curRow = arCurDataRow[nRow];

                        // 行を出力
                        sw.WriteLine(string.Format("{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}{0}{8}{0}{9}{0}{10}{0}{11}{0}{12}{0}{13}{0}{14}{0}{15}{0}\"{16}\""
                                                      , ","
                                                      , curRow.BlockNumber
                                                      , curRow.BeamLevel1Count
                                                      , curRow.BeamLevel2Count
                                                      , curRow.BeamLevel3Count
                                                      , curRow.BeamLevel4Count
                                                      , curRow.SlabLevel1Count
                                                      , curRow.SlabLevel2Count
                                                      , curRow.SlabLevel3Count
                                                      , curRow.SlabLevel4Count
                                                      , curRow.PileLevel1Count
                                                      , curRow.PileLevel2Count
                                                      , curRow.PileLevel3Count
                                                      , curRow.PileLevel4Count
                                                      , yearMonth
                                                      , curRow.CalculationBlockRank()     // ブロック評価(全部材を対象)
                                                      , ""   // コメント(空文字)
                                                      ));
                    }
                }
                // Set only after the using block has disposed the writer, so true means the data
                // was flushed and the file closed.
                bRet = true;
            }
            catch (Exception ex)
            {
                // Any exception, such as an invalid path or a file held open elsewhere, is shown
                // with its full text, and the method returns false. Lines written before the
                // failure may remain in the file.
                MessageBox.Show(ex.ToString());
            }

            return bRet;
        }
    }
}
