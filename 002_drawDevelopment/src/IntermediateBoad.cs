/*
 * Board placed between three piles (top-left, bottom-left, top-right) in world space where Y grows
 * upward, so "top" means the larger Y. Its drawn outline is the pile rectangle inset by BW/2 + BH
 * on every side, while its collision area is inset only by BW/2. Before bitmap conversion,
 * setAdjustedPilePosit spreads the piles apart by a grid step taken from the board length, so the
 * adjusted outline differs from the one built in the constructor.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace drawDevelopment
{
    public class IntermediateBoad : Boad
    {
        Point topLeftPilePositionWorld;
        Point bottomLeftPilePositionWorld;
        Point topRightPilePositionWorld;
        int topLeftPileGridIndexX;
        int topLeftPileGridIndexY;

        /// <summary>
        /// Pile fields must be set before setWorldPosit and setElementArea, which read them; both
        /// use the piles as passed, so DrawAreaWorld and ElementAreaWorld stay unadjusted.
        /// </summary>
        public IntermediateBoad(Point topLeftPilePosition, Point bottomLeftPilePosition, Point topRightPilePosition,string number,int bW,int bH,int topLeftPGridIdxX,int topLeftPGridIdxY)
        {
            topLeftPilePositionWorld = topLeftPilePosition;
            bottomLeftPilePositionWorld = bottomLeftPilePosition;
            topRightPilePositionWorld = topRightPilePosition;
            ElementNum = number;
            BW = bW;            
            BH = bH;
            currentBlockBW = bW;
            currentBlockBH = bH;
            topLeftPileGridIndexX = topLeftPGridIdxX;
            topLeftPileGridIndexY = topLeftPGridIdxY;
            setWorldPosit(DrawAreaWorld);
            setElementArea();
            setSectionVectors();
        }
        /// <summary>
        /// Uses the pile fields directly, so the result depends on whether setAdjustedPilePosit has
        /// already moved them. The rectangle starts at bottom-left plus the inset; width and height
        /// are the pile spans minus twice the inset.
        /// </summary>
        public override void Draw(Graphics g,Pen pen)
        {
            g.DrawRectangle(pen, bottomLeftPilePositionWorld.X + (BW / 2f + BH), bottomLeftPilePositionWorld.Y + (BW / 2f + BH), topRightPilePositionWorld.X - topLeftPilePositionWorld.X - (BW / 2f + BH) * 2, topLeftPilePositionWorld.Y - bottomLeftPilePositionWorld.Y - (BW / 2f + BH) * 2);
        }

        /// <summary>
        /// Example: BW 10 and BH 30 give an inset of 35; with piles at (0,1000), (0,0) and
        /// (1000,1000) the corners are (35,965), (965,965), (965,35), (35,35), clockwise from
        /// top-left. The int casts truncate, so an odd BW drops the half unit.
        /// </summary>
        public override void setWorldPosit(List<Point[]> drawArea)
        {
            drawArea.Add(new Point[] {

                    new Point((int)(bottomLeftPilePositionWorld.X + (BW / 2f + BH)), (int)(topLeftPilePositionWorld.Y - (BW / 2f + BH))),
                    new Point((int)(topRightPilePositionWorld.X - (BW / 2f + BH)), (int)(topLeftPilePositionWorld.Y - (BW / 2f + BH))),
                    new Point((int)(topRightPilePositionWorld.X - (BW / 2f + BH)), (int)(bottomLeftPilePositionWorld.Y + (BW / 2f + BH))),
                    new Point((int)(bottomLeftPilePositionWorld.X + (BW / 2f + BH)), (int)(bottomLeftPilePositionWorld.Y + (BW / 2f + BH)))

            });
        }

        /// <summary>
        /// The step is currentBlockBH × 3 per grid index. With step 90 and grid index (2, 3),
        /// top-left moves by (180, 270), bottom-left by (180, 180) and top-right by (270, 270), so
        /// the board grows by one step in both directions. The fields are overwritten, so each call
        /// shifts again.
        /// </summary>
        public override void setAdjustedPilePosit()
        {
            int topLeftPileAdjustValueX = (int)(topLeftPileGridIndexX * (currentBlockBH * 3));
            int topLeftPileAdjustValueY = (int)(topLeftPileGridIndexY * (currentBlockBH * 3));

            int bottomLeftPileAdjustValueX = (int)(topLeftPileGridIndexX * (currentBlockBH * 3));
            int bottomLeftPileAdjustValueY = (int)((topLeftPileGridIndexY - 1) * (currentBlockBH * 3));

            int topRightPileAdjustValueX = (int)((topLeftPileGridIndexX + 1) * (currentBlockBH * 3));
            int topRightPileAdjustValueY = (int)(topLeftPileGridIndexY * (currentBlockBH * 3));

            topLeftPilePositionWorld = new Point(topLeftPilePositionWorld.X + topLeftPileAdjustValueX, topLeftPilePositionWorld.Y + topLeftPileAdjustValueY);
            bottomLeftPilePositionWorld = new Point(bottomLeftPilePositionWorld.X + bottomLeftPileAdjustValueX, bottomLeftPilePositionWorld.Y + bottomLeftPileAdjustValueY);
            topRightPilePositionWorld = new Point(topRightPilePositionWorld.X + topRightPileAdjustValueX, topRightPilePositionWorld.Y + topRightPileAdjustValueY);
        }

        /// <summary>
        /// With the example piles above and BW 10, the area corners are (5,995), (995,995),
        /// (995,5), (5,5).
        /// </summary>
        public override void setElementArea()
        {
            ElementAreaWorld.Add(new Point((int)(topLeftPilePositionWorld.X + BW / 2f), (int)(topLeftPilePositionWorld.Y - BW / 2f)));
            ElementAreaWorld.Add(new Point((int)(topRightPilePositionWorld.X - BW / 2f), (int)(topLeftPilePositionWorld.Y - BW / 2f)));
            ElementAreaWorld.Add(new Point((int)(topRightPilePositionWorld.X - BW / 2f), (int)(bottomLeftPilePositionWorld.Y + BW / 2f)));
            ElementAreaWorld.Add(new Point((int)(topLeftPilePositionWorld.X + BW / 2f), (int)(bottomLeftPilePositionWorld.Y + BW / 2f)));
        }
    }
}
