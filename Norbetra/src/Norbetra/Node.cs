/*
 * Represents a numbered point in 3D space: the ID is a plain field, while X, Y and Z read and
 * write the coordinates of the held Point3d. Clones copy the coordinates into a new node. Screen
 * positions come from stDraw, given a TransFormer.
 */
namespace Norbetra {
    public class Node {

        private int m_SetID;

        private int m_ID;
        private Point3d m_Pnt = new Point3d();

        //***************************************************************
        public Node() { Init(0, new Point3d(0, 0, 0)); }
        public Node(int vID, Point3d vPnt) { Init(vID, vPnt); }
        public Node(int vID, double vX, double vY, double vZ) { Init(vID, new Point3d(vX, vY, vZ)); }
        void Init(int vID, Point3d vPnt) {
            ID = vID;
            Point = vPnt;
        }

        public Node Clone() {
            return Clone(m_ID);
        }
        /// <summary>
        /// Builds the copy with the parameterless constructor and then sets each coordinate, so the
        /// copy gets the point that Init created rather than this node's Point.
        /// </summary>
        public Node Clone(int vID) {           
            return new Node() { ID = vID, X = this.X, Y = this.Y, Z = this.Z };
        }

        //***************************************************************
        public int ID { get { return m_ID; } set { m_ID = value; } }
        public double X { get { return m_Pnt.X; } set { m_Pnt.X = value; } }
        public double Y { get { return m_Pnt.Y; } set { m_Pnt.Y = value; } }
        public double Z { get { return m_Pnt.Z; } set { m_Pnt.Z = value; } }

        public Point3d Point { get { return m_Pnt; } set { m_Pnt = value; } }
        
        public System.Drawing.Point GetViewPoint(TransFormer vTrans) {
            return stDraw.ccViewPoint(m_Pnt, vTrans);
        }
        public System.Drawing.PointF GetViewPointF(TransFormer vTrans) {
            return stDraw.ccViewPointF(m_Pnt, vTrans);
        }

        /// <summary>
        /// Shared instance with ID 0 at the origin, built by the parameterless constructor.
        /// </summary>
        public static Node NullNode = new Node();

    }
}
