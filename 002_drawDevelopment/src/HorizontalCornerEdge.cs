using System.Collections.Generic;
using System.Drawing;
using drawDevelopment;

namespace drawDevelopment
{
    /// <summary>
    /// 水平材コーナーエッジクラス
    /// </summary>
    public class HorizontalCornerEdge : Beam
    {
        /// <summary>
        /// Pile head centre all outlines are measured from. setAdjustedPilePosit shifts it after
        /// construction.
        /// </summary>
        private Point PileHeadPosition;
        /// <summary>
        /// 幅方向長さ1/2　前面縁端小口板フカシ
        /// </summary>
        public int BWM { get; set; }
        /// <summary>
        /// 高さ方向長さ1/2　小口板フカシ
        /// </summary>
        public int BHM { get; set; }
        /// <summary>
        /// 杭頭要素のグリッドインデックスX
        /// </summary>
        private int PileGridIndexX;
        /// <summary>
        /// 杭頭要素のグリッドインデックスY
        /// </summary>
        private int PileGridIndexY;
        /// <summary>
        /// 要素の場所
        /// </summary>
        private ElementSetter.cornerPosit cornerPosition;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="PileHeadPosit"></param>
        /// <param name="position"></param>
        /// <param name="number"></param>
        /// <param name="bW"></param>
        /// <param name="bH"></param>
        /// <param name="bWM"></param>
        /// <param name="bHM"></param>
        /// <param name="edgeBoadShortSideLength"></param>
        /// <param name="pileGridIdxX"></param>
        /// <param name="pileGridIdxY"></param>
        public HorizontalCornerEdge(Point PileHeadPosit, ElementSetter.cornerPosit position, string number, int bW, int bH, int bWM, int bHM,
                                    List<int> edgeBoadShortSideLength, int pileGridIdxX, int pileGridIdxY)
        {
            // Every field must be set before the three setup calls below, because they read the
            // pile head, sizes and corner position. The outlines are therefore computed once, from
            // the pile head as passed in.
            this.PileHeadPosition = PileHeadPosit;
            this.cornerPosition = position;
            this.ElementNum = number;
            this.BW = bW;
            this.BH = bH;
            this.BWM = bWM;
            this.BHM = bHM;
            // Kept apart from BW/BH because setAdjustedPilePosit spaces grid offsets by these
            // block sizes.
            this.currentBlockBW = bW;
            this.currentBlockBH = bH;
            PileGridIndexX = pileGridIdxX;
            PileGridIndexY = pileGridIdxY;
            // Appends three point arrays to DrawAreaWorld, one of them empty, for every corner
            // position.
            setWorldPosit(DrawAreaWorld);
            // Left corners read index 2 and right corners index 3; up corners read index 0 and
            // down corners index 1. A list of four entries covers every corner.
            setElementArea(edgeBoadShortSideLength);
            setSectionVectors();
        }
        /// <summary>
        /// 描画処理
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pen"></param>
        public override void Draw(Graphics g, Pen pen)
        {
            // Pile length is BW plus three BH. With BW=400 and BH=100 it is 700, so left boards
            // start at X-450 (350+100).
            float PileLength = this.BW + this.BH * 3;
            // Any value other than UpLeft, DownLeft or UpRight falls through to the last branch
            // and is drawn as the down-right corner.
            if (this.cornerPosition == ElementSetter.cornerPosit.UpLeft)
            {
                // Both boards are 1.5*BH wide. The first, BH tall, starts at Y+half+BH; the
                // second, BH/2 tall, sits right after it at Y+half+2BH. The outlines in
                // setWorldPosit match these two rectangles.
                g.DrawRectangle(pen, PileHeadPosition.X - (PileLength / 2 + BH), PileHeadPosition.Y + (PileLength / 2 + BH), this.BH * 1.5f, BH);
                g.DrawRectangle(pen, PileHeadPosition.X - (PileLength / 2 + BH), PileHeadPosition.Y + (PileLength / 2 + BH * 2), this.BH * 1.5f, this.BH / 2f);
            }
            else if (this.cornerPosition == ElementSetter.cornerPosit.DownLeft)
            {
                // Down corners stack toward smaller Y. The BHM-tall board is next to the pile, and
                // the BWM-tall board lies beyond it.
                g.DrawRectangle(pen, PileHeadPosition.X - (PileLength / 2 + BH), PileHeadPosition.Y - (PileLength / 2 + BH + this.BHM), this.BH * 1.5f, this.BHM);
                g.DrawRectangle(pen, PileHeadPosition.X - (PileLength / 2 + BH), PileHeadPosition.Y - (PileLength / 2 + BH + this.BHM + this.BWM), this.BH * 1.5f, this.BWM);
            }
            else if (this.cornerPosition == ElementSetter.cornerPosit.UpRight)
            {
                // Right boards start at X+BW/2+BH, not X+half+BH, so the two sides are not mirror
                // images. With BW=400 and BH=100 the right side starts at X+300 and the left at
                //
                g.DrawRectangle(pen, PileHeadPosition.X + (BW / 2f + BH), PileHeadPosition.Y + (PileLength / 2 + BH), this.BH * 1.5f, BH);
                g.DrawRectangle(pen, PileHeadPosition.X + (BW / 2f + BH), PileHeadPosition.Y + (PileLength / 2 + BH * 2), this.BH * 1.5f, this.BH / 2f);
            }
            else
            {
                g.DrawRectangle(pen, PileHeadPosition.X + (BW / 2f + BH), PileHeadPosition.Y - (PileLength / 2 + BH + this.BHM), this.BH * 1.5f, this.BHM);
                g.DrawRectangle(pen, PileHeadPosition.X + (BW / 2f + BH), PileHeadPosition.Y - (PileLength / 2 + BH + this.BHM + this.BWM), this.BH * 1.5f, this.BWM);
            }

        }
        /// <summary>
        /// 要素表示エリアを取得
        /// </summary>
        /// <param name="drawArea"></param>
        public override void setWorldPosit(List<Point[]> drawArea)
        {
            // Each branch adds exactly three arrays, so every corner contributes the same count.
            // Empty arrays add no points to the bounding box used for numbering.
            float PileLength = this.BW + this.BH * 3;
            if (this.cornerPosition == ElementSetter.cornerPosit.UpLeft)
            {
                // Empty first slot for up corners; down corners put their empty slot last instead.
                drawArea.Add(new Point[] { });
                // 左面縁端小口板
                drawArea.Add(new Point[] {
                                new Point((int)(PileHeadPosition.X - (PileLength / 2 + BH)),      (int)(PileHeadPosition.Y + (PileLength / 2 + BH * 2.5))),
                                new Point((int)(PileHeadPosition.X - (PileLength / 2 - BH / 2f)),  (int)(PileHeadPosition.Y + (PileLength / 2 + BH * 2.5))),
                                new Point((int)(PileHeadPosition.X - (PileLength / 2 - BH / 2f)),  (int)(PileHeadPosition.Y + (PileLength / 2 + BH * 2))),
                                new Point((int)(PileHeadPosition.X - (PileLength / 2 + BH)),      (int)(PileHeadPosition.Y + (PileLength / 2 + BH * 2)))
                            });
                // 上面縁端小口板
                drawArea.Add(new Point[] {
                                new Point((int)(PileHeadPosition.X - (PileLength / 2 + BH)),      (int)(PileHeadPosition.Y + (PileLength / 2 + BH * 2))),
                                new Point((int)(PileHeadPosition.X - (PileLength / 2 - BH / 2f)),  (int)(PileHeadPosition.Y + (PileLength / 2 + BH * 2))),
                                new Point((int)(PileHeadPosition.X - (PileLength / 2 - BH / 2f)),  (int)(PileHeadPosition.Y + (PileLength / 2 + BH))),
                                new Point((int)(PileHeadPosition.X - (PileLength / 2 + BH)),      (int)(PileHeadPosition.Y + (PileLength / 2 + BH))),
                            });
            }
            else if (this.cornerPosition == ElementSetter.cornerPosit.DownLeft)
            {
                // 右面縁端小口板
                drawArea.Add(new Point[] {
                                new Point((int)(PileHeadPosition.X - (PileLength / 2 + BH)),  (int)(PileHeadPosition.Y - (PileLength / 2 + BH)) ),
                                new Point((int)(PileHeadPosition.X - (PileLength / 2 - BH / 2f)),  (int)(PileHeadPosition.Y - (PileLength / 2 + BH)) ),
                                new Point((int)(PileHeadPosition.X - (PileLength / 2 - BH / 2f)),  (int)(PileHeadPosition.Y - (PileLength / 2 + BH + this.BHM)) ),
                                new Point((int)(PileHeadPosition.X - (PileLength / 2 + BH)),  (int)(PileHeadPosition.Y - (PileLength / 2 + BH + this.BHM)) ),
                            });
                // 下面縁端小口板
                drawArea.Add(new Point[] {
                                
                                new Point((int)(PileHeadPosition.X - (PileLength / 2 + BH)),  (int)(PileHeadPosition.Y - (PileLength / 2 + BH + this.BHM))),
                                new Point((int)(PileHeadPosition.X - (PileLength / 2 - BH / 2f)),  (int)(PileHeadPosition.Y - (PileLength / 2 + BH + this.BHM))),
                                new Point((int)(PileHeadPosition.X - (PileLength / 2 - BH / 2f)),  (int)(PileHeadPosition.Y - (PileLength / 2 + BH + this.BHM + this.BWM))),
                                new Point((int)(PileHeadPosition.X - (PileLength / 2 + BH)),  (int)(PileHeadPosition.Y - (PileLength / 2 + BH + this.BHM + this.BWM))),
                            });
                drawArea.Add(new Point[] { });
            }
            else if (this.cornerPosition == ElementSetter.cornerPosit.UpRight)
            {
                // Same empty leading slot as the up-left corner.
                drawArea.Add(new Point[] { });
                // 左面縁端小口板
                drawArea.Add(new Point[] {
                                new Point((int)(PileHeadPosition.X + (BW / 2f + BH)),          (int)(PileHeadPosition.Y + (PileLength / 2 + BH * 2.5))),
                                new Point((int)(PileHeadPosition.X + (BW / 2f + BH * 2.5)),    (int)(PileHeadPosition.Y + (PileLength / 2 + BH * 2.5))),
                                new Point((int)(PileHeadPosition.X + (BW / 2f + BH * 2.5)),    (int)(PileHeadPosition.Y + (PileLength / 2 + BH * 2))),
                                new Point((int)(PileHeadPosition.X + (BW / 2f + BH)),          (int)(PileHeadPosition.Y + (PileLength / 2 + BH * 2)))
                            });
                // 上面縁端小口板
                drawArea.Add(new Point[] {
                                new Point((int)(PileHeadPosition.X + (BW / 2f + BH)),          (int)(PileHeadPosition.Y + (PileLength / 2 + BH * 2))),
                                new Point((int)(PileHeadPosition.X + (BW / 2f + BH * 2.5)),    (int)(PileHeadPosition.Y + (PileLength / 2 + BH * 2))),
                                new Point((int)(PileHeadPosition.X + (BW / 2f + BH * 2.5)),    (int)(PileHeadPosition.Y + (PileLength / 2 + BH))),
                                new Point((int)(PileHeadPosition.X + (BW / 2f + BH)),          (int)(PileHeadPosition.Y + (PileLength / 2 + BH)))
                            });
            }
            else
            {
                // 右面縁端小口板
                drawArea.Add(new Point[] {
                                new Point((int)(PileHeadPosition.X + (BW / 2f + BH)),      (int)(PileHeadPosition.Y - (PileLength / 2 + BH))),
                                new Point((int)(PileHeadPosition.X + (BW / 2f + BH * 2.5)),  (int)(PileHeadPosition.Y - (PileLength / 2 + BH))),
                                new Point((int)(PileHeadPosition.X + (BW / 2f + BH * 2.5)),  (int)(PileHeadPosition.Y - (PileLength / 2 + BH + this.BHM))),
                                new Point((int)(PileHeadPosition.X + (BW / 2f + BH)),      (int)(PileHeadPosition.Y - (PileLength / 2 + BH + this.BHM)))
                            });
                // 下面縁端小口板
                drawArea.Add(new Point[] {             
                                new Point((int)(PileHeadPosition.X + (BW / 2f + BH)),          (int)(PileHeadPosition.Y - (PileLength / 2 + BH+ this.BHM))),
                                new Point((int)(PileHeadPosition.X + (BW / 2f + BH * 2.5)),    (int)(PileHeadPosition.Y - (PileLength / 2 + BH+ this.BHM))),
                                new Point((int)(PileHeadPosition.X + (BW / 2f + BH * 2.5)),    (int)(PileHeadPosition.Y - (PileLength / 2 + BH+ this.BHM + this.BWM))),
                                new Point((int)(PileHeadPosition.X + (BW / 2f + BH)),          (int)(PileHeadPosition.Y - (PileLength / 2 + BH+ this.BHM + this.BWM)))
                            });
                // Empty trailing slot, as for the down-left corner.
                drawArea.Add(new Point[] { });
            }
        }
        /// <summary>
        /// 杭頭位置補正
        /// </summary>
        public override void setAdjustedPilePosit()
        {
            // Offset is grid index times three block BH. Index 2 with BH=100 gives 600. Only the
            // pile head moves here; outlines and areas already stored keep their constructor
            // positions.
            int x = (int)(PileGridIndexX * (this.currentBlockBH * 3));
            int y = (int)(PileGridIndexY * (this.currentBlockBH * 3));
            this.PileHeadPosition = new Point(this.PileHeadPosition.X + x, this.PileHeadPosition.Y + y);
        }
        /// <summary>
        /// 要素エリアを取得
        /// </summary>
        /// <param name="EdgeBoadShortSideLength"></param>
        public override void setElementArea(List<int> EdgeBoadShortSideLength)
        {
            // Adds four rectangle corners in order. Up corners span BW/2 in Y beyond the short
            // side, and down corners span BWM. Left corners reach out to index 2 and right corners
            // to index 3.
            if (this.cornerPosition == ElementSetter.cornerPosit.UpLeft)
            {
                // UpLeft with BW=400 and short sides [0]=300, [2]=250: X from -450 to -200, Y from
                // +500 to +600, relative to the pile head.
                this.ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X - (EdgeBoadShortSideLength[2] + BW / 2f)), (int)(PileHeadPosition.Y + (EdgeBoadShortSideLength[0] + BW))));
                this.ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X - BW * 0.5), (int)(PileHeadPosition.Y + (EdgeBoadShortSideLength[0] + BW))));
                this.ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X - BW * 0.5), (int)(PileHeadPosition.Y + (EdgeBoadShortSideLength[0] + BW/2f))));
                this.ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X - (EdgeBoadShortSideLength[2] + BW / 2f)), (int)(PileHeadPosition.Y + (EdgeBoadShortSideLength[0] + BW/2f))));

            }
            else if (this.cornerPosition == ElementSetter.cornerPosit.DownLeft)
            {
                this.ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X - (EdgeBoadShortSideLength[2] + BW / 2f)), (int)(PileHeadPosition.Y - (EdgeBoadShortSideLength[1] + BW/2f))));
                this.ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X - BW * 0.5), (int)(PileHeadPosition.Y - (EdgeBoadShortSideLength[1] + BW/2f))));
                this.ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X - BW * 0.5), (int)(PileHeadPosition.Y - (EdgeBoadShortSideLength[1] + BW/2f + BWM))));
                this.ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X - (EdgeBoadShortSideLength[2] + BW / 2f)), (int)(PileHeadPosition.Y - (EdgeBoadShortSideLength[1] + BW/2f + BWM))));
            }
            else if (this.cornerPosition == ElementSetter.cornerPosit.UpRight)
            {
                this.ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X + BW * 0.5), (int)(PileHeadPosition.Y + (EdgeBoadShortSideLength[0] + BW))));
                this.ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X + (EdgeBoadShortSideLength[3] + BW / 2f)), (int)(PileHeadPosition.Y + (EdgeBoadShortSideLength[0] + BW))));
                this.ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X + (EdgeBoadShortSideLength[3] + BW / 2f)), (int)(PileHeadPosition.Y + (EdgeBoadShortSideLength[0] + BW/2f))));
                this.ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X + BW * 0.5), (int)(PileHeadPosition.Y + (EdgeBoadShortSideLength[0] + BW/2f))));
            }
            else
            {
                this.ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X + BW * 0.5), (int)(PileHeadPosition.Y - (EdgeBoadShortSideLength[1] + BW/2f))));
                this.ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X + (EdgeBoadShortSideLength[3] + BW / 2f)), (int)(PileHeadPosition.Y - (EdgeBoadShortSideLength[1] + BW/2f))));
                this.ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X + (EdgeBoadShortSideLength[3] + BW / 2f)), (int)(PileHeadPosition.Y - (EdgeBoadShortSideLength[1] + BW/2f +BWM))));
                this.ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X + BW * 0.5), (int)(PileHeadPosition.Y - (EdgeBoadShortSideLength[1] + BW/2f + BWM))));
            }
        }
        /// <summary>
        /// 断面方向ベクトルをセット
        /// </summary>
        private void setSectionVectors()
        {
            // The same three section vectors are used whatever the corner position.
            this.VectorList = new List<SectionVector>
            {
                new SectionVector(0, 1, 0),
                new SectionVector(0, 0, -1),
                new SectionVector(0, -1, 0)
            };
        }
        /// <summary>
        /// 片面足場であるか?
        /// </summary>
        /// <returns></returns>
        public bool isMaedare()
        {
            return cornerPosition == ElementSetter.cornerPosit.DownLeft ||
                    cornerPosition == ElementSetter.cornerPosit.DownRight;
        }
    }
}
