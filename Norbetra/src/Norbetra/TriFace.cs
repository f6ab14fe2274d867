/*
 * Triangles held as three corners i, j, k, in 2D PointF or 3D Point3f form.
 */
using System.Drawing;

namespace Norbetra {
    public struct TriFace2f {
        private PointF i;
        private PointF j;
        private PointF k;
    }

    public struct  TriFace3f {
        private Point3f i;
        private Point3f j;
        private Point3f k;
    }
}
