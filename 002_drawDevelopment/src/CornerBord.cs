/*
 * Models a corner board beside a pile head, placed by a cornerPosit value. The constructor stores
 * the pile head, corner and dimensions, then builds the drawing polygon in DrawAreaWorld and the
 * area polygon in ElementAreaWorld from them. Both polygons therefore depend on the values set
 * just before. Draw renders the same square the drawing polygon describes, and
 * setAdjustedPilePosit shifts only the stored pile head by a grid-based pitch. UpLeft sits at
 * −X/+Y, DownLeft at −X/−Y, UpRight at +X/+Y, and every other value falls through to +X/−Y.
 */
using System.Collections.Generic;
using System.Drawing;

namespace drawDevelopment
{
    public class CornerBord : Boad
    {
        /// <summary>
        /// Centre of the pile head the board sits beside; the drawn square and both polygons are
        /// offset from it.
        /// </summary>
        private Point PileHeadPosition;
        /// <summary>
        /// Chooses which placement the if-chains in Draw, setWorldPosit and setElementArea use.
        /// </summary>
        private ElementSetter.cornerPosit cornerPosition;
        /// <summary>
        /// Grid column and row of the pile, read only by setAdjustedPilePosit to scale the pitch
        /// offset.
        /// </summary>
        private int PileGridIndexX;
        private int PileGridIndexY;

        /// <summary>
        /// コーナー板コンストラクタ
        /// </summary>
        /// <param name="PileHeadPosit"></param>
        /// <param name="position"></param>
        /// <param name="number"></param>
        /// <param name="bW"></param>
        /// <param name="bH"></param>
        public CornerBord(Point PileHeadPosit, ElementSetter.cornerPosit position, string number, int bW, int bH, List<int> edgeBoadShortSideLength, int pileGridIdxX, int pileGridIdxY)
        {
            this.PileHeadPosition = PileHeadPosit;
            this.cornerPosition = position;
            this.ElementNum = number;
            this.BW = bW;
            this.BH = bH;
            // Copies of BW and BH; setAdjustedPilePosit reads currentBlockBH for its pitch.
            this.currentBlockBW = bW;
            this.currentBlockBH = bH;
            this.PileGridIndexX = pileGridIdxX;
            this.PileGridIndexY = pileGridIdxY;

            // These calls come last because they read PileHeadPosition, cornerPosition, BW and BH
            // set above. setElementArea indexes edgeBoadShortSideLength up to [2] for the left
            // corners and up to [3] for the others, so the list needs that many entries.
            this.setWorldPosit(this.DrawAreaWorld);
            this.setElementArea(edgeBoadShortSideLength);
            this.setSectionVectors();           //法線ベクトルを設定
        }

        /// <summary>
        /// コーナー板の描画
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pen"></param>
        public override void Draw(Graphics g, Pen pen)
        {
            // The stub size is BW plus three BH. With BW 40 and BH 10 it is 70, so UpLeft draws a
            // 15×15 square at (X−45, Y+30), the same square setWorldPosit adds for UpLeft.
            float sizeOfBeamStub = this.BW + this.BH * 3f;
            if (cornerPosition == ElementSetter.cornerPosit.UpLeft)
            {
                g.DrawRectangle(pen, (float)(this.PileHeadPosition.X - (sizeOfBeamStub / 2f + this.BH)), (float)(this.PileHeadPosition.Y + (this.BW / 2f + this.BH)), (float)(this.BH * 1.5), (float)(this.BH * 1.5));
                return;
            }
            if (cornerPosition == ElementSetter.cornerPosit.DownLeft)
            {
                g.DrawRectangle(pen, (float)(this.PileHeadPosition.X - (sizeOfBeamStub / 2f + this.BH)), (float)(this.PileHeadPosition.Y - (sizeOfBeamStub / 2f + this.BH)), (float)(this.BH * 1.5), (float)(this.BH * 1.5));
                return;
            }
            if (cornerPosition == ElementSetter.cornerPosit.UpRight)
            {
                g.DrawRectangle(pen, (float)(this.PileHeadPosition.X + (this.BW / 2f + this.BH)), (float)(this.PileHeadPosition.Y + (BW / 2f + BH)), (float)(this.BH * 1.5), (float)(this.BH * 1.5));
                return;
            }
            // Any cornerPosit value other than the three tested above is drawn at +X/−Y; each
            // earlier branch returns, so only one square is drawn.
            g.DrawRectangle(pen, (float)(this.PileHeadPosition.X + (this.BW / 2f + this.BH)), (float)(this.PileHeadPosition.Y - (sizeOfBeamStub / 2f + this.BH)), (float)(this.BH * 1.5), (float)(this.BH * 1.5));
        }

        /// <summary>
        /// Appends one four-point square of side 1.5·BH to the given list, starting at its
        /// min-X/max-Y corner, then max-X/max-Y, max-X/min-Y and min-X/min-Y. The list is not
        /// cleared, so each call adds another polygon, and coordinates are truncated to int.
        /// </summary>
        public override void setWorldPosit(List<Point[]> drawArea)
        {
            // A −X side is offset by stub/2 and a +X side by BW/2; likewise −Y uses stub/2 and +Y
            // uses BW/2, with BH added in each case.
            float sizeOfBeamStub = this.BW + this.BH * 3f;
            if (cornerPosition == ElementSetter.cornerPosit.UpLeft)
            {
                drawArea.Add(new Point[4] {
                    new Point((int)(this.PileHeadPosition.X - (sizeOfBeamStub/2f + this.BH)),    (int)(this.PileHeadPosition.Y + (this.BW/2f + this.BH*2.5))),
                    new Point((int)(this.PileHeadPosition.X - (sizeOfBeamStub/2f - this.BH / 2f)), (int)(this.PileHeadPosition.Y + (this.BW / 2f + this.BH*2.5))),
                    new Point((int)(this.PileHeadPosition.X - (sizeOfBeamStub/2f - this.BH / 2f)), (int)(this.PileHeadPosition.Y + (this.BW / 2f + this.BH))),
                    new Point((int)(this.PileHeadPosition.X - (sizeOfBeamStub/2f + this.BH)),    (int)(this.PileHeadPosition.Y + (this.BW / 2f + this.BH)))});
                return;
            }
            if (cornerPosition == ElementSetter.cornerPosit.DownLeft)
            {
                // With BW 40 and BH 10, DownLeft spans X−45 to X−30 and Y−45 to Y−30, since stub/2
                // + BH is 45 and stub/2 − BH/2 is 30.
                drawArea.Add(new Point[4] {
                    new Point((int)(this.PileHeadPosition.X - (sizeOfBeamStub/2f + this.BH)),    (int)(this.PileHeadPosition.Y - (sizeOfBeamStub/2f - this.BH / 2f))),
                    new Point((int)(this.PileHeadPosition.X - (sizeOfBeamStub/2f - this.BH / 2f)), (int)(this.PileHeadPosition.Y - (sizeOfBeamStub/2f - this.BH / 2f))),
                    new Point((int)(this.PileHeadPosition.X - (sizeOfBeamStub/2f - this.BH / 2f)), (int)(this.PileHeadPosition.Y - (sizeOfBeamStub/2f + this.BH))),
                    new Point((int)(this.PileHeadPosition.X - (sizeOfBeamStub/2f + this.BH)),    (int)(this.PileHeadPosition.Y - (sizeOfBeamStub/2f + this.BH)))});
                return;
            }
            if (cornerPosition == ElementSetter.cornerPosit.UpRight)
            {
                // With the same numbers, UpRight spans X+30 to X+45 and Y+30 to Y+45, from BW/2 +
                // BH and BW/2 + 2.5·BH.
                drawArea.Add(new Point[4] {
                    new Point((int)(this.PileHeadPosition.X + (this.BW / 2f + this.BH)),     (int)(this.PileHeadPosition.Y + (this.BW / 2f + this.BH*2.5))),
                    new Point((int)(this.PileHeadPosition.X + (this.BW / 2f + this.BH*2.5)), (int)(this.PileHeadPosition.Y + (this.BW / 2f + this.BH*2.5))),
                    new Point((int)(this.PileHeadPosition.X + (this.BW / 2f + this.BH*2.5)), (int)(this.PileHeadPosition.Y + (this.BW / 2f + this.BH))),
                    new Point((int)(this.PileHeadPosition.X + (this.BW / 2f + this.BH)),     (int)(this.PileHeadPosition.Y + (this.BW / 2f + this.BH)))});
                return;
            }

            drawArea.Add(new Point[4] {
                new Point((int)(this.PileHeadPosition.X + (this.BW/2f + this.BH)),     (int)(this.PileHeadPosition.Y - (sizeOfBeamStub/2f - this.BH / 2f))),
                new Point((int)(this.PileHeadPosition.X + (this.BW/2f + this.BH*2.5)), (int)(this.PileHeadPosition.Y - (sizeOfBeamStub/2f - this.BH / 2f))),
                new Point((int)(this.PileHeadPosition.X + (this.BW/2f + this.BH*2.5)), (int)(this.PileHeadPosition.Y - (sizeOfBeamStub/2f + this.BH))),
                new Point((int)(this.PileHeadPosition.X + (this.BW/2f + this.BH)),     (int)(this.PileHeadPosition.Y - (sizeOfBeamStub/2f + this.BH)))});
        }

        /// <summary>
        /// 出力情報用にピッチを追加する
        /// </summary>
        public override void setAdjustedPilePosit()
        {
            // The pitch is three times currentBlockBH per grid step, so grid index 2 with BH 10
            // moves the head by 60 on that axis.
            int offsetX = (int)(this.PileGridIndexX * (currentBlockBH * 3f));
            int offsetY = (int)(this.PileGridIndexY * (currentBlockBH * 3f));

            // Only PileHeadPosition changes; polygons already added by the constructor keep their
            // coordinates, and each further call adds the offset again.
            PileHeadPosition = new Point(this.PileHeadPosition.X + offsetX, this.PileHeadPosition.Y + offsetY);
        }

        /// <summary>
        /// コーナー板の大面積算出用のpointリストを与える
        /// </summary>
        /// <param name="EdgeBoadShortSideLength"></param>
        public override void setElementArea(List<int> EdgeBoadShortSideLength)
        {
            // Appends four corners to ElementAreaWorld, a rectangle that starts BW/2 from the pile
            // head centre and extends outward by edge-board short side lengths: [0] for +Y, [1]
            // for −Y, [2] for −X and [3] for +X.
            if (cornerPosition == ElementSetter.cornerPosit.UpLeft)
            {
                // With BW 40, [2] 300 and [0] 200, UpLeft covers X−320 to X−20 and Y+20 to Y+220.
                this.ElementAreaWorld.Add(new Point((int)(this.PileHeadPosition.X - (EdgeBoadShortSideLength[2] + this.BW / 2f)), (int)(this.PileHeadPosition.Y + (EdgeBoadShortSideLength[0] + this.BW / 2f))));
                this.ElementAreaWorld.Add(new Point((int)(this.PileHeadPosition.X - this.BW / 2f), (int)(this.PileHeadPosition.Y + (EdgeBoadShortSideLength[0] + this.BW / 2f))));
                this.ElementAreaWorld.Add(new Point((int)(this.PileHeadPosition.X - this.BW / 2f), (int)(this.PileHeadPosition.Y + this.BW / 2f)));
                this.ElementAreaWorld.Add(new Point((int)(this.PileHeadPosition.X - (EdgeBoadShortSideLength[2] + this.BW / 2f)), (int)(this.PileHeadPosition.Y + this.BW / 2f)));
                return;
            }
            if (cornerPosition == ElementSetter.cornerPosit.DownLeft)
            {
                this.ElementAreaWorld.Add(new Point((int)(this.PileHeadPosition.X - (EdgeBoadShortSideLength[2] + this.BW / 2f)), (int)(this.PileHeadPosition.Y - this.BW / 2f)));
                this.ElementAreaWorld.Add(new Point((int)(this.PileHeadPosition.X - this.BW / 2f), (int)(this.PileHeadPosition.Y - this.BW / 2f)));
                this.ElementAreaWorld.Add(new Point((int)(this.PileHeadPosition.X - this.BW / 2f), (int)(this.PileHeadPosition.Y - (EdgeBoadShortSideLength[1] + this.BW / 2f))));
                this.ElementAreaWorld.Add(new Point((int)(this.PileHeadPosition.X - (EdgeBoadShortSideLength[2] + this.BW / 2f)), (int)(this.PileHeadPosition.Y - (EdgeBoadShortSideLength[1] + this.BW / 2f))));
                return;
            }
            if (cornerPosition == ElementSetter.cornerPosit.UpRight)
            {
                this.ElementAreaWorld.Add(new Point((int)(this.PileHeadPosition.X + this.BW / 2f), (int)(this.PileHeadPosition.Y + (EdgeBoadShortSideLength[0] + this.BW / 2f))));
                this.ElementAreaWorld.Add(new Point((int)(this.PileHeadPosition.X + (EdgeBoadShortSideLength[3] + this.BW / 2f)), (int)(this.PileHeadPosition.Y + (EdgeBoadShortSideLength[0] + this.BW / 2f))));
                this.ElementAreaWorld.Add(new Point((int)(this.PileHeadPosition.X + (EdgeBoadShortSideLength[3] + this.BW / 2f)), (int)(this.PileHeadPosition.Y + this.BW / 2f)));
                this.ElementAreaWorld.Add(new Point((int)(this.PileHeadPosition.X + this.BW / 2f), (int)(this.PileHeadPosition.Y + this.BW / 2f)));
                return;
            }
            // Every other corner value uses [3] and [1], the +X and −Y extents.
            this.ElementAreaWorld.Add(new Point((int)(this.PileHeadPosition.X + this.BW / 2f), (int)(this.PileHeadPosition.Y - this.BW / 2f)));
            this.ElementAreaWorld.Add(new Point((int)(this.PileHeadPosition.X + (EdgeBoadShortSideLength[3] + this.BW / 2f)), (int)(this.PileHeadPosition.Y - this.BW / 2f)));
            this.ElementAreaWorld.Add(new Point((int)(this.PileHeadPosition.X + (EdgeBoadShortSideLength[3] + this.BW / 2f)), (int)(this.PileHeadPosition.Y - (EdgeBoadShortSideLength[1] + this.BW / 2f))));
            this.ElementAreaWorld.Add(new Point((int)(this.PileHeadPosition.X + this.BW / 2f), (int)(this.PileHeadPosition.Y - (EdgeBoadShortSideLength[1] + this.BW / 2f))));
        }
    }
}
