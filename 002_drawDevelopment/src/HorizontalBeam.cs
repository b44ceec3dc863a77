/*
 * Models a beam between a left pile and a right pile on the same row. The constructor fills
 * DrawAreaWorld with three stacked strips, ElementAreaWorld with four corners, and VectorList, all
 * from the unadjusted pile points. Draw reads the pile fields directly, so it reflects any shift
 * made by setAdjustedPilePosit, while those lists do not.
 */
using System.Drawing;

namespace drawDevelopment
{
    public class HorizontalBeam : Beam
    {
        private Point leftPilePositionWorld;
        private Point rightPilePositionWorld;
        /// <summary>
        /// Only the left pile's grid indices are kept; setAdjustedPilePosit places the right pile
        /// one column further along.
        /// </summary>
        private int leftPileGridIndexX;
        private int leftPileGridIndexY;

        public HorizontalBeam (Point leftPilePosition, Point rightPilePosition, string number, int bW, int bH, int leftPileGridIdxX, int leftPileGridIdxY)
        {
            leftPilePositionWorld = leftPilePosition;                   // ワールド座標
            rightPilePositionWorld = rightPilePosition;
            ElementNum = number;
            BW = bW;
            BH = bH;
            currentBlockBW = bW;                                        // 初期値は常に部材サイズ[幅(mm)]
            currentBlockBH = bH;                                        // 初期値は常に部材サイズ[高さ(mm)]
            leftPileGridIndexX = leftPileGridIdxX;
            leftPileGridIndexY = leftPileGridIdxY;

            setWorldPosit(DrawAreaWorld);
            setElementArea();
            setSectionVectors();
        }

        /// <summary>
        /// 横梁（根巻き梁）を描く
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pen"></param>
        public override void Draw(Graphics g, Pen pen)
        {            
            // With BW 300 and BH 100 the extent is 600. The outer rectangle runs from the left
            // pile's X + 300 to the right pile's X − 300 and from Y − 250 to Y + 250; the inner
            // one runs from Y − 150 to Y + 150. Only the left pile's Y is used.
            float PileHeadLength = BW + BH * 3f;

            g.DrawRectangle(pen, leftPilePositionWorld.X + PileHeadLength / 2, leftPilePositionWorld.Y - (BW / 2f + BH),
                            rightPilePositionWorld.X - leftPilePositionWorld.X - (BW + BH * 3f), BW + BH * 2f);
            // 横梁真名板
            g.DrawRectangle(pen, leftPilePositionWorld.X + PileHeadLength / 2,
                            leftPilePositionWorld.Y - BW / 2f, rightPilePositionWorld.X - leftPilePositionWorld.X - (BW + BH * 3f), BW); // 各端部は、360、360(縦、横)の杭頭部分のみあける
        }

        /// <summary>
        /// ワールド座標にて横梁（根巻き梁）の描く図形を、リストに追加する(左から時計回りにて)
        /// </summary>
        public override void setWorldPosit(System.Collections.Generic.List<Point[]> drawArea)
        {
            float PileHeadLength = BW + BH * 3f;          // 杭頭部材全体の長さ[高さ(mm)]

            // The three strips stack from top to bottom with no gaps: Y + 250 to + 150, then + 150
            // to − 150, then − 150 to − 250 in the example. Together they match Draw's outer
            // rectangle, and the middle strip matches its inner rectangle.
            drawArea.Add(new Point[] {
                new Point((int)(leftPilePositionWorld.X + PileHeadLength / 2), (int)(leftPilePositionWorld.Y - PileHeadLength / 2 + BW + BH * 2.5f)),
                new Point((int)(rightPilePositionWorld.X - PileHeadLength / 2), (int)(leftPilePositionWorld.Y - PileHeadLength / 2 + BW + BH * 2.5f)),
                new Point((int)(rightPilePositionWorld.X - PileHeadLength / 2), (int)(leftPilePositionWorld.Y - PileHeadLength / 2 + BW + BH * 1.5f)),
                new Point((int)(leftPilePositionWorld.X + PileHeadLength / 2), (int)(leftPilePositionWorld.Y - PileHeadLength / 2 + BW + BH * 1.5f)),
            });
            drawArea.Add(new Point[] {      // 上側にある横梁の縦材部分（Wの部材製作図で描かれている部分）
                new Point((int)(leftPilePositionWorld.X + PileHeadLength / 2), (int)(leftPilePositionWorld.Y - PileHeadLength / 2 + BW + BH * 1.5f)),
                new Point((int)(rightPilePositionWorld.X - PileHeadLength / 2), (int)(leftPilePositionWorld.Y - PileHeadLength / 2 + BW + BH * 1.5f)),
                new Point((int)(rightPilePositionWorld.X - PileHeadLength / 2), (int)(leftPilePositionWorld.Y - PileHeadLength / 2 + BH * 1.5f)),
                new Point((int)(leftPilePositionWorld.X + PileHeadLength / 2), (int)(leftPilePositionWorld.Y - PileHeadLength / 2 + BH * 1.5f))
            });
            drawArea.Add(new Point[]{    // 横梁真名板部材(土台の部材配置範囲描画用)
                new Point((int)(leftPilePositionWorld.X + PileHeadLength / 2), (int)(leftPilePositionWorld.Y - PileHeadLength / 2 + BH * 1.5f)),
                new Point((int)(rightPilePositionWorld.X - PileHeadLength / 2), (int)(leftPilePositionWorld.Y - PileHeadLength / 2 + BH * 1.5f)),
                new Point((int)(rightPilePositionWorld.X - PileHeadLength / 2), (int)(leftPilePositionWorld.Y - PileHeadLength / 2 + BH / 2f)),
                new Point((int)(leftPilePositionWorld.X + PileHeadLength / 2), (int)(leftPilePositionWorld.Y - PileHeadLength / 2 + BH / 2f))
            });
        }

        /// <summary>
        /// グリッドにおける桁行通り間隔、梁間通り間隔と、ピッチ(芯から芯を距離)が等しくないビルでも、
        /// 図面が格子状に描かれるようかつ姿勢制御を土台を組む際と同じにするため、グリッド位置に応じて杭頭座標を調整(デバッグ)
        /// </summary>
        public override void setAdjustedPilePosit()
        {
            int leftPileAdjustValueX = (int)(leftPileGridIndexX * (currentBlockBH * 3f));
            int leftPileAdjustValueY = (int)(leftPileGridIndexY * (currentBlockBH * 3f));
            // The right pile is shifted as if it sat in the next column. With index 2 and
            // currentBlockBH 100, the left pile moves 600 and the right pile 900, so the span
            // grows by 300. Both piles use the left pile's Y index, and every call adds the shift
            // again.
            int rightPileAdjustValueX = (int)((leftPileGridIndexX + 1) * (currentBlockBH * 3f));
            int rightPileAdjustValueY = (int)(leftPileGridIndexY * (currentBlockBH * 3f));
            leftPilePositionWorld = new Point(leftPilePositionWorld.X + leftPileAdjustValueX, leftPilePositionWorld.Y + leftPileAdjustValueY);
            rightPilePositionWorld = new Point(rightPilePositionWorld.X + rightPileAdjustValueX, rightPilePositionWorld.Y + rightPileAdjustValueY);
        }

        /// <summary>
        /// ワールド座標  横梁（根巻き梁）の部材配置範囲(左から時計回りに、寸法ラインではない、部材の実世界での座標を格納)
        /// </summary>
        public override void setElementArea()
        {
            // The corners are inset by BW from each pile in X and span ±BW/2 in Y around the left
            // pile; they are appended in the order listed.
            ElementAreaWorld.Add(new Point(leftPilePositionWorld.X + BW, (int)(leftPilePositionWorld.Y + BW / 2f)));
            ElementAreaWorld.Add(new Point(rightPilePositionWorld.X - BW, (int)(leftPilePositionWorld.Y + BW / 2f)));
            ElementAreaWorld.Add(new Point(rightPilePositionWorld.X - BW, (int)(leftPilePositionWorld.Y - BW / 2f)));
            ElementAreaWorld.Add(new Point(leftPilePositionWorld.X + BW, (int)(leftPilePositionWorld.Y - BW / 2f)));
        }
        
        /// <summary>
        /// 切断面ベクトルを設定する(フロア床の横断面図を描くのに使用予定)
        /// 横断面図の奥に向かって伸びる形状のものはXベクトル、手前に向かって伸びるものは-Xベクトルとする
        /// </summary>
        private void setSectionVectors()
        {
            // Same three vectors that FloorBoadEdge uses for Upward and Downward.
            VectorList = new System.Collections.Generic.List<SectionVector>
            {   // 梁間方向（平面図の横方向）が、縦方向の板等のy軸方向と同じの場合
                new SectionVector(0, 1, 0),
                new SectionVector(0, 0, -1),
                new SectionVector(0, -1, 0),
            };
        }
    }
}
