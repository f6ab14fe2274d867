/*
 * Models one cell of a finite-element mesh. It holds an ordered node array, optional geometric
 * points and values, display attributes and three keyed info dictionaries. The node array has
 * fixed slots and is read only up to its first null, so edge adjacency, orientation, projection
 * and copying all work on that leading run of nodes. Type and Topology derive each other, and
 * reading either one re-derives the topology from the current node count, so nodes should be
 * filled in before those properties are relied on. Copy builds an independent element with cloned
 * nodes and new dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;


namespace Norbetra
{
    /// <summary>
    /// Element对象，有限元中的最小单元
    /// </summary>
    public class Element
    {
        /// <summary>
        /// 创建对象
        /// </summary>
        public Element()
        {
            // NodesInit() passes 0, which keeps the default 8-slot node array and only clears it,
            // so a new element has 8 null slots and NodesCount() returns 0. InitGeoValue(0) is
            // what makes GeoValues non-null, because its field has no initializer.
            m_SetID = 0;
            m_ID = 0;    // 起始ID为0（数组位置编号）
            NodesInit();
            InitGeoValue(0);
            InitGeoPoint(0);
        }

        /// <summary>
        /// 是否相邻,共享节点则相邻，节点标号相同。不是自己
        /// </summary>
        /// <param name="velem"></param>
        /// <returns></returns>
        public bool IsJoint(Element velem)
        {
            // 不是自己
            if (ID == velem.ID)
            {
                // Identity is judged by ID alone, so a Copy() of this element, which keeps the
                // same ID, is never reported as adjacent to it.
                return false;
            }

            // 检查相邻关系
            for (int i = 0; i < NodesCount(); i++)
            {
                Node h_Node1;
                // Edges run between consecutive nodes, and index 0 pairs the last node with the
                // first to close the loop. For nodes 1,2,3 the edges are (3,1),(1,2),(2,3).
                if (i == 0)
                {
                    //连接节点
                    h_Node1 = this.Nodes[this.NodesCount() - 1];
                }
                else
                {
                    h_Node1 = this.Nodes[i - 1];
                }

                Node h_Node2 = this.Nodes[i];
              
                for (int j = 0; j < velem.NodesCount(); j++)
                {
                    Node h_Node3;
                    if (j == 0)
                    {
                        //连接节点
                        h_Node3 = velem.Nodes[velem.NodesCount() - 1];
                    }
                    else
                    {
                        h_Node3 = velem.Nodes[j - 1];
                    }

                    Node h_Node4 = velem.Nodes[j];
                   
                    // An edge matches in either direction. For example, this element's edge (2,3)
                    // matches the other element's edge (3,2). With zero nodes on either side no
                    // edge is tested and the method returns false.
                    if ((h_Node1.ID == h_Node3.ID && h_Node2.ID == h_Node4.ID) || (h_Node1.ID == h_Node4.ID && h_Node2.ID == h_Node3.ID))
                    {
                        return true;
                    }
                }
            }
            
            return false;
        }

        /// <summary>
        /// The array is rebuilt through a temporary list and the GeoPoints reference is replaced,
        /// so any reference to the old array held elsewhere does not see the new point.
        /// </summary>
        public void AddGeoPoint(Point3d vGPnt)
        {
            List<Point3d> h_Tmplist = new List<Point3d>();
            h_Tmplist.AddRange(this.GeoPoints);
            h_Tmplist.Add(vGPnt);
            GeoPoints = h_Tmplist.ToArray();
        }

        /// <summary>
        /// List.RemoveAt throws ArgumentOutOfRangeException for an index outside 0..Length-1, and
        /// the throw happens before GeoPoints is reassigned.
        /// </summary>
        public void RemoveGeoPoint(int vIndex)
        {
            List<Point3d> h_Tmplist = new List<Point3d>();
            h_Tmplist.AddRange(this.GeoPoints);
            h_Tmplist.RemoveAt(vIndex);
            GeoPoints = h_Tmplist.ToArray();
        }

        /// <summary>
        /// vInsertIndex may equal the current length, which appends the point. Larger values throw
        /// before GeoPoints is reassigned.
        /// </summary>
        public void InsertGeoPoint(int vInsertIndex,Point3d vGPnt)
        {
            List<Point3d> h_Tmplist = new List<Point3d>();
            h_Tmplist.AddRange(this.GeoPoints);
            h_Tmplist.Insert(vInsertIndex,vGPnt);
            GeoPoints = h_Tmplist.ToArray();
        }

        /// <summary>
        /// 复制一个Elem，节点逐个克隆
        /// </summary>
        /// <returns></returns>
        public Element Copy()
        {
            // The fresh element starts with 8 null node slots and empty geo arrays, which the
            // steps below resize.
            Element h_Elem = new Element();
            // The ID is copied too, so IsJoint treats the copy and the original as the same
            // element.
            h_Elem.ID = this.ID;
            h_Elem.LineColor = this.LineColor;
            h_Elem.EnkoColor = this.EnkoColor;
            h_Elem.Prop = this.Prop;
            // A fresh array of the same length is filled value by value, so later edits to the
            // copy's GeoValues leave the original's alone.
            h_Elem.InitGeoValue(this.GeoValues.Length);
            for (int i = 0; i < this.GeoValues.Length; i++)
            {
                h_Elem.GeoValues[i] = this.GeoValues[i];
            }

            // The geo points go into a new array coordinate by coordinate instead of sharing the
            // source array.
            h_Elem.InitGeoPoint(this.GeoPoints.Length);
            for (int i = 0; i < this.GeoPoints.Length; i++)
            {
                h_Elem.GeoPoints[i].X = this.GeoPoints[i].X;
                h_Elem.GeoPoints[i].Y = this.GeoPoints[i].Y;
                h_Elem.GeoPoints[i].Z = this.GeoPoints[i].Z;
            }
            // Type is set while the copy still has no nodes, so the setter briefly derives
            // topology from a count of 0, for example Plane→Quad4. The Type and Topology getters
            // run the setter again, so the next read uses the copied nodes.
            h_Elem.Type = this.Type;
            h_Elem.UserType = this.UserType;
            h_Elem.UserSubType = this.UserSubType;
            h_Elem.SetID = this.SetID;
            h_Elem.Visible = this.Visible;
            // NodesInit sizes the array to the used count. An original with 8 slots and 4 nodes
            // gives a copy with exactly 4 slots. With 0 nodes the copy keeps its 8 empty slots.
            h_Elem.NodesInit(this.NodesCount());
            for (int i = 0; i < this.NodesCount(); i++)
            {
                // The copy holds whatever Clone returns for each node rather than the original
                // node references.
                h_Elem.Nodes[i] = this.Nodes[i].Clone();
            }
            
            // The SortedList copy constructor builds new dictionaries, so adding keys to the copy
            // does not touch the original.
            h_Elem.InfoInt = new SortedList<string, int>(m_InfoInt);
            h_Elem.InfoDouble = new SortedList<string, double>(m_InfoDouble);
            h_Elem.InfoStr = new SortedList<string, string>(m_InfoStr);

            return h_Elem;
        }

        /// <summary>
        /// 得到单元走向是顺时针还是逆时针
        /// </summary>
        /// <returns></returns>
        public int GetRotation()
        {
            // Fewer than 3 nodes enclose no area, and 0 means "no orientation".
            int h_NodeCount = NodesCount();
            if (h_NodeCount < 3)
            {
                return 0;
            }

            int h_LastIndex = h_NodeCount - 1;
            // The sum below is twice the signed area using only X and Y: for each node i it adds
            // (X[i-1] − X[i+1]) · Y[i], with indices wrapping around.
            double h_Area = 0.0;

            // 单元面积(二倍面积)
            h_Area = h_Area + (m_Nodes[h_LastIndex].X - m_Nodes[1].X) * m_Nodes[0].Y;
            // These two lines are the wrapped terms: node 0 uses the last node as its predecessor,
            // and the last node uses node 0 as its successor. The loop then covers the interior
            // nodes.
            h_Area = h_Area + (m_Nodes[h_LastIndex - 1].X - m_Nodes[0].X) * m_Nodes[h_LastIndex].Y;

            for (int i = 1; i <= (h_LastIndex - 1); i++)
            {
                h_Area = h_Area + (m_Nodes[i - 1].X - m_Nodes[i + 1].X) * m_Nodes[i].Y;
            }

            // Trace for (0,0),(1,0),(0,1): the terms are 0, 0 and (1−0)·1 = 1, so the sum is +1
            // and the result is -1 (counterclockwise). A zero sum, as for collinear nodes, also
            // returns -1.
            if (h_Area < 0)
            {
                return 1; //顺时针走向
            }
            else
            {
                return -1; //逆时针走向
            }
        }

        /// <summary>
        /// 初始化(size) GeoPoints，是单元的一个属性，仅可用于几何单元
        /// </summary>
        /// <param name="vNum">整型数，表示应有的元素个数。</param>
        public void InitGeoPoint(int vNum)
        {
            // Any existing points are discarded and replaced by vNum default entries.
            m_GeoPoints = new Point3d[vNum];
        }

        public void InitGeoValue(int vValueNum)
        {
            // Any existing values are discarded and replaced by vValueNum zeros.
            m_GeoValues = new double[vValueNum];
        }

        /// <summary>
        /// 初始化(size) Nodes
        /// </summary>
        public void NodesInit()
        {
            NodesInit(0);
        }

        /// <summary>
        /// 初始化(resize) Nodes
        /// </summary>
        /// <param name="vNum">整型数，表示应有的元素个数。</param>
        public void NodesInit(int vNum)
        {
            // A count of 0 or less keeps the current array and its length and only clears the
            // slots. A positive count replaces the array with one of exactly that size.
            if (vNum > 0)
            {
                m_Nodes = new Node[vNum];
            }

            // Clearing matters only when the old array is kept, because a newly allocated array
            // already holds nulls.
            for (int i = 0; i < m_Nodes.Length; i++)
            {
                m_Nodes[i] = null;
            }
            return;
        }

        public int NodesCount()
        {
            // The count stops at the first null. Slots [A,B,null,D] give 2, and D is ignored by
            // every node-based method.
            for (int i = 0; i < m_Nodes.Length; i++)
            {
                if (m_Nodes[i] == null)
                {
                    return i;
                }
            }

            return m_Nodes.Length;
        }

        /// <summary>
        /// 获得单元节点构成绘图点（投影）
        /// </summary>
        /// <param name="vTrans"></param>
        /// <returns></returns>
        public Point[] GetViewPoints(TransFormer vTrans)
        {
            int h_Num = NodesCount();
            // An element with no nodes yields null, not an empty array, so callers must check for
            // null before iterating.
            if (h_Num==0)
            {
                return null;
            }
            Point[] h_Points = new Point[h_Num];
            for (int i = 0; i < h_Num; i++)
            {
                // Each node's Point is projected with the caller's TransFormer, and the result
                // keeps the node order.
                h_Points[i] = stDraw.ccViewPoint(m_Nodes[i].Point, vTrans);
            }
            return h_Points;
        }

        /// <summary>
        /// 获得单元节点构成绘图点（投影）
        /// </summary>
        public PointF[] GetViewPointsF(TransFormer vTrans)
        {
            int h_Num = NodesCount();
            if (h_Num == 0)
            {
                // As in GetViewPoints, no nodes yields null. The float version passes each point
                // through stDraw.ccViewPointF.
                return null;
            }
            PointF[] h_Points = new PointF[h_Num];
            for (int i = 0; i < h_Num; i++)
            {
                h_Points[i] = stDraw.ccViewPointF(m_Nodes[i].Point, vTrans);
            }
            return h_Points;
        }

        /// <summary>
        /// 获得单元节点构成的点集
        /// </summary>
        /// <returns></returns>
        public Point3d[] GetPoints()
        {
            int h_Num = NodesCount();
            if (h_Num == 0)
            {
                // No nodes yields null. Otherwise the result lists each node's Point in node
                // order.
                return null;
            }
            Point3d[] h_Points = new Point3d[h_Num];
            for (int i = 0; i < h_Num; i++)
            {
                h_Points[i] = m_Nodes[i].Point;
            }
            return h_Points;
        }

        /// <summary>
        /// 整型信息取值
        /// </summary>
        /// <param name="vKey">关键词</param>
        /// <returns></returns>
        public int GetInfoInt(string vKey)
        {
            // A missing key returns 0, which cannot be told apart from a stored 0. SortedList
            // throws ArgumentNullException for a null key.
            if (m_InfoInt.ContainsKey(vKey))
            {
                return m_InfoInt[vKey];
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 整型信息赋值
        /// </summary>
        /// <param name="vKey">关键词</param>
        /// <param name="vValue">值</param>
        public void SetInfoInt(string vKey, int vValue)
        {
            // An existing key is overwritten and a new key is inserted, so repeated calls never
            // raise a duplicate-key error.
            if (m_InfoInt.ContainsKey(vKey))
            {
                m_InfoInt[vKey] = vValue;
            }
            else
            {
                m_InfoInt.Add(vKey, vValue);
            }
        }

        /// <summary>
        /// 浮点信息取值
        /// </summary>
        /// <param name="vKey">关键词</param>
        /// <returns></returns>
        public double GetInfoDouble(string vKey)
        {
            // A missing key returns 0.0, the same as a stored zero.
            if (m_InfoDouble.ContainsKey(vKey))
            {
                return m_InfoDouble[vKey];
            }
            else
            {
                return 0.0;
            }
        }

        /// <summary>
        /// 浮点信息赋值
        /// </summary>
        /// <param name="vKey">关键词</param>
        /// <param name="vValue">值</param>
        public void SetInfoDouble(string vKey, double vValue)
        {
            // Overwrites an existing key or adds a new one, so the key set stays sorted and
            // without duplicates.
            if (m_InfoDouble.ContainsKey(vKey))
            {
                m_InfoDouble[vKey] = vValue;
            }
            else
            {
                m_InfoDouble.Add(vKey, vValue);
            }
        }


        /// <summary>
        /// 字符串信息取值
        /// </summary>
        /// <param name="vKey">关键词</param>
        public string GetInfoStr(string vKey)
        {
            // A missing key returns an empty string rather than null.
            if (m_InfoStr.ContainsKey(vKey))
            {
                return m_InfoStr[vKey];
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 字符串信息赋值
        /// </summary>
        /// <param name="vKey">关键词</param>
        /// <param name="vValue">值</param>
        public void SetInfoStr(string vKey, string vValue)
        {
            // Overwrites an existing key or adds a new one.
            if (m_InfoStr.ContainsKey(vKey))
            {
                m_InfoStr[vKey] = vValue;
            }
            else
            {
                m_InfoStr.Add(vKey, vValue);
            }
        }



        #region 内部私有变量
        private int m_SetID;
        private int m_ID;
        /// <summary>
        /// Both start as Null and stay paired. The Type and Topology setters each write the other
        /// field.
        /// </summary>
        private Topology m_Topo=Topology.Null;
        private ElementType m_Type=ElementType.Null;
        private Property m_Prop = Property.NullProperty;
        /// <summary>
        /// Eight slots are allocated by default. Only the leading non-null run counts as nodes.
        /// </summary>
        private Node[] m_Nodes = new Node[8];
        /// <summary>
        /// Stays null until InitGeoValue runs, which the constructor does.
        /// </summary>
        private double[] m_GeoValues;//用于简单几何体

        /*节点编码规则 注意：节点之间不需要相互对应
        * 先处理完所有角点，然后处理所有边中点
        * 以线元为例： 1 点为第1角点，2点为第2角点 ,节点3 为第1边中点，所有节点都从0开始编号
         *             3点为第3角点，4点为第4角点 ,节点5 为第2边中点，......
         * 以面元为例： 1 点为第1角点，2点为第2角点 ,节点3 为第3角点，4点为第4角点，节点5 为第1边中点,节点6 为第2边中点，...... 
         * 以体元为例： 1 点为第1角点，2点为第2角点 ,节点3 为第3角点，4点为第4角点，节点5 为第5角点,节点6 为第6角点，
         *              节点7 为第7角点，节点8 为第8角点,节点9 为第1边中点,节点10 为第2边中点，......
        */
        private Color m_LineColor = Color.Transparent;
        private Color m_EnkoColor = Color.Transparent;
        private bool m_Visible = true;
        /// <summary>
        /// Starts empty so GeoPoints-based methods can read Length without a null check.
        /// </summary>
        private Point3d[] m_GeoPoints = new Point3d[]{};
        private int m_UserType = 0;
        private int m_UserSubType = 0;

        //字典
        private SortedList<string, int> m_InfoInt = new SortedList<string, int>();
        private SortedList<string, double> m_InfoDouble = new SortedList<string, double>();
        private SortedList<string, string> m_InfoStr = new SortedList<string, string>();

        #endregion
        #region 属性
        public SortedList<string, string> InfoStr
        {
            get
            {
                return this.m_InfoStr;
            }

            set
            {
                // Stores the given dictionary itself, so a caller that keeps a reference shares it
                // with this element. Copy passes fresh lists for that reason.
                this.m_InfoStr = value;
            }
        }

        public SortedList<string, int> InfoInt
        {
            get
            {
                return this.m_InfoInt;
            }

            set
            {
                // Replaces the dictionary reference outright, with no copying.
                this.m_InfoInt = value;
            }
        }

        public SortedList<string, double> InfoDouble
        {
            get
            {
                return this.m_InfoDouble;
            }

            set
            {
                // Replaces the dictionary reference outright, with no copying.
                this.m_InfoDouble = value;
            }
        }

        public Point3d[] GeoPoints
        {
            get { return m_GeoPoints; }
            set
            {
                // The array passed in is stored as is. The Add/Remove/Insert methods later replace
                // it rather than modify it.
                m_GeoPoints = value;
            }
        }

        public double[] GeoValues
        {
            get
            {
                return m_GeoValues;
            }

            set
            {
                // The array passed in is stored as is.
                m_GeoValues = value;
            }
        }
        #endregion

        public int SetID
        {
            get { return m_SetID; }
            set { m_SetID = value; }
        }

        /// <summary>
        /// ID 属性(可设置,N-N单元关系)
        /// </summary>
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        /// <summary>
        /// 单元是否可见属性(可设置)
        /// </summary>
        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }

        /// <summary>
        /// 用户单元类型属性(可设置),向外拓展用
        /// </summary>
        public int UserType
        {
            get { return m_UserType; }
            set { m_UserType = value; }
        }

        /// <summary>
        /// 自定义的单元子类型，用于拓展用
        /// </summary>
        public int UserSubType
        {
            get { return m_UserSubType; }
            set { m_UserSubType = value; }
        }

        /// <summary>
        /// 单元Line颜色
        /// </summary>
        public Color LineColor
        {
            get { return m_LineColor; }
            set { m_LineColor = value; }
        }

        /// <summary>
        /// 单元Face颜色
        /// </summary>
        public Color EnkoColor
        {
            get { return m_EnkoColor; }
            set { m_EnkoColor = value; }
        }

        /// <summary>
        /// Prop属性(可设置)
        /// </summary>
        public Property Prop
        {
            get { return m_Prop; }
            set { m_Prop = value; }
        }

        /// <summary>
        /// Nodes属性
        /// </summary>
        public Node[] Nodes
        {
            get { return m_Nodes; }
        }

        /// <summary>
        /// 单元类型属性
        /// </summary>
        public ElementType Type
        {
            set
            {
                m_Type = value;
                // Types with fixed shapes map directly. Line, Plane and Solid_3D pick a topology
                // from the current node count.
                switch (m_Type)
                {
                    case ElementType.Point:
                        m_Topo = Topology.Point;
                        break;
                    case ElementType.Line:
                        // Exactly 3 nodes means Line3. Any other count, including 2, gives Line.
                        if (this.NodesCount() == 3)
                        {
                            m_Topo = Topology.Line3;
                        }
                        else
                        {
                            m_Topo = Topology.Line;
                        }
                        break;
                    case ElementType.Plane:
                        // Only exactly 3 nodes gives Tri3. Every other count, including 4 or fewer
                        // than 3, gives Quad4.
                        if (this.NodesCount() == 3)
                        {
                            m_Topo = Topology.Tri3;
                        }
                        else
                        {
                            m_Topo = Topology.Quad4;
                        }
                        break;
                    case ElementType.Solid_3D:
                        // Counts other than 4, 6 or 8 leave m_Topo at its previous value.
                        if (this.NodesCount() == 4)
                        {
                            m_Topo = Topology.Tetra4_3D;
                        }
                        else if (this.NodesCount() == 6)
                        {
                            m_Topo = Topology.Wedge6_3D;
                        }
                        else if (this.NodesCount() == 8)
                        {
                            m_Topo = Topology.Quad8_3D;
                        }
                        break;
                    case ElementType.Polygon:
                        m_Topo = Topology.Polygon;
                        break;
                    case ElementType.Polyline:
                        m_Topo = Topology.Polyline;
                        break;
                    case ElementType.GeoArc_2D:
                        m_Topo = Topology.GeoArc_2D;
                        break;
                    case ElementType.GeoPolygon:
                        m_Topo = Topology.GeoPolygon;
                        break;
                    case ElementType.GeoPolyline:
                        m_Topo = Topology.GeoPolyline;
                        break;
                    case ElementType.GeoDiaGrid:
                        m_Topo = Topology.GeoDiaGrid;
                        break;
                    default:
                        // Any other type takes the Topology whose value comes from stcc.Byte
                        // applied to the type.
                        m_Topo = (Topology)stcc.Byte(m_Type);
                        break;
                }
            }
            get
            {
                // Reading Type therefore also rewrites m_Topo. A Line element that gains a third
                // node reports Line3 after the next read.
                this.Type = m_Type;//千万不要删除，否则绘制动态网格时，会导致类型匹配不正确
                return m_Type;
            }
        }

        /// <summary>
        /// 单元拓扑类型属性，拓扑拓扑类型可以对参照单元进行定义，对应的类型还没有枚举过来
        /// </summary>
        public Topology Topology
        {
            get
            {
                // Topology is always re-derived from m_Type and the node count before it is
                // returned.
                Type = m_Type;
                return m_Topo;
            }
            set
            {

                // Setting the topology derives the type, but the next read of Topology re-derives
                // it. Quad4 set on a 3-node element reads back as Tri3, and Line3 set on a 2-node
                // element reads back as Line.
                m_Topo = value;
                switch (m_Topo)
                {
                    case Topology.Point:
                        m_Type = ElementType.Point;
                        break;
                    case Topology.Line:
                        m_Type = ElementType.Line;
                        break;
                    case Topology.Line3:
                        m_Type = ElementType.Line;
                        break;
                    case Topology.Tri3:
                        m_Type = ElementType.Plane;
                        break;
                    // Tri6_3D is filed under Solid_3D. When it is read back, a Solid_3D element
                    // with 4, 6 or 8 nodes turns into another solid topology, while other counts
                    // keep Tri6_3D.
                    case Topology.Tri6_3D:
                        m_Type = ElementType.Solid_3D;
                        break;
                    case Topology.Quad4:
                        m_Type = ElementType.Plane;
                        break;
                    case Topology.Tetra4_3D:
                        m_Type = ElementType.Solid_3D;
                        break;
                    case Topology.Wedge6_3D:
                        m_Type = ElementType.Solid_3D;
                        break;
                    case Topology.Quad8_3D:
                        m_Type = ElementType.Solid_3D;
                        break;
                    case Topology.Tetra10_3D:
                        m_Type = ElementType.Solid_3D;
                        break;
                    case Topology.Polygon:
                        m_Type = ElementType.Polygon;
                        break;
                    case Topology.Polyline:
                        m_Type = ElementType.Polyline;
                        break;
                    case Topology.GeoArc_2D:
                        m_Type = ElementType.GeoArc_2D;
                        break;
                    case Topology.GeoPolygon:
                        m_Type = ElementType.GeoPolygon;
                        break;
                    case Topology.GeoPolyline:
                        m_Type = ElementType.GeoPolyline;
                        break;
                    case Topology.GeoDiaGrid:
                        m_Type = ElementType.GeoDiaGrid;
                        break;
                    default:
                        // Any other topology takes the ElementType whose value comes from
                        // stcc.Byte applied to the topology.
                        m_Type = (ElementType)stcc.Byte(m_Topo);
                        break;
                }
            }
        }

        public bool IsGeoElem()
        {
            // Depends on enum order: every type from GeoArc_2D up to but not including Null counts
            // as geometric. Reading Type also refreshes the topology.
            return (this.Type >= ElementType.GeoArc_2D && this.Type < ElementType.Null);
        }
        
        /// <summary>
        /// There is one shared instance, so any change made to its fields is seen by every user of
        /// NullElement.
        /// </summary>
        public static Element NullElement = new Element();
    }
}
