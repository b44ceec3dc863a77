/*
 * Models one floor-edge element that runs along one side between two pile points, oriented by
 * facingDirection. The constructor stores the pile points and sizes, then fills DrawAreaWorld with
 * three polygons (one of them empty), ElementAreaWorld with four corners, and VectorList, all from
 * the unadjusted points. setAdjustedPilePosit later shifts the stored pile points by grid index.
 * Only Draw, which reads those fields when it is called, sees that shift; the lists filled by the
 * constructor keep their first coordinates. Left, Right and Upward each have their own branch, and
 * every other direction falls to an else branch that uses BHM and BWM.
 */
using System.Collections.Generic;
using System.Drawing;
using static drawDevelopment.ElementSetter;

namespace drawDevelopment
{
    public class FloorBoadEdge : Beam
    {
        /// <summary>
        /// This is the top pile for Left and Right edges and the left pile for Upward and Downward
        /// edges, in world units with Y pointing up; the Left and Right geometry needs its Y above
        /// the other pile's.
        /// </summary>
        private Point leftOrTopPilePosition;
        private Point rightOrBottomPilePosition;
        /// <summary>
        /// Grid indices of each pile; only setAdjustedPilePosit reads them, to shift that pile.
        /// </summary>
        private int leftOrTopPileGridIndexX;
        private int leftOrTopPileGridIndexY;
        private int rightOrBottomPileGridIndexX;
        private int rightOrBottomPileGridIndexY;

        /// <summary>
        /// フロア床端(真名板＆前受梁)部材の面方向([縦左][縦右][横上][横下])
        /// 鉄骨構築上、[縦左]は[縦右]の上に、[横上]は[横下]より上に見えるので、手前と奥は絶対的。
        /// </summary>
        public elementDirection facingDirection { get; set; }

        /// <summary>
        /// 面外幅(m) [厚み]
        /// </summary>
        public int BWM { get; set; }

        /// <summary>
        /// 面外高さ(m) [フランジ幅]
        /// </summary>
        public int BHM { get; set; }

        /// <summary>
        /// All assignments must come before the three calls at the end, which read facingDirection,
        /// BW, BH, BWM, BHM and both pile points. edgeBoadShortSideLength is not stored; only
        /// setElementArea uses it. currentBlockBW and currentBlockBH start equal to bW and bH.
        /// </summary>
        public FloorBoadEdge(Point leftOrTopPilePosit, Point rightOrBottomPilePosit, elementDirection direction
                            , string number, int bW, int bH, int bWM, int bHM, int edgeBoadShortSideLength
                            , int leftOrTopPileGridIdxX, int leftOrTopPileGridIdxY
                            , int rightOrBottomPileGridIdxX, int rightOrBottomPileGridIdxY)
        {
            leftOrTopPilePosition = leftOrTopPilePosit;                             // ワールド座標
            rightOrBottomPilePosition = rightOrBottomPilePosit;
            facingDirection = direction;
            ElementNum = number;
            BW = bW;
            BH = bH;
            BWM = bWM;
            BHM = bHM;
            currentBlockBW = bW;                                        // 初期値は常に部材サイズ[幅(mm)]
            currentBlockBH = bH;                                        // 初期値は常に部材サイズ[高さ(mm)]
            leftOrTopPileGridIndexX = leftOrTopPileGridIdxX;
            leftOrTopPileGridIndexY = leftOrTopPileGridIdxY;
            rightOrBottomPileGridIndexX = rightOrBottomPileGridIdxX;
            rightOrBottomPileGridIndexY = rightOrBottomPileGridIdxY;

            setWorldPosit(DrawAreaWorld);
            setElementArea(edgeBoadShortSideLength);
            setSectionVectors();
        }

        /// <summary>
        /// 部材を描く
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pen"></param>
        public override void Draw(Graphics g, Pen pen)
        {
            // Shared extent of BW + 3 × BH, also used by setWorldPosit; with BW 300 and BH 100 it
            // is 600, so half of it is 300.
            float PileHeadLength = BW + BH * 3f;

            // For a Left edge with BW 300 and BH 100, this draws a 150-wide rectangle from X − 550
            // to X − 400 of the top pile, running from the bottom pile's Y + 250 up to the top
            // pile's Y − 250, with a dividing line at X − 500. The height is positive only when
            // the two piles are more than BW + 2 × BH (500) apart in Y.
            if (facingDirection == elementDirection.Left)
            {
                g.DrawRectangle(pen, leftOrTopPilePosition.X - (PileHeadLength / 2 + BH * 2.5f), rightOrBottomPilePosition.Y + PileHeadLength / 2 - BH / 2f,
                                BH * 1.5f, leftOrTopPilePosition.Y - rightOrBottomPilePosition.Y - (BW / 2f + BH) * 2);

                g.DrawLine(pen, leftOrTopPilePosition.X - (PileHeadLength / 2 + BH * 2), rightOrBottomPilePosition.Y + PileHeadLength / 2 - BH / 2f,
                                leftOrTopPilePosition.X - (PileHeadLength / 2 + BH * 2), leftOrTopPilePosition.Y - PileHeadLength / 2 + BH / 2f);
            }
            else if (facingDirection == elementDirection.Right)
            {
                // Mirror of Left: in the same example the rectangle runs from X + 400 to X + 550
                // and the line is at X + 500.
                g.DrawRectangle(pen, leftOrTopPilePosition.X + (PileHeadLength / 2 + BH), rightOrBottomPilePosition.Y + PileHeadLength / 2 - BH / 2f,
                                BH * 1.5f, leftOrTopPilePosition.Y - rightOrBottomPilePosition.Y - (BW / 2f + BH) * 2);

                g.DrawLine(pen, leftOrTopPilePosition.X + (PileHeadLength / 2 + BH * 2), rightOrBottomPilePosition.Y + PileHeadLength / 2 - BH / 2f,
                                leftOrTopPilePosition.X + (PileHeadLength / 2 + BH * 2), leftOrTopPilePosition.Y - PileHeadLength / 2 + BH / 2f);
            }
            else if (facingDirection == elementDirection.Upward)
            {
                // For Upward, X runs from the left pile's X + 250 to the right pile's X − 250, and
                // the strip lies from Y + 400 to Y + 550 of the left pile, with the line at Y +
                // 500. Only the left pile's Y is used, so both piles are treated as level.
                g.DrawRectangle(pen, leftOrTopPilePosition.X + BW / 2f + BH, leftOrTopPilePosition.Y + (PileHeadLength / 2 + BH),
                                rightOrBottomPilePosition.X - leftOrTopPilePosition.X - (BW / 2f + BH) * 2, BH * 1.5f);

                g.DrawLine(pen, leftOrTopPilePosition.X + BW / 2f + BH, leftOrTopPilePosition.Y + (PileHeadLength / 2 + BH * 2),
                                rightOrBottomPilePosition.X - (BW / 2f + BH), leftOrTopPilePosition.Y + (PileHeadLength / 2 + BH * 2));
            }
            else
            {
                // Any other direction hangs the strip below the left pile, with its top at Y − 400
                // in the example and a depth of BHM + BWM. The line sits BHM below the top, so
                // these two sizes take the place of the 1.5 × BH used on the other sides.
                g.DrawRectangle(pen, leftOrTopPilePosition.X + BW / 2f + BH, leftOrTopPilePosition.Y - (PileHeadLength / 2 + BH + BHM + BWM),
                                rightOrBottomPilePosition.X - leftOrTopPilePosition.X - (BW / 2f + BH) * 2, BHM + BWM);

                g.DrawLine(pen, leftOrTopPilePosition.X + BW / 2f + BH, leftOrTopPilePosition.Y - (PileHeadLength / 2 + BH + BHM),
                                rightOrBottomPilePosition.X - (BW / 2f + BH), leftOrTopPilePosition.Y - (PileHeadLength / 2 + BH + BHM));
            }
        }

        /// <summary>
        /// ワールド座標にてフロア床端装飾部材の描く図形を、リストに追加する(左から時計回りにて)
        /// </summary>
        public override void setWorldPosit(List<Point[]> drawArea)
        {
            // Every branch appends exactly three arrays, one of them empty, so each edge adds the
            // same count. The empty slot comes first for Left and Upward and last for Right and
            // the else branch. Because it appends, a second call would add three more arrays.
            float PileHeadLength = BW + BH * 3f;

            if (facingDirection == elementDirection.Left)
            {
                drawArea.Add(new Point[] { });
                // In the example the two Left strips are X − 550 to X − 500 and X − 500 to X −
                // 400, which are the two parts that Draw's rectangle and dividing line show. Each
                // coordinate is cast with (int), which truncates toward zero, so a value such as
                // BH / 2f = 50.5 for BH 101 loses its fraction.
                drawArea.Add(new Point[] {   // 手前側の描画部分(左辺の部材のみ手前と奥に分けている)
                    new Point((int)(leftOrTopPilePosition.X - (PileHeadLength / 2 + BH * 2.5f)), (int)(leftOrTopPilePosition.Y - PileHeadLength / 2 + BH / 2f)),
                    new Point((int)(leftOrTopPilePosition.X - (PileHeadLength / 2 + BH * 2f)), (int)(leftOrTopPilePosition.Y - PileHeadLength / 2 + BH / 2f)),
                    new Point((int)(leftOrTopPilePosition.X - (PileHeadLength / 2 + BH * 2f)), (int)(rightOrBottomPilePosition.Y + PileHeadLength / 2 - BH / 2f)),
                    new Point((int)(leftOrTopPilePosition.X - (PileHeadLength / 2 + BH * 2.5f)), (int)(rightOrBottomPilePosition.Y + PileHeadLength / 2 - BH / 2f)),
                });
                drawArea.Add(new Point[] {   // 奥側の描画部分(左辺の部材のみ手前と奥に分けている)
                    new Point((int)(leftOrTopPilePosition.X - (PileHeadLength / 2 + BH * 2f)), (int)(leftOrTopPilePosition.Y - PileHeadLength / 2 + BH / 2f)),
                    new Point((int)(leftOrTopPilePosition.X - (PileHeadLength / 2 + BH)), (int)(leftOrTopPilePosition.Y - PileHeadLength / 2 + BH / 2f)),
                    new Point((int)(leftOrTopPilePosition.X - (PileHeadLength / 2 + BH)), (int)(rightOrBottomPilePosition.Y + PileHeadLength / 2 - BH / 2f)),
                    new Point((int)(leftOrTopPilePosition.X - (PileHeadLength / 2 + BH * 2f)), (int)(rightOrBottomPilePosition.Y + PileHeadLength / 2 - BH / 2f))
                });
            }
            else if (facingDirection == elementDirection.Right)
            {
                // Right strips mirror the Left ones (X + 400 to X + 500, then X + 500 to X + 550),
                // but they are stored in the opposite order.
                drawArea.Add(new Point[] {   // 奥側の描画部分(右辺の部材のみ手前と奥に分けている)
                    new Point((int)(leftOrTopPilePosition.X + (PileHeadLength / 2 + BH)), (int)(leftOrTopPilePosition.Y - PileHeadLength / 2 + BH / 2f)),
                    new Point((int)(leftOrTopPilePosition.X + (PileHeadLength / 2 + BH * 2f)), (int)(leftOrTopPilePosition.Y - PileHeadLength / 2 + BH / 2f)),
                    new Point((int)(leftOrTopPilePosition.X + (PileHeadLength / 2 + BH * 2f)), (int)(rightOrBottomPilePosition.Y + PileHeadLength / 2 - BH / 2f)),
                    new Point((int)(leftOrTopPilePosition.X + (PileHeadLength / 2 + BH)), (int)(rightOrBottomPilePosition.Y + PileHeadLength / 2 - BH / 2f))                         

                });
                drawArea.Add(new Point[]{    // 手前側の描画部分(右辺の部材のみ手前と奥に分けている)
                    new Point((int)(leftOrTopPilePosition.X + (PileHeadLength / 2 + BH * 2f)), (int)(leftOrTopPilePosition.Y - PileHeadLength / 2 + BH / 2f)),
                    new Point((int)(leftOrTopPilePosition.X + (PileHeadLength / 2 + BH * 2.5f)), (int)(leftOrTopPilePosition.Y - PileHeadLength / 2 + BH / 2f)),
                    new Point((int)(leftOrTopPilePosition.X + (PileHeadLength / 2 + BH * 2.5f)), (int)(rightOrBottomPilePosition.Y + PileHeadLength / 2 - BH / 2f)),
                    new Point((int)(leftOrTopPilePosition.X + (PileHeadLength / 2 + BH * 2f)), (int)(rightOrBottomPilePosition.Y + PileHeadLength / 2 - BH / 2f))
                });
                drawArea.Add(new Point[] { });
            }
            else if (facingDirection == elementDirection.Upward)
            {
                drawArea.Add(new Point[] { });
                // Upward strips run from Y + 550 to Y + 500 and then from Y + 500 to Y + 400 of
                // the left pile, between X + 250 and the right pile's X − 250, matching Draw.
                drawArea.Add(new Point[]{    // 下側の描画部分(横断面図の横方向が、縦方向の板等のy軸方向と同じの場合)
                    new Point((int)(leftOrTopPilePosition.X + BW / 2f + BH), (int)(leftOrTopPilePosition.Y + (PileHeadLength / 2 + BH * 2.5f))),
                    new Point((int)(rightOrBottomPilePosition.X - BW / 2f - BH), (int)(leftOrTopPilePosition.Y + (PileHeadLength / 2 + BH * 2.5f))),
                    new Point((int)(rightOrBottomPilePosition.X - BW / 2f - BH), (int)(leftOrTopPilePosition.Y + (PileHeadLength / 2 + BH * 2f))),
                    new Point((int)(leftOrTopPilePosition.X + BW / 2f + BH), (int)(leftOrTopPilePosition.Y + (PileHeadLength / 2 + BH * 2f)))
                });
                drawArea.Add(new Point[]{    // 上側の描画部分(横断面図の横方向が、縦方向の板等のy軸方向と同じの場合)
                    new Point((int)(leftOrTopPilePosition.X + BW / 2f + BH), (int)(leftOrTopPilePosition.Y + (PileHeadLength / 2 + BH * 2f))),
                    new Point((int)(rightOrBottomPilePosition.X - BW / 2f - BH), (int)(leftOrTopPilePosition.Y + (PileHeadLength / 2 + BH * 2f))),
                    new Point((int)(rightOrBottomPilePosition.X - BW / 2f - BH), (int)(leftOrTopPilePosition.Y + (PileHeadLength / 2 + BH))),
                    new Point((int)(leftOrTopPilePosition.X + BW / 2f + BH), (int)(leftOrTopPilePosition.Y + (PileHeadLength / 2 + BH)))
                });
            }
            else
            {
                // In the else branch the first strip runs from Y − 400 down by BHM and the second
                // continues down by BWM, matching the rectangle and line in Draw.
                drawArea.Add(new Point[]{    // 上側の描画部分(横断面図の横方向が、縦方向の板等のy軸方向と同じの場合)
                    new Point((int)(leftOrTopPilePosition.X + BW / 2f + BH), (int)(leftOrTopPilePosition.Y - (PileHeadLength / 2 + BH))),
                    new Point((int)(rightOrBottomPilePosition.X - BW / 2f - BH), (int)(leftOrTopPilePosition.Y - (PileHeadLength / 2 + BH))),
                    new Point((int)(rightOrBottomPilePosition.X - BW / 2f - BH), (int)(leftOrTopPilePosition.Y - (PileHeadLength / 2 + BH + BHM))),
                    new Point((int)(leftOrTopPilePosition.X + BW / 2f + BH), (int)(leftOrTopPilePosition.Y - (PileHeadLength / 2 + BH + BHM)))
                });
                drawArea.Add(new Point[]{    // 下側の描画部分(横断面図の横方向が、縦方向の板等のy軸方向と同じの場合)
                    new Point((int)(leftOrTopPilePosition.X + BW / 2f + BH), (int)(leftOrTopPilePosition.Y - (PileHeadLength / 2 + BH + BHM))),
                    new Point((int)(rightOrBottomPilePosition.X - BW / 2f - BH), (int)(leftOrTopPilePosition.Y - (PileHeadLength / 2 + BH + BHM))),
                    new Point((int)(rightOrBottomPilePosition.X - BW / 2f - BH), (int)(leftOrTopPilePosition.Y - (PileHeadLength / 2 + BH + BHM + BWM))),
                    new Point((int)(leftOrTopPilePosition.X + BW / 2f + BH), (int)(leftOrTopPilePosition.Y - (PileHeadLength / 2 + BH + BHM + BWM)))
                });
                drawArea.Add(new Point[] { });
            }
        }

        /// <summary>
        /// グリッドにおける桁行通り間隔、梁間通り間隔と、ピッチ(芯から芯を距離)が等しくないビルでも、
        /// 図面が格子状に描かれるようかつ姿勢制御を土台を組む際と同じにするため、グリッド位置に応じて杭頭座標を調整(デバッグ)
        /// </summary>
        public override void setAdjustedPilePosit()
        {
            // Each grid step shifts the pile by 3 × currentBlockBH, truncated to int; with index 2
            // and currentBlockBH 100 the pile moves 600. This is the same spacing DrawBlocks adds
            // to the world size as (PileColmnNumber − 1) × BlockBH × 3.
            int leftOrTopPileAdjustValueX = (int)(leftOrTopPileGridIndexX * (currentBlockBH * 3f));
            int leftOrTopPileAdjustValueY = (int)(leftOrTopPileGridIndexY * (currentBlockBH * 3f));
            int rightOrBottomPileAdjustValueX = (int)(rightOrBottomPileGridIndexX * (currentBlockBH * 3f));
            int rightOrBottomPileAdjustValueY = (int)(rightOrBottomPileGridIndexY * (currentBlockBH * 3f));
            // Each pile moves by its own indices. Every call adds the shift again, and
            // DrawAreaWorld and ElementAreaWorld are not recomputed here.
            leftOrTopPilePosition = new Point(leftOrTopPilePosition.X + leftOrTopPileAdjustValueX, leftOrTopPilePosition.Y + leftOrTopPileAdjustValueY); // 桁行間隔、梁間間隔調整を行う前の座標
            rightOrBottomPilePosition = new Point(rightOrBottomPilePosition.X + rightOrBottomPileAdjustValueX, rightOrBottomPilePosition.Y + rightOrBottomPileAdjustValueY);
        }

        /// <summary>
        /// ワールド座標 床端装飾部分の部材配置範囲(左から時計回りに、寸法ラインではない、部材の実世界での座標を格納)
        /// </summary>
        public override void setElementArea(int EdgeBoadShortSideLength)
        {
            // This uses EdgeBoadShortSideLength rather than Draw's BW + 3 × BH extent. For Left
            // with a length of 1000 and BW 300, X runs from the top pile's X − 1300 to X − 1150,
            // and Y from the top pile's Y − 150 down to the bottom pile's Y + 150. Corners are
            // appended, so each call adds four more.
            if (facingDirection == elementDirection.Left)
            {
                ElementAreaWorld.Add(new Point(leftOrTopPilePosition.X - (EdgeBoadShortSideLength + BW), (int)(leftOrTopPilePosition.Y - BW * 0.5)));
                ElementAreaWorld.Add(new Point((int)(leftOrTopPilePosition.X - (EdgeBoadShortSideLength + BW / 2f)), (int)(leftOrTopPilePosition.Y - BW * 0.5)));
                ElementAreaWorld.Add(new Point((int)(leftOrTopPilePosition.X - (EdgeBoadShortSideLength + BW / 2f)), (int)(rightOrBottomPilePosition.Y + BW * 0.5)));
                ElementAreaWorld.Add(new Point(leftOrTopPilePosition.X - (EdgeBoadShortSideLength + BW), (int)(rightOrBottomPilePosition.Y + BW * 0.5)));
            }
            else if (facingDirection == elementDirection.Right)
            {
                ElementAreaWorld.Add(new Point((int)(leftOrTopPilePosition.X + EdgeBoadShortSideLength + BW / 2f), (int)(leftOrTopPilePosition.Y - BW * 0.5)));
                ElementAreaWorld.Add(new Point(leftOrTopPilePosition.X + (EdgeBoadShortSideLength + BW), (int)(leftOrTopPilePosition.Y - BW * 0.5)));
                ElementAreaWorld.Add(new Point(leftOrTopPilePosition.X + (EdgeBoadShortSideLength + BW), (int)(rightOrBottomPilePosition.Y + BW * 0.5)));
                ElementAreaWorld.Add(new Point((int)(leftOrTopPilePosition.X + EdgeBoadShortSideLength + BW / 2f), (int)(rightOrBottomPilePosition.Y + BW * 0.5)));
            }
            else if (facingDirection == elementDirection.Upward)
            {
                // For Upward the band sits above the left pile, from Y + (length + BW/2) to Y +
                // (length + BW), inset by BW/2 from each pile in X.
                ElementAreaWorld.Add(new Point((int)(leftOrTopPilePosition.X + BW * 0.5), leftOrTopPilePosition.Y + (EdgeBoadShortSideLength + BW)));
                ElementAreaWorld.Add(new Point((int)(rightOrBottomPilePosition.X - BW * 0.5), leftOrTopPilePosition.Y + (EdgeBoadShortSideLength + BW)));
                ElementAreaWorld.Add(new Point((int)(rightOrBottomPilePosition.X - BW * 0.5), (int)(leftOrTopPilePosition.Y + (EdgeBoadShortSideLength + BW / 2f))));
                ElementAreaWorld.Add(new Point((int)(leftOrTopPilePosition.X + BW * 0.5), (int)(leftOrTopPilePosition.Y + (EdgeBoadShortSideLength + BW / 2f))));
            }
            else
            {
                // In the else branch the band sits below the left pile, and its depth is BWM
                // instead of BW/2.
                ElementAreaWorld.Add(new Point((int)(leftOrTopPilePosition.X + BW * 0.5), (int)(leftOrTopPilePosition.Y - (EdgeBoadShortSideLength + BW / 2f))));
                ElementAreaWorld.Add(new Point((int)(rightOrBottomPilePosition.X - BW * 0.5), (int)(leftOrTopPilePosition.Y - (EdgeBoadShortSideLength + BW / 2f))));
                ElementAreaWorld.Add(new Point((int)(rightOrBottomPilePosition.X - BW * 0.5), (int)(leftOrTopPilePosition.Y - (EdgeBoadShortSideLength + BW / 2f + BWM))));
                ElementAreaWorld.Add(new Point((int)(leftOrTopPilePosition.X + BW * 0.5), (int)(leftOrTopPilePosition.Y - (EdgeBoadShortSideLength + BW / 2f + BWM))));
            }
        }

        /// <summary>
        /// 切断面ベクトルを設定する(フロア床の横断面図を描くのに使用予定)
        /// 横断面図の奥に向かって伸びる形状のものはXベクトル、手前に向かって伸びるものは-Xベクトルとする
        /// </summary>
        private void setSectionVectors()
        {
            // Both sets hold three vectors with (0, 0, −1) in the middle. Upward and Downward use
            // ±Y for the outer two, and every other direction uses ±X. The list is replaced, not
            // appended to.
            if (facingDirection == elementDirection.Upward || facingDirection == elementDirection.Downward)
            {        // 梁間方向（平面図の横方向）が、縦方向の板等のy軸方向と同じの場合
                VectorList = new List<SectionVector> {
                    new SectionVector(0, 1, 0),
                    new SectionVector(0, 0, -1),
                    new SectionVector(0, -1, 0),
                };
            }
            else
            {
                VectorList = new List<SectionVector> { // 桁行方向（平面図の横方向）が、縦方向の板等のx軸方向と同じの場合
                    new SectionVector(-1, 0, 0),
                    new SectionVector(0, 0, -1),
                    new SectionVector(1, 0, 0),
                };
            }
        }

        /// <summary>
        /// 部材が、前受梁かどうかを判別する
        /// </summary>
        /// <returns></returns>
        public bool isMaedare()
        {
            // Only Downward returns true; the else branches of Draw, setWorldPosit and
            // setElementArea also serve Downward.
            return facingDirection == elementDirection.Downward;
        }
    }
}
