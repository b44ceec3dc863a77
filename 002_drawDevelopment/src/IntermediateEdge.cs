/*
 * Represents a thin rectangle lying between two pile centre points, placed on one side of them by
 * an elementDirection. The constructor stores the two points, sizes and grid indices, then appends
 * a four-corner outline to DrawAreaWorld and four corners to ElementAreaWorld, then calls
 * setSectionVectors. Draw renders the same outline from the stored points. setAdjustedPilePosit
 * moves both points by their grid indices, but it rebuilds neither of the lists filled in the
 * constructor.
 */
namespace drawDevelopment
{
    using System.Collections.Generic;
    using System.Drawing;

    using static ElementSetter;

    /// <summary>
    /// Each method branches on facingDirection in the same order: Left, Right, Upward, then an else
    /// that takes every other value. A new direction needs a matching branch in Draw, setWorldPosit
    /// and setElementArea.
    /// </summary>
    public class IntermediateEdge : Boad
    {
        /// <summary>
        /// Reference point for all offsets. For Left and Right, the drawn height is positive only
        /// when this Y exceeds the other pile's Y by more than BW + 2 * BH.
        /// </summary>
        private Point leftOrTopPilePosition;

        /// <summary>
        /// For Upward and the else branch, the drawn width is positive only when this X exceeds the
        /// left pile's X by more than BW + 2 * BH.
        /// </summary>
        private Point rightOrBottomPilePosition;

        /// <summary>
        /// Grid indices are used only in setAdjustedPilePosit, where each unit shifts the matching
        /// pile by 3 * currentBlockBH on that axis.
        /// </summary>
        private int leftOrTopPileGridIndexX;

        private int leftOrTopPileGridIndexY;

        private int rightOrBottomPileGridIndexX;

        private int rightOrBottomPileGridIndexY;

        private elementDirection facingDirection;

        /// <summary>
        /// Every field is assigned before the three set calls, because those calls read the
        /// positions, BW, BH and the direction.
        /// </summary>
        public IntermediateEdge(Point leftOrTopPilePosit, Point rightOrBottomPilePosit, elementDirection direction, string number, int bW, int bH, int edgeBoadShortSideLength, int leftOrTopPileGridIdxX, int leftOrTopPileGridIdxY, int rightOrBottomPileGridIdxX, int rightOrBottomPileGridIdxY)
        {
            this.leftOrTopPilePosition = leftOrTopPilePosit;
            this.rightOrBottomPilePosition = rightOrBottomPilePosit;
            this.facingDirection = direction;
            this.ElementNum = number;
            this.BW = bW;
            this.BH = bH;

            // currentBlockBW and currentBlockBH start equal to BW and BH; setAdjustedPilePosit
            // reads currentBlockBH for its grid step.
            this.currentBlockBW = bW;
            this.currentBlockBH = bH;

            leftOrTopPileGridIndexX = leftOrTopPileGridIdxX;
            leftOrTopPileGridIndexY = leftOrTopPileGridIdxY;
            rightOrBottomPileGridIndexX = rightOrBottomPileGridIdxX;
            rightOrBottomPileGridIndexY = rightOrBottomPileGridIdxY;

            // Appends one polygon to the list. Constructing a new instance adds a new entry rather
            // than replacing an old one.
            this.setWorldPosit(DrawAreaWorld);
            this.setElementArea(edgeBoadShortSideLength);
            // Runs last, after the outline and element area have been built from the unadjusted
            // pile points.
            this.setSectionVectors();
        }

        /// <summary>
        /// Draws an axis-aligned rectangle 1.5 * BH thick. Its inner face is BW / 2 + BH from the
        /// pile centre, so it matches the polygon that setWorldPosit builds for the same direction.
        /// </summary>
        public override void Draw(Graphics g, Pen pen)
        {
            // pileHeadLength is the length of the whole pile head; half of it is the board offset
            // from the pile centre. With BW 10 and BH 4 it is 22, and half of it is 11.
            var pileHeadLength = this.BW + (this.BH * 3);

            // Example with BW 10, BH 4, leftOrTop (100, 100) and rightOrBottom (100, 40). x = 100
            // - (11 + 4) = 85, width = 6, y = 40 + 9 = 49, height = 100 - 40 - 18 = 42. The
            // rectangle spans x 85 to 91 and y 49 to 91.
            if (this.facingDirection == elementDirection.Left)
            {
                g.DrawRectangle(
                    pen,
                    this.leftOrTopPilePosition.X - ((pileHeadLength / 2f) + this.BH),
                    this.rightOrBottomPilePosition.Y + ((this.BW / 2f) + this.BH),
                    (float)(this.BH * 1.5),
                    this.leftOrTopPilePosition.Y - (this.rightOrBottomPilePosition.Y + ((this.BW / 2f) + this.BH) * 2)
                    );
            }
            else if (this.facingDirection == elementDirection.Right)
            {
                // Starts at X + 9 with the same numbers, which mirrors the Left rectangle (X - 15
                // to X - 9) across the pile centre.
                g.DrawRectangle(
                    pen,
                    this.leftOrTopPilePosition.X + ((this.BW / 2f) + this.BH),
                    this.rightOrBottomPilePosition.Y + ((this.BW / 2f) + this.BH),
                    (float)(this.BH * 1.5),
                    this.leftOrTopPilePosition.Y - (this.rightOrBottomPilePosition.Y + ((this.BW / 2f) + this.BH) * 2)
                    );
            }
            else if (this.facingDirection == elementDirection.Upward)
            {
                // Uses the left pile's Y for the top edge. setWorldPosit's Upward branch uses the
                // right pile's Y, so the two agree when both piles share a Y.
                g.DrawRectangle(
                    pen,
                    this.leftOrTopPilePosition.X + this.BW / 2f + this.BH,
                    this.leftOrTopPilePosition.Y + ((this.BW / 2f) + this.BH),
                    (this.rightOrBottomPilePosition.X - this.leftOrTopPilePosition.X) - ((this.BW / 2f + this.BH) * 2),
                    (float)(this.BH * 1.5)
                    );
            }
            else
            {
                // Top edge at leftOrTop Y - 15 with BW 10 and BH 4, so the rectangle ends at Y -
                // 9, on the opposite side from Upward.
                g.DrawRectangle(
                    pen,
                    this.leftOrTopPilePosition.X + this.BW / 2f + this.BH,
                    this.leftOrTopPilePosition.Y - ((pileHeadLength / 2f) + this.BH),
                    (this.rightOrBottomPilePosition.X - this.leftOrTopPilePosition.X) - ((this.BW / 2f + this.BH) * 2),
                    (float)(this.BH * 1.5)
                    );
            }
        }

        /// <summary>
        /// Builds four corners in order: outer then inner along the first pile's side, then inner
        /// then outer along the second pile's side. The casts truncate toward zero, so with an odd
        /// BW the half-pixel from BW / 2f is dropped. For example, X + 8.5 becomes X + 8 for a
        /// positive X.
        /// </summary>
        public override void setWorldPosit(List<Point[]> drawArea)
        {
            var pileHeadLength = this.BW + (this.BH * 3);

            // With BW 10 and BH 4, x runs from X - 15 to X - 9, and y runs from leftOrTop Y - 9 to
            // rightOrBottom Y + 9.
            if (this.facingDirection == elementDirection.Left)
            {
                drawArea.Add(new List<Point>
                {
                    new Point(
                        (int)(this.leftOrTopPilePosition.X - ((pileHeadLength / 2f) + this.BH)),
                        (int)(this.leftOrTopPilePosition.Y - (this.BW / 2f + this.BH))
                        ),
                    new Point(
                        (int)(this.leftOrTopPilePosition.X - ((pileHeadLength / 2f) - this.BH / 2f)),
                        (int)(this.leftOrTopPilePosition.Y - (this.BW / 2f + this.BH))
                        ),
                    new Point(
                        (int)(this.leftOrTopPilePosition.X - ((pileHeadLength / 2f) - this.BH / 2f)),
                        (int)(this.rightOrBottomPilePosition.Y + (this.BW / 2f + this.BH))
                        ),
                    new Point(
                        (int)(this.leftOrTopPilePosition.X - ((pileHeadLength / 2f) + this.BH)),
                        (int)(this.rightOrBottomPilePosition.Y + (this.BW / 2f + this.BH))
                        )
                }.ToArray());
            }
            else if (this.facingDirection == elementDirection.Right)
            {
                // BW / 2 + BH equals pileHeadLength / 2 - BH / 2, and BW / 2 + 2.5 * BH equals
                // pileHeadLength / 2 + BH, so this branch is the exact mirror of Left. With BW 10
                // and BH 4 it spans X + 9 to X + 15.
                drawArea.Add(new List<Point>
                {
                    new Point(
                        (int)(this.leftOrTopPilePosition.X + (this.BW / 2f + this.BH)),
                        (int)(this.leftOrTopPilePosition.Y - (this.BW / 2f + this.BH))
                        ),
                    new Point(
                        (int)(this.leftOrTopPilePosition.X + (this.BW / 2f + this.BH * 2.5)),
                        (int)(this.leftOrTopPilePosition.Y - (this.BW / 2f + this.BH))
                        ),
                    new Point(
                        (int)(this.leftOrTopPilePosition.X + (this.BW / 2f + this.BH * 2.5)),
                        (int)(this.rightOrBottomPilePosition.Y + (this.BW / 2f + this.BH))
                        ),
                    new Point(
                        (int)(this.leftOrTopPilePosition.X + (this.BW / 2f + this.BH)),
                        (int)(this.rightOrBottomPilePosition.Y + (this.BW / 2f + this.BH))
                        )
                }.ToArray());
            }
            else if (this.facingDirection == elementDirection.Upward)
            {
                // y spans from rightOrBottom Y + (BW / 2 + BH) to 1.5 * BH further down, and x is
                // inset by BW / 2 + BH from each pile.
                drawArea.Add(new List<Point>
                {
                    new Point(
                        (int)(this.leftOrTopPilePosition.X + this.BW / 2f + this.BH),
                        (int)(this.rightOrBottomPilePosition.Y + (this.BW / 2f + this.BH * 2.5))
                        ),
                    new Point(
                        (int)(this.rightOrBottomPilePosition.X - this.BW / 2f - this.BH),
                        (int)(this.rightOrBottomPilePosition.Y + (this.BW / 2f + this.BH * 2.5))
                        ),
                    new Point(
                        (int)(this.rightOrBottomPilePosition.X - this.BW / 2f - this.BH),
                        (int)(this.rightOrBottomPilePosition.Y + (this.BW / 2f + this.BH))
                        ),
                    new Point(
                        (int)(this.leftOrTopPilePosition.X + this.BW / 2f + this.BH),
                        (int)(this.rightOrBottomPilePosition.Y + (this.BW / 2f + this.BH))
                        )
                }.ToArray());
            }
            else
            {
                // This branch covers Bottom and any other direction value. It mirrors the Left
                // offsets on the Y axis, using pileHeadLength / 2 + BH and pileHeadLength / 2 - BH / 2.
                drawArea.Add(new List<Point>
                {
                    new Point(
                        (int)(this.leftOrTopPilePosition.X + this.BW / 2f + this.BH),
                        (int)(this.rightOrBottomPilePosition.Y - ((pileHeadLength / 2f) - this.BH / 2f))
                        ),
                    new Point(
                        (int)(this.rightOrBottomPilePosition.X - this.BW / 2f - this.BH),
                        (int)(this.rightOrBottomPilePosition.Y - ((pileHeadLength / 2f) - this.BH / 2f))
                        ),
                    new Point(
                        (int)(this.rightOrBottomPilePosition.X - this.BW / 2f - this.BH),
                        (int)(this.rightOrBottomPilePosition.Y - ((pileHeadLength / 2f) + this.BH))
                        ),
                    new Point(
                        (int)(this.leftOrTopPilePosition.X + this.BW / 2f + this.BH),
                        (int)(this.rightOrBottomPilePosition.Y - ((pileHeadLength / 2f) + this.BH))
                        )
                }.ToArray());
            }
        }

        /// <summary>
        /// Adds the offset to the current positions, so each call moves the piles again.
        /// DrawAreaWorld and ElementAreaWorld still hold corners from the old positions.
        /// </summary>
        public override void setAdjustedPilePosit()
        {
            // Example: grid index (2, 1) with currentBlockBH 4 gives a step of 12, so this pile
            // moves by (24, 12).
            var pileOffsetX =
                (int)(this.leftOrTopPileGridIndexX * (this.currentBlockBH * 3));
            var pileOffsetY =
                (int)(this.leftOrTopPileGridIndexY * (this.currentBlockBH * 3));

            var pileOffsetX2 =
                (int)(this.rightOrBottomPileGridIndexX * (this.currentBlockBH * 3));
            var pileOffsetY2 =
                (int)(this.rightOrBottomPileGridIndexY * (this.currentBlockBH * 3));

            this.leftOrTopPilePosition =
                new Point(
                            this.leftOrTopPilePosition.X + pileOffsetX,
                            this.leftOrTopPilePosition.Y + pileOffsetY
                            );

            this.rightOrBottomPilePosition =
                new Point(
                            this.rightOrBottomPilePosition.X + pileOffsetX2,
                            this.rightOrBottomPilePosition.Y + pileOffsetY2
                            );
        }

        /// <summary>
        /// Appends four corners of a band EdgeBoadShortSideLength deep, starting BW / 2 from the
        /// pile centre on the facing side. Calling it again adds four more points instead of
        /// replacing them.
        /// </summary>
        public override void setElementArea(int EdgeBoadShortSideLength)
        {
            // Example with BW 10, length 30 and a pile at X 100: x runs from 100 - 35 = 65 to 95.
            // y runs from leftOrTop Y - 5 to rightOrBottom Y + 5.
            if (this.facingDirection == elementDirection.Left)
            {
                this.ElementAreaWorld.Add(new Point
                    ((int)(this.leftOrTopPilePosition.X - (EdgeBoadShortSideLength + this.BW / 2f)),
                    (int)(this.leftOrTopPilePosition.Y - this.BW / 2f)));
                this.ElementAreaWorld.Add(new Point
                    ((int)(this.leftOrTopPilePosition.X - this.BW / 2f),
                    (int)(this.leftOrTopPilePosition.Y - this.BW / 2f)));
                this.ElementAreaWorld.Add(new Point
                    ((int)(this.leftOrTopPilePosition.X - this.BW / 2f),
                    (int)(this.rightOrBottomPilePosition.Y + this.BW / 2f)));
                this.ElementAreaWorld.Add(new Point
                    ((int)(this.leftOrTopPilePosition.X - (EdgeBoadShortSideLength + this.BW / 2f)),
                    (int)(this.rightOrBottomPilePosition.Y + this.BW / 2f)));
            }
            else if (this.facingDirection == elementDirection.Right)
            {
                this.ElementAreaWorld.Add(new Point
                    ((int)(this.leftOrTopPilePosition.X + this.BW / 2f),
                    (int)(this.leftOrTopPilePosition.Y - this.BW / 2f)));
                this.ElementAreaWorld.Add(new Point
                    ((int)(this.leftOrTopPilePosition.X + EdgeBoadShortSideLength + this.BW / 2f),
                    (int)(this.leftOrTopPilePosition.Y - this.BW / 2f)));
                this.ElementAreaWorld.Add(new Point
                    ((int)(this.leftOrTopPilePosition.X + EdgeBoadShortSideLength + this.BW / 2f),
                    (int)(this.rightOrBottomPilePosition.Y + this.BW / 2f)));
                this.ElementAreaWorld.Add(new Point
                    ((int)(this.leftOrTopPilePosition.X + this.BW / 2f),
                    (int)(this.rightOrBottomPilePosition.Y + this.BW / 2f)));
            }
            else if (this.facingDirection == elementDirection.Upward)
            {
                // y runs from leftOrTop Y + 5 to leftOrTop Y + 35 with the same numbers, and x
                // runs inward 5 from each pile. Only the left pile's Y is used.
                this.ElementAreaWorld.Add(new Point
                    ((int)(leftOrTopPilePosition.X + this.BW / 2f),
                    (int)(leftOrTopPilePosition.Y + (EdgeBoadShortSideLength + this.BW / 2f))));
                this.ElementAreaWorld.Add(new Point
                    ((int)(rightOrBottomPilePosition.X - this.BW / 2f),
                    (int)(leftOrTopPilePosition.Y + (EdgeBoadShortSideLength + this.BW / 2f))));
                this.ElementAreaWorld.Add(new Point
                    ((int)(rightOrBottomPilePosition.X - this.BW / 2f),
                    (int)(leftOrTopPilePosition.Y + this.BW / 2f)));
                this.ElementAreaWorld.Add(new Point
                    ((int)(leftOrTopPilePosition.X + this.BW / 2f),
                    (int)(leftOrTopPilePosition.Y + this.BW / 2f)));
            }
            else
            {
                // Mirrors Upward: y runs from leftOrTop Y - 5 up to leftOrTop Y - 35, so every
                // direction other than Left, Right and Upward lands on this side.
                this.ElementAreaWorld.Add(new Point
                    ((int)(leftOrTopPilePosition.X + this.BW / 2f),
                    (int)(leftOrTopPilePosition.Y - this.BW / 2f)));
                this.ElementAreaWorld.Add(new Point
                    ((int)(rightOrBottomPilePosition.X - this.BW / 2f),
                    (int)(leftOrTopPilePosition.Y - this.BW / 2f)));
                this.ElementAreaWorld.Add(new Point
                    ((int)(rightOrBottomPilePosition.X - this.BW / 2f),
                    (int)(leftOrTopPilePosition.Y - (EdgeBoadShortSideLength + this.BW / 2f))));
                this.ElementAreaWorld.Add(new Point
                    ((int)(leftOrTopPilePosition.X + this.BW / 2f),
                    (int)(leftOrTopPilePosition.Y - (EdgeBoadShortSideLength + this.BW / 2f))));
            }
        }
    }
}
