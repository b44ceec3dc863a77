/*
 * Draws a pile head in plan: a square top of side BW with an optional inscribed circle, inside a
 * chamfered octagon, with a strip along each side and a marker at each cut corner. The constructor
 * stores the position and sizes, then fills the inherited lists. setWorldPosit adds the square
 * that bounds the octagon; setElementArea adds a square of half-side BW, the offset at which
 * PileHeadEdge.setElementArea begins. setAdjustedPilePosit moves the centre in whole steps of
 * three block heights.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace drawDevelopment {
    public class PileHead : Element {
        //杭頭位置
        public Point PileHeadPosition { get; set; }

        //杭頭X方向にずらした回数
        public int PileGridIndexX { get; set; }

        //杭頭Y方向にずらした回数
        public int PileGridIndexY { get; set; }

        //trueなら杭頭上面に円形も描画する
        public bool CirclePile { get; set; }

        /// <summary>
        /// PileHeadPosition, BW and BH are assigned before the set* calls because those calls read
        /// them. PileGridIndexX and PileGridIndexY stay 0 here, so setAdjustedPilePosit does
        /// nothing until a caller sets them.
        /// </summary>
        public PileHead(Point PilePosition, string number, int bW, int bH, bool circlePile = true) {
            //杭頭位置
            PileHeadPosition = PilePosition;
            //鋼材記号
            ElementNum = number;
            //幅
            BW = bW;
            //高さ
            BH = bH;
            //ブロックの幅を仮置き
            currentBlockBW = bW;
            //ブロックの高さを仮置き
            currentBlockBH = bH;
            CirclePile = circlePile;
            //杭頭をプロットする範囲を世界座標で指定
            setWorldPosit(DrawAreaWorld);
            //杭頭の端点を通る線を設定
            setElementArea();
            //SectionVectorによる構造コードを作成
            setSectionVectors();
        }

        /// <summary>
        /// Sides are drawn last because drawOneSide fills its corner pieces white, covering
        /// whatever is already drawn there before outlining them.
        /// </summary>
        public override void Draw(Graphics g, Pen pen) {
            drawTop(g, pen);
            drawOutline(g, pen);
            drawSideAround(g, pen);
        }

        /// <summary>
        /// Half side is (BW + 3·BH) / 2, equal to the octagon's BW/2 + 1.5·BH. For example, BW =
        /// 100 and BH = 20 put the corners at ±80 from the centre.
        /// </summary>
        public override void setWorldPosit(List<Point[]> drawArea) {
            //杭頭の1辺の長さ
            float oneLength = BW + BH * 3.0f;
            drawArea.Add(new Point[] {
                new Point(
                    (int)(PileHeadPosition.X - oneLength / 2.0f),
                    (int)(PileHeadPosition.Y + oneLength / 2.0f)),
                new Point(
                    (int)(PileHeadPosition.X + oneLength / 2.0f),
                    (int)(PileHeadPosition.Y + oneLength / 2.0f)),
                new Point(
                    (int)(PileHeadPosition.X + oneLength / 2.0f),
                    (int)(PileHeadPosition.Y - oneLength / 2.0f)),
                new Point(
                    (int)(PileHeadPosition.X - oneLength / 2.0f),
                    (int)(PileHeadPosition.Y - oneLength / 2.0f))
            });
        }

        //杭頭位置を調整する処理
        public override void setAdjustedPilePosit() {
            //杭頭をX方向にずらす距離
            int moveDistX = (int)(PileGridIndexX * (currentBlockBH * 3.0f));
            //杭頭をY方向にずらす距離
            int moveDistY = (int)(PileGridIndexY * (currentBlockBH * 3.0f));
            // Each call adds to the current position, so repeated calls keep shifting. For
            // example, PileGridIndexX = 2 with currentBlockBH = 20 moves 120 along X.
            PileHeadPosition = new Point(
                PileHeadPosition.X + moveDistX,
                PileHeadPosition.Y + moveDistY);
        }

        /// <summary>
        /// 杭頭の端点を通る線を定義
        /// </summary>
        public override void setElementArea() {
            // Corners at ±BW, twice the top's half side, in the same order as setWorldPosit; BW =
            // 100 gives −100..100 on both axes.
            ElementAreaWorld.Add(new Point(
                (int)(PileHeadPosition.X - (float)BW),
                (int)(PileHeadPosition.Y + (float)BW)));
            ElementAreaWorld.Add(new Point(
                (int)(PileHeadPosition.X + (float)BW),
                (int)(PileHeadPosition.Y + (float)BW)));
            ElementAreaWorld.Add(new Point(
                (int)(PileHeadPosition.X + (float)BW),
                (int)(PileHeadPosition.Y - (float)BW)));
            ElementAreaWorld.Add(new Point(
                (int)(PileHeadPosition.X - (float)BW),
                (int)(PileHeadPosition.Y - (float)BW)));
        }

        private void drawSideAround(Graphics g, Pen pen) {
            //回転行列を計算
            System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
            // A 90-degree turn about the pile head centre moves the shapes drawn for one edge onto
            // the next.
            matrix.RotateAt(
                (float)90,
                (System.Drawing.PointF)PileHeadPosition);

            //現在の変換行列を取得
            System.Drawing.Drawing2D.Matrix transform = g.Transform;
            //杭頭の中心を軸に1/4回転ずつ回す
            for (int i = 0; i < 4; i++) {
                //現在の変換行列を取得
                System.Drawing.Drawing2D.Matrix gTransform = g.Transform;
                //現在の変換行列と結合
                gTransform.Multiply(matrix);
                //座標の変換を行います
                g.Transform = gTransform;
                gTransform.Dispose();
                // The rotation is multiplied into the current transform on every pass, so the four
                // calls draw at 90, 180, 270 and 360 degrees.
                drawOneSide(g, pen);
            }
            //座標変換行列を元に戻す
            g.Transform = transform;
            // Restoring the saved transform leaves later drawing on this Graphics unrotated.
            transform.Dispose();
            matrix.Dispose();
        }

        private void drawOneSide(Graphics g, Pen pen) {
            // With BW = 100 and BH = 20 the strip covers x −50..50 and y −80..−70 from the centre,
            // lying against the octagon edge at −80.
            g.DrawRectangle(pen,
                PileHeadPosition.X - BW / 2.0f,
                PileHeadPosition.Y - (BW / 2.0f + BH * 1.5f),
                BW,
                BH / 2.0f);
            // The first two points are the ends of the octagon's chamfer. The other two are moved
            // by BH/√2 on both axes, a 45-degree step of length BH toward the centre. In the
            // example the points are (−80, −70), (−70, −80), about (−55.86, −65.86) and (−65.86,
            // −55.86), truncated to int.
            Point[] plots = new Point[] {
                new Point(
                    (int)(PileHeadPosition.X - (BW / 2.0f + BH * 1.5f)),
                    (int)(PileHeadPosition.Y - (BW / 2.0f + BH))),
                new Point(
                    (int)(PileHeadPosition.X - (BW / 2.0f + BH)),
                    (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 1.5f))),
                new Point(
                    (int)(PileHeadPosition.X - (BW / 2.0f + BH)
                        + BH / Math.Sqrt(2)),
                    (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 1.5f)
                        + BH / Math.Sqrt(2))),
                new Point(
                    (int)(PileHeadPosition.X - (BW / 2.0f + BH * 1.5f)
                         + BH / Math.Sqrt(2)),
                    (int)(PileHeadPosition.Y - (BW / 2.0f + BH)
                         + BH / Math.Sqrt(2)))
            };
            g.FillPolygon(Brushes.White, plots);
            g.DrawPolygon(pen, plots);

            // A right triangle whose other two corners are the inner points of the shape above;
            // its right angle sits at about (−55.86, −55.86).
            Point[] plots2 = new Point[] {
                new Point(
                    (int)(PileHeadPosition.X - (BW / 2.0f + BH)
                        + BH / Math.Sqrt(2)),
                    (int)(PileHeadPosition.Y - (BW / 2.0f + BH)
                        + BH / Math.Sqrt(2))),
                new Point(
                    (int)(PileHeadPosition.X - (BW / 2.0f + BH)
                         + BH / Math.Sqrt(2)),
                    (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 1.5f)
                         + BH / Math.Sqrt(2))),
                new Point(
                    (int)(PileHeadPosition.X - (BW / 2.0f + BH * 1.5f)
                         + BH / Math.Sqrt(2)),
                    (int)(PileHeadPosition.Y - (BW / 2.0f + BH)
                         + BH / Math.Sqrt(2)))
            };
            g.DrawPolygon(pen, plots2);
        }

        private void drawOutline(Graphics g, Pen pen) {
            // Straight edges lie at ±(BW/2 + 1.5·BH), and corners are cut from BW/2 + BH; the
            // example gives edges at 80 running from −70 to 70.
            Point[] plots = new Point[] {
                new Point(
                    (int)(PileHeadPosition.X - (BW / 2.0f + BH * 1.5f)),
                    (int)(PileHeadPosition.Y - (BW / 2.0f + BH))),
                new Point(
                    (int)(PileHeadPosition.X - (BW / 2.0f + BH)),
                    (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 1.5f))),
                new Point(
                    (int)(PileHeadPosition.X + (BW / 2.0f + BH)),
                    (int)(PileHeadPosition.Y - (BW / 2.0f + BH * 1.5f))),
                new Point(
                    (int)(PileHeadPosition.X + (BW / 2.0f + BH * 1.5f)),
                    (int)(PileHeadPosition.Y - (BW / 2.0f + BH))),
                new Point(
                    (int)(PileHeadPosition.X + (BW / 2.0f + BH * 1.5f)),
                    (int)(PileHeadPosition.Y + (BW / 2.0f + BH))),
                new Point(
                    (int)(PileHeadPosition.X + (BW / 2.0f + BH)),
                    (int)(PileHeadPosition.Y + (BW / 2.0f + BH * 1.5f))),
                new Point(
                    (int)(PileHeadPosition.X - (BW / 2.0f + BH)),
                    (int)(PileHeadPosition.Y + (BW / 2.0f + BH * 1.5f))),
                new Point(
                    (int)(PileHeadPosition.X - (BW / 2.0f + BH * 1.5f)),
                    (int)(PileHeadPosition.Y + (BW / 2.0f + BH)))
            };
            g.DrawPolygon(pen, plots);
        }

        //杭頭上面プロット
        private void drawTop(Graphics g, Pen pen) {
            g.DrawRectangle(
                pen, PileHeadPosition.X - BW / 2.0f,
                PileHeadPosition.Y - BW / 2.0f,
                BW,
                BW
                );
            //杭頭形状が円形の場合、
            if(CirclePile == true) {
                // The circle shares the top square's bounding box, so it touches each side at its
                // midpoint.
                g.DrawEllipse(
                    pen,
                    PileHeadPosition.X - BW / 2.0f,
                    PileHeadPosition.Y - BW / 2.0f,
                    BW,
                    BW
                );
            }
        }
    }
}
