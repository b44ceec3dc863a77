/*
 * Assigns each pile head, beam and board in every block a number built from the block number, a
 * type letter and two-digit column and row positions. SetElementNumToBlocks walks BlockList, and
 * SetElementNumber sizes a grid of slots for each block from its pile extents. getAbleColumns and
 * getAbleRows then find which slots hold the centre of at least one element. setElementNum visits
 * only those occupied slots, so the numbers count occupied columns and rows densely rather than
 * raw slot indices. All three helpers rebuild the same slot boundaries from the block's
 * dimensions, so a change to one band formula must be copied into the other two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;

namespace drawDevelopment
{   
    /// <summary>
    /// 要素番号をセットクラス
    /// </summary>
    public class ElementNumSetter
    {
        /// <summary>
        /// 要素番号の採番方向
        /// </summary>
        public enum elementNumDirection
        { 
            LeftToRight, RightToLeft 
        };
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ElementNumSetter()
        {
            // Starts with no blocks, so SetElementNumToBlocks does nothing until the caller fills
            // BlockList. Numbering runs left to right unless ElementNumDirection is changed first.
            this.BlockList = new List<BlockData>();
            this.ElementNumDirection = elementNumDirection.LeftToRight;
        }
        /// <summary>
        /// 採番対象のブロックリスト
        /// </summary>
        public List<BlockData> BlockList { get; set; }
        /// <summary>
        /// 要素番号の採番方向
        /// </summary>
        public elementNumDirection ElementNumDirection { get; set; }

        /// <summary>
        /// ブロックリスト全体の要素番号をセットする
        /// </summary>
        public void SetElementNumToBlocks()
        {
            try
            {
                // Blocks are numbered one at a time and independently. Each block's numbers start
                // again from column 00 and row 00, and only the block number prefix tells them
                // apart.
                foreach (BlockData data in this.BlockList)
                {
                    this.SetElementNumber(data);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 一つのブロックデータ内の全要素に要素番号をセット
        /// </summary>
        /// <param name="setBlock"></param>
        private void SetElementNumber(BlockData setBlock)
        {
            // The slot count along X is the span measured in half pile intervals, plus seven edge
            // slots: four on the low side and three on the high side. Example: XMin 0, XMax 3000
            // and interval 1000 give 3000 / 500 + 7 = 13 slots. Slots 4 to 9 cover the piles and
            // slots 10 to 12 lie beyond XMax. A zero interval gives a single slot, which avoids
            // dividing by zero.
            int columnMax = (setBlock.PileIntervalXMin == 0) ? 1 : (int)(Math.Round((setBlock.PilePositXMax - setBlock.PilePositXMin) / (setBlock.PileIntervalXMin / 2.0) + 7.0));
            // Rows use the same formula, but their seven edge slots split as three below YMin and
            // four above YMax.
            int rowMax = (setBlock.PileIntervalYMin == 0) ? 1 : (int)(Math.Round((setBlock.PilePositYMax - setBlock.PilePositYMin) / (setBlock.PileIntervalYMin / 2.0) + 7.0));
            // Occupancy is measured over all three element kinds together, so pile heads, beams
            // and boards share one set of column and row numbers within the block.
            List<Element> elementList = new List<Element> ();
            elementList.AddRange(setBlock.PileHeadList);
            elementList.AddRange(setBlock.BeamList);
            elementList.AddRange(setBlock.BoadList);
            List<int> ableColumns = getAbleColumns (setBlock, columnMax, elementList);
            List<int> ableRows = getAbleRows (setBlock, rowMax, elementList);
            // Pile heads and beams both take the code B, and boards take S. Each call writes
            // numbers only onto the list it is given.
            setElementNum(setBlock, columnMax, rowMax, setBlock.PileHeadList, ableColumns, ableRows, "B");
            setElementNum(setBlock, columnMax, rowMax, setBlock.BeamList, ableColumns, ableRows, "B");
            setElementNum(setBlock, columnMax, rowMax,setBlock.BoadList, ableColumns, ableRows, "S");
        }
        /// <summary>
        /// 採番可能な行のリストを取得
        /// </summary>
        /// <param name="setBlock"></param>
        /// <param name="rowMax"></param>
        /// <param name="elementList"></param>
        /// <returns></returns>
        private List<int> getAbleRows(BlockData setBlock, int rowMax, List<Element> elementList)
        {
            // Pile length is BW plus three BH and sets the two lowest row bands. With BW 400 and
            // BH 100 it is 700.
            float PileLength = setBlock.BlockBW + (setBlock.BlockBH * 3);
            List<int> ableRows = new List<int>();
            // Y座標軸での要素中心座標を取得
            foreach (Element el in elementList)
            {
                // For each element the rows are tried in ascending order, and the search stops at
                // the first band that contains the element's centre. Each element therefore marks
                // at most one row.
                for (int currentIndex = 0; currentIndex < rowMax; currentIndex++)
                {
                    // This default covers the inner rows 3 to rowMax - 5. They are bands half a Y
                    // interval tall, starting at YMin with row 3.
                    double currentInterval = setBlock.PileIntervalYMin / 2.0;
                    double rowCoordinateValue = setBlock.PilePositYMin;
                    int currentElemIndex = currentIndex - 3;
                    if (currentIndex == 0)
                    {
                        // Row 0 is the lowest band, BHM + BWM tall. With YMin 0, BW 400, BH 100,
                        // BHM 50 and BWM 150 it spans -650 up to -450.
                        currentInterval = setBlock.BlockBHM + setBlock.BlockBWM;
                        rowCoordinateValue = setBlock.PilePositYMin - (PileLength / 2 + setBlock.BlockBH + setBlock.BlockBHM + setBlock.BlockBWM);
                        currentElemIndex = 0;
                    }
                    else if (currentIndex == 1)
                    {
                        // Row 1 is BH tall and sits directly above row 0. With the same numbers it
                        // spans -450 up to -350.
                        currentInterval = setBlock.BlockBH;
                        rowCoordinateValue = setBlock.PilePositYMin - (PileLength / 2 + setBlock.BlockBH);
                        currentElemIndex = 0;
                    }
                    else if (currentIndex == 2)
                    {
                        // Row 2 ends at YMin and is BW/2 + BH/2 tall, here -250 up to 0. A centre
                        // between -350 and -250 therefore matches no row.
                        currentInterval = setBlock.BlockBW / 2 + setBlock.BlockBH / 2;
                        rowCoordinateValue = setBlock.PilePositYMin - (setBlock.BlockBW / 2 + setBlock.BlockBH / 2);
                        currentElemIndex = 0;
                    }
                    else if (currentIndex == rowMax - 4)
                    {
                        // Row rowMax - 4 starts at YMax and is BW/2 + BH/2 tall. With zero Y span
                        // rowMax is 7, so no inner rows remain: rows 0 to 2 lie below and rows 3
                        // to 6 above.
                        currentInterval = setBlock.BlockBW / 2 + setBlock.BlockBH / 2;
                        rowCoordinateValue = setBlock.PilePositYMax;
                        currentElemIndex = 0;
                    }
                    else if (currentIndex >= rowMax - 3)
                    {
                        // The top three rows are each 1.5 BH tall, stacked from YMax + BW/2 + BH
                        // and indexed 0 to 2 within that stack. With YMax 0 and the numbers above
                        // they start at 300, 450 and 600.
                        currentInterval = setBlock.BlockBH * 1.5;
                        rowCoordinateValue = setBlock.PilePositYMax + setBlock.BlockBW / 2 + setBlock.BlockBH;
                        currentElemIndex = currentIndex - (rowMax - 3);
                    }
                    Point elPosit = new Point();
                    // Min and max start at the opposite int extremes, so the element's first point
                    // sets both.
                    Point maxPoint = new Point(int.MinValue, int.MinValue);
                    Point minPoint = new Point(int.MaxValue, int.MaxValue);

                    // Min and max carry over between polygons, so the centre left after the last
                    // polygon is the centre of the bounding box of all the element's points. An
                    // element with no polygons keeps the centre (0, 0).
                    for (int i = 0; i < el.DrawAreaWorld.Count; i++)
                    {
                        for (int j = 0; j < el.DrawAreaWorld[i].Length; j++)
                        {
                            if (maxPoint.X < el.DrawAreaWorld[i][j].X)
                            {
                                maxPoint.X = el.DrawAreaWorld[i][j].X;
                            }
                            if (maxPoint.Y < el.DrawAreaWorld[i][j].Y)
                            {
                                maxPoint.Y = el.DrawAreaWorld[i][j].Y;
                            }

                            if (minPoint.X > el.DrawAreaWorld[i][j].X)
                            {
                                minPoint.X = el.DrawAreaWorld[i][j].X;
                            }
                            if (minPoint.Y > el.DrawAreaWorld[i][j].Y)
                            {
                                minPoint.Y = el.DrawAreaWorld[i][j].Y;
                            }

                        }
                        // Integer halving truncates: a box from 0 to 5 gives a centre of 2.
                        elPosit = new Point(minPoint.X + (maxPoint.X - minPoint.X) / 2, minPoint.Y + (maxPoint.Y - minPoint.Y) / 2);
                    }
                    // 要素中心Y座標が現在の行のY座標範囲に含まれているとき
                    if (elPosit.Y >= rowCoordinateValue + (currentInterval * currentElemIndex) && elPosit.Y < rowCoordinateValue + (currentInterval * (currentElemIndex + 1)))
                    {
                        // Bands are half-open, with the lower edge included and the upper edge
                        // excluded. A row already recorded by an earlier element is not added
                        // twice, and either way the search for this element ends here.
                        if (ableRows.Contains(currentIndex)) { break; } // すでに同じ値が給されていたら無視


                        ableRows.Add(currentIndex);
                        break;
                    }
                }
            }
            // Sorted ascending so that a position in this list orders rows from lowest slot to
            // highest, which setElementNum uses as the row number.
            ableRows.Sort();
            return ableRows;
        }
        /// <summary>
        /// 採番可能な列のリストを取得
        /// </summary>
        /// <param name="setBlock"></param>
        /// <param name="columnMax"></param>
        /// <param name="elementList"></param>
        /// <returns></returns>
        private List<int> getAbleColumns(BlockData setBlock, int columnMax, List<Element> elementList)
        {
            List<int> ableColumns = new List<int>();
            // X座標軸での要素中心座標を取得
            foreach (Element el in elementList)
            {
                // This is the same first-match search as getAbleRows, run over X centres and
                // column bands.
                for (int currentIndex = 0; currentIndex < columnMax; currentIndex++)
                {
                    // This default covers the inner columns 4 to columnMax - 4. They are
                    // half-X-interval bands starting at XMin with column 4.
                    double xInterval = setBlock.PileIntervalXMin / 2.0;
                    double columnCoordinateValue = setBlock.PilePositXMin;
                    int currentElemIndex = currentIndex - 4;
                    if (currentIndex <= 2)
                    {
                        // Columns 0 to 2 are three 1.5 BH bands ending at XMin - BW/2. With XMin
                        // 0, BW 400 and BH 100 they span -650 to -500, -500 to -350 and -350 to
                        // -200.
                        xInterval = setBlock.BlockBH * 1.5;
                        columnCoordinateValue = setBlock.PilePositXMin - (setBlock.BlockBH * 4.5 + setBlock.BlockBW / 2);
                        currentElemIndex = currentIndex;
                    }
                    else if (currentIndex == 3)
                    {
                        // Column 3 ends at XMin, here -250 to 0, so it overlaps column 2 between
                        // -250 and -200. A centre in that overlap is recorded here as column 2,
                        // because lower columns are tried first.
                        xInterval = setBlock.BlockBW / 2 + setBlock.BlockBH / 2;
                        columnCoordinateValue = setBlock.PilePositXMin - (setBlock.BlockBW / 2 + setBlock.BlockBH / 2);
                        currentElemIndex = 0;
                    }
                    else if (currentIndex == columnMax - 3)
                    {
                        // Column columnMax - 3 starts at XMax and is BW/2 + BH/2 wide, here XMax
                        // to XMax + 250.
                        xInterval = setBlock.BlockBW / 2 + setBlock.BlockBH / 2;
                        columnCoordinateValue = setBlock.PilePositXMax;
                        currentElemIndex = 0;
                    }
                    else if (currentIndex >= columnMax - 2)
                    {
                        // The last two columns start at XMax + BW/2 + BH/2. With the example sizes
                        // they span XMax + 250 to + 450 and + 450 to + 650.
                        xInterval = setBlock.BlockBH * 2;
                        columnCoordinateValue = setBlock.PilePositXMax + setBlock.BlockBW / 2 + setBlock.BlockBH / 2;
                        currentElemIndex = currentIndex - (columnMax - 2);
                    }
                    Point elPosit = new Point();
                    Point maxPoint = new Point(int.MinValue, int.MinValue);
                    Point minPoint = new Point(int.MaxValue, int.MaxValue);

                    for (int i = 0; i < el.DrawAreaWorld.Count; i++)
                    {
                        for (int j = 0; j < el.DrawAreaWorld[i].Length; j++)
                        {
                            if (maxPoint.X < el.DrawAreaWorld[i][j].X)
                            {
                                maxPoint.X = el.DrawAreaWorld[i][j].X;
                            }
                            if (maxPoint.Y < el.DrawAreaWorld[i][j].Y)
                            {
                                maxPoint.Y = el.DrawAreaWorld[i][j].Y;
                            }

                            if (minPoint.X > el.DrawAreaWorld[i][j].X)
                            {
                                minPoint.X = el.DrawAreaWorld[i][j].X;
                            }
                            if (minPoint.Y > el.DrawAreaWorld[i][j].Y)
                            {
                                minPoint.Y = el.DrawAreaWorld[i][j].Y;
                            }

                        }
                        elPosit = new Point(minPoint.X + (maxPoint.X - minPoint.X) / 2, minPoint.Y + (maxPoint.Y - minPoint.Y) / 2);
                    }

                    // 要素中心X座標が現在の列のX座標範囲に含まれているとき
                    if (elPosit.X >= columnCoordinateValue + (xInterval * currentElemIndex) && elPosit.X < columnCoordinateValue + (xInterval * (currentElemIndex + 1)))
                    {
                        // This applies the same half-open test and de-duplication as for rows.
                        if (ableColumns.Contains(currentIndex)) { break; } 

                        ableColumns.Add(currentIndex);
                        break;
                    }
                }
            }
            // Sorted ascending so that list positions run from the leftmost occupied column to the
            // rightmost.
            ableColumns.Sort();
            return ableColumns;
        }
        /// <summary>
        /// 採番可能領域のリストからもっとも左上から順番に要素番号をセットする
        /// </summary>
        /// <param name="setBlock"></param>
        /// <param name="columnMax"></param>
        /// <param name="rowMax"></param>
        /// <param name="elementList"></param>
        /// <param name="ableColumns"></param>
        /// <param name="ableRows"></param>
        /// <param name="elementCode"></param>
        private void setElementNum(BlockData setBlock, int columnMax, int rowMax, List<Element> elementList,
                                                                    List<int> ableColumns, List<int> ableRows, string elementCode)
        {
            // Pile length is computed as in getAbleRows and sets the bands of rows 0 and 1.
            float PileLength = setBlock.BlockBW + (setBlock.BlockBH * 3);
            // 各要素番号をセットする
            for (int i = 0; i < ableColumns.Count(); i++)
            {
                // Each element is tested against every occupied column and row pair, so the cost
                // grows with columns × rows × elements. An element whose centre lies in no such
                // pair keeps whatever ElementNum it already had.
                for (int j = 0; j < ableRows.Count(); j++)
                {
                    foreach (Element el in elementList)
                    {
                        double xInterval = setBlock.PileIntervalXMin / 2.0;
                        double yInterval = setBlock.PileIntervalYMin / 2.0;
                        double columnCoordinateValue = setBlock.PilePositXMin;
                        double rowCoordinateValue = setBlock.PilePositYMin;
                        // i and j are positions in the occupied lists. ableColumns[i] and
                        // ableRows[j] are the raw slot indices used to rebuild each band.
                        int currentElemIndexColumn = ableColumns[i] - 4;
                        int currentElemIndexRow = ableRows[j] - 3;
                        if (ableColumns[i] <= 2)
                        {
                            xInterval = setBlock.BlockBH * 1.5;
                            columnCoordinateValue = setBlock.PilePositXMin - (setBlock.BlockBH * 4.5 + setBlock.BlockBW / 2);
                            currentElemIndexColumn = ableColumns[i];
                        }
                        else if (ableColumns[i] == 3)
                        {
                            xInterval = setBlock.BlockBW / 2 + setBlock.BlockBH / 2;
                            columnCoordinateValue = setBlock.PilePositXMin - (setBlock.BlockBW / 2 + setBlock.BlockBH / 2);
                            currentElemIndexColumn = 0;
                        }
                        else if (ableColumns[i] == columnMax - 3)
                        {
                            xInterval = setBlock.BlockBW / 2 + setBlock.BlockBH / 2;
                            columnCoordinateValue = setBlock.PilePositXMax;
                            currentElemIndexColumn = 0;
                        }
                        else if (ableColumns[i] >= columnMax - 2)
                        {
                            // The last two columns are 2*BH wide, as in getAbleColumns.
                            xInterval = setBlock.BlockBH * 2;
                            columnCoordinateValue = setBlock.PilePositXMax + setBlock.BlockBW / 2 + setBlock.BlockBH / 2;
                            currentElemIndexColumn = ableColumns[i] - (columnMax - 2);
                        }

                        if (ableRows[j] == 0)
                        {
                            yInterval = setBlock.BlockBHM + setBlock.BlockBWM;
                            rowCoordinateValue = setBlock.PilePositYMin - (PileLength / 2 + setBlock.BlockBH + setBlock.BlockBHM + setBlock.BlockBWM);
                            currentElemIndexRow = 0;
                        }
                        else if (ableRows[j] == 1)
                        {
                            yInterval = setBlock.BlockBH;
                            rowCoordinateValue = setBlock.PilePositYMin - (PileLength / 2 + setBlock.BlockBH);
                            currentElemIndexRow = 0;
                        }
                        else if (ableRows[j] == 2)
                        {
                            yInterval = setBlock.BlockBW / 2 + setBlock.BlockBH / 2;
                            rowCoordinateValue = setBlock.PilePositYMin - (setBlock.BlockBW / 2 + setBlock.BlockBH / 2);
                            currentElemIndexRow = 0;
                        }
                        else if (ableRows[j] == rowMax - 4)
                        {
                            yInterval = setBlock.BlockBW / 2 + setBlock.BlockBH / 2;
                            rowCoordinateValue = setBlock.PilePositYMax;
                            currentElemIndexRow = 0;
                        }
                        else if (ableRows[j] >= rowMax - 3)
                        {
                            yInterval = setBlock.BlockBH * 1.5;
                            rowCoordinateValue = setBlock.PilePositYMax + setBlock.BlockBW / 2 + setBlock.BlockBH;
                            currentElemIndexRow = ableRows[j] - (rowMax - 3);
                        }

                        Point elPosit = new Point();
                        Point maxPoint = new Point(int.MinValue, int.MinValue);
                        Point minPoint = new Point(int.MaxValue, int.MaxValue);

                        for (int k = 0; k < el.DrawAreaWorld.Count; k++)
                        {
                            for (int l = 0; l < el.DrawAreaWorld[k].Length; l++)
                            {
                                if (maxPoint.X < el.DrawAreaWorld[k][l].X)
                                {
                                    maxPoint.X = el.DrawAreaWorld[k][l].X;
                                }
                                if (maxPoint.Y < el.DrawAreaWorld[k][l].Y)
                                {
                                    maxPoint.Y = el.DrawAreaWorld[k][l].Y;
                                }

                                if (minPoint.X > el.DrawAreaWorld[k][l].X)
                                {
                                    minPoint.X = el.DrawAreaWorld[k][l].X;
                                }
                                if (minPoint.Y > el.DrawAreaWorld[k][l].Y)
                                {
                                    minPoint.Y = el.DrawAreaWorld[k][l].Y;
                                }

                            }
                            // エリアの中心Point
                            elPosit = new Point(minPoint.X + (maxPoint.X - minPoint.X) / 2, minPoint.Y + (maxPoint.Y - minPoint.Y) / 2);
                        }

                        // 要素中心XY座標が現在の行のXY座標範囲に含まれているとき
                        if (elPosit.X >= columnCoordinateValue + (xInterval * currentElemIndexColumn) && elPosit.X < columnCoordinateValue + (xInterval * (currentElemIndexColumn + 1)) &&
                            elPosit.Y >= rowCoordinateValue + (yInterval * currentElemIndexRow) && elPosit.Y < rowCoordinateValue + (yInterval * (currentElemIndexRow + 1)))
                        {
                            // A later matching pair overwrites an earlier one. A centre lying in
                            // two overlapping column bands therefore ends up numbered by the
                            // higher column.
                            string Cindex;
                            string Rindex;
                            // Right-to-left reverses only the column position: with five occupied
                            // columns, i = 0 becomes 04 and i = 4 becomes 00. Rows always count up
                            // from the lowest occupied row.
                            if (this.ElementNumDirection == elementNumDirection.RightToLeft)
                            {
                                Cindex = string.Format("{0:D2}", ableColumns.Count() - (i + 1));
                                Rindex = string.Format("{0:D2}", j);
                                el.XIndex = ableColumns.Count() - (i + 1);
                            }
                            else {
                                // Positions are formatted with at least two digits, so 3 becomes
                                // 03 and 12 stays 12.
                                Cindex = string.Format("{0:D2}", i);
                                Rindex = string.Format("{0:D2}", j);
                                el.XIndex = i;
                            }
                            
                            // The number is the block number, type code, column and row in that
                            // order. Block number 7, code S, column 2 and row 5 give 7S0205.
                            StringBuilder elementNum = new StringBuilder("");
                            elementNum.Append(setBlock.BlockNumber);
                            elementNum.Append(elementCode);
                            elementNum.Append(Cindex);
                            elementNum.Append(Rindex);
                            el.ElementNum = elementNum.ToString();
                            // XIndex and YIndex record the same positions as the number, with
                            // XIndex already reversed for right-to-left.
                            el.YIndex = j;
                        }
                    }

                }
            }
        }
    }
}
