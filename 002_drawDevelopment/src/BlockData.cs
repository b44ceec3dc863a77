/*
 * Holds one block's drawing data for CreateJsonFile to read: its number, frame corners, beam and
 * board dimensions, pile grid extents and spacing, and the lists of elements drawn for the block.
 */
using System.Collections.Generic;
using System.Drawing;

namespace drawDevelopment
{
    // ブロックごとの作図データ
    public class BlockData
    {
        /// <summary>
        /// Stores the number, pile positions and the four dimensions, and creates empty
        /// PileHeadList, BeamList and BoadList; the Drawn lists, EdgeBoadShortSideLength, frame
        /// corners and image name stay unset until assigned elsewhere.
        /// </summary>
        public BlockData(int blockNum, List<Point> pilePositList, int bW, int bH, int bWM, int bHM)
        {
            this.BlockNumber = blockNum;
            this.PilePositions = pilePositList;
            this.BlockBW = bW;
            this.BlockBH = bH;
            this.BlockBWM = bWM;
            this.BlockBHM = bHM;
            this.PileHeadList = new List<Element>();
            this.BeamList = new List<Element>();
            this.BoadList = new List<Element>();
        }
        public int BlockNumber { get; set; }
        public string PileShape { get; set; }
        public Point BlockFlameLeftTop { get; set; }
        public Point BlockFlameRightBottom { get; set; }
        public int BlockBW { get; set; }
        public int BlockBH { get; set; }
        public int BlockBWM { get; set; }
        public int BlockBHM { get; set; }
        public int PilePositXMax { get; set; }
        public int PilePositXMin { get; set; }
        public int PilePositYMax { get; set; }
        public int PilePositYMin { get; set; }
        public double PileIntervalXMin { get; set; }
        public double PileIntervalYMin { get; set; }
        public List<Point> PilePositions { get; set; }
        public List<Element> PileHeadList { get; set; }
        public List<Element> BeamList { get; set; }
        public List<Element> BoadList { get; set; }
        /// <summary>
        /// CreateJsonFile enumerates DrawnBeamsList, DrawnBoadsList and DrawnPilesList directly, so
        /// all three must be assigned before CreateJson runs.
        /// </summary>
        public List<Element> DrawnBeamsList { get; set; }
        public List<Element> DrawnBoadsList { get; set; }
        public List<Element> DrawnPilesList { get; set; }
        public List<int> EdgeBoadShortSideLength { get; set; }
        public int PileColmnNumber { get; set; }
        public int PileRowNumber { get; set; }
        public string imageFileName { get; set; }
    }
}
