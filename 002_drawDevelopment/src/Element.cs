/*
 * Base type for a board element that keeps its outline as polygons in three coordinate stages:
 * unadjusted world, adjusted world and bitmap. Derived classes fill the world polygons through the
 * virtual hooks. setBitmapPosit asks them to shift their piles and rebuild the adjusted polygon,
 * then converts it to bitmap coordinates through a matrix. The element number is drawn centred on
 * the bounds of those bitmap polygons, so setBitmapPosit must run before DrawElementNumber.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;

namespace drawDevelopment
{
    public class Element
    {
        /// <summary>
        /// Outlines built from the piles as given at construction; each Point[] is one polygon and
        /// may be empty.
        /// </summary>
        private List<Point[]> drawAreaWorld = new List<Point[]>();
        private System.Collections.Generic.List<Point[]> adjustedDrawAreaWorld = new List<Point[]>();
        /// <summary>
        /// Bitmap-space copies of AdjustedDrawAreaWorld, filled only by setBitmapPosit.
        /// </summary>
        private List<Point[]> drawAreaBitmap = new List<Point[]>();
        private List<Point> elementAreaWorld = new List<Point>();
        private List<SectionVector> vectorList = new List<SectionVector>();

        public string ElementNum { get; set; }  //板件の名称
        public int XIndex { get; set; }  //板件が何列目か。最も左が1列目
        public int YIndex { get; set; }  //板件が何行目か。最も下が1行目


        public int BW { get; set; }       // 板の短辺(cm or inch)
        public int BH { get; set; }       // 板の長辺(cm or inch)
        public float currentBlockBW { get; set; }                // 変形後の板の短辺(cm or inch)
        public float currentBlockBH { get; set; }                // 変形後の板の長辺(cm or inch)
        public List<Point[]> DrawAreaWorld { get { return drawAreaWorld; } set { drawAreaWorld = value; } }        //描画用
        public List<Point[]> AdjustedDrawAreaWorld { get { return adjustedDrawAreaWorld; } set { adjustedDrawAreaWorld = value; } }    //敷地との接近度を調整後の描画用
        public List<Point[]> DrawAreaBitmap { get { return drawAreaBitmap; } set { drawAreaBitmap = value; } }
        public List<Point> ElementAreaWorld { get { return elementAreaWorld; } set { elementAreaWorld = value; } }    //ぶつかり判定との照合用
        public List<SectionVector> VectorList { get { return vectorList; } set { vectorList = value; } }



        public virtual void Draw(Graphics g,Pen pen) { }    //描画メソッド。派生クラスでoverrideされる
        public virtual void setWorldPosit(List<Point[]> drawArea) { } 
        public virtual void setAdjustedPilePosit() { }
        public virtual void setElementArea() { }
        public virtual void setElementArea(int EdgeBoadShortSideLength) { }
        public virtual void setElementArea(List<int> EdgeBoadShortSideLength) { }
        /// <summary>
        /// Order matters: the derived class first moves its piles, then appends a polygon built
        /// from the moved piles, and only then are the polygons transformed. Both
        /// AdjustedDrawAreaWorld and DrawAreaBitmap are appended to, never cleared, and the pile
        /// shift is applied again on every call.
        /// </summary>
        public  void setBitmapPosit(System.Drawing.Drawing2D.Matrix worldToBitmapMatrix,float scale)
        {
            setAdjustedPilePosit();
            setWorldPosit(AdjustedDrawAreaWorld);
            Point[] writingArea=new Point[AdjustedDrawAreaWorld.Count()];
            for (int i = 0; i < AdjustedDrawAreaWorld.Count(); i++)
            {
                // The clone keeps AdjustedDrawAreaWorld in world units, because TransformPoints
                // rewrites the array it is given in place.
                writingArea = (Point[])AdjustedDrawAreaWorld[i].Clone();
                if (writingArea.Length != 0)
                {
                    worldToBitmapMatrix.TransformPoints(writingArea);
                }
                DrawAreaBitmap.Add(writingArea);
            }
            
        }
        public void DrawElementNumber(Graphics g)
        {
            using (Font font = new Font("Arial", 8, FontStyle.Bold))
            {
                SizeF stringSize = g.MeasureString(ElementNum, font);
                Point stringWritingPosit = getElementNumDrawingPosit(g, stringSize);
                g.DrawString(ElementNum, font, Brushes.Red, stringWritingPosit);
            }
        }

        /// <summary>
        /// Centres the text on the bounding box: for a box at X 100 with width 60 and a string 20
        /// wide, X becomes 100 + 30 - 10 = 120, and Y is found the same way.
        /// </summary>
        virtual protected Point getElementNumDrawingPosit(Graphics g, SizeF stringSize)
        {
            RectangleF drawAreaRect = getDrawAreaRect();
            return new Point((int)(drawAreaRect.X + drawAreaRect.Width / 2 - stringSize.Width / 2), (int)(drawAreaRect.Y + drawAreaRect.Height / 2 - stringSize.Height / 2));
        }
        protected RectangleF getDrawAreaRect()
        {
            RectangleF areaBounds = new RectangleF();
            using (GraphicsPath path = new GraphicsPath())
            {
                foreach (var area in DrawAreaBitmap)
                {
                    // Empty polygons are skipped; all others go into one path so the bounds cover
                    // every polygon.
                    if (area.Count() != 0)
                    {
                        
                        path.AddLines(area);
                    }
                }
                areaBounds = path.GetBounds();
            }
            return areaBounds;
        }

        /// <summary>
        /// Replaces any existing list with a single SectionVector(0, 0, -1).
        /// </summary>
        protected void setSectionVectors()
        {
             
            VectorList = new List<SectionVector> { new SectionVector(0, 0, -1) };
           
        }


    }
}
