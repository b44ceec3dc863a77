/*
 * Builds a flat rectangular grid of line segments centred on a point, all lying at that point's Z.
 * The constructor stores the spacing before generating segments because CreateGrid and Eps both
 * read it; callers then read or replace the resulting list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Media.Media3D;

namespace MeshMapTool.util
{
    public class OpenTKGridLines
    {
        public static readonly float MODEL_GRID_DISTANCE = 1.0f;
        public static readonly float SELECTED_GRID_DISTANCE = 0.1f;
        public static readonly float SELECTED_GRID_OFFSET_Z = 0.1f;

        private float distance = 0;

        public OpenTKGridLines(Point3D gridCenter, double gridSizeX, double gridSizeY, float _distance)
        {
            distance = _distance;
            GridLinePoints = CreateGrid(gridCenter, new SizeF((float) gridSizeX, (float) gridSizeY));
        }

        public List<Point3D[]> GridLinePoints { get; set; }

        /// <summary>
        /// One tenth of the spacing, used as slack in the loop limits so an edge line is not lost
        /// to float rounding.
        /// </summary>
        public float Eps
        {
            get { return distance / 10f; }
        }

        private List<Point3D[]> CreateGrid(Point3D gridCenter, SizeF gridSize)
        {
            var pointList = new List<Point3D[]>();
            if (0 < gridSize.Width && 0 < gridSize.Height)
            {
                var cornerPoint = new Point3D(gridCenter.X - gridSize.Width * 0.5f, gridCenter.Y - gridSize.Height * 0.5f, gridCenter.Z);
                // Vertical lines come first, then horizontal, each as a two-point segment. With
                // spacing 1 and size 3 by 2, Eps is 0.1, giving lines at x offsets 0 to 3 and y
                // offsets 0 to 2, seven segments in all; a non-positive width or height yields an
                // empty list.
                for (var i = 0; i * distance < gridSize.Width + Eps; i++)
                {
                    pointList.Add(new[]
                    {
                        new Point3D(cornerPoint.X + (i * distance), cornerPoint.Y, cornerPoint.Z),
                        new Point3D(cornerPoint.X + (i * distance), cornerPoint.Y + gridSize.Height, cornerPoint.Z)
                    });
                }
                for (var i = 0; i * distance < gridSize.Height + Eps; i++)
                {
                    pointList.Add(new[]
                    {
                        new Point3D(cornerPoint.X, cornerPoint.Y + (i * distance), cornerPoint.Z),
                        new Point3D(cornerPoint.X + gridSize.Width, cornerPoint.Y + (i * distance), cornerPoint.Z)
                    });
                }
            }
            return pointList;
        }
    }
}
