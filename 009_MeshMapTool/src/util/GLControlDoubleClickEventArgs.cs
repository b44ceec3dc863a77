/*
 * Immutable event data pairing a two-dimensional mouse coordinate with a three-dimensional world
 * point; both values are fixed by the constructor and exposed only through read-only properties.
 */
using System;
using System.Drawing;
using System.Windows.Media.Media3D;

namespace MeshMapTool.util
{
    public class GLControlDoubleClickEventArgs : EventArgs
    {
        private readonly PointF mouseCoordinate;
        private readonly Point3D worldCenter;

        public GLControlDoubleClickEventArgs(PointF _mouseCoordinate, Point3D _worldCenter)
        {
            mouseCoordinate = _mouseCoordinate;
            worldCenter = _worldCenter;
        }

        public PointF MouseCoordinateValue
        {
            get { return mouseCoordinate; }
        }

        public Point3D WorldCenterValue
        {
            get { return worldCenter; }
        }
    }
}
