/*
 * Describes a vertical beam running between a top and a bottom pile: the constructor stores both
 * pile points and the section sizes, then fills the inherited draw area, element area and section
 * vectors from those points. Draw outlines the beam as two nested rectangles, and setWorldPosit
 * splits the same span into three side-by-side strips. setAdjustedPilePosit later moves both piles
 * by grid offsets, which Draw picks up, but the areas already built in the constructor stay as
 * they were.
 */
using System.Collections.Generic;
using System.Drawing;

namespace drawDevelopment
{
    public class VerticalBeam : Beam
    {
        Point topPilePositionWorld;
        Point bottomPilePositionWorld;

        int topPileGridIndexX;
        int topPileGridIndexY;

        /// <summary>
        /// The positions must be assigned before the three set calls, because each of them reads
        /// the pile points.
        /// </summary>
        public VerticalBeam(Point topPilePosition, Point bottomPilePosition, string number, int bW, int bH,
            int topPileGridIdxX, int topPileGridIdxY)
        {
            topPilePositionWorld = topPilePosition;
            bottomPilePositionWorld = bottomPilePosition;
            ElementNum = number;
            BW = bW;
            BH = bH;
            currentBlockBW = bW;
            currentBlockBH = bH;
            topPileGridIndexX = topPileGridIdxX;
            topPileGridIndexY = topPileGridIdxY;

            setWorldPosit(DrawAreaWorld);
            setElementArea();
            setSectionVectors();
        }

        public override void Draw(Graphics g, Pen pen)
        {
            // The outer rectangle is BW + 2*BH wide and centred on the top pile X. For example,
            // BW=20 and BH=10 give blockwidth 50, an outer span of X-20..X+20 and an inner span of
            // X-10..X+10.
            float blockwidth = BW + 3 * BH;

            // The height is top.Y - bottom.Y - blockwidth, so the top pile is expected to have the
            // larger Y. Both rectangles run from bottom.Y + blockwidth/2 up to top.Y -
            // blockwidth/2.
            g.DrawRectangle(pen,
                    topPilePositionWorld.X - (blockwidth / 2 - BH / 2), bottomPilePositionWorld.Y + blockwidth / 2,
                    blockwidth - BH,
                    topPilePositionWorld.Y - (bottomPilePositionWorld.Y + blockwidth)
                );

            g.DrawRectangle(pen,
                    topPilePositionWorld.X - BW / 2, bottomPilePositionWorld.Y + blockwidth / 2,
                    BW,
                    topPilePositionWorld.Y - (bottomPilePositionWorld.Y + blockwidth)
                );

        }

        public override void setWorldPosit(List<Point[]> drawArea)
        {

            float blockwidth = BW + 3 * BH;

            // The strips are added left to right and share the same Y range: a left strip BH wide,
            // a middle strip BW wide and a right strip BH wide. With BW=20 and BH=10 they span
            // X-20..X-10, X-10..X+10 and X+10..X+20.
            drawArea.Add(new Point[]{
                new Point((int)(topPilePositionWorld.X-(blockwidth/2-BH/2)),(int)(topPilePositionWorld.Y-blockwidth/2)),
                new Point((int)(topPilePositionWorld.X-(blockwidth/2-BH*1.5)),(int)(topPilePositionWorld.Y-blockwidth/2)),
                new Point((int)(topPilePositionWorld.X-(blockwidth/2-BH*1.5)),(int)(bottomPilePositionWorld.Y+blockwidth/2)),
                new Point((int)(topPilePositionWorld.X-(blockwidth/2-BH/2)),(int)(bottomPilePositionWorld.Y+blockwidth/2))
            });

            drawArea.Add(new Point[]{
                new Point((int)(topPilePositionWorld.X-(blockwidth/2-BH*1.5)),(int)(topPilePositionWorld.Y-blockwidth/2)),
                new Point((int)(topPilePositionWorld.X-(blockwidth/2-BW-BH*1.5)),(int)(topPilePositionWorld.Y-blockwidth/2)),
                new Point((int)(topPilePositionWorld.X-(blockwidth/2-BW-BH*1.5)),(int)(bottomPilePositionWorld.Y+blockwidth/2)),
                new Point((int)(topPilePositionWorld.X-(blockwidth/2-BH*1.5)),(int)(bottomPilePositionWorld.Y+blockwidth/2))
            });

            drawArea.Add(new Point[]{
                new Point((int)(topPilePositionWorld.X-(blockwidth/2-BW-BH*1.5)),(int)(topPilePositionWorld.Y-blockwidth/2)),
                new Point((int)(topPilePositionWorld.X-(blockwidth/2-BW-BH*2.5)),(int)(topPilePositionWorld.Y-blockwidth/2)),
                new Point((int)(topPilePositionWorld.X-(blockwidth/2-BW-BH*2.5)),(int)(bottomPilePositionWorld.Y+blockwidth/2)),
                new Point((int)(topPilePositionWorld.X-(blockwidth/2-BW-BH*1.5)),(int)(bottomPilePositionWorld.Y+blockwidth/2))
            });
        }

        public override void setAdjustedPilePosit()
        {
            // Each grid step moves the pile by three times currentBlockBH. The bottom pile takes
            // the same X shift but uses one Y step fewer: with BH=10, ix=2 and iy=1, the top pile
            // moves by (60,30) and the bottom pile by (60,0). Shifts add up on repeated calls.
            int topPileAdjustValueX = (int)(topPileGridIndexX * (currentBlockBH * 3));
            int topPileAdjustValueY = (int)(topPileGridIndexY * (currentBlockBH * 3));
            int bottomPileAdjustValueX = (int)(topPileGridIndexX * (currentBlockBH * 3));
            int bottomPileAdjustValueY = (int)((topPileGridIndexY - 1) * (currentBlockBH * 3));

            topPilePositionWorld = new Point(topPilePositionWorld.X + topPileAdjustValueX, topPilePositionWorld.Y + topPileAdjustValueY);
            bottomPilePositionWorld = new Point(bottomPilePositionWorld.X + bottomPileAdjustValueX, bottomPilePositionWorld.Y + bottomPileAdjustValueY);
        }

        /// <summary>
        /// func: used to set current element enlosed area (draw area) based on world position (2D)
        /// </summary>
        public override void setElementArea()
        {
            // The element area reaches BW beyond each pile in Y, unlike the draw area, which is
            // inset by blockwidth/2.
            ElementAreaWorld.Add(new Point((int)(topPilePositionWorld.X - BW / 2), (int)(topPilePositionWorld.Y - BW)));
            ElementAreaWorld.Add(new Point((int)(topPilePositionWorld.X + BW / 2), (int)(topPilePositionWorld.Y - BW)));
            ElementAreaWorld.Add(new Point((int)(topPilePositionWorld.X + BW / 2), (int)(bottomPilePositionWorld.Y + BW)));
            ElementAreaWorld.Add(new Point((int)(topPilePositionWorld.X - BW / 2), (int)(bottomPilePositionWorld.Y + BW)));
        }

        void setSectionVectors()
        {
            // The three vectors are listed in the same left, middle, right order as the strips
            // added by setWorldPosit.
            VectorList = new List<SectionVector>{
                new SectionVector(-1,0,0),
                new SectionVector(0,0,-1),
                new SectionVector(1,0,0)
            };
        }

    }
}
