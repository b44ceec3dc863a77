/*
 * Turns each registered block's list of pile plan positions into drawable parts: pile heads, beams
 * between neighbouring piles, perimeter edge pieces and slab boards. setElement drives the work
 * block by block. For each block, the pile positions first yield the smallest nonzero X and Y
 * spacing and the X/Y extents. These define a cell grid on which the piles are bucketed, and grid
 * columns and rows with no pile are then squeezed out. Every create method then walks that
 * compacted grid, adds items to the block's BeamList or BoadList, and skips any pair or corner
 * whose cell holds no pile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace drawDevelopment
{
    public class ElementSetter
    {
        /// <summary>
        /// Grid corners are named with X growing to the right and Y growing upward: cell [0,0] is
        /// DownLeft, [last X, 0] is DownRight, [0, last Y] is UpLeft and [last X, last Y] is
        /// UpRight.
        /// </summary>
        public enum cornerPosit { UpLeft, UpRight, DownLeft, DownRight};
        /// <summary>
        /// Side of the block a perimeter element faces. In this file Left goes with grid column 0,
        /// Right with the last column, Downward with row 0 and Upward with the last row. Each side
        /// reads its own slot of EdgeBoadShortSideLength: Upward 0, Downward 1, Left 2, Right 3.
        /// </summary>
        public enum elementDirection { Upward, Downward, Left, Right};
        /// <summary>
        /// PileShape is compared with this value in createPileHeads. An equal string makes round
        /// pile heads, and any other value, including PILE_SHAPE_RECT or null, makes the non-round
        /// form.
        /// </summary>
        public static string PILE_SHAPE_OVAL = "円形";
        public static string PILE_SHAPE_RECT = "矩形";

        /// <summary>
        /// Blocks processed by setElement. Each BlockData is filled in place: its pile-head, beam
        /// and board lists are appended to and its grid counts and spacing fields are overwritten.
        /// </summary>
        public List<BlockData> BlockList { get; set; }
        /// <summary>
        /// Read in setBlockParameters for every block, so it has to be assigned before setElement
        /// is called; otherwise a NullReferenceException is thrown there.
        /// </summary>
        public EdgeSlabSettings edgeSlabSettings { get; set; }
        /// <summary>
        /// Copied onto every block and used for every pile head, so all blocks in one run share one
        /// pile shape.
        /// </summary>
        public string PileShape { get; set; }
        public ElementSetter()
        {
            // Only the block list is created here; PileShape and edgeSlabSettings stay null until
            // assigned.
            this.BlockList = new List<BlockData>();
        }
        /// <summary>
        /// 登録されているブロックの描画に必要な形状データを計算・保存
        /// </summary>
        public void setElement()
        {
            try
            {
                // Blocks are handled in list order, and the first failing block stops the loop.
                // Earlier blocks keep their generated elements, while later ones are left
                // untouched.
                foreach (BlockData bData in this.BlockList)
                {
                    // Generation runs before the checks below, so a block with a non-positive beam
                    // width or height still gets its elements built before the exception is
                    // raised. The row/column check also depends on the counts that this call
                    // writes.
                    createElementsObjects(bData);
                    if (bData.BlockBW <= 0)
                        throw new Exception("ブロック" + bData.BlockNumber + "の梁幅には、0より大きな値を設定してください。");

                    if (bData.BlockBH <= 0)
                        throw new Exception("ブロック" + bData.BlockNumber + "の梁高には、0より大きな値を設定してください。");

                    // The counts come from the compacted pile grid, not from the raw positions.
                    // For example, a single pile, or piles that all share one X, give a zero-size
                    // grid, which fails here.
                    if (bData.PileColmnNumber < 2
                        || bData.PileRowNumber < 2)
                        throw new Exception("ブロック" + bData.BlockNumber + "の杭配置が、2行2列以上になっていません。");
                }
            }
            catch (Exception ex)
            { 
                throw ex;
            }
        }
        /// <summary>
        /// ブロックの描画に必要な形状データを計算・保存
        /// </summary>
        /// <param name="currentBlock"></param>
        private void createElementsObjects(BlockData currentBlock)
        {
            currentBlock.PileShape = this.PileShape;
            // The steps must stay in this order. getPileGrid reads the spacings and extents set by
            // setBlockParameters and the heads added by createPileHeads, and every create call
            // below relies on the grid indices that getPileGrid writes onto the heads.
            setBlockParameters(currentBlock);
            createPileHeads(currentBlock);

            // The grid is indexed [X column, Y row], with columns and rows that hold no pile
            // already removed.
            PileHead[,] pileGrid = getPileGrid(currentBlock);
            // Overwrites the block's column and row counts with the compacted grid's dimensions:
            // the first dimension is X, the second is Y.
            currentBlock.PileColmnNumber = pileGrid.GetLength(0);
            currentBlock.PileRowNumber = pileGrid.GetLength(1);

            // An empty grid has no corner cells, so the corner methods below would index out of
            // range. Returning here leaves the zero counts for setElement's check to reject.
            if (currentBlock.PileColmnNumber == 0
                || currentBlock.PileRowNumber == 0)
                return;

            // Beams and the pile-head, floor-board and corner edges go to BeamList; the
            // intermediate boards, intermediate edges and corner boards go to BoadList.
            createHorizontalBeams(pileGrid, currentBlock);
            createVerticalBeams(pileGrid, currentBlock);
            createPileHeadEdges(pileGrid, currentBlock);
            createFloorBoadEdges(pileGrid, currentBlock);
            createVerticalCornerEdges(pileGrid, currentBlock);
            createHorizontalCornerEdges(pileGrid, currentBlock);
            createIntermediateBoads(pileGrid, currentBlock);
            createIntermediateEdges(pileGrid, currentBlock);
            createCornerBords(pileGrid, currentBlock);
        }
        /// <summary>
        /// 仮）矩形ブロックの四隅についての、床版コーナー版取得
        /// </summary>
        /// <param name="pileGrid"></param>
        /// <param name="currentBlock"></param>
        private void createCornerBords(PileHead[,] pileGrid , BlockData currentBlock)
        {
            // Adds one corner board for each grid corner that holds a pile. The whole
            // EdgeBoadShortSideLength array is passed because a corner touches two sides. In a
            // one-column grid the left and right corners are the same cells, so each such pile
            // gets two boards.
            if (pileGrid[0, 0] != null)
            {
                currentBlock.BoadList.Add
                    (new CornerBord
                    (
                    pileGrid[0, 0].PileHeadPosition
                    , cornerPosit.DownLeft
                    , ""
                    , currentBlock.BlockBW
                    , currentBlock.BlockBH
                    , currentBlock.EdgeBoadShortSideLength
                    , pileGrid[0, 0].PileGridIndexX
                    , pileGrid[0, 0].PileGridIndexY
                    ));
            }

            if (pileGrid[0, pileGrid.GetLength(1) - 1] != null)
            {
                currentBlock.BoadList.Add
                    (new CornerBord
                    (
                    pileGrid[0, pileGrid.GetLength(1) - 1].PileHeadPosition
                    , cornerPosit.UpLeft
                    , ""
                    , currentBlock.BlockBW
                    , currentBlock.BlockBH
                    , currentBlock.EdgeBoadShortSideLength
                    , pileGrid[0, pileGrid.GetLength(1) - 1].PileGridIndexX
                    , pileGrid[0, pileGrid.GetLength(1) - 1].PileGridIndexY
                    ));
            }

            if (pileGrid[pileGrid.GetLength(0) - 1, 0] != null)
            {
                currentBlock.BoadList.Add
                    (new CornerBord
                    (
                    pileGrid[pileGrid.GetLength(0) - 1, 0].PileHeadPosition
                    , cornerPosit.DownRight
                    , ""
                    , currentBlock.BlockBW
                    , currentBlock.BlockBH
                    , currentBlock.EdgeBoadShortSideLength
                    , pileGrid[pileGrid.GetLength(0) - 1, 0].PileGridIndexX
                    , pileGrid[pileGrid.GetLength(0) - 1, 0].PileGridIndexY
                    ));
            }

            if (pileGrid[pileGrid.GetLength(0) - 1, pileGrid.GetLength(1) - 1] != null)
            {
                currentBlock.BoadList.Add
                    (new CornerBord
                    (
                    pileGrid[pileGrid.GetLength(0) - 1, pileGrid.GetLength(1) - 1].PileHeadPosition
                    , cornerPosit.UpRight
                    , ""
                    , currentBlock.BlockBW
                    , currentBlock.BlockBH
                    , currentBlock.EdgeBoadShortSideLength
                    , pileGrid[pileGrid.GetLength(0) - 1, pileGrid.GetLength(1) - 1].PileGridIndexX
                    , pileGrid[pileGrid.GetLength(0) - 1, pileGrid.GetLength(1) - 1].PileGridIndexY
                    ));
            }
        }
        /// <summary>
        /// 矩形ブロックの四方の端面以外の側面版取得
        /// </summary>
        /// <param name="pileGrid"></param>
        /// <param name="currentBlock"></param>
        private void createIntermediateEdges(PileHead[,] pileGrid, BlockData currentBlock)
        {
            // Walks the left side (column 0) and the right side (last column) along Y, adding an
            // edge for each pair of vertically adjacent piles, with the upper pile given first. A
            // null cell on a side drops the two edges that would touch it.
            for (int i = 0; i < pileGrid.GetLength(1) - 1; i++)
            {
                if (pileGrid[0, i + 1] != null
                    && pileGrid[0, i] != null)
                {
                    currentBlock.BoadList.Add
                        (new IntermediateEdge
                        (
                        pileGrid[0, i + 1].PileHeadPosition
                        , pileGrid[0, i].PileHeadPosition
                        , elementDirection.Left
                        , ""
                        , currentBlock.BlockBW
                        , currentBlock.BlockBH
                        , currentBlock.EdgeBoadShortSideLength[2]
                        , pileGrid[0, i + 1].PileGridIndexX
                        , pileGrid[0, i + 1].PileGridIndexY
                        , pileGrid[0, i].PileGridIndexX
                        , pileGrid[0, i].PileGridIndexY
                        ));
                }

                if (pileGrid[pileGrid.GetLength(0) - 1, i + 1] != null
                    && pileGrid[pileGrid.GetLength(0) - 1, i] != null)
                {
                    currentBlock.BoadList.Add
                        (new IntermediateEdge
                        (
                        pileGrid[pileGrid.GetLength(0) - 1, i + 1].PileHeadPosition
                        , pileGrid[pileGrid.GetLength(0) - 1, i].PileHeadPosition
                        , elementDirection.Right
                        , ""
                        , currentBlock.BlockBW
                        , currentBlock.BlockBH
                        , currentBlock.EdgeBoadShortSideLength[3]
                        , pileGrid[pileGrid.GetLength(0) - 1, i + 1].PileGridIndexX
                        , pileGrid[pileGrid.GetLength(0) - 1, i + 1].PileGridIndexY
                        , pileGrid[pileGrid.GetLength(0) - 1, i].PileGridIndexX
                        , pileGrid[pileGrid.GetLength(0) - 1, i].PileGridIndexY
                        ));
                }
            }

            // Same walk for the bottom side (row 0, Downward) and the top side (last row, Upward),
            // pairing piles along X with the lower-X pile given first.
            for (int j = 0; j < pileGrid.GetLength(0) - 1; j++)
            {
                if (pileGrid[j, 0] != null
                    && pileGrid[j + 1, 0] != null)
                {
                    currentBlock.BoadList.Add
                        (new IntermediateEdge
                        (
                        pileGrid[j, 0].PileHeadPosition
                        , pileGrid[j + 1, 0].PileHeadPosition
                        , elementDirection.Downward
                        , ""
                        , currentBlock.BlockBW
                        , currentBlock.BlockBH
                        , currentBlock.EdgeBoadShortSideLength[1]
                        , pileGrid[j, 0].PileGridIndexX
                        , pileGrid[j, 0].PileGridIndexY
                        , pileGrid[j + 1, 0].PileGridIndexX
                        , pileGrid[j + 1, 0].PileGridIndexY
                        ));
                }

                if (pileGrid[j, pileGrid.GetLength(1) - 1] != null
                    && pileGrid[j + 1, pileGrid.GetLength(1) - 1] != null)
                {
                    currentBlock.BoadList.Add
                        (new IntermediateEdge
                        (
                        pileGrid[j, pileGrid.GetLength(1) - 1].PileHeadPosition
                        , pileGrid[j + 1, pileGrid.GetLength(1) - 1].PileHeadPosition
                        , elementDirection.Upward
                        , ""
                        , currentBlock.BlockBW
                        , currentBlock.BlockBH
                        , currentBlock.EdgeBoadShortSideLength[0]
                        , pileGrid[j, pileGrid.GetLength(1) - 1].PileGridIndexX
                        , pileGrid[j, pileGrid.GetLength(1) - 1].PileGridIndexY
                        , pileGrid[j + 1, pileGrid.GetLength(1) - 1].PileGridIndexX
                        , pileGrid[j + 1, pileGrid.GetLength(1) - 1].PileGridIndexY
                        ));
                }
            }
        }
        /// <summary>
        /// 矩形ブロックの内部側面板間の中間接合版取得
        /// </summary>
        /// <param name="pileGrid"></param>
        /// <param name="currentBlock"></param>
        private void createIntermediateBoads(PileHead[,] pileGrid, BlockData currentBlock)
        {
            // Visits every grid cell spanned by neighbouring piles. A board is added when the
            // piles at [j,i+1], [j,i] and [j+1,i+1] exist; [j+1,i] is not checked. The board takes
            // its grid index from [j,i+1]. A full 3×3 grid gives 2×2 = 4 boards.
            for (int j = 0; j < pileGrid.GetLength(0) - 1; j++)
            {
                for (int i = 0; i < pileGrid.GetLength(1) - 1; i++)
                {
                    if (pileGrid[j, i + 1] != null
                        && pileGrid[j, i] != null
                        && pileGrid[j + 1, i + 1] != null)
                    {                        
                        currentBlock.BoadList.Add
                            (new IntermediateBoad
                            (
                            pileGrid[j, i + 1].PileHeadPosition,
                            pileGrid[j, i].PileHeadPosition,
                            pileGrid[j + 1, i + 1].PileHeadPosition,
                            "",
                            currentBlock.BlockBW,
                            currentBlock.BlockBH,
                            pileGrid[j, i + 1].PileGridIndexX,
                            pileGrid[j, i + 1].PileGridIndexY
                            ));
                    }
                }
            }
        }
        /// <summary>
        /// 矩形ブロックの四隅の隅面取得
        /// </summary>
        /// <param name="pileGrid"></param>
        /// <param name="currentBlock"></param>
        private void createHorizontalCornerEdges(PileHead[,] pileGrid, BlockData currentBlock)
        {
            // Adds one horizontal corner edge for each occupied grid corner. It uses the same
            // corner mapping as createCornerBords, but also passes BlockBWM and BlockBHM, and the
            // edge goes to BeamList.
            if (pileGrid[0, 0] != null)
            {
                currentBlock.BeamList.Add
                    (new HorizontalCornerEdge
                    (
                    pileGrid[0, 0].PileHeadPosition
                    , cornerPosit.DownLeft
                    , ""
                    , currentBlock.BlockBW
                    , currentBlock.BlockBH
                    , currentBlock.BlockBWM
                    , currentBlock.BlockBHM
                    , currentBlock.EdgeBoadShortSideLength
                    , pileGrid[0, 0].PileGridIndexX
                    , pileGrid[0, 0].PileGridIndexY
                    ));
            }

            if (pileGrid[0, pileGrid.GetLength(1) - 1] != null)
            {
                currentBlock.BeamList.Add
                    (new HorizontalCornerEdge
                    (
                    pileGrid[0, pileGrid.GetLength(1) - 1].PileHeadPosition
                    , cornerPosit.UpLeft
                    , ""
                    , currentBlock.BlockBW
                    , currentBlock.BlockBH
                    , currentBlock.BlockBWM
                    , currentBlock.BlockBHM
                    , currentBlock.EdgeBoadShortSideLength
                    , pileGrid[0, pileGrid.GetLength(1) - 1].PileGridIndexX
                    , pileGrid[0, pileGrid.GetLength(1) - 1].PileGridIndexY
                    ));
            }

            if (pileGrid[pileGrid.GetLength(0) - 1, 0] != null)
            {
                currentBlock.BeamList.Add
                    (new HorizontalCornerEdge
                    (
                    pileGrid[pileGrid.GetLength(0) - 1, 0].PileHeadPosition
                    , cornerPosit.DownRight
                    , ""
                    , currentBlock.BlockBW
                    , currentBlock.BlockBH
                    , currentBlock.BlockBWM
                    , currentBlock.BlockBHM
                    , currentBlock.EdgeBoadShortSideLength
                    , pileGrid[pileGrid.GetLength(0) - 1, 0].PileGridIndexX
                    , pileGrid[pileGrid.GetLength(0) - 1, 0].PileGridIndexY
                    ));
            }

            if (pileGrid[pileGrid.GetLength(0) - 1, pileGrid.GetLength(1) - 1] != null)
            {
                currentBlock.BeamList.Add
                    (new HorizontalCornerEdge
                    (
                    pileGrid[pileGrid.GetLength(0) - 1, pileGrid.GetLength(1) - 1].PileHeadPosition
                    , cornerPosit.UpRight
                    , ""
                    , currentBlock.BlockBW
                    , currentBlock.BlockBH
                    , currentBlock.BlockBWM
                    , currentBlock.BlockBHM
                    , currentBlock.EdgeBoadShortSideLength
                    , pileGrid[pileGrid.GetLength(0) - 1, pileGrid.GetLength(1) - 1].PileGridIndexX
                    , pileGrid[pileGrid.GetLength(0) - 1, pileGrid.GetLength(1) - 1].PileGridIndexY
                    ));
            }
        }
        /// <summary>
        /// 矩形ブロックの四隅の面取得
        /// </summary>
        /// <param name="pileGrid"></param>
        /// <param name="currentBlock"></param>
        private void createVerticalCornerEdges(PileHead[,] pileGrid, BlockData currentBlock)
        {
            // Vertical counterpart of the corner edges: one per occupied corner, without
            // BlockBWM/BlockBHM, added to BeamList.
            if (pileGrid[0, 0] != null)
            {
                currentBlock.BeamList.Add
                    (new VerticalCornerEdge
                    (
                    pileGrid[0, 0].PileHeadPosition
                    , cornerPosit.DownLeft
                    , ""
                    , currentBlock.BlockBW
                    , currentBlock.BlockBH
                    , currentBlock.EdgeBoadShortSideLength
                    , pileGrid[0, 0].PileGridIndexX
                    , pileGrid[0, 0].PileGridIndexY
                    ));
            }

            if (pileGrid[0, pileGrid.GetLength(1) - 1] != null)
            {
                currentBlock.BeamList.Add
                    (new VerticalCornerEdge
                    (
                    pileGrid[0, pileGrid.GetLength(1) - 1].PileHeadPosition
                    , cornerPosit.UpLeft
                    , ""
                    , currentBlock.BlockBW
                    , currentBlock.BlockBH
                    , currentBlock.EdgeBoadShortSideLength
                    , pileGrid[0, pileGrid.GetLength(1) - 1].PileGridIndexX
                    , pileGrid[0, pileGrid.GetLength(1) - 1].PileGridIndexY
                    ));
            }

            if (pileGrid[pileGrid.GetLength(0) - 1, 0] != null)
            {
                currentBlock.BeamList.Add
                    (new VerticalCornerEdge
                    (
                    pileGrid[pileGrid.GetLength(0) - 1, 0].PileHeadPosition
                    , cornerPosit.DownRight
                    , ""
                    , currentBlock.BlockBW
                    , currentBlock.BlockBH
                    , currentBlock.EdgeBoadShortSideLength
                    , pileGrid[pileGrid.GetLength(0) - 1, 0].PileGridIndexX
                    , pileGrid[pileGrid.GetLength(0) - 1, 0].PileGridIndexY
                    ));
            }

            if (pileGrid[pileGrid.GetLength(0) - 1, pileGrid.GetLength(1) - 1] != null)
            {
                currentBlock.BeamList.Add
                    (new VerticalCornerEdge
                    (
                    pileGrid[pileGrid.GetLength(0) - 1, pileGrid.GetLength(1) - 1].PileHeadPosition
                    , cornerPosit.UpRight
                    , ""
                    , currentBlock.BlockBW
                    , currentBlock.BlockBH
                    , currentBlock.EdgeBoadShortSideLength
                    , pileGrid[pileGrid.GetLength(0) - 1, pileGrid.GetLength(1) - 1].PileGridIndexX
                    , pileGrid[pileGrid.GetLength(0) - 1, pileGrid.GetLength(1) - 1].PileGridIndexY
                    ));
            }
        }
        /// <summary>
        /// 矩形ブロックの四方の床版側面取得
        /// </summary>
        /// <param name="pileGrid"></param>
        /// <param name="currentBlock"></param>
        private void createFloorBoadEdges(PileHead[,] pileGrid, BlockData currentBlock)
        {
            // Same side walk and pairing as createIntermediateEdges, but these pieces go to
            // BeamList and also receive BlockBWM and BlockBHM.
            for (int i = 0; i < pileGrid.GetLength(1) - 1; i++)
            {
                if (pileGrid[0, i + 1] != null
                    && pileGrid[0, i] != null)
                {
                    currentBlock.BeamList.Add
                        (new FloorBoadEdge
                        (
                        pileGrid[0, i + 1].PileHeadPosition
                        , pileGrid[0, i].PileHeadPosition
                        , elementDirection.Left
                        , ""
                        , currentBlock.BlockBW
                        , currentBlock.BlockBH
                        , currentBlock.BlockBWM
                        , currentBlock.BlockBHM
                        , currentBlock.EdgeBoadShortSideLength[2]
                        , pileGrid[0, i + 1].PileGridIndexX
                        , pileGrid[0, i + 1].PileGridIndexY
                        , pileGrid[0, i].PileGridIndexX
                        , pileGrid[0, i].PileGridIndexY
                        ));
                }

                if (pileGrid[pileGrid.GetLength(0) - 1, i + 1] != null
                    && pileGrid[pileGrid.GetLength(0) - 1, i] != null)
                {
                    currentBlock.BeamList.Add
                        (new FloorBoadEdge
                        (
                        pileGrid[pileGrid.GetLength(0) - 1, i + 1].PileHeadPosition
                        , pileGrid[pileGrid.GetLength(0) - 1, i].PileHeadPosition
                        , elementDirection.Right
                        , ""
                        , currentBlock.BlockBW
                        , currentBlock.BlockBH
                        , currentBlock.BlockBWM
                        , currentBlock.BlockBHM
                        , currentBlock.EdgeBoadShortSideLength[3]
                        , pileGrid[pileGrid.GetLength(0) - 1, i + 1].PileGridIndexX
                        , pileGrid[pileGrid.GetLength(0) - 1, i + 1].PileGridIndexY
                        , pileGrid[pileGrid.GetLength(0) - 1, i].PileGridIndexX
                        , pileGrid[pileGrid.GetLength(0) - 1, i].PileGridIndexY
                        ));
                }
            }

            // Bottom and top sides, pairing piles along X with the lower-X pile first.
            for (int i = 0; i < pileGrid.GetLength(0) - 1; i++)
            {
                if (pileGrid[i, 0] != null
                    && pileGrid[i + 1, 0] != null)
                {
                    currentBlock.BeamList.Add
                        (new FloorBoadEdge
                        (
                        pileGrid[i, 0].PileHeadPosition
                        , pileGrid[i + 1, 0].PileHeadPosition
                        , elementDirection.Downward
                        , ""
                        , currentBlock.BlockBW
                        , currentBlock.BlockBH
                        , currentBlock.BlockBWM
                        , currentBlock.BlockBHM
                        , currentBlock.EdgeBoadShortSideLength[1]
                        , pileGrid[i, 0].PileGridIndexX
                        , pileGrid[i, 0].PileGridIndexY
                        , pileGrid[i + 1, 0].PileGridIndexX
                        , pileGrid[i + 1, 0].PileGridIndexY
                        ));
                }

                if (pileGrid[i, pileGrid.GetLength(1) - 1] != null
                    && pileGrid[i + 1, pileGrid.GetLength(1) - 1] != null)
                {
                    currentBlock.BeamList.Add
                        (new FloorBoadEdge
                        (
                        pileGrid[i, pileGrid.GetLength(1) - 1].PileHeadPosition
                        , pileGrid[i + 1, pileGrid.GetLength(1) - 1].PileHeadPosition
                        , elementDirection.Upward
                        , ""
                        , currentBlock.BlockBW
                        , currentBlock.BlockBH
                        , currentBlock.BlockBWM
                        , currentBlock.BlockBHM
                        , currentBlock.EdgeBoadShortSideLength[0]
                        , pileGrid[i, pileGrid.GetLength(1) - 1].PileGridIndexX
                        , pileGrid[i, pileGrid.GetLength(1) - 1].PileGridIndexY
                        , pileGrid[i + 1, pileGrid.GetLength(1) - 1].PileGridIndexX
                        , pileGrid[i + 1, pileGrid.GetLength(1) - 1].PileGridIndexY
                        ));
                }
            }
        }
        /// <summary>
        /// 矩形ブロックの四方の杭頭周辺の版を取得
        /// </summary>
        /// <param name="pileGrid"></param>
        /// <param name="currentBlock"></param>
        private void createPileHeadEdges(PileHead[,] pileGrid, BlockData currentBlock)
        {
            // Adds one edge for each pile on the left and right columns, walking every row
            // including the corners. A corner pile therefore gets one edge for each of the two
            // sides it lies on. A full grid of 3 columns and 4 rows gives 2×4 + 2×3 = 14 pile-head
            // edges.
            for (int i = 0; i < pileGrid.GetLength(1); i++)
            {
                if (pileGrid[0, i] != null)
                {
                    currentBlock.BeamList.Add
                        (new PileHeadEdge
                        (
                        pileGrid[0, i].PileHeadPosition
                        , elementDirection.Left
                        , ""
                        , currentBlock.BlockBW
                        , currentBlock.BlockBH
                        , currentBlock.EdgeBoadShortSideLength[2]
                        , pileGrid[0, i].PileGridIndexX
                        , pileGrid[0, i].PileGridIndexY
                        ));
                }
                
                if (pileGrid[pileGrid.GetLength(0) - 1, i] != null)
                {
                    currentBlock.BeamList.Add
                        (new PileHeadEdge
                        (
                        pileGrid[pileGrid.GetLength(0) - 1, i].PileHeadPosition
                        , elementDirection.Right
                        , ""
                        , currentBlock.BlockBW
                        , currentBlock.BlockBH
                        , currentBlock.EdgeBoadShortSideLength[3]
                        , pileGrid[pileGrid.GetLength(0) - 1, i].PileGridIndexX
                        , pileGrid[pileGrid.GetLength(0) - 1, i].PileGridIndexY
                        ));
                }
            }

            // Bottom and top rows, walking every column.
            for (int j = 0; j < pileGrid.GetLength(0); j++)
            {
                if (pileGrid[j, 0] != null)
                {
                    currentBlock.BeamList.Add
                        (new PileHeadEdge
                        (
                        pileGrid[j, 0].PileHeadPosition
                        , elementDirection.Downward
                        , ""
                        , currentBlock.BlockBW
                        , currentBlock.BlockBH
                        , currentBlock.EdgeBoadShortSideLength[1]
                        , pileGrid[j, 0].PileGridIndexX
                        , pileGrid[j, 0].PileGridIndexY
                        ));
                }

                if (pileGrid[j, pileGrid.GetLength(1) - 1] != null)
                {
                    currentBlock.BeamList.Add
                        (new PileHeadEdge
                        (
                        pileGrid[j, pileGrid.GetLength(1) - 1].PileHeadPosition
                        , elementDirection.Upward
                        , ""
                        , currentBlock.BlockBW
                        , currentBlock.BlockBH
                        , currentBlock.EdgeBoadShortSideLength[0]
                        , pileGrid[j, pileGrid.GetLength(1) - 1].PileGridIndexX
                        , pileGrid[j, pileGrid.GetLength(1) - 1].PileGridIndexY
                        ));
                }
            }
        }
        /// <summary>
        /// 矩形ブロックの縦梁を取得
        /// </summary>
        /// <param name="pileGrid"></param>
        /// <param name="currentBlock"></param>
        private void createVerticalBeams(PileHead[,] pileGrid, BlockData currentBlock)
        {
            // Links each pile to the next one up in the same column (Y index i and i+1). The beam
            // takes the upper pile's position first and the upper pile's grid index. A full grid
            // of n columns and m rows gives n×(m−1) beams.
            for (int j = 0; j < pileGrid.GetLength(0); j++)
            {
                for (int i = 0; i < pileGrid.GetLength(1) - 1; i++)
                {
                    if (pileGrid[j, i + 1] != null
                        && pileGrid[j, i] != null)
                    {
                        currentBlock.BeamList.Add
                            (new VerticalBeam
                            (
                            pileGrid[j, i + 1].PileHeadPosition,
                            pileGrid[j, i].PileHeadPosition,
                            "",
                            currentBlock.BlockBW,
                            currentBlock.BlockBH,
                            pileGrid[j, i + 1].PileGridIndexX,
                            pileGrid[j, i + 1].PileGridIndexY
                            ));
                    }
                }
            }
        }
        /// <summary>
        /// 矩形ブロックの横梁を取得
        /// </summary>
        /// <param name="pileGrid"></param>
        /// <param name="currentBlock"></param>
        private void createHorizontalBeams(PileHead[,] pileGrid, BlockData currentBlock)
        {
            // Links each pile to its right-hand neighbour in the same row, taking the left pile's
            // grid index. A full grid of n columns and m rows gives (n−1)×m beams.
            for (int i = 0; i < pileGrid.GetLength(0) - 1; i++)
            {
                for (int j = 0; j < pileGrid.GetLength(1); j++)
                {
                    if (pileGrid[i, j] != null
                        && pileGrid[i + 1, j] != null)
                    {
                        currentBlock.BeamList.Add
                            (new HorizontalBeam
                            (
                            pileGrid[i, j].PileHeadPosition,
                            pileGrid[i + 1, j].PileHeadPosition,
                            "",
                            currentBlock.BlockBW,
                            currentBlock.BlockBH,
                            pileGrid[i, j].PileGridIndexX,
                            pileGrid[i, j].PileGridIndexY
                            ));
                    }
                }
            }
        }
        /// <summary>
        /// 登録されている杭位置を格子上の配置に並び変え
        /// </summary>
        /// <param name="currentBlock"></param>
        /// <returns></returns>
        private PileHead[,] getPileGrid(BlockData currentBlock)
        {
            // The grid origin is half the smallest spacing before the lowest pile, so a pile on
            // the spacing sits in the middle of its cell. Example: X at 0, 5000 and 10000 with
            // spacing 5000 gives origin −2500 and cells [−2500,2500), [2500,7500) and
            // [7500,12500).
            double PileGridIndexX0 = currentBlock.PilePositXMin - currentBlock.PileIntervalXMin / 2d;
            double PileGridIndexY0 = currentBlock.PilePositYMin - currentBlock.PileIntervalYMin / 2d;
            // The cell count is the span divided by the spacing, plus one, rounded to the nearest
            // integer. A zero spacing (a single pile, or all piles on one X) gives 1 column.
            int PILE_COLMN_NUMBER = currentBlock.PileIntervalXMin != 0d ?
                (int)Math.Round((currentBlock.PilePositXMax - currentBlock.PilePositXMin) / currentBlock.PileIntervalXMin + 1d)
                : 1;
            int PILE_ROW_NUMBER = currentBlock.PileIntervalYMin != 0d ?
                (int)Math.Round((currentBlock.PilePositYMax - currentBlock.PilePositYMin) / currentBlock.PileIntervalYMin + 1d)
                : 1;
            PileHead[,] pileGrid = new PileHead[PILE_COLMN_NUMBER, PILE_ROW_NUMBER];
            List<bool> isDrawPileInColmn = new List<bool>(new bool[PILE_COLMN_NUMBER]);
            List<bool> isDrawPileInRow = new List<bool>(new bool[PILE_ROW_NUMBER]);
            // Every cell scans every pile head, and a head is placed where its X and Y fall in the
            // half-open cell range. With zero spacing that range is [X0, X0), which is empty, so
            // no head is placed and the compacted grid below has size 0.
            for (int i = 0; i < PILE_COLMN_NUMBER; i++)
            {
                for (int j = 0; j < PILE_ROW_NUMBER; j++)
                {
                    foreach (PileHead pileHead in currentBlock.PileHeadList)
                    {
                        if (pileHead.PileHeadPosition.X >= PileGridIndexX0 + currentBlock.PileIntervalXMin * i
                            && pileHead.PileHeadPosition.X < PileGridIndexX0 + currentBlock.PileIntervalXMin * (i + 1)
                            && pileHead.PileHeadPosition.Y >= PileGridIndexY0 + currentBlock.PileIntervalYMin * j
                            && pileHead.PileHeadPosition.Y < PileGridIndexY0 + currentBlock.PileIntervalYMin * (j + 1))
                        {
                            // If two heads land in one cell, the one later in PileHeadList wins.
                            // The flags record which columns and rows hold at least one pile.
                            pileGrid[i, j] = pileHead;
                            isDrawPileInColmn[i] = true;
                            isDrawPileInRow[j] = true;
                        }
                    }
                }
            }
            // Columns and rows without any pile are dropped. Example: X at 0, 3000 and 10000 gives
            // spacing 3000, round(10000/3000 + 1) = 4 columns and origin −1500. The cell
            // [4500,7500) is empty, so the compacted grid has 3 columns.
            int pileColmnCount = isDrawPileInColmn.Count(x => x);
            int pileRowCount = isDrawPileInRow.Count(x => x);
            PileHead[,] compactedGrid = new PileHead[pileColmnCount, pileRowCount];

            // k and l start at −1 and step up only on kept columns and rows, so they are the
            // compacted indices.
            int k = -1;
            for (int i = 0; i < isDrawPileInColmn.Count; i++)
            {
                if (isDrawPileInColmn[i])
                {
                    k++;
                    int l = -1;
                    for (int j = 0; j < isDrawPileInRow.Count; j++)
                    {
                        if (isDrawPileInRow[j])
                        {
                            l++;
                            PileHead pileHead = pileGrid[i, j];
                            // Cells left empty inside kept rows and columns stay null in the
                            // compacted grid, which is why every create method checks for null.
                            compactedGrid[k, l] = pileHead;
                            if (pileHead != null)
                            {
                                // Each placed head's grid index is rewritten to its compacted
                                // position. Heads that were never placed in a cell keep whatever
                                // index they already had.
                                pileHead.PileGridIndexX = k;
                                pileHead.PileGridIndexY = l;
                            }
                        }
                    }
                }
            }
            return compactedGrid;
        }
        /// <summary>
        /// ブロックの杭頭周りの接合版に相当するハッチの描画に必要な情報を取得
        /// </summary>
        /// <param name="currentBlock"></param>
        private void createPileHeads(BlockData currentBlock)
        {
            // Appends one head per pile position, sized from the block's BlockBW and BlockBH and
            // made round when PileShape equals PILE_SHAPE_OVAL. PileHeadList is appended to, not
            // cleared first.
            foreach (Point pilePosition in currentBlock.PilePositions)
            {
                currentBlock.PileHeadList.Add(new PileHead(pilePosition, "", currentBlock.BlockBW, currentBlock.BlockBH, this.PileShape == PILE_SHAPE_OVAL));
            }
        }
        /// <summary>
        /// 登録されている杭平面位置からブロックパラメータを導出し、BlockDataに保存
        /// </summary>
        /// <param name="currentBlock"></param>
        private void setBlockParameters(BlockData currentBlock)
        {
            // These flags make the first pile set each extent, whatever value the block held
            // before. With no positions the extents keep their previous values and both spacings
            // stay 0.
            bool isXMinDefained = false;
            bool isYMinDefained = false;
            bool isXMaxDefained = false;
            bool isYMaxDefained = false;
            // Zero means no spacing has been found yet; the search below only ever stores nonzero
            // differences.
            currentBlock.PileIntervalXMin = 0d;
            currentBlock.PileIntervalYMin = 0d;
            // Compares every ordered pair of piles, so each pair is seen twice and n piles cost
            // n×(n−1) comparisons.
            for (int i = 0; i < currentBlock.PilePositions.Count; i++)
            {
                Point pilePositInBlock = currentBlock.PilePositions[i];
                for (int j = 0; j < currentBlock.PilePositions.Count; j++)
                {
                    Point otherPilePositInBlock = currentBlock.PilePositions[j];
                    if (i != j)
                    {
                        // Two identical positions stop the whole run with an exception naming the
                        // block and the point.
                        if (pilePositInBlock == otherPilePositInBlock)
                            throw new Exception("ブロック" + currentBlock.BlockNumber + "で、杭配置が重複しています。（" + pilePositInBlock.ToString() + "）");

                        // Any pair counts, not just neighbours, so each spacing is the smallest
                        // nonzero X (or Y) difference anywhere in the block. Example: piles at
                        // (0,0), (4000,0), (0,6000) and (4000,6000) give an X spacing of 4000 and
                        // a Y spacing of 6000.
                        double intervalXCandidate = Math.Abs(pilePositInBlock.X - otherPilePositInBlock.X);
                        double intervalYCandidate = Math.Abs(pilePositInBlock.Y - otherPilePositInBlock.Y);
                        if (intervalXCandidate != 0d)
                        {
                            if (intervalXCandidate < currentBlock.PileIntervalXMin || currentBlock.PileIntervalXMin == 0d)
                            {
                                currentBlock.PileIntervalXMin = intervalXCandidate;
                            }
                        }
                        if (intervalYCandidate != 0d)
                        {
                            if (intervalYCandidate < currentBlock.PileIntervalYMin || currentBlock.PileIntervalYMin == 0d)
                            {
                                currentBlock.PileIntervalYMin = intervalYCandidate;
                            }
                        }
                    }
                }
                // Extents are updated only after the inner loop has compared this pile with all
                // the others. The flags force the first pile's coordinates in.
                if (pilePositInBlock.X < currentBlock.PilePositXMin
                    || !isXMinDefained)
                {
                    currentBlock.PilePositXMin = pilePositInBlock.X;
                    isXMinDefained = true;
                }
                if (pilePositInBlock.Y < currentBlock.PilePositYMin
                    || !isYMinDefained)
                {
                    currentBlock.PilePositYMin = pilePositInBlock.Y;
                    isYMinDefained = true;
                }

                if (pilePositInBlock.X > currentBlock.PilePositXMax
                    || !isXMaxDefained)
                {
                    currentBlock.PilePositXMax = pilePositInBlock.X;
                    isXMaxDefained = true;
                }
                if (pilePositInBlock.Y > currentBlock.PilePositYMax
                    || !isYMaxDefained)
                {
                    currentBlock.PilePositYMax = pilePositInBlock.Y;
                    isYMaxDefained = true;
                }
            }
            // The smaller of the two spacings and the beam width are handed to the edge slab
            // settings. The result gives the four side lengths used by the edge and corner pieces.
            // With one spacing at 0 (a single line of piles), the value passed is 0.
            currentBlock.EdgeBoadShortSideLength = edgeSlabSettings.getEdgeSlabShortSideLengthInBlock(Math.Min(currentBlock.PileIntervalXMin, currentBlock.PileIntervalYMin), currentBlock.BlockBW);
        }
    }
}
