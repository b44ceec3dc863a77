/*
 * Writes a list of position, result and comment entries into a worksheet as a table of two
 * side-by-side blocks, and colors result cells by grade. writeText splits the entries into two
 * blocks with the same row count. It fills the left block top to bottom, then the right one. When
 * more rows are needed than the template provides, adjustRows inserts and formats the extra rows
 * before anything is written. Each entry takes three cells per row, with column spans taken from
 * the per-block width arrays, and fillResultsBGColor paints the result cell when the result is
 * "a", "b" or "c". All layout settings are public properties and take effect on the next writeText
 * call.
 */
using System.Collections.Generic;

using System.Linq;

using ClosedXML.Excel;

using System;



namespace XlsxExporterLibrary
{
    public class CellEditor
    {
        /// <summary>
        /// Column of the left block's position cell; the right block starts after the left block's
        /// three column spans.
        /// </summary>
        private int _writeStartCol = 5;
        public int WriteStartCol
        {
            get { return _writeStartCol; }
            set { this._writeStartCol = value; }
        }
        /// <summary>
        /// First data row; adjustRows copies this row's contents, formatting and height into any
        /// inserted rows.
        /// </summary>
        private int _writeStartRow = 26;
        public int WriteStartRow
        {
            get { return _writeStartRow; }
            set { _writeStartRow = value; }
        }
        /// <summary>
        /// Rows the template reserves per block: fewer entries still lay out over this many rows,
        /// and more entries cause rows to be inserted.
        /// </summary>
        private int _templateTextRows = 10;
        public int TemplateTextRows
        {
            get { return _templateTextRows; }
            set { _templateTextRows = value; }
        }
        /// <summary>
        /// Widths in columns, index 0 for the left block and index 1 for the right; writeText reads
        /// only these two indices.
        /// </summary>
        private int[] _positionAreaColumns = new int[] { 2, 2 };
        public int[] PositionAreaColumns
        {
            get { return _positionAreaColumns; }
            set { _positionAreaColumns = value; }
        }
        /// <summary>
        /// A value of 0 skips coloring, and the comment is then written to the result's cell.
        /// </summary>
        private int[] _resultAreaColumns = new int[] { 1, 1 };
        public int[] ResultAreaColumns
        {
            get { return _resultAreaColumns; }
            set { _resultAreaColumns = value; }
        }
        /// <summary>
        /// Only used to advance writeCol to the right block; each comment goes into the first
        /// column of this span.
        /// </summary>
        private int[] _commentAreaColumns = new int[] { 5, 9 };
        public int[] CommentAreaColumns
        {
            get { return _commentAreaColumns; }
            set { _commentAreaColumns = value; }
        }
        #region 評価区分結果の背景色

        /// <summary>
        /// Fill for results equal to "a"; ColorB and ColorC match "b" and "c".
        /// </summary>
        private XLColor _colorA = XLColor.Red;
        public XLColor ColorA
        {
            get { return _colorA; }
            set { _colorA = value; }
        }
        private XLColor _colorB = XLColor.Yellow;
        public XLColor ColorB
        {
            get { return _colorB; }
            set { _colorB = value; }
        }
        private XLColor _colorC = XLColor.DeepSkyBlue;
        public XLColor ColorC
        {
            get { return _colorC; }
            set { _colorC = value; }
        } 
        #endregion
        public CellEditor()
        {
            
        }



        /// <summary>
        /// システム評価依頼時にシートにテキストのみを書き込む。
        /// </summary>
        /// <param name="worksheet">テキストを書き込むシート</param>
        /// <param name="writeTexts">書き込むテキスト情報一覧</param>
        public void writeText(IXLWorksheet worksheet, List<ResultText> writeTexts)
        {
            // An empty list leaves the sheet untouched, including its template rows.
            if (writeTexts.Count == 0)
            {
                return;//何も書き込まず正常終了
            }

            // Half the entries rounded up, so the left block holds the odd one: 25 entries give 13
            // rows, 13 entries on the left and 12 on the right.
            int numOfR = (int)Math.Ceiling((double)writeTexts.Count / 2);
            // Below the template's row count the layout keeps the template height: 5 entries give
            // 3, which is raised to 10, so all five go into the left block and the right block
            // stays empty.
            if (numOfR < TemplateTextRows)
            {
                numOfR = TemplateTextRows;
            }
            else if (numOfR > this.TemplateTextRows)
            {
                // The extra rows are inserted before anything is written, so content below the
                // table moves down instead of being overwritten.
                adjustRows(worksheet, numOfR,WriteStartRow,TemplateTextRows);
            }

            bool finished = false;
            int writeCol = WriteStartCol;
            // finished stops the outer loop once the entries run out inside the left block, so the
            // right block is never started.
            for (int colIdx = 0; colIdx < 2 && !finished; colIdx++)
            {
                for (int writeRowIdx = 0; writeRowIdx < numOfR; writeRowIdx++)
                {
                    // The entry index is writeRowIdx + colIdx * numOfR; with 13 rows, row 0 of the
                    // right block takes entry 13.
                    if (writeTexts.Count <= writeRowIdx + colIdx * numOfR)
                    {
                        finished = true;
                        break;
                    }
                    int column = writeCol;

                    var writeText = writeTexts[writeRowIdx + colIdx * numOfR];

                    // column advances by the block's span widths: with the defaults the left block
                    // writes position at column 5, result at 7 and comment at 8.
                    addText(worksheet, writeRowIdx + WriteStartRow, column, writeText.Position);

                    addText(worksheet, writeRowIdx + WriteStartRow, column += PositionAreaColumns[colIdx], writeText.Result);

                    if (ResultAreaColumns[colIdx] > 0)
                    {
                        // Here column points at the result cell, which fillResultsBGColor colors
                        // across ResultAreaColumns columns.
                        fillResultsBGColor(worksheet, colIdx, writeRowIdx, column, writeText);
                    }

                    addText(worksheet, writeRowIdx + WriteStartRow, column += ResultAreaColumns[colIdx], writeText.Comment);
                }
                // Moves to the right block: 5 + 2 + 1 + 5 = 13 with the defaults, giving position
                // 13, result 15 and comment 16.
                writeCol = writeCol + PositionAreaColumns[colIdx] + ResultAreaColumns[colIdx] + CommentAreaColumns[colIdx];
            }
        }

        /// <summary>
        /// Results are compared exactly and case-sensitively; any other value, including the "-"
        /// that ResultText uses for null, leaves the cell unfilled.
        /// </summary>
        const string BGCOLOR_ResultA = "a";
        const string BGCOLOR_ResultB = "b";
        const string BGCOLOR_ResultC = "c";

        /// <summary>
        /// Colors the result range of one written row; writeCol must be the result's column, not
        /// the block's start column.
        /// </summary>
        private void fillResultsBGColor(IXLWorksheet worksheet, int colIdx, int writeRowIdx, int writeCol, ResultText writeText)
        {
            switch (writeText.Result)
            {
                case BGCOLOR_ResultA:
                    
                    // The color spans the ResultAreaColumns columns of the result cell. With the
                    // default of 1 the range is the single result cell.
                    changeCellsColor(worksheet, writeRowIdx + WriteStartRow, writeCol, writeRowIdx + WriteStartRow, writeCol + ResultAreaColumns[colIdx] - 1, ColorA);
                    break;
                case BGCOLOR_ResultB:
                    changeCellsColor(worksheet, writeRowIdx + WriteStartRow, writeCol, writeRowIdx + WriteStartRow, writeCol + ResultAreaColumns[colIdx] - 1, ColorB);
                    
                    break;
                case BGCOLOR_ResultC:
                    changeCellsColor(worksheet, writeRowIdx + WriteStartRow, writeCol, writeRowIdx + WriteStartRow, writeCol + ResultAreaColumns[colIdx] - 1, ColorC);
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// 指定情報に従って、行を調整する。
        /// </summary>
        /// <param name="worksheet">対象シート</param>
        /// <param name="areaRowNum">差し込みエリアを何行で作成するか</param>
        static private void adjustRows(IXLWorksheet worksheet, int areaRowNum, int startRow, int defaultRows)
        {
            // Inserts only the rows beyond the template's count below startRow: 13 rows against 10
            // inserts 3 rows, which become rows 27 to 29 when startRow is 26.
            worksheet.Row(startRow).InsertRowsBelow(areaRowNum - defaultRows);

            var adjustedRows = worksheet.Rows(startRow + 1, startRow + areaRowNum - defaultRows);

            foreach (var targetRow in adjustedRows)
            {
                // Each new row gets the start row's contents and formatting; writeText then
                // overwrites the cells it fills.
                worksheet.Row(startRow).CopyTo(targetRow);
            }

            adjustedRows.Height = worksheet.Row(startRow).Height;
        }

        /// <summary>
        /// テキストをExcelシートに書き込む。
        /// </summary>
        /// <param name="worksheet">テキストを書き込むシート</param>
        /// <param name="setRow">書き込む行</param>
        /// <param name="setColumn">書き込む列</param>
        /// <param name="writeText">書き込みたいテキスト</param>
        private void addText(IXLWorksheet worksheet, int setRow, int setColumn, string writeText)
        {
            worksheet.Cell(setRow, setColumn).SetValue(writeText);
        }

        private void changeCellsColor(IXLWorksheet worksheet,int setRowFrom, int setColumnFrom, int setRowTo, int setColumnTo, XLColor fillColor)
        {
             // Start and end are inclusive, so equal rows give a one-row range.
             worksheet.Range(setRowFrom, setColumnFrom, setRowTo, setColumnTo).Style.Fill.BackgroundColor = fillColor;
        }
    }
}
