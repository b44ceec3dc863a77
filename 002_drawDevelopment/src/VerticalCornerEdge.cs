/*
 * Builds the geometry of one corner piece beside a pile head, drawn as two rectangles whose
 * placement depends on the corner. The constructor stores the pile head, corner and BW/BH, then
 * runs three steps in order. It appends two rectangle outlines and one empty entry to the
 * inherited DrawAreaWorld, appends a four-point band to ElementAreaWorld from the edge lengths,
 * and replaces VectorList with three fixed vectors. Draw repaints the same two rectangles straight
 * from PileHeadPosition, using the same Length = BW + 3 BH offsets as setWorldPosit.
 * setAdjustedPilePosit can later move the pile head by its grid indices.
 */
using System.Collections.Generic;

using System.Drawing;


namespace drawDevelopment
{
    public class VerticalCornerEdge : Beam
    {
        /// <summary>
        /// Pile head in world units; every outline and rectangle is measured from it.
        /// </summary>
        private Point PileHeadPosition;
        /// <summary>
        /// Grid indices read only by setAdjustedPilePosit to shift the pile head.
        /// </summary>
        private int PileGridIndexX;
        private int PileGridIndexY;
        /// <summary>
        /// Selects the geometry branch; any value other than UpLeft, DownLeft or UpRight takes the
        /// final else branch in every method.
        /// </summary>
        private ElementSetter.cornerPosit cornerPosition;
  
       
        /// <summary>
        /// The fields must be assigned before the three set calls, since each of them reads the
        /// pile head, corner, BW or BH. currentBlockBW and currentBlockBH start equal to BW and BH.
        /// The edge-length list needs at least four entries, and which two are read depends on the
        /// corner.
        /// </summary>
        public VerticalCornerEdge(Point PileHeadPosit,ElementSetter.cornerPosit position, string number, int bW, int bH, List<int> edgeBoadShortSideLength, int pileGridIdxX, int pileGridIdxY)
        {
            PileHeadPosition = PileHeadPosit;
            cornerPosition = position;
            ElementNum = number;
            BW = bW;
            BH = bH;
            currentBlockBW = bW;
            currentBlockBH = bH;

            PileGridIndexX = pileGridIdxX;
            PileGridIndexY = pileGridIdxY;

            setWorldPosit(DrawAreaWorld);
            setElementArea(edgeBoadShortSideLength);
            setSectionVectors();
 
        }

        /// <summary>
        /// Draws two abutting rectangles, both starting BW/2 + BH from the pile head in Y. The
        /// outer one is narrow, BH/2 wide and 2 BH tall; the inner one is BH wide and 1.5 BH tall.
        /// Example with BW 100 and BH 40: Length is 220. For UpLeft the narrow rectangle spans
        /// X−210 to X−190 and Y+90 to Y+170, and the wide one spans X−190 to X−150 and Y+90 to
        /// Y+150.
        /// </summary>
        public override void Draw(Graphics g, Pen pen)
        {
            // Half of Length sets how far from the pile head in X the pieces begin.
            var Length = BW + BH * 3f;
            if(cornerPosition == ElementSetter.cornerPosit.UpLeft)
            {
                // The (float) casts are required where a double literal such as 2.5 makes the
                // expression double; terms built only from f literals are already float.
                g.DrawRectangle(pen, (float)(PileHeadPosition.X - (Length / 2f + BH * 2.5)), (float)(PileHeadPosition.Y + (BW / 2f + BH * 1f)), BH / 2f, BH * 2f);
                g.DrawRectangle(pen, PileHeadPosition.X - (Length / 2f + BH * 2f), PileHeadPosition.Y + (BW / 2f + BH * 1f), BH, BH * 1.5f);
            }
            else if(cornerPosition == ElementSetter.cornerPosit.DownLeft)
            {
                // Mirror of UpLeft in Y. The rectangles hang below the pile head, so their top
                // edge is placed at the far offset (3 BH and 2.5 BH).
                g.DrawRectangle(pen, (float)(PileHeadPosition.X - (Length / 2f + BH * 2.5)), (float)(PileHeadPosition.Y - (BW / 2f + BH * 3f)), BH / 2f, BH * 2f);
                g.DrawRectangle(pen, (float)(PileHeadPosition.X - (Length / 2f + BH * 2f)), (float)(PileHeadPosition.Y - (BW / 2f + BH * 2.5)), BH, BH * 1.5f);
            }
            else if(cornerPosition == ElementSetter.cornerPosit.UpRight)
            {
                // Mirror of UpLeft in X. The narrow rectangle is outermost at +(Length/2 + 2 BH),
                // and the wide one starts at +(Length/2 + BH).
                g.DrawRectangle(pen, PileHeadPosition.X + (Length / 2f + BH * 2f), PileHeadPosition.Y + (BW / 2f + BH * 1f), BH / 2f, BH * 2);
                g.DrawRectangle(pen, PileHeadPosition.X + (Length / 2f + BH * 1f), PileHeadPosition.Y + (BW / 2f + BH * 1f), BH, BH * 1.5f);
            }
            else
            {
                // Any other corner combines the right-hand X offsets of UpRight with the
                // below-the-pile Y offsets of DownLeft.
                g.DrawRectangle(pen, PileHeadPosition.X + (Length / 2f + BH * 2f), PileHeadPosition.Y - (BW / 2f + BH * 3f), BH / 2f, BH * 2);
                g.DrawRectangle(pen, (float)(PileHeadPosition.X + (Length / 2f + BH * 1f)), (float)(PileHeadPosition.Y - (BW / 2f + BH * 2.5)), BH, BH * 1.5f);
            }
        }

        /// <summary>
        /// Appends to drawArea the same two rectangles that Draw paints, as four-point outlines, so
        /// offsets here and in Draw must change together. Coordinates are truncated to int. With an
        /// odd BH such as 41, BH × 2.5 is 102.5, and an outline can differ from Draw's float
        /// rectangle by under one unit.
        /// </summary>
        public override void setWorldPosit(List<Point[]> drawArea)
        {
            var Length = BW + BH * 3f;
            if (cornerPosition == ElementSetter.cornerPosit.UpLeft)
            {
                // Every corner adds exactly three entries, one of them empty. Left corners put the
                // empty entry first and Right corners put it last, so the index of each outline
                // depends on the corner.
                drawArea.Add(new Point[0]);
                // Narrow outline, in this order: the corner farthest out in both X and Y, the
                // inner side at the same Y, the inner side at BW/2 + BH, then the outer side at
                // BW/2 + BH.
                drawArea.Add(new[]{new Point((int)(PileHeadPosition.X - (Length / 2f + BH * 2.5)),
                                                (int)(PileHeadPosition.Y + (BW / 2f + BH * 3f))),
                                  new Point((int)(PileHeadPosition.X - (Length / 2f + BH * 2f)),
                                                (int)(PileHeadPosition.Y + (BW / 2f + BH * 3f))),
                                  new Point((int)(PileHeadPosition.X - (Length / 2f + BH * 2f)),
                                                (int)(PileHeadPosition.Y + (BW / 2f + BH * 1f))),
                                  new Point((int)(PileHeadPosition.X - (Length / 2f + BH * 2.5)),
                                                (int)(PileHeadPosition.Y + (BW / 2f + BH * 1f)))});
                // Wide outline; its outer side at Length/2 + 2 BH is the narrow outline's inner
                // side.
                drawArea.Add(new[]{new Point((int)(PileHeadPosition.X - (Length / 2f + BH * 2f)),
                                                (int)(PileHeadPosition.Y + (BW / 2f + BH * 2.5f))),
                                  new Point((int)(PileHeadPosition.X - (Length / 2f + BH * 1f)),
                                                (int)(PileHeadPosition.Y + (BW / 2f + BH * 2.5f))),
                                  new Point((int)(PileHeadPosition.X - (Length / 2f + BH * 1f)),
                                                (int)(PileHeadPosition.Y + (BW / 2f + BH * 1f))),
                                  new Point((int)(PileHeadPosition.X - (Length / 2f + BH * 2f)),
                                                (int)(PileHeadPosition.Y + (BW / 2f + BH * 1f)))});
                return;
            }
            else if (cornerPosition == ElementSetter.cornerPosit.DownLeft)
            {
                // DownLeft reuses the UpLeft X values with Y negated. Each outline therefore
                // starts at the edge nearest the pile head, −(BW/2 + BH), rather than at the far
                // one.
                drawArea.Add(new Point[0]);
                drawArea.Add(new[]{new Point((int)(PileHeadPosition.X - (Length / 2f + BH * 2.5)),
                                                (int)(PileHeadPosition.Y - (BW / 2f + BH * 1f))),
                                  new Point((int)(PileHeadPosition.X - (Length / 2f + BH * 2f)),
                                                (int)(PileHeadPosition.Y - (BW / 2f + BH * 1f))),
                                  new Point((int)(PileHeadPosition.X - (Length / 2f + BH * 2f)),
                                                (int)(PileHeadPosition.Y - (BW / 2f + BH * 3f))),
                                  new Point((int)(PileHeadPosition.X - (Length / 2f + BH * 2.5)),
                                                (int)(PileHeadPosition.Y - (BW / 2f + BH * 3f)))});
                drawArea.Add(new[]{new Point((int)(PileHeadPosition.X - (Length / 2f + BH * 2f)),
                                                (int)(PileHeadPosition.Y - (BW / 2f + BH * 1f))),
                                  new Point((int)(PileHeadPosition.X - (Length / 2f + BH * 1f)),
                                                (int)(PileHeadPosition.Y - (BW / 2f + BH * 1f))),
                                  new Point((int)(PileHeadPosition.X - (Length / 2f + BH * 1f)),
                                                (int)(PileHeadPosition.Y - (BW / 2f + BH * 2.5))),
                                  new Point((int)(PileHeadPosition.X - (Length / 2f + BH * 2f)),
                                                (int)(PileHeadPosition.Y - (BW / 2f + BH * 2.5)))});
                return;
            }
            else if (cornerPosition == ElementSetter.cornerPosit.UpRight)
            {
                // The wide rectangle's outline comes before the narrow one here, the reverse of
                // the Left corners.
                drawArea.Add(new[]{new  Point((int)(PileHeadPosition.X + (Length / 2f + BH * 1f)),
                                                (int)(PileHeadPosition.Y + (BW / 2f + BH * 2.5f))),
                                  new Point((int)(PileHeadPosition.X + (Length / 2f + BH * 2f)),
                                                (int)(PileHeadPosition.Y + (BW / 2f + BH * 2.5f))),
                                  new Point((int)(PileHeadPosition.X + (Length / 2f + BH * 2f)),
                                                (int)(PileHeadPosition.Y + (BW / 2f + BH * 1f))),
                                  new Point((int)(PileHeadPosition.X + (Length / 2f + BH * 1f)),
                                                (int)(PileHeadPosition.Y + (BW / 2f + BH * 1f)))});
                // Narrow outline, spanning Length/2 + 2 BH to Length/2 + 2.5 BH in X.
                drawArea.Add(new[]{new Point((int)(PileHeadPosition.X + (Length / 2f + BH * 2f)),
                                                (int)(PileHeadPosition.Y + (BW / 2f + BH * 3f))),
                                  new Point((int)(PileHeadPosition.X + (Length / 2f + BH * 2.5f)),
                                                (int)(PileHeadPosition.Y + (BW / 2f + BH * 3f))),
                                  new Point((int)(PileHeadPosition.X + (Length / 2f + BH * 2.5f)),
                                                (int)(PileHeadPosition.Y + (BW / 2f + BH * 1f))),
                                  new Point((int)(PileHeadPosition.X + (Length / 2f + BH * 2f)),
                                                (int)(PileHeadPosition.Y + (BW / 2f + BH * 1f)))});
                drawArea.Add(new Point[0]);
                return;
            }
            else
            {
                // Same X values as UpRight with Y negated; this wide outline runs from −(BW/2 +
                // BH) down to −(BW/2 + 2.5 BH).
                drawArea.Add(new[]{new  Point((int)(PileHeadPosition.X + (Length / 2f + BH * 1f)),
                                                (int)(PileHeadPosition.Y - (BW / 2f + BH * 1f))),
                                  new Point((int)(PileHeadPosition.X + (Length / 2f + BH * 2f)),
                                                (int)(PileHeadPosition.Y - (BW / 2f + BH * 1f))),
                                  new Point((int)(PileHeadPosition.X + (Length / 2f + BH * 2f)),
                                                (int)(PileHeadPosition.Y - (BW / 2f  + BH * 2.5f))),
                                  new Point((int)(PileHeadPosition.X + (Length / 2f + BH * 1f)),
                                                (int)(PileHeadPosition.Y - (BW / 2f + BH * 2.5f)))});
                drawArea.Add(new[]{new Point((int)(PileHeadPosition.X + (Length / 2f + BH * 2f)),
                                                (int)(PileHeadPosition.Y - (BW / 2f + BH * 1f))),
                                  new Point((int)(PileHeadPosition.X + (Length / 2f + BH * 2.5f)),
                                                (int)(PileHeadPosition.Y - (BW / 2f + BH * 1f))),
                                  new Point((int)(PileHeadPosition.X + (Length / 2f + BH * 2.5f)),
                                                (int)(PileHeadPosition.Y - (BW / 2f + BH * 3f))),
                                  new Point((int)(PileHeadPosition.X + (Length / 2f + BH * 2f)),
                                                (int)(PileHeadPosition.Y - (BW / 2f + BH * 3f)))});
                drawArea.Add(new Point[0]);
            }
        }

        /// <summary>
        /// Shifts the pile head by three current block BH per grid step on each axis, truncated to
        /// int. Example: currentBlockBH 40 and indices (2, −1) move it by (240, −120). Only
        /// PileHeadPosition changes, so Draw sees the shift at once, and a second call shifts it
        /// again. Points already added to DrawAreaWorld and ElementAreaWorld keep the old position
        /// unless setWorldPosit and setElementArea run again.
        /// </summary>
        public override void setAdjustedPilePosit()
        {
            var adjustedX = PileGridIndexX * (currentBlockBH * 3f);
            var adjustedY = PileGridIndexY * (currentBlockBH * 3f);
            PileHeadPosition = new Point(PileHeadPosition.X + (int)adjustedX, PileHeadPosition.Y + (int)adjustedY);
        }

        /// <summary>
        /// Appends a four-point band to ElementAreaWorld, BW/2 wide in X, lying between edge offset
        /// + BW/2 and edge offset + BW from the pile head. Index 0 sets the upward reach, 1 the
        /// downward reach, 2 the left offset and 3 the right. A list shorter than the index read
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public override void setElementArea(List<int> EdgeBoadShortSideLength)
        {
            if(cornerPosition == ElementSetter.cornerPosit.UpLeft)
            {
                // UpLeft example with BW 100, BH 40, [0] = 300 and [2] = 200: X runs from X−300 to
                // X−250, and Y runs from Y+50 to Y+370, the far Y being 300 + 50 + 20.
                ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X - (EdgeBoadShortSideLength[2] + BW)),  //左下X軸座標
                                               (int)(PileHeadPosition.Y + (EdgeBoadShortSideLength[0] + BW / 2f +  BH / 2f))));             //左下Y軸座標
                ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X - (EdgeBoadShortSideLength[2] + BW / 2f)),  //左下X軸座標
                                               (int)(PileHeadPosition.Y + (EdgeBoadShortSideLength[0] + BW / 2f +  BH / 2f))));            //左下Y軸座標
                ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X - (EdgeBoadShortSideLength[2] + BW / 2f)),  //左下X軸座標
                                               (int)(PileHeadPosition.Y + BW  * 0.5f)));                            //左下Y軸座標
                ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X - (EdgeBoadShortSideLength[2] + BW)),      //左下X軸座標
                                               (int)(PileHeadPosition.Y + BW  * 0.5f)));                            //左下Y軸座標
                return;
            }
            else if(cornerPosition == ElementSetter.cornerPosit.DownLeft)
            {
                // Same X band as UpLeft. Y runs from -BW / 2 outward by [1] plus half of BW and
                // BH.
                ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X - (EdgeBoadShortSideLength[2] + BW)),
                                               (int)(PileHeadPosition.Y - BW  * 0.5f)));
                ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X - (EdgeBoadShortSideLength[2] + BW / 2f)),
                                               (int)(PileHeadPosition.Y - BW  * 0.5f)));
                ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X - (EdgeBoadShortSideLength[2] + BW / 2f)),
                                               (int)(PileHeadPosition.Y - (EdgeBoadShortSideLength[1] + BW / 2f +  BH / 2f))));
                ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X - (EdgeBoadShortSideLength[2] + BW)),
                                               (int)(PileHeadPosition.Y - (EdgeBoadShortSideLength[1] + BW / 2f +  BH / 2f))));
                return;
            }
            else if(cornerPosition == ElementSetter.cornerPosit.UpRight)
            {
                // The X band is taken on the +X side using [3]. The Y extent matches UpLeft.
                ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X + (EdgeBoadShortSideLength[3] + BW / 2f)),  //右上X軸座標
                                               (int)(PileHeadPosition.Y + (EdgeBoadShortSideLength[0] + BW / 2f +  BH / 2f))));             //右上Y軸座標
                ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X + (EdgeBoadShortSideLength[3] + BW)),       //右上X軸座標
                                               (int)(PileHeadPosition.Y + (EdgeBoadShortSideLength[0] + BW / 2f +  BH / 2f))));            //右上Y軸座標
                ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X + (EdgeBoadShortSideLength[3] + BW)),       //右上X軸座標
                                               (int)(PileHeadPosition.Y + BW  * 0.5f)));                            //右上Y軸座標
                ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X + (EdgeBoadShortSideLength[3] + BW / 2f)),  //右上X軸座標
                                               (int)(PileHeadPosition.Y + BW  * 0.5f)));                            //右上Y軸座標
                return;
            }
            else
            {
                // Any other corner takes the +X band from [3] and the downward Y extent from [1],
                // as in DownLeft.
                ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X + (EdgeBoadShortSideLength[3] + BW / 2f)),  //右下X軸座標
                                               (int)(PileHeadPosition.Y - (BW  * 0.5f))));                          //右下Y軸座標
                    ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X + (EdgeBoadShortSideLength[3] + BW)),   //右下X軸座標
                                                   (int)(PileHeadPosition.Y - (BW  * 0.5f))));                      //右下Y軸座標
                ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X + (EdgeBoadShortSideLength[3] + BW)),       //右下X軸座標
                                               (int)(PileHeadPosition.Y - (EdgeBoadShortSideLength[1] + BW / 2f +  BH / 2f))));             //右下Y軸座標
                ElementAreaWorld.Add(new Point((int)(PileHeadPosition.X + (EdgeBoadShortSideLength[3] + BW / 2f)),  //右下X軸座標
                                               (int)(PileHeadPosition.Y - (EdgeBoadShortSideLength[1] + BW / 2f +  BH / 2f))));            //右下Y軸座標
            }
        }

        /// <summary>
        /// Replaces VectorList rather than appending to it, so a second call still leaves exactly
        /// these three vectors.
        /// </summary>
        private void setSectionVectors()
        {
            VectorList = new List<SectionVector>()
            {
                new SectionVector(-1, 0, 0),
                new SectionVector(0, 0, -1),
                new SectionVector(1, 0, 0)
            };
        }
    }
}
