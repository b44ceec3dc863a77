/*
 * Draws and registers the boards along one side of a pile head, on the side given by
 * facingDirection; Upward is the +Y side and the default branch is the −Y side. The constructor
 * stores the position, sizes and grid indexes, then fills the inherited drawing-area list, the
 * element area and the section vectors, all of which branch on facingDirection. Draw outlines two
 * rectangles that start at the edge of PileHead's octagon, at BW/2 + 1.5·BH. setWorldPosit stores
 * the narrower rectangle as three pieces. setElementArea stores a band that starts BW from the
 * centre.
 */
using System.Collections.Generic;
using System.Drawing;

namespace drawDevelopment {
    /// <summary>
    /// 杭頭の辺上について
    /// </summary>
    public class PileHeadEdge : Beam {
        /// <summary>
        /// 杭頭位置
        /// </summary>
        Point PileHeadPosition;

        /// <summary>
        /// 杭頭X方向にずらした回数
        /// </summary>
        int PileGridIndexX;

        /// <summary>
        /// 杭頭Y方向にずらした回数
        /// </summary>
        int PileGridIndexY;

        /// <summary>
        /// 杭頭面に対する向きを表すフィールド。
        /// </summary>
        public ElementSetter.elementDirection facingDirection { get; set; }

        /// <summary>
        /// Board along one side of a pile head. Every shape is chosen by facingDirection, and any
        /// value other than Left, Right or Upward is drawn as Bottom.
        /// </summary>
        public PileHeadEdge(Point PileHeadPosit, ElementSetter.elementDirection direction,
            string number, int bW, int bH, int edgeBoadShortSideLength, int pileGridIdxX, int pileGridIdxY) {
            // Every coordinate in this class is an offset from this pile-head centre, not from the
            // board itself.
            PileHeadPosition = PileHeadPosit;
            facingDirection = direction;
            ElementNum = number;
            BW = bW;
            BH = bH;
            // currentBlockBH starts equal to BH and sets the grid step used in
            // setAdjustedPilePosit.
            currentBlockBW = bW;
            currentBlockBH = bH;
            // Unlike in PileHead, the grid indexes arrive through the constructor, so
            // setAdjustedPilePosit has its steps without further setup.
            PileGridIndexX = pileGridIdxX;
            PileGridIndexY = pileGridIdxY;

            // The three calls below all read facingDirection, so it must be assigned above first.
            // They use the position as passed in, before any grid adjustment.
            setWorldPosit(DrawAreaWorld);

            // EdgeBoadShortSideLength is used only here and is not kept in a field.
            setElementArea(edgeBoadShortSideLength);

            // Left and Right get (0, 1, 0), (0, 0, −1), (0, −1, 0); the other directions get (−1,
            // 0, 0), (0, 0, −1), (1, 0, 0). The middle vector is the same in both lists, and the
            // outer pair lies on the Y or the X axis.
            setSectionVectors();//SectionVectorによる構造コードを作成
        }

        /// <summary>
        /// Each branch draws a rectangle 1.5·BH deep and BW long, then one BH deep and BW + 2·BH
        /// long. Both share the inner edge at BW/2 + 1.5·BH from the centre. Left mirrors Right,
        /// and Upward mirrors the default branch.
        /// </summary>
        public override void Draw(Graphics g, Pen pen) {
            if (facingDirection == ElementSetter.elementDirection.Left) {
                // With BW = 100 and BH = 20: x −110..−80, y −50..50.
                g.DrawRectangle(pen,
                    PileHeadPosition.X - BW / 2.0f - BH * 3.0f,
                    PileHeadPosition.Y - BW / 2.0f,
                    BH * 1.5f,
                    BW);
                // x −100..−80, y −70..70, reaching BH beyond each end of the first rectangle.
                g.DrawRectangle(pen,
                    PileHeadPosition.X - BW / 2.0f - BH * 2.5f,
                    PileHeadPosition.Y - BW / 2.0f - BH,                    
                    BH, 
                    BW + BH * 2.0f);
            } else if (facingDirection == ElementSetter.elementDirection.Right) {
                // Mirror of Left: x 80..110, y −50..50.
                g.DrawRectangle(pen,
                    PileHeadPosition.X + BW / 2.0f + BH * 1.5f,
                    PileHeadPosition.Y - BW / 2.0f,
                    BH * 1.5f,
                    BW);
                // x 80..100, y −70..70.
                g.DrawRectangle(pen,
                    PileHeadPosition.X + BW / 2.0f + BH * 1.5f,
                    PileHeadPosition.Y - BW / 2.0f - BH,
                    BH,
                    BW + BH * 2.0f);
            }else if (facingDirection == ElementSetter.elementDirection.Upward) {
                // +Y side: y 80..110, x −50..50 in the same example.
                g.DrawRectangle(pen,
                    PileHeadPosition.X - BW / 2.0f,
                    PileHeadPosition.Y + BW / 2.0f + BH * 1.5f,
                    BW,
                    BH * 1.5f);
                // y 80..100, x −70..70.
                g.DrawRectangle(pen,
                    PileHeadPosition.X - BW / 2.0f - BH,
                    PileHeadPosition.Y + BW / 2.0f + BH * 1.5f,
                    BW + BH * 2.0f,
                    BH);
            } else {
                // Every other direction uses the −Y side: y −110..−80.
                g.DrawRectangle(pen,
                    PileHeadPosition.X - BW / 2.0f,
                    PileHeadPosition.Y - BW / 2.0f - BH * 3.0f,                    
                    BW,
                    BH * 1.5f);
                // y −100..−80, x −70..70.
                g.DrawRectangle(pen,
                    PileHeadPosition.X - BW / 2.0f - BH,
                    PileHeadPosition.Y - BW / 2.0f - BH * 2.5f,
                    BW + BH * 2.0f,
                    BH);
            }
        }

        //plots要素をずらしているだけ
        public override void setWorldPosit(List<Point[]> drawArea) {            
            // Each branch adds three quadrilaterals that exactly tile the second rectangle from
            // Draw. The cuts fall at ±BW/2, giving two end pieces BH long and a middle piece BW
            // long. The outer 0.5·BH of the first rectangle is left out. Corners run upper-left,
            // upper-right, lower-right, lower-left, taking +Y as up.
            if (facingDirection == ElementSetter.elementDirection.Left) {
                // With BW = 100 and BH = 20 this +Y end piece covers x −100..−80, y 50..70.
                drawArea.Add(new Point[] {     //左上部分
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f + BH * 2.5f)),
                        (int)(PileHeadPosition.Y + BW / 2.0f + BH * 1.0f)),
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f + BH * 1.5f)),
                        (int)(PileHeadPosition.Y + BW / 2.0f + BH * 1.0f)),
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f + BH * 1.5f)),
                        (int)(PileHeadPosition.Y + BW / 2.0f)),
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f + BH * 2.5f)),
                        (int)(PileHeadPosition.Y + BW / 2.0f))
                });
                // Middle piece: y −50..50 over the same x range.
                drawArea.Add(new Point[] {    //左辺部分
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f + BH * 2.5f)),
                        (int)(PileHeadPosition.Y +  BW / 2.0f)),
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f + BH * 1.5f)),
                        (int)(PileHeadPosition.Y +  BW / 2.0f)),
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f + BH * 1.5f)),
                        (int)(PileHeadPosition.Y - BW / 2.0f)),
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f + BH * 2.5f)),
                        (int)(PileHeadPosition.Y - BW / 2.0f))
                });
                // −Y end piece: y −70..−50.
                drawArea.Add(new Point[] {    //左下部分
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f + BH * 2.5f)),
                        (int)(PileHeadPosition.Y - BW / 2.0f)),
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f + BH * 1.5f)),
                        (int)(PileHeadPosition.Y -  BW / 2.0f)),
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f + BH * 1.5f)),
                        (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 1.0f))),
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f + BH * 2.5f)),
                        (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 1.0f)))
                });
            } else if (facingDirection == ElementSetter.elementDirection.Right) {
                // Right uses x 80..100 with the same three y ranges as Left.
                drawArea.Add(new Point[] {     //右上部分
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f + BH * 1.5f)),
                        (int)(PileHeadPosition.Y + BW / 2.0f + BH * 1.0f)),
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f + BH * 2.5f)),
                        (int)(PileHeadPosition.Y + BW / 2.0f + BH * 1.0f)),
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f + BH * 2.5f)),
                        (int)(PileHeadPosition.Y + BW / 2.0f)),
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f + BH * 1.5f)),
                        (int)(PileHeadPosition.Y + BW / 2.0f))
                });
                // Middle piece: y −50..50.
                drawArea.Add(new Point[] {    //右辺部分
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f + BH * 1.5f)),
                        (int)(PileHeadPosition.Y + BW / 2.0f)),
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f + BH * 2.5f)),
                        (int)(PileHeadPosition.Y + BW / 2.0f)),
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f + BH * 2.5f)),
                        (int)(PileHeadPosition.Y - BW / 2.0f)),
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f + BH * 1.5f)),
                        (int)(PileHeadPosition.Y - BW / 2.0f))
                });
                // −Y end piece: y −70..−50.
                drawArea.Add(new Point[] {    //右下部分
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f + BH * 1.5f)),
                        (int)(PileHeadPosition.Y - BW / 2.0f)),
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f + BH * 2.5f)),
                        (int)(PileHeadPosition.Y - BW / 2.0f)),
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f + BH * 2.5f)),
                        (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 1.0f))),
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f + BH * 1.5f)),
                        (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 1.0f)))
                });
            } else if (facingDirection == ElementSetter.elementDirection.Upward) {
                // Upward uses y 80..100; this −X end piece covers x −70..−50.
                drawArea.Add(new Point[] {     //左上部分
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f + BH * 1.0f)),
                        (int)(PileHeadPosition.Y + (BW / 2.0f + BH * 2.5f))),
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f)),
                        (int)(PileHeadPosition.Y + (BW / 2.0f + BH * 2.5f))),
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f)),
                        (int)(PileHeadPosition.Y + (BW / 2.0f + BH * 1.5f))),
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f + BH * 1.0f)),
                        (int)(PileHeadPosition.Y + (BW / 2.0f + BH * 1.5f)))
                });
                // Middle piece: x −50..50.
                drawArea.Add(new Point[] {     //上辺部分
                     new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f)),
                        (int)(PileHeadPosition.Y + (BW / 2.0f + BH * 2.5f))),
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f)),
                        (int)(PileHeadPosition.Y + (BW / 2.0f + BH * 2.5f))),
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f)),
                        (int)(PileHeadPosition.Y + (BW / 2.0f + BH * 1.5f))),
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f)),
                        (int)(PileHeadPosition.Y + (BW / 2.0f + BH * 1.5f)))});
                // +X end piece: x 50..70.
                drawArea.Add(new Point[] {     //右上部分
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f)),
                        (int)(PileHeadPosition.Y + (BW / 2.0f + BH * 2.5f))),
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f + BH * 1.0f)),
                        (int)(PileHeadPosition.Y + (BW / 2.0f + BH * 2.5f))),
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f + BH * 1.0f)),
                        (int)(PileHeadPosition.Y + (BW / 2.0f + BH * 1.5f))),
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f)),
                        (int)(PileHeadPosition.Y + (BW / 2.0f + BH * 1.5f)))
                });
            } else {
                // The default branch mirrors Upward at y −100..−80, starting with the −X end piece
                // at x −70..−50.
                drawArea.Add(new Point[] {     //左下部分
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f + BH * 1.0f)),
                        (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 1.5f))),
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f)),
                        (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 1.5f))),
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f)),
                        (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 2.5f))),
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f + BH * 1.0f)),
                        (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 2.5f)))
                });
                // Middle piece: x −50..50.
                drawArea.Add(new Point[] {    
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f)),
                        (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 1.5f))),
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f)),
                        (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 1.5f))),
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f)),
                        (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 2.5f))),
                    new Point(
                        (int)(PileHeadPosition.X - (BW / 2.0f)),
                        (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 2.5f)))});
                // +X end piece: x 50..70.
                drawArea.Add(new Point[] { 
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f)),
                        (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 1.5f))),
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f + BH * 1.0f)),
                        (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 1.5f))),
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f + BH * 1.0f)),
                        (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 2.5f))),
                    new Point(
                        (int)(PileHeadPosition.X + (BW / 2.0f)),
                        (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 2.5f)))
                });
            }
        }

        //杭頭位置を調整する処理
        public override void setAdjustedPilePosit() {
            //杭頭をX方向にずらす距離
            int moveDistX = (int)(PileGridIndexX * (currentBlockBH * 3.0f));
            //杭頭をY方向にずらす距離
            int moveDistY = (int)(PileGridIndexY * (currentBlockBH * 3.0f));
            // Uses the same 3·currentBlockBH step as PileHead.setAdjustedPilePosit, so the two
            // move alike when built with equal BH and indexes. Each call adds the offset again;
            // for example, PileGridIndexY = −1 with BH = 20 moves 60 toward −Y.
            PileHeadPosition = new Point(
                PileHeadPosition.X + moveDistX,
                PileHeadPosition.Y + moveDistY);
        }

        //杭頭の上端きっかりから地点を示す線を定義する (上下左右で定義は異なる)
        //＊ 引数は入り隅の線よりも長い距離を定義すればよいが、煩雑化するので辺長を渡す。
        public override void setElementArea(int EdgeBoadShortSideLength) {
            //杭頭の"辺"の左に出力する時↓
            if (facingDirection == ElementSetter.elementDirection.Left) {
                // Band from −(L + BW) to −BW on X and ±BW/2 on Y, where L is
                // EdgeBoadShortSideLength. With BW = 100 and L = 40 it spans x −140..−100. Its
                // near edge matches the outer edge of PileHead's element area. Every branch lists
                // the corners upper-left, upper-right, lower-right, lower-left.
                ElementAreaWorld.Add(new Point(
                    (int)(PileHeadPosition.X - ((float)EdgeBoadShortSideLength + BW)),
                    (int)(PileHeadPosition.Y + (float)BW / 2)));
                ElementAreaWorld.Add(new Point(
                    (int)(PileHeadPosition.X - ((float)BW)),
                    (int)(PileHeadPosition.Y + (float)BW / 2)));
                ElementAreaWorld.Add(new Point(
                    (int)(PileHeadPosition.X - ((float)BW)),
                    (int)(PileHeadPosition.Y - (float)BW / 2)));
                ElementAreaWorld.Add(new Point(
                    (int)(PileHeadPosition.X - ((float)EdgeBoadShortSideLength + BW)),
                    (int)(PileHeadPosition.Y - (float)BW / 2)));
            //杭頭の"辺"の右に出力する時
            } else if (facingDirection == ElementSetter.elementDirection.Right) {
                // Right: x 100..140 in the same example, starting from the near +Y corner.
                ElementAreaWorld.Add(new Point(
                    (int)(PileHeadPosition.X + (float)BW),
                    (int)(PileHeadPosition.Y + (float)BW / 2)));
                ElementAreaWorld.Add(new Point(
                    (int)(PileHeadPosition.X + ((float)EdgeBoadShortSideLength + BW)),
                    (int)(PileHeadPosition.Y + (float)BW / 2)));
                ElementAreaWorld.Add(new Point(
                    (int)(PileHeadPosition.X + ((float)EdgeBoadShortSideLength + BW)),
                    (int)(PileHeadPosition.Y - (float)BW / 2)));
                ElementAreaWorld.Add(new Point(
                    (int)(PileHeadPosition.X + (float)BW),
                    (int)(PileHeadPosition.Y - (float)BW / 2)));
            //杭頭の"辺"の上に出力する時
            } else if (facingDirection == ElementSetter.elementDirection.Upward) {
                // Upward: y 100..140, x −50..50; the far edge comes first because it is the upper
                // one.
                ElementAreaWorld.Add(new Point(
                    (int)(PileHeadPosition.X - (float)BW / 2),
                    (int)(PileHeadPosition.Y + ((float)EdgeBoadShortSideLength + BW))));
                ElementAreaWorld.Add(new Point(
                    (int)(PileHeadPosition.X + (float)BW / 2),
                    (int)(PileHeadPosition.Y + ((float)EdgeBoadShortSideLength + BW))));
                ElementAreaWorld.Add(new Point(
                    (int)(PileHeadPosition.X + (float)BW / 2),
                    (int)(PileHeadPosition.Y + ((float)BW))));
                ElementAreaWorld.Add(new Point(
                    (int)(PileHeadPosition.X - (float)BW / 2),
                    (int)(PileHeadPosition.Y + ((float)BW))));
            } else {//下に出力する時
                // Default branch: y −100..−140; the near edge is the upper one here, so it comes
                // first.
                ElementAreaWorld.Add(new Point(
                    (int)(PileHeadPosition.X - (float)BW / 2),
                    (int)(PileHeadPosition.Y - (float)BW)));
                ElementAreaWorld.Add(new Point(
                    (int)(PileHeadPosition.X + (float)BW / 2),
                    (int)(PileHeadPosition.Y - (float)BW)));
                ElementAreaWorld.Add(new Point(
                    (int)(PileHeadPosition.X + (float)BW / 2),
                    (int)(PileHeadPosition.Y - ((float)EdgeBoadShortSideLength + BW))));
                ElementAreaWorld.Add(new Point(
                    (int)(PileHeadPosition.X - (float)BW / 2),
                    (int)(PileHeadPosition.Y - ((float)EdgeBoadShortSideLength + BW))));
            }
        }

        //SectionVectorによる構造コードを作成
        private void setSectionVectors() {
            //断面図上下方向と部材の長手方向が一致するかどうか、渡されたdirection変数から判断。
            if (facingDirection == ElementSetter.elementDirection.Left ||
                facingDirection == ElementSetter.elementDirection.Right) {
                //左右方向
                VectorList = new List<SectionVector> {
                    new SectionVector(0.0, 1.0, 0.0),
                    new SectionVector(0.0, 0.0, -1.0),
                    new SectionVector(0.0, -1.0, 0.0)
                };
            } else {
                //上下方向
                VectorList = new List<SectionVector> {
                    new SectionVector(-1.0, 0.0, 0.0),
                    new SectionVector(0.0, 0.0, -1.0),
                    new SectionVector(1.0, 0.0, 0.0)//これは右向き
                };
            }
        }
    }
}
