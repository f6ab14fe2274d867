/*
 * Holds a model of nodes, elements, properties, edge lines and figure groups, each keyed by
 * integer ID, and keeps the 3D extents of the points added to it. It renders the visible elements
 * into a cached in-memory EMF metafile, which ReDraw places on screen through a TransFormer.
 * Adding or removing elements sets the flag that makes the next ReDraw rebuild that metafile and
 * raises MetaChange, or defers it while EventStop is in force; growth of the extents raises
 * ObjectSizeChange. One group filter built from view_set_id and view_set_id_etc decides what is
 * picked, drawn and exported. Import reads FEMAP neutral or fixed-format .dat files line by line
 * as small state machines, with events held back until the end. ExportStable writes nodes,
 * UserType 900 polygons, their materials, water lines, a grid and arcs as Shift_JIS text cards.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace Norbetra
{
    /// <summary>
    /// NorbetraObject クラスは表示対象オブジェクトの管理クラスです
    /// </summary>
    public class NorbetraObject
    {
        /// <summary>
        /// IDはオブジェクトの管理番号です
        /// </summary>
        public int ID;
        /// <summary>
        /// Name......オブジェクトの名称
        /// </summary>
        public string Name = "";

        #region 定義
        /// <summary>
        /// Dim...........ジオメトリの次元
        /// </summary>
        private Dimension m_Dim;
        /// <summary>
        /// m_Mf.......メタファイル情報。ReDrawで描く。
        /// </summary>
        private Metafile m_Mf;
        /// <summary>
        /// m_MfMs.....メタファイル情報のメモリ領域
        /// </summary>
        private MemoryStream m_MfMs;
        /// <summary>
        /// m_Trans.......座標系変換情報
        /// </summary>
        private TransFormer m_Trans;
        /// <summary>
        ///　m_Elements...要素コレクション
        /// </summary>
        private SortedDictionary<int, Element> m_Elements = new SortedDictionary<int, Element>();
        /// <summary>
        ///　m_Propertys...プロパティコレクション
        /// </summary>
        private SortedDictionary<int, Property> m_Propertys = new SortedDictionary<int, Property>();
        /// <summary>
        ///　一時利用
        /// </summary>
        private SortedDictionary<int, Property> m_PropertysTmp = new SortedDictionary<int, Property>();
        /// <summary>
        ///　m_PropColorIndex...プロパティ色のための次の順番
        /// </summary>
        private int m_PropColorIndex;
        /// <summary>
        ///　m_Nodes...節点コレクション
        /// </summary>
        private SortedDictionary<int, Node> m_Nodes = new SortedDictionary<int, Node>();
        /// <summary>
        ///　m_Lines...線分コレクション　ハッシュテーブル構造体
        /// </summary>
        private SortedDictionary<long, Line> m_Lines = new SortedDictionary<long, Line>();
        /// <summary>
        ///　m_Groups...図形グループコレクション
        /// </summary>
        private SortedDictionary<int, Group> m_Groups = new SortedDictionary<int, Group>();
        /// <summary>
        /// m_PointMin...要素の位置　Minimum
        /// </summary>
        private Point3d m_PointMin = new Point3d(double.MaxValue, double.MaxValue, double.MaxValue);
        /// <summary>
        /// m_PointMax...要素の位置　Maximum
        /// </summary>
        private Point3d m_PointMax = new Point3d(double.MinValue, double.MinValue, double.MinValue);
        /// <summary>
        /// m_PointMfMin...メタファイル描画位置 Minimum
        /// </summary>
        private Point3d m_PointMfMin = new Point3d(double.MaxValue, double.MaxValue, double.MaxValue);
        /// <summary>
        /// m_PointMfMax...メタファイル描画位置　Maximum
        /// </summary>
        private Point3d m_PointMfMax = new Point3d(double.MinValue, double.MinValue, double.MinValue);
        /// <summary>
        /// m_LineColor....線分の色　デフォルト
        /// </summary>
        private Color m_LineColor = Color.White;
        /// <summary>
        /// m_EnkoColor....塗りつぶし　デフォルトの色
        /// </summary>
        private Color m_EnkoColor = Color.Red;
        /// <summary>
        /// m_BrushStyle...図形の塗りつぶし　モード
        /// </summary>
        private NorbetraBrushStyle m_BrushStyle;
        /// <summary>
        /// m_Visible......オブジェクト全体の表示属性
        /// </summary>
        private bool m_Visible = true;
        /// <summary>
        /// m_LineVisible..線分の表示属性
        /// </summary>
        private bool m_LineVisible = true;
        /// <summary>
        /// m_ElementLabelStyle....要素ラベルのスタイル
        /// </summary>
        private NorbetraElementLabelStyle m_ElementLabelStyle;
        /// <summary>
        /// m_NodeVisible..節点の表示属性
        /// </summary>
        private bool m_NodeVisible = false;
        /// <summary>
        /// m_NodeColor....節点のデフォルト
        /// </summary>
        private Color m_NodeColor = Color.Yellow;
        /// <summary>
        /// m_NodeBrush....節点の自身
        /// </summary>
        private Brush m_NodeBrush = new System.Drawing.SolidBrush(Color.Yellow);
        /// <summary>
        /// m_NodeLabelStyle....節点ラベルのスタイル
        /// </summary>
        private NorbetraNodeLabelStyle m_NodeLabelStyle;
        /// <summary>
        /// m_MetaChange....メタファイルの再描画　必要フラグ N.B. <seealso cref="OnMetaChange"/>
        /// </summary>
        private bool m_MetaChange;
        /// <summary>
        /// m_Cleared...要素がセットされていない
        /// </summary>
        private bool m_Cleared = true;
        /// <summary>
        /// Highest ID seen for each collection. The Add methods hand out ++max for an ID of 0 and
        /// raise max when an explicit ID is larger, so an automatic ID lands above every ID added
        /// through them. Removals never lower these values; the matching Clear and ReNumber methods
        /// reset them.
        /// </summary>
        private int m_NodeMaxID;
        private int m_ElementMaxID;
        private int m_PropertyMaxID;
        private int m_GroupMaxID;
        /// <summary>
        /// view_set_id.....コレクション内の現在表示対象の図形グループ
        /// </summary>
        public int view_set_id;
        /// <summary>
        /// view_set_id_etc...set_idを持たない図形要素の表示フラグ(デフォルト > 0)
        /// </summary>
        public bool view_set_id_etc = true;
        /// <summary>
        /// view_grid_x....現在表示対象のグリッド番号
        /// </summary>
        public int view_grid_x = -1;
        /// <summary>
        /// view_grid_y....現在表示対象のグリッド番号
        /// </summary>
        public int view_grid_y = -1;

        #endregion

        #region 初期化
        /// <summary>
        /// Every constructor goes through Init, so the collections start empty, the extents start
        /// inverted and the dimension is Dim2.
        /// </summary>
        public NorbetraObject()
        {
            Init(0, "");
        }

        public NorbetraObject(int vID)
        {
            Init(vID, "");
        }

        public NorbetraObject(int vID, string vName)
        {
            Init(vID, vName);
        }

        /// <summary>
        /// Init
        /// </summary>
        /// <param name="vID"></param>
        /// <param name="vName"></param>
        private void Init(int vID, string vName)
        {
            // ClearObject runs after ID and Name are set and may raise ObjectSizeChange and
            // MetaChange, but during construction nothing has subscribed yet.
            ID = vID;
            Name = vName;
            ClearObject();
            // Set after ClearObject because none of the Clear methods touch m_Dim; an existing
            // object keeps its dimension across clears and imports.
            m_Dim = Dimension.Dim2;
        }

        /// <summary>
        /// Finalize
        /// </summary>
        ~NorbetraObject()
        {
            // The finalizer only releases the metafile and its backing stream through Dispose; the
            // collections are left to the garbage collector.
            Dispose();
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Each field is nulled after disposal, so a second Dispose call finds null and does
            // nothing.
            if (m_Mf != null) m_Mf.Dispose(); m_Mf = null;
            if (m_MfMs != null) m_MfMs.Dispose(); m_MfMs = null;
        }

        /// <summary>
        /// 要素がセットされているか TrueならSetされていない
        /// </summary>
        /// <returns></returns>
        public bool IsNothing()
        {
            // m_Cleared becomes false only when setMaxMin or setMaxMinByGeo widens the extents. A
            // model holding only elements whose points fall inside the current extents therefore
            // still reports true.
            return m_Cleared;
        }
        #endregion

        #region メンバ属性

        /// <summary>
        /// ReDraw rebuilds the metafile while this flag is true. Setting it from outside forces a
        /// rebuild on the next paint without raising MetaChange.
        /// </summary>
        public bool MetaChangeFlg
        {
            get { return m_MetaChange; }
            set { m_MetaChange = value; }
        }

        public NorbetraBrushStyle BrushStyle
        {
            get { return m_BrushStyle; }
            set
            {
                // Returning early on an equal value keeps redundant MetaChange events, and the
                // metafile rebuilds they trigger, from happening.
                if (m_BrushStyle == value) return;
                m_BrushStyle = value;
                OnMetaChange();
            }
        }

        public Color LineColor
        {
            get { return m_LineColor; }
            set
            {
                if (m_LineColor == value) return;
                m_LineColor = value;
                OnMetaChange();
            }
        }

        public Color EnkoColor
        {
            get { return m_EnkoColor; }
            set
            {
                if (m_EnkoColor == value) return;
                m_EnkoColor = value;
                OnMetaChange();
            }
        }

        public Color NodeColor
        {
            get { return m_NodeColor; }
            set
            {
                if (m_NodeColor == value) return;
                m_NodeColor = value;
                // The node brush is rebuilt from the new colour; m_NodeBrush and m_NodeColor are
                // only kept in step through this setter.
                m_NodeBrush = new SolidBrush(m_NodeColor);
                OnMetaChange();
            }
        }

        public NorbetraElementLabelStyle ElementLabelStyle
        {
            get { return m_ElementLabelStyle; }
            set
            {
                if (m_ElementLabelStyle == value) return;
                m_ElementLabelStyle = value;
                // Label styles raise StyleChange rather than MetaChange, so changing them does not
                // mark the cached metafile for a rebuild.
                OnStyleChange();
            }
        }

        public NorbetraNodeLabelStyle NodeLabelStyle
        {
            get { return m_NodeLabelStyle; }
            set
            {
                if (m_NodeLabelStyle == value) return;
                m_NodeLabelStyle = value;
                OnStyleChange();
            }
        }

        /// <summary>
        /// The MaxID values are read-only from outside; only the Add, Clear and ReNumber methods
        /// move them.
        /// </summary>
        public int ElementMaxID
        {
            get { return m_ElementMaxID; }
        }

        public int NodeMaxID
        {
            get { return m_NodeMaxID; }
        }

        public int PropertyMaxID
        {
            get { return m_PropertyMaxID; }
        }

        /// <summary>
        /// Changing the dimension raises no event and does not mark the metafile for a rebuild.
        /// </summary>
        public Dimension Dimension
        {
            get { return m_Dim; }
            set { m_Dim = value; }
        }

        public bool Visible
        {
            get { return m_Visible; }
            set
            {
                // Unlike the colour setters, the three visibility setters have no equality check
                // and raise MetaChange on every assignment.
                m_Visible = value;
                OnMetaChange();
            }
        }

        public bool LineVisible
        {
            get { return m_LineVisible; }
            set
            {
                m_LineVisible = value;
                OnMetaChange();
            }
        }

        public bool NodeVisible
        {
            get { return m_NodeVisible; }
            set
            {
                m_NodeVisible = value;
                OnMetaChange();
            }
        }

        /// <summary>
        /// Before any point has been added these return the inverted sentinels, double.MaxValue for
        /// the minimum and double.MinValue for the maximum; check IsNothing first.
        /// </summary>
        public Point3d PointMin
        {
            get { return m_PointMin; }
        }

        public Point3d PointMax
        {
            get { return m_PointMax; }
        }

        /// <summary>
        /// Elementsコレクション　外部からの直接操作可能
        /// </summary>
        public SortedDictionary<int, Element> Elements
        {
            // Callers may edit these dictionaries directly, but that bypasses AddElem and
            // RemoveElem. Lines, extents, MaxID counters and change events are then not updated.
            get { return m_Elements; }
        }

        /// <summary>
        /// Propertysコレクション　外部からの直接操作可能
        /// </summary>
        public SortedDictionary<int, Property> Propertys
        {
            get { return m_Propertys; }
        }
        
        /// <summary>
        /// Nodesコレクション　外部からの直接操作可能
        /// </summary>
        public SortedDictionary<int, Node> Nodes
        {
            get { return m_Nodes; }
        }


        /// <summary>
        /// m_Lines　線分コレクション　外部からの直接操作可能
        /// </summary>
        public SortedDictionary<long, Line> Lines
        {
            // Keys come from Line.MakeID over two nodes; AddElem and RemoveElem keep each line's
            // element and property lists in step with m_Elements.
            get { return m_Lines; }
        }

        /// <summary>
        ///　m_Groups...図形グループコレクション  外部からの直接操作可能
        /// </summary>
        public SortedDictionary<int, Group> Groups
        {
            get { return m_Groups; }
        }
        #endregion

        #region イベント
        /// <summary>
        /// ObjectSizeChangeEvent
        /// </summary>
        public event ObjectSizeChangeHandler ObjectSizeChange;
        /// <summary>
        /// All three events pass an empty EventArgs, so handlers must read the object's state
        /// themselves.
        /// </summary>
        public delegate void ObjectSizeChangeHandler(object sender, EventArgs e);
        
        /// <summary>
        /// MetaChangeEvent　切っ掛け　<seealso cref="OnMetaChange"/>
        /// </summary>
        public event MetaChangeHandler MetaChange;
        public delegate void MetaChangeHandler(object sender, EventArgs e);

        /// <summary>
        /// StyleChangeEvent
        /// </summary>
        public event StyleChangeHandler StyleChange;
        public delegate void StyleChangeHandler(object sender, EventArgs e);

        /// <summary>
        /// m_StopEvents　イベント停止
        /// </summary>
        public bool m_StopEvents;
        /// <summary>
        /// m_SizeChangeOnStop..イベント回復時(EventResume)要求
        /// </summary>
        public bool m_SizeChangeOnStop;
        /// <summary>
        /// m_MetaChangeOnStop..イベント回復時(EventResume)要求
        /// </summary>
        public bool m_MetaChangeOnStop;
        /// <summary>
        /// m_StyleChangeOnStop..イベント回復時(EventResume)要求
        /// </summary>
        public bool m_StyleChangeOnStop;

        #endregion イベント

        /// <summary>
        ///　オブジェクト全体外枠の節点座標が変わったか
        /// </summary>
        /// <param name="vNode">節点</param>
        private void setMaxMin(Node vNode)
        {
            // Returns without touching state when the node lies inside the current box on every
            // axis. The first node after a clear always passes this test because the box starts
            // inverted, so it becomes both the minimum and the maximum.
            if (!(vNode.X < m_PointMin.X) && !(vNode.Y < m_PointMin.Y) && !(vNode.Z < m_PointMin.Z)
            && !(vNode.X > m_PointMax.X) && !(vNode.Y > m_PointMax.Y) && !(vNode.Z > m_PointMax.Z))
                return;            //変更がなければReturn

            // Each axis is widened on its own. Example: box (0,0,0)-(10,10,0) and node (12,-3,0)
            // give (0,-3,0)-(12,10,0).
            if (vNode.X < m_PointMin.X) m_PointMin.X = vNode.X;
            if (vNode.Y < m_PointMin.Y) m_PointMin.Y = vNode.Y;
            if (vNode.Z < m_PointMin.Z) m_PointMin.Z = vNode.Z;
            if (vNode.X > m_PointMax.X) m_PointMax.X = vNode.X;
            if (vNode.Y > m_PointMax.Y) m_PointMax.Y = vNode.Y;
            if (vNode.Z > m_PointMax.Z) m_PointMax.Z = vNode.Z;
            // Growth is recorded in m_SizeChangeOnStop even when events are running; EventStop
            // clears it again, so only growth after EventStop counts at EventResume.
            m_Cleared = false;
            m_SizeChangeOnStop = true;
            //イベント
            if (m_StopEvents == false)
                if (ObjectSizeChange != null)
                    ObjectSizeChange(this, new System.EventArgs());
        }
        /// <summary>
        /// Same widening as setMaxMin, applied to every point in GeoPoints, with at most one
        /// ObjectSizeChange event however many points widened the box.
        /// </summary>
        public void setMaxMinByGeo(Element vElem)
        {
            // Elements that are not geometry elements are ignored here. Their extents come only
            // from their nodes, through AddNode.
            if (vElem.IsGeoElem() == false) return;

            bool createEvent = false;
            for (int j = 0; j < vElem.GeoPoints.Length; j++)
            {
                Point3d pt = vElem.GeoPoints[j];

                // Any single axis outside the box is enough to widen it.
                if (pt.X < m_PointMin.X || pt.Y < m_PointMin.Y || pt.Z < m_PointMin.Z
                || pt.X > m_PointMax.X || pt.Y > m_PointMax.Y || pt.Z > m_PointMax.Z)
                {

                    if (pt.X < m_PointMin.X) { m_PointMin.X = pt.X; }
                    if (pt.Y < m_PointMin.Y) { m_PointMin.Y = pt.Y; }
                    if (pt.Z < m_PointMin.Z) { m_PointMin.Z = pt.Z; }
                    if (pt.X > m_PointMax.X) { m_PointMax.X = pt.X; }
                    if (pt.Y > m_PointMax.Y) { m_PointMax.Y = pt.Y; }
                    if (pt.Z > m_PointMax.Z) { m_PointMax.Z = pt.Z; }
                    createEvent = true;
                }
            }
            // No point lay outside the box, so m_Cleared and the deferred size flag are left as
            // they were.
            if (createEvent == false) return;

            m_Cleared = false;
            m_SizeChangeOnStop = true;
            //イベント
            if (m_StopEvents == false)
                if (ObjectSizeChange != null)
                    ObjectSizeChange(this, new System.EventArgs());
        }

        /// <summary>
        /// 更新イベント　S：ストップ　R:再開
        /// </summary>
        public void EventStop()
        {
            // Clears the three deferred flags, so EventResume only replays changes that happen
            // from now on. The stop is a single bool and is not counted, so a nested EventResume
            // re-enables events for the outer caller as well.
            m_StopEvents = true;
            m_SizeChangeOnStop = false;
            m_MetaChangeOnStop = false;
            m_StyleChangeOnStop = false;
        }

        /// <summary>
        /// イベント再開　レジューム
        /// </summary>
        public void EventResume()
        {
            // Events are switched back on before the replay; OnMetaChange and OnStyleChange
            // therefore raise their events instead of deferring them again. Size is replayed
            // first, then the metafile change, then style.
            m_StopEvents = false;
            if (m_SizeChangeOnStop)
                if (ObjectSizeChange != null)
                    ObjectSizeChange(this, new System.EventArgs());
            // OnMetaChange also sets m_MetaChange, so a change deferred during a stop still causes
            // the next ReDraw to rebuild the metafile.
            if (m_MetaChangeOnStop)
                OnMetaChange();
            if (m_StyleChangeOnStop)
                OnStyleChange();
        }

        /// <summary>
        /// メタファイル更新_切っ掛け
        /// </summary>
        /// <remarks>m_MetaChange --> ReDraw</remarks>
        protected void OnMetaChange()
        {
            // While stopped, only the deferred flag is recorded; m_MetaChange itself is not set
            // until EventResume calls back in.
            if (m_StopEvents)
            {
                m_MetaChangeOnStop = true;
                return;
            }
            // The flag is what ReDraw tests; the event only tells listeners to repaint.
            m_MetaChange = true;
            if (m_StopEvents == false)
                if (MetaChange != null)
                    MetaChange(this, new System.EventArgs());
        }

        /// <summary>
        /// 要素外観更新_切っ掛け
        /// </summary>
        protected void OnStyleChange()
        {
            // Same deferral pattern as OnMetaChange, but with no stored dirty flag, because style
            // changes do not affect the cached metafile.
            if (m_StopEvents)
            {
                m_StyleChangeOnStop = true;
                return;
            }
            if (m_StopEvents == false)
                if (StyleChange != null)
                    StyleChange(this, new System.EventArgs());
        }

        /// <summary>
        /// 指定した座標のエンコ又は線要素のコレクションを返す
        /// </summary>
        /// <param name="vViewPickPoint">指定座標</param>
        /// <param name="vTrans">変換式</param>
        /// <returns>エンコ又は線要素コレクション</returns>
        /// <seealso cref="PickElements(Point, TransFormer, ElementType)"/>
        /// <seealso cref="PickElements(Point, TransFormer, ElementType, int)"/>
        /// <seealso cref="PickElements(Point, TransFormer, ElementType, int, int)"/>
        public Element[] PickElements(Point vViewPickPoint, TransFormer vTrans)
        {
            // ElementType.Null and -1 act as wildcards in the full overload, so this form picks
            // visible elements of any type and any user type.
            return this.PickElements(vViewPickPoint, vTrans, ElementType.Null, -1);
        }
        /// <summary>
        /// 指定した座標の指定タイプの要素コレクションを返す
        /// </summary>
        /// <param name="vViewPickPoint">指定座標</param>
        /// <param name="vTrans">変換式</param>
        /// <param name="vElemType">要素タイプ</param>
        /// <returns>指定タイプの要素コレクション</returns>
        /// <seealso cref="PickElements(Point, TransFormer)"/>
        /// <seealso cref="PickElements(Point, TransFormer, ElementType, int)"/>
        /// <seealso cref="PickElements(Point, TransFormer, ElementType, int, int)"/>
        public Element[] PickElements(Point vViewPickPoint, TransFormer vTrans, ElementType vElemType)
        {
            // A user type of -1 disables the user-type filter; the four-argument form then
            // supplies a pick tolerance of 3 view units.
            return this.PickElements(vViewPickPoint, vTrans, vElemType, -1);
        }
        /// <summary>
        /// 指定した座標の指定タイプの要素ユーザータイプの要素コレクションを返す。
        /// </summary>
        /// <param name="vViewPickPoint">指定座標</param>
        /// <param name="vTrans">変換式</param>
        /// <param name="vElemType">要素タイプ</param>
        /// <param name="vPickUserType">ユーザータイプ</param>
        /// <returns>要素ユーザータイプの要素コレクション</returns>
        /// <seealso cref="PickElements(Point, TransFormer)"/>
        /// <seealso cref="PickElements(Point, TransFormer, ElementType)"/>
        /// <seealso cref="PickElements(Point, TransFormer, ElementType, int, int)"/>
        public Element[] PickElements(Point vViewPickPoint, TransFormer vTrans, ElementType vElemType, int vPickUserType)
        {
            // The tolerance of 3 is used only for polyline hits; arcs and polygons have their own
            // hit tests.
            return this.PickElements(vViewPickPoint, vTrans, vElemType, vPickUserType, 3);
        }
        /// <summary>
        /// 指定した座標の指定タイプの要素ユーザータイプの要素コレクションを返す。
        /// </summary>
        /// <param name="vViewPickPoint">指定座標</param>
        /// <param name="vTrans">変換式</param>
        /// <param name="vElemType">要素タイプ</param>
        /// <param name="vPickUserType">ユーザータイプ</param>
        /// <param name="vPickLength">ピックレングス</param>
        /// <returns>要素ユーザータイプの要素コレクション</returns>
        /// <seealso cref="PickElements(Point, TransFormer)"/>
        /// <seealso cref="PickElements(Point, TransFormer, ElementType)"/>
        /// <seealso cref="PickElements(Point, TransFormer, ElementType, int)"/>
        public Element[] PickElements(Point vViewPickPoint, TransFormer vTrans, ElementType vElemType, int vPickUserType, int vPickLength)
        {
            // Walks m_Elements in ascending ID order, so the returned array is ordered by ID and
            // may hold overlapping elements. It is empty, never null, when nothing is hit.
            List<Element> elems = new List<Element>();

            //すべての要素
            foreach (KeyValuePair<int, Element> kvp in m_Elements)
            {
                Element elem = kvp.Value;
                // A negative vPickUserType or ElementType.Null turns the matching filter off.
                if (elem.Visible == false) continue;
                if (vPickUserType >= 0)
                    if (vPickUserType != elem.UserType) continue;
                if (vElemType != ElementType.Null)
                    if (vElemType != elem.Type) continue;
                // Group filter shared with ReDrawMetafile and ExportStable. With view_set_id 2 and
                // view_set_id_etc true, elements of set 2 and set 0 pass and set 3 is skipped; a
                // negative view_set_id lets everything through.
                if (view_set_id >= 0)
                    if (elem.SetID != view_set_id)
                        if (!((elem.SetID == 0) && view_set_id_etc)) continue;

                // Scratch values reused by the switch; pt holds the arc centre in model space and
                // pt3 its position in view space.
                Point3d pt = new Point3d();
                Point pt3 = new Point();
                switch (elem.Type)
                {
                    // Arc hit test. GeoValues hold the centre at 0 to 2, the radius at 3, the
                    // start angle at 4 and the sweep at 5. The radius is scaled to view units and
                    // the pick point must lie within it.
                    case ElementType.GeoArc_2D:
                        pt.X = elem.GeoValues[0];
                        pt.Y = elem.GeoValues[1];
                        pt.Z = elem.GeoValues[2];
                        pt3 = vTrans.GetViewPoint(pt);
                        //円
                        int pickLength = stcc.Int(elem.GeoValues[3] * vTrans.ScaleGtoV);
                        //開始角度
                        double angleStart = elem.GeoValues[4];
                        //終了角度
                        double angleEnd = angleStart + elem.GeoValues[5];
                        //開始および終了角度
                        int pickLength2 = stDraw.GetLengthInt(pt3, vViewPickPoint);
                        // Outside the radius: continue skips straight to the next element.
                        if (pickLength2 > pickLength) continue;
                        double angle = stDraw.GetAngleView(pt3, vViewPickPoint);
                        // The second clause handles sweeps that cross 360. Example: start 300 and
                        // sweep 90 give angleEnd 390; an angle of 20 fails the first range test,
                        // but 20 < 390 - 360 and 390 > 360 count it as a hit.
                        if ((angleStart <= angle && angle <= angleEnd)
                        || ((angle < angleEnd - 360 && angleEnd > 360)))
                        {
                            elems.Add(elem);
                            continue;
                        }
                        // Inside the circle but outside the swept range: the element is not added.
                        break;
                    case ElementType.GeoPolyline:
                        //折線
                        if (elem.GeoPoints.Length <= 0) continue;
                        // Segments are tested pairwise from the first point, so a polyline with a
                        // single point can never be hit.
                        pt3 = vTrans.GetViewPoint(elem.GeoPoints[0]);
                        for (int j = 1; j < elem.GeoPoints.Length; j++)
                        {
                            // The distance from the pick point to each segment is compared with
                            // vPickLength; the first segment within tolerance adds the element and
                            // ends the loop, so an element is added at most once.
                            pickLength = stDraw.GetLengthLinePointInt(pt3, vTrans.GetViewPoint(elem.GeoPoints[j]), vViewPickPoint);
                            if (pickLength <= vPickLength)
                            {
                                elems.Add(elem);
                                break;
                            }
                            pt3 = vTrans.GetViewPoint(elem.GeoPoints[j]);
                        }
                        break;
                    case ElementType.GeoPolygon:
                    case ElementType.GeoDiaGrid:
                        //多角形
                        if (elem.GeoPoints.Length < 3) continue;
                        // Polygon and diagonal-grid elements are tested with the point-in-polygon
                        // routine over their projected GeoPoints; fewer than three points cannot
                        // enclose anything and are skipped.
                        Point[] pt3P = new Point[elem.GeoPoints.Length];
                        for (int j = 0; j < elem.GeoPoints.Length; j++)
                            pt3P[j] = stDraw.ccViewPoint(elem.GeoPoints[j], vTrans);
                        if (stDraw.IsPointInPolygon(vViewPickPoint, pt3P) == false) continue;
                        elems.Add(elem);
                        break;
                    default:
                        //色付き線要素
                        Point[] pt32 = elem.GetViewPoints(vTrans);
                        // Every other element type is tested against the polygon of its view-space
                        // node points from GetViewPoints.
                        if (stDraw.IsPointInPolygon(vViewPickPoint, pt32))
                        {
                            elems.Add(elem);
                        }
                        break;
                }
            }
            // Converted to an array so the caller gets a snapshot that is unaffected by later
            // changes to m_Elements.
            return elems.ToArray();
        }

        /// <summary>
        /// オブジェクトの消去
        /// </summary>
        public void ClearObject()
        {
            // Set first; ClearNode then resets the extents, so the object stays cleared until a
            // point is added again.
            m_Cleared = true;
            // ClearElem raises MetaChange on its own, and ObjectSizeChange follows at the end;
            // with events stopped, only the deferred meta flag is recorded.
            ClearElem();
            ClearNode();
            ClearProp();
            ClearGrp();
            //Mf
            if (m_Mf != null) m_Mf.Dispose();
            // With the metafile gone, the next ReDraw sees m_Mf null and rebuilds it even if
            // MetaChangeFlg was false.
            m_Mf = null;
            if (m_MfMs != null) m_MfMs.Dispose();
            m_MfMs = null;
            //イベント
            if (m_StopEvents == false)
                if (ObjectSizeChange != null)
                    ObjectSizeChange(this, new System.EventArgs());
            
        }

        /// <summary>
        /// 要素の消去
        /// </summary>
        public void ClearElem()
        {
            // Lines are cleared together with elements, because every line only exists as a shared
            // edge of some element.
            m_Elements.Clear();
            m_ElementMaxID = 0;
            m_Lines.Clear();
            //イベント
            m_MetaChange = true;
            // Sets the deferred flag unconditionally as well, so if events are stopped the change
            // is replayed at EventResume.
            m_MetaChangeOnStop = true;
            if (m_StopEvents == false)
                if (MetaChange != null)
                    MetaChange(this, new System.EventArgs());
        }

        /// <summary>
        /// 節点の消去
        /// </summary>
        public void ClearNode()
        {
            m_Nodes.Clear();
            m_NodeMaxID = 0;
            // The extents go back to the inverted sentinels, so the next node or geometry point
            // becomes both corners.
            m_PointMin = new Point3d(double.MaxValue, double.MaxValue, double.MaxValue);
            m_PointMax = new Point3d(double.MinValue, double.MinValue, double.MinValue);
        }

        /// <summary>
        /// プロパティの消去
        /// </summary>
        public void ClearProp()
        {
            m_Propertys.Clear();
            // Restarting the colour index means properties added after a clear get the same
            // generated colour sequence as on a fresh object.
            m_PropColorIndex = 0;
            m_PropertyMaxID = 0;
        }

        /// <summary>
        /// 図形グループの消去
        /// </summary>
        public void ClearGrp()
        {
            m_Groups.Clear();
            m_GroupMaxID = 0;
            // Group view settings reset with the groups: set 0 with view_set_id_etc true, and grid
            // -1/-1, which no grid element info is assumed to match.
            view_set_id = 0;
            view_set_id_etc = true;
            view_grid_x = -1;
            view_grid_y = -1;
        }

        #region 要素の追加
        /// <summary>
        /// 要素を追加する　節点はSetされているもの。線分もセットする。
        /// </summary>
        /// <param name="vElem">構成節点を持つ要素</param>
        public void AddElem(Element vElem)
        {
            //要素にID
            if (vElem.ID == 0) {
                vElem.ID = ++m_ElementMaxID;
            }
            // SortedDictionary.Add throws ArgumentException for an existing key, so an explicit ID
            // already in use fails here, before any line is touched.
            m_Elements.Add(vElem.ID, vElem);
            if (m_ElementMaxID < vElem.ID) {
                m_ElementMaxID = vElem.ID;
            }
            //線分設定
            int vNode_Count = vElem.NodesCount();
            Line newLine;
            // Walks the node ring with wrap-around. Nodes a, b, c give the edges a-b, b-c and c-a,
            // where k becomes 0 on the last step.
            for (int j = 0; j < vNode_Count; j++)
            {
                int k = j + 1;
                if (k == vNode_Count) k = 0;
                // Line.MakeID gives the key for a node pair; two elements that share an edge meet
                // on the same Line entry here.
                long lineID = Line.MakeID(vElem.Nodes[j], vElem.Nodes[k]);
                // An existing edge gains this element and, if new to it, the element's property;
                // the property list stays free of duplicates.
                if (m_Lines.ContainsKey(lineID))
                {
                    m_Lines[lineID].Elements.Add(vElem);
                    if (m_Lines[lineID].Propertys.Contains(vElem.Prop) == false)
                    {
                        m_Lines[lineID].Propertys.Add(vElem.Prop);
                    }
                }
                else
                {
                    newLine = new Line(vElem.Nodes[j], vElem.Nodes[k]);
                    newLine.Elements.Add(vElem);
                    if (newLine.Propertys.Contains(vElem.Prop) == false)
                    {
                        newLine.Propertys.Add(vElem.Prop);
                    }
                    // Keyed by newLine.ID; the lookup above used lineID, so the two must agree for
                    // the edge to be found again later.
                    m_Lines.Add(newLine.ID, newLine);
                }
            }

            //位置
            if (vElem.IsGeoElem() == true)
            {
                // Geometry elements widen the extents from GeoPoints; other elements rely on the
                // extents already widened by their nodes in AddNode.
                setMaxMinByGeo(vElem);
            }
            //メタファイル更新の為の切っ掛け
            OnMetaChange();
        }

        #endregion

        #region 要素の削除
        /// <summary>
        /// 要素を削除する
        /// </summary>
        /// <param name="vElem"></param>
        public void RemoveElem(Element vElem)
        {
            // Null and unknown elements are ignored quietly; nothing is raised.
            if (vElem == null) return;
            if (m_Elements.ContainsKey(vElem.ID) == false) return;
            // Removal is by the element's current ID, so an element renumbered outside
            // ReNumberElems may not be found.
            m_Elements.Remove(vElem.ID);
            int vNode_Count = vElem.NodesCount();
            for (int j = 0; j < vNode_Count; j++)
            {
                int k = j + 1;
                if (k == vNode_Count) k = 0;
                long lineID = Line.MakeID(vElem.Nodes[j], vElem.Nodes[k]);
                // The edge ring is rebuilt exactly as in AddElem so each MakeID key matches the
                // one used when the element was added.
                if (m_Lines.ContainsKey(lineID) == true)
                {
                    m_Lines[lineID].Elements.Remove(vElem);
                    if (m_Lines[lineID].Elements.Count == 0)
                        m_Lines.Remove(lineID);
                    else
                    {
                        // After removing one element, the edge's property list is rebuilt from the
                        // elements still on it, since another element may share the removed
                        // element's property.
                        m_Lines[lineID].Propertys.Clear();
                        foreach (Element elem in m_Lines[lineID].Elements)
                        {
                            if (m_Lines[lineID].Propertys.Contains(elem.Prop) == false)
                            {
                                m_Lines[lineID].Propertys.Add(elem.Prop);
                            }
                        }
                    }
                }
            }
            //メタファイル更新
            OnMetaChange();
        }

        #endregion

        #region 節点の追加
        /// <summary>
        /// 節点を追加する。
        /// </summary>
        /// <param name="vNode">追加する節点</param>
        public void AddNode(Node vNode)
        {
            //節点にID
            if (vNode.ID == 0)
                vNode.ID = ++m_NodeMaxID;
            // Throws ArgumentException on a duplicate ID, as the other dictionaries do.
            m_Nodes.Add(vNode.ID, vNode);
            if (m_NodeMaxID < vNode.ID)
                m_NodeMaxID = vNode.ID;
            //位置
            setMaxMin(vNode);
            OnMetaChange();
        }

        #endregion

        #region 節点の削除
        /// <summary>
        /// 節点を削除する
        /// </summary>
        /// <param name="vNode">削除する節点の節点クラス</param>
        public void RemoveNode(Node vNode)
        {
            // Found by value but removed by ID; extents, lines and elements that refer to the node
            // are left as they are.
            if (m_Nodes.ContainsValue(vNode) == false) return;
            m_Nodes.Remove(vNode.ID);
            OnMetaChange();
        }

        #endregion

        #region プロパティの追加
        /// <summary>
        /// プロパティを追加する
        /// </summary>
        /// <param name="vProp">追加するプロパティ</param>
        public void AddProp(Property vProp)
        {
            //プロパティにID
            if (vProp.ID == 0)
                vProp.ID = ++m_PropertyMaxID;
            //色
            if (vProp.Color == Color.Transparent || vProp.Color.A == 0)
                vProp.Color = stDraw.GetShuffleColor(m_PropColorIndex++, 1.0, 0.7);
            // The ID is settled and the colour filled before the property enters the dictionary.
            // m_PropColorIndex advances only when a colour is generated, so explicitly coloured
            // properties do not shift the palette sequence.
            m_Propertys.Add(vProp.ID, vProp);
            if (m_PropertyMaxID < vProp.ID)
                m_PropertyMaxID = vProp.ID;
        }

        #endregion

        #region プロパティの削除
        /// <summary>
        /// プロパティを削除する
        /// </summary>
        /// <param name="vProp">削除するプロパティクラス</param>
        public void RemoveProp(Property vProp)
        {
            if (m_Propertys.ContainsValue(vProp) == false) return;
            m_Propertys.Remove(vProp.ID);
        }

        #endregion

        #region 図形グループの追加
        /// <summary>
        /// 図形グループを追加する
        /// </summary>
        /// <param name="vGrp">図形グループ</param>
        /// <returns>追加された図形グループのGrpID</returns>
        public int AddGroup(Group vGrp)
        {
            //図形グループIDの設定
            if (vGrp.SetID == 0)
                vGrp.SetID = ++m_GroupMaxID;
            //図形グループの追加
            m_Groups.Add(vGrp.SetID, vGrp);
            // Returns the SetID actually used, which is newly assigned when the group came in with
            // 0. Unlike the other Add methods, no event is raised.
            if (m_GroupMaxID < vGrp.SetID)
                m_GroupMaxID = vGrp.SetID;
            //追加された図形グループのGrpIDを返す
            return vGrp.SetID;
        }

        #endregion

        #region 図形グループの削除
        /// <summary>
        /// 図形グループを削除する
        /// </summary>
        /// <param name="vGrp_SetID">図形グループ</param>
        public void RemoveGroup(int vGrp_SetID)
        {
            // Missing set IDs are ignored; elements that still carry the removed SetID are not
            // changed.
            if (m_Groups.ContainsKey(vGrp_SetID) == false) return;
            m_Groups.Remove(vGrp_SetID);
        }
        
        /// <summary>
        /// 図形グループを削除する
        /// </summary>
        /// <param name="vGrp">削除する図形グループクラス</param>
        public void RemoveGroup(Group vGrp)
        {
            // Same as the ID overload, keyed by the group's current SetID; null is ignored.
            if (vGrp == null) return;
            if (m_Groups.ContainsKey(vGrp.SetID) == false) return;
            m_Groups.Remove(vGrp.SetID);
        }

        #endregion

        #region ナンバリング
        /// <summary>
        /// Reassigns node IDs 1..n in current key order and rebuilds the dictionary under the new
        /// keys. Example: keys 3, 7, 12 become 1, 2, 3, and NodeMaxID becomes 3.
        /// </summary>
        public void ReNumberNodes()
        {
            //節点ID codeRenumbering
            int i = 0;
            foreach (KeyValuePair<int, Node> kvp in m_Nodes)
            {
                Node nd = kvp.Value;
                nd.ID = ++i;
            }
            // The values are copied into a list before Clear, because the IDs were already changed
            // while the old keys still indexed the dictionary.
            List<Node> nodes = new List<Node>(m_Nodes.Values);
            m_Nodes.Clear();
            foreach (Node nd in nodes) m_Nodes.Add(nd.ID, nd);
            m_NodeMaxID = i;
        }

        /// <summary>
        /// Same scheme as ReNumberNodes for elements.
        /// </summary>
        public void ReNumberElems()
        {
            //要素ID
            int i = 0;
            foreach (KeyValuePair<int, Element> kvp in m_Elements)
            {
                Element elem = kvp.Value;
                elem.ID = ++i;
            }
            List<Element> elems = new List<Element>(m_Elements.Values);
            m_Elements.Clear();
            foreach (Element elem in elems) m_Elements.Add(elem.ID, elem);
            m_ElementMaxID = i;
        }

        /// <summary>
        /// Same scheme for properties; nodes, elements and properties are renumbered independently.
        /// </summary>
        public void ReNumberProps()
        {
            //Prop
            int i = 0;
            foreach (KeyValuePair<int, Property> kvp in m_Propertys)
            {
                Property prop = kvp.Value;
                prop.ID = ++i;
            }
            List<Property> props = new List<Property>(m_Propertys.Values);
            m_Propertys.Clear();
            foreach (Property prop in props) m_Propertys.Add(prop.ID, prop);
            m_PropertyMaxID = i;
        }
        #endregion ナンバリング

        #region Metafile
        /// <summary>
        /// Returns the cached metafile, or null before the first ReDraw and after a clear or
        /// Dispose; the object keeps ownership of it.
        /// </summary>
        public Metafile GetMetafile()
        {
            return m_Mf;
        }

        /// <summary>
        /// メタファイルを再描画する
        /// </summary>
        /// <param name="vG">Graphics</param>
        /// <param name="vPointMin"></param>
        /// <param name="vPointMax"></param>
        /// <returns></returns>
        public Metafile ReDrawMetafile(Graphics vG, Point3d vPointMin, Point3d vPointMax)
        {
            // The previous metafile and stream are released before new ones replace them, so a
            // returned Metafile from an earlier call is no longer usable.
            if (m_Mf != null) m_Mf.Dispose();
            if (m_MfMs != null) m_MfMs.Dispose();
            m_MfMs = new MemoryStream();
            // The screen Graphics supplies the reference device context. It cannot be drawn on
            // while its HDC is held, so the HDC is released as soon as the metafile has been
            // created from it.
            IntPtr ip = vG.GetHdc();
            
            // The metafile canvas is a square of stDll.MetafileWidth on each side; the model box
            // is fitted into it.
            float Width = stDll.MetafileWidth;
            float Height = stDll.MetafileWidth;      // 出力画像の高さ [pixel]
            RectangleF mfZone = new RectangleF(0.0f, 0.0f, Width, Height); // 矩形設定
            m_Mf = new Metafile(m_MfMs, ip, EmfType.EmfPlusDual);
            vG.ReleaseHdc(ip);
            //座標系を作る
            m_Trans = new TransFormer();
            // m_Trans maps the requested model box vPointMin..vPointMax onto the canvas from (0,0)
            // to (Width,Height). It is replaced on every rebuild and is used only for drawing into
            // the metafile.
            m_Trans.SetFromRect(vPointMin, vPointMax, new PointF(mfZone.X, mfZone.Y), new PointF(mfZone.Right, mfZone.Bottom));

            //要素とエンコとスケールの表示領域をMEtafile空間で計算
            PointF mfPointMin = new PointF(-Width * 0.1f, -Height * 0.1f);
            // The drawn region extends a tenth of the size past each side; with Width 1000 it runs
            // from -100 to 1100. Four 2x2 black squares then mark the corners of that extended
            // region.
            PointF mfPointMax = new PointF(Width + Width * 0.1f, Height + Height * 0.1f);
            //メタファイル描画
            Graphics mfG = Graphics.FromImage(m_Mf);
            //色設定
            Brush mfBrush = Brushes.Black;
            // Default pens: the element line pen and the Enko pen, both 0.1 wide, used when an
            // element has no colour of its own.
            Pen mfLinePen = new Pen(LineColor, 0.1f);
            Pen mfLinePen2;
            Pen mfLinePenEnko = new Pen(EnkoColor, 0.1f);
            Pen mfLinePenEnko2;
            //背景
            mfG.FillRectangle(Brushes.Black, mfPointMin.X, mfPointMin.Y, 2.0F, 2.0F);
            mfG.FillRectangle(Brushes.Black, mfPointMax.X - 2.0F, mfPointMin.Y, 2.0F, 2.0F);
            mfG.FillRectangle(Brushes.Black, mfPointMax.X - 2.0F, mfPointMax.Y - 2.0F, 2.0F, 2.0F);
            mfG.FillRectangle(Brushes.Black, mfPointMin.X, mfPointMax.Y - 2.0F, 2.0F, 2.0F);
            //描画範囲更新
            m_PointMfMin = m_Trans.GetGlobalPointMin(mfPointMin, mfPointMax);
            // The extended region is mapped back to model coordinates and stored, so ReDraw can
            // place the cached image with any later view transform.
            m_PointMfMax = m_Trans.GetGlobalPointMax(mfPointMin, mfPointMax);

            //要素を描き込み
            foreach (KeyValuePair<int, Element> kvp in m_Elements)
            {
                // Group filter as in PickElements. In addition, set-0 arcs are hidden while a
                // specific group (view_set_id > 0) is shown, and arcs with UserType 101 are drawn
                // only when their ENKO_NO_X and ENKO_NO_Y info equal view_grid_x and view_grid_y.
                Element elem = kvp.Value;

                //Operation： 図形グループ表示
                if (view_set_id >= 0)
                    if (elem.SetID != view_set_id)
                        if (!((elem.SetID == 0) && view_set_id_etc)) continue;

                //図形グループ表示だったら円要素は格納庫
                if (elem.Type == ElementType.GeoArc_2D && elem.SetID == 0 && view_set_id > 0) continue;
                //格納庫グリッド要素表示
                if (elem.Type == ElementType.GeoArc_2D && elem.UserType == 101 && (view_grid_x == elem.GetInfoInt("ENKO_NO_X") && view_grid_y == elem.GetInfoInt("ENKO_NO_Y")) == false) continue;

                // An element with a transparent or zero-alpha LineColor uses the shared default
                // pen; any other colour gets its own pen of width 5.
                if (elem.LineColor == Color.Transparent || elem.LineColor.A == 0)
                {
                    mfLinePen2 = mfLinePen;
                }
                else
                {
                    mfLinePen2 = new Pen(elem.LineColor, 5f);
                }
                // The Enko pen follows the same rule, keeping width 0.1 for a custom colour;
                // DrawElements uses it for arcs.
                if (elem.EnkoColor == Color.Transparent || elem.EnkoColor.A == 0)
                {
                    mfLinePenEnko2 = mfLinePenEnko;
                }
                else
                {
                    mfLinePenEnko2 = new Pen(elem.EnkoColor, 0.1f);
                }
                //デフォルトブラスター
                switch (this.BrushStyle)
                {
                    // Only the PropertyColor style sets a brush per element: fully transparent for
                    // a missing or Null property, otherwise the property's colour. Under other
                    // styles the brush stays Brushes.Black.
                    case NorbetraBrushStyle.PropertyColor:
                        if (elem.Prop == null || elem.Prop == Property.NullProperty)
                            mfBrush = new SolidBrush(Color.FromArgb(0, 0, 0, 0));
                        else
                            mfBrush = new SolidBrush(elem.Prop.Color);
                        break;
                }

                //形状
                DrawElements(mfG, elem, mfLinePen2, mfBrush, m_Trans, mfLinePenEnko2);

            }//要素ループ
            //メタファイル描画終了
            mfG.Dispose();

            // Clearing the flag here marks the cache as current; a MetaChange raised later sets it
            // again.
            m_MetaChange = false;

            return m_Mf;
        }

        /// <summary>
        /// Returns true only when the metafile was rebuilt in this call. A hidden object draws
        /// nothing and returns false without rebuilding, so a pending change waits until it becomes
        /// visible again.
        /// </summary>
        public bool ReDraw(Graphics vG, TransFormer vTrans, Point3d vPointMin, Point3d vPointMax)
        {
            bool isReDraw = false;
            if (Visible == false) return false;
            // vPointMin and vPointMax matter only when a rebuild happens; between rebuilds,
            // panning and zooming reuse the cached image through vTrans.
            if (MetaChangeFlg == true || m_Mf == null)
            {
                this.ReDrawMetafile(vG, vPointMin, vPointMax);
                isReDraw = true;
            }
            // The stored extended model region is mapped into the current view; stretching the
            // metafile into that rectangle lines its canvas up with the model.
            RectangleF vDrawZone = vTrans.GetViewRectangleF(m_PointMfMin, m_PointMfMax);
            // An empty-width metafile is not drawn.
            if (m_Mf.Width > 0) vG.DrawImage(m_Mf, vDrawZone);
            return isReDraw;
        }

        /// <summary>
        /// 図形とデフォルト色を指定して画面描画する
        /// </summary>
        /// <param name="gb">画面Graphics.</param>
        /// <param name="elem">要素</param>
        /// <param name="vLinePen">Pen</param>
        /// <param name="vBrush">Brlsh</param>
        /// <param name="vTrans">座標系変換クラス</param>
        public void DrawElements(Graphics gb, Element elem, Pen vLinePen, Brush vBrush, TransFormer vTrans, Pen vLinePen2)
        {
            // p is the line pen for polygons, polylines, grids and lines; p2 is used only for
            // arcs; bsh fills polygons when BrushStyle is not NoBrush.
            Pen p = vLinePen;
            Pen p2 = vLinePen2;
            PointF[] pts = null;    //PointFまで
            Brush bsh = vBrush;

            int vEndIndex = 0;

            //要素の表示設定
            if (elem.Visible == false) return;

            //形状によって分岐
            switch (elem.Topology)
            {
                // Arcs need at least 12 GeoValues: centre 0 to 2, radius 3, start 4, sweep 5, and
                // two further points at 6 to 8 and 9 to 11, each joined to the centre by a line.
                case Topology.GeoArc_2D:
                    if (elem.GeoValues.Length < 12) return;
                    Point3d ptCenter = new Point3d();
                    ptCenter.X = elem.GeoValues[0];
                    ptCenter.Y = elem.GeoValues[1];
                    ptCenter.Z = elem.GeoValues[2];
                    //X
                    Point3d ptEnd = new Point3d();
                    ptEnd.X = elem.GeoValues[6];
                    ptEnd.Y = elem.GeoValues[7];
                    ptEnd.Z = elem.GeoValues[8];
                    gb.DrawLine(p2, vTrans.GetViewPointF(ptCenter), vTrans.GetViewPointF(ptEnd));
                    //Y
                    ptEnd.X = elem.GeoValues[9];
                    ptEnd.Y = elem.GeoValues[10];
                    ptEnd.Z = elem.GeoValues[11];
                    gb.DrawLine(p2, vTrans.GetViewPointF(ptCenter), vTrans.GetViewPointF(ptEnd));
                    //円の出力矩形
                    Point3d ptCenterCircle = new Point3d();
                    Point3d ptEndCircle = new Point3d();
                    // The arc's bounding square is centre ± radius in model space with Z forced to
                    // 0, then mapped to view space.
                    ptCenterCircle.X = ptCenter.X - elem.GeoValues[3];
                    ptCenterCircle.Y = ptCenter.Y - elem.GeoValues[3];
                    ptCenterCircle.Z = 0;
                    ptEndCircle.X = ptCenterCircle.X + elem.GeoValues[3] * 2.0;
                    ptEndCircle.Y = ptCenterCircle.Y + elem.GeoValues[3] * 2.0;
                    ptEndCircle.Z = 0;
                    RectangleF vCircleZone = vTrans.GetViewRectangleF(ptCenterCircle, ptEndCircle);
                    float angleStart = stcc.Float(elem.GeoValues[4]);
                    float angleEnd = stcc.Float(elem.GeoValues[5]);
                    // The start angle handed to DrawArc is 360 - start - sweep. Example: start 30
                    // and sweep 60 give a DrawArc start of 270 and a sweep of 60.
                    gb.DrawArc(p2, vCircleZone, 360 - angleStart - angleEnd, angleEnd);
                    break;
                case Topology.GeoPolygon:
                    //節点数
                    vEndIndex = elem.GeoPoints.Length;
                    // Geometry polygons need two points or more; the fill is skipped under NoBrush
                    // and the outline is skipped when LineVisible is false.
                    if (vEndIndex <= 1) return;
                    pts = new PointF[vEndIndex];
                    //節点を座標系を使って算出
                    for (int j = 0; j < vEndIndex; j++)
                    {
                        pts[j] = stDraw.ccViewPointF(elem.GeoPoints[j], vTrans);
                    }
                    //塗りの表示がONならPointFは3個以上
                    if (this.BrushStyle != NorbetraBrushStyle.NoBrush)
                    {
                        gb.FillPolygon(bsh, pts);
                    }
                    //線の表示がOFFならPointFは３以上が必要
                    if (this.LineVisible)
                        gb.DrawPolygon(p, pts);
                    break;
                case Topology.GeoPolyline:
                    //節点数
                    vEndIndex = elem.GeoPoints.Length;
                    // Polylines are drawn whatever LineVisible says; at least two points are
                    // needed.
                    if (vEndIndex <= 1) return;
                    pts = new PointF[vEndIndex];
                    //節点を座標系を使って算出
                    for (int j = 0; j < vEndIndex; j++)
                    {
                        pts[j] = stDraw.ccViewPointF(elem.GeoPoints[j], vTrans);
                    }
                    //連続線
                    gb.DrawLines(p, pts);
                    break;
                case Topology.GeoDiaGrid:
                    //グリッド
                    if (elem.GeoPoints.Length < 1) return;
                    if (elem.GeoValues.Length < 5) return;
                    // The grid is a four-corner shape built from GeoPoints[0] and GeoValues: dx,
                    // dy and dz scaled to view units at 0 to 2, and the X and Y counts rounded
                    // from 3 and 4.
                    vEndIndex = 4;
                    //節点を座標系を使って算出
                    pts = new PointF[vEndIndex];
                    pts[0] = stDraw.ccViewPointF(elem.GeoPoints[0], vTrans);
                    float dx = stcc.Float(elem.GeoValues[0] * vTrans.ScaleGtoV);
                    float dy = stcc.Float(elem.GeoValues[1] * vTrans.ScaleGtoV);
                    float dz = stcc.Float(elem.GeoValues[2] * vTrans.ScaleGtoV);
                    int xCount = stcc.IntRound(elem.GeoValues[3]);
                    int yCount = stcc.IntRound(elem.GeoValues[4]);
                    // pts[1] lies dx to the right of the origin; pts[2] shifts that corner by dz
                    // across and dy down; pts[3] is the origin shifted by dz at pts[2]'s height.
                    // The result is a parallelogram sheared by dz.
                    pts[1].X = pts[0].X + dx;
                    pts[1].Y = pts[0].Y;
                    pts[2].X = pts[1].X + dz;
                    pts[2].Y = pts[1].Y + dy;
                    pts[3].X = pts[0].X + dz;
                    pts[3].Y = pts[2].Y;
                    //線の表示がOFFならPointFは３以上が必要
                    if (this.LineVisible)
                        {
                            // Outline and inner lines are drawn only when LineVisible is on. The X
                            // count gives xCount - 1 inner lines, each shifted by the step
                            // stcc.DevFloat returns for dx.
                            gb.DrawPolygon(p, pts);
                            float dxDev = stcc.DevFloat(dx, xCount);
                            for (int i = 1; i < xCount; i++)
                            {
                                gb.DrawLine(p, (pts[0].X + dxDev * i), pts[0].Y, (pts[3].X + dxDev * i), pts[3].Y);
                            }
                            float dyDev = stcc.DevFloat(dy, yCount);
                            // For the Y lines the horizontal step is recomputed from dz, so each
                            // line follows the shear of the parallelogram; yCount - 1 lines are
                            // drawn.
                            dxDev = stcc.DevFloat(dz, yCount);
                            for (int i = 1; i < yCount; i++)
                            {
                                gb.DrawLine(p, pts[0].X + dxDev * i, (pts[0].Y + dyDev * i), (pts[1].X + dxDev * i), (pts[0].Y + dyDev * i));
                            }
                        }
                    break;
                case Topology.Line:
                case Topology.Line3:
                    // Line topologies are drawn as an open connected line through the element's
                    // view points.
                    pts = elem.GetViewPointsF(vTrans);
                    gb.DrawLines(p, pts);
                    break;
                case Topology.Tri3:
                case Topology.Quad4:
                case Topology.Polygon:
                    // Closed element topologies follow the same fill and outline rules as geometry
                    // polygons, using the element's node points.
                    pts = elem.GetViewPointsF(vTrans);
                    //塗りの表示がONならPointFは3個以上
                    if (this.BrushStyle != NorbetraBrushStyle.NoBrush)
                    {
                        gb.FillPolygon(bsh, pts);
                    }
                    //線の表示がONならPointFは３以上が必要
                    if (this.LineVisible)
                        gb.DrawPolygon(p, pts);
                    break;
            }

        }

        #endregion Metafile

        #region ファイル入出力
        /// <summary>
        /// 安定計算用ファイルに出力
        /// </summary>
        /// <param name="vFile">ファイル名</param>
        /// <param name="v_norbetra_data">NorbetraData</param>
        /// <returns>成否</returns>
        public bool ExportStable(string vFile, NorbetraData v_norbetra_data, Form vOwnerForm)
        {
            //'ファイル現存時の削除
            stFile.Delete(vFile);
            //'フォルダチェック
            if (stFile.ExistFolder(stFile.GetFolderName(vFile)) == false)
            {
                //フォルダがなければ終り
                MessageBox.Show(vOwnerForm, stDll.gl("NorbetraObject_ExportStable_msg_2"), stDll.gl("NorbetraObject_ExportStable_msg_2_tit"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The existing file has already been deleted at this point, so a missing folder
                // leaves no file behind.
                return false;
            }
            //●ストリーム形成
            StreamWriter sw = new StreamWriter(vFile, false, System.Text.Encoding.GetEncoding("Shift_JIS"));
            // Cards go out in fixed order: TITLE, CONTROL, OPTION, POINT..END, BLOC..END,
            // MATERIAL..END, WPRESS, then optional WATER..END, GRID/CIRCL and CENT..END, and
            // finally FINISH.
            StringBuilder sb = new StringBuilder();
            //カウント
            int j, k, cn = 0;
            int iGeoPoint = 0;
            int iLine = 0;
            int waterType = 0;
            List<Element> list = new List<Element>();

            //メッセージダイアログ
            WaitDialog dlgWait = new WaitDialog();
            // The wait dialog has no progress bar here; it only offers Cancel, which is checked
            // after each record.
            dlgWait.MainMsg = stDll.gl("NorbetraObject_ExportStable_msg_1");
            dlgWait.progBarMeter.Visible = false;
            dlgWait.Show(vOwnerForm);
            // A cancel returns false and leaves a partly written file; the finally block still
            // closes the dialog and the writer.
            try
            {
                //●タイトルカード
                sb = new StringBuilder();
                // Each card starts with its keyword passed through stf.L, followed by its fields.
                sb.Append(stf.L("TITLE"));
                sb.Append(v_norbetra_data.title);
                sw.WriteLine(sb.ToString());
                //●コントロールカード
                sb = new StringBuilder();
                sb.Append(stf.L("CONTROL"));
                // CONTROL mixes literal 1s and 0s with switches taken from NorbetraData, and puts
                // stf.L("", 25) before the last value.
                sb.Append(stf.R5(1));
                sb.Append(stf.R5(1));
                sb.Append(stf.R5(v_norbetra_data.control_iwc));
                sb.Append(stf.R5(1));
                sb.Append(stf.R5(v_norbetra_data.isw_Jmoment));
                sb.Append(stf.R5(v_norbetra_data.isw_SFyg));
                sb.Append(stf.R5(v_norbetra_data.isw_SSN));
                sb.Append(stf.R5(v_norbetra_data.isw_CF));
                sb.Append(stf.L("", 25));
                sb.Append(stf.R5(0));
                sw.WriteLine(sb.ToString());
                //●オプションカード
                sb = new StringBuilder();
                sb.Append(stf.L("OPTION"));
                sb.Append(stf.R5(0));
                sb.Append(stf.R5(1));
                sb.Append(stf.R5(v_norbetra_data.option_ndn));
                sb.Append(stf.L(""));
                sb.Append(stf.R(v_norbetra_data.option_wgam));
                sb.Append(stf.R(v_norbetra_data.option_d1));
                sb.Append(stf.R(v_norbetra_data.option_d2));
                sw.WriteLine(sb.ToString());
                //●節点カード
                sw.WriteLine(stf.L("POINT"));
                // Nodes go out in ID order with only X and Y; Z is not written.
                foreach (KeyValuePair<int, Node> kvp in m_Nodes)
                {
                    Node node = kvp.Value;
                    sb = new StringBuilder();
                    sb.Append(stf.L(""));
                    sb.Append(stf.R5(node.ID) + stf.L5(""));
                    sb.Append(stf.R(node.X));
                    sb.Append(stf.R(node.Y));
                    sw.WriteLine(sb.ToString());
                    // DoEvents lets the dialog process its Cancel click between records.
                    Application.DoEvents();
                    if (dlgWait.DialogResult == DialogResult.Cancel)
                        return false;
                }
                sw.WriteLine(stf.L("END"));
                //●要素カード
                sw.WriteLine(stf.L("BLOC"));
                // BLOC lists only Polygon elements with UserType 900; other elements do not appear
                // in BLOC or MATERIAL.
                foreach (KeyValuePair<int, Element> kvp in m_Elements)
                {
                    Element elem = kvp.Value;
                    //●地層
                    if (elem.Type == ElementType.Polygon && elem.UserType == 900)
                    {
                        sb = new StringBuilder();
                        sb.Append(stf.L(""));
                        // The count written is NodesCount() - 1, and the loops below write nodes
                        // 0..NodesCount()-2, so the element's last node is omitted. Example: 5
                        // nodes give a count of 4 and nodes 0 to 3.
                        sb.Append(stf.R5(elem.ID) + stf.R5(elem.NodesCount() - 1));
                        sw.WriteLine(sb.ToString());
                        sb = new StringBuilder();
                        sb.Append(stf.L("") + stf.L(""));
                        // cn starts at 20 for the two leading blank fields and grows by 5 per node
                        // ID; at 80 the line is flushed and a continuation begins, so each card
                        // line holds 12 IDs.
                        cn = 20;
                        j = elem.NodesCount() - 2;
                        //●反時計回り
                        if (elem.GetRotation() == -1)
                        {
                            // When GetRotation returns -1 the nodes are written in stored order;
                            // any other value writes them reversed.
                            for (k = 0; k <= j; k++)
                            {
                                sb.Append(stf.R5(elem.Nodes[k].ID));
                                cn = cn + 5;
                                if (cn >= 80)
                                {
                                    sw.WriteLine(sb.ToString());
                                    sb = new StringBuilder();
                                    sb.Append(stf.L("") + stf.L(""));
                                    cn = 20;
                                }
                            }
                        }
                        else
                        {
                            for (k = j; k >= 0; k--)
                            {
                                sb.Append(stf.R5(elem.Nodes[k].ID));
                                cn = cn + 5;
                                if (cn >= 80)
                                {
                                    sw.WriteLine(sb.ToString());
                                    sb = new StringBuilder();
                                    sb.Append(stf.L("") + stf.L(""));
                                    cn = 20;
                                }
                            }
                        }
                        // Flushes the last partial line; if the IDs exactly filled the final line,
                        // cn is back at 20 and no empty line is written.
                        if (cn > 20)
                        {
                            sw.WriteLine(sb.ToString());
                        }
                        Application.DoEvents();
                        if (dlgWait.DialogResult == DialogResult.Cancel)
                            return false;
                    }
                }
                sw.WriteLine(stf.L("END"));
                //●材料カード
                sw.WriteLine(stf.L("MATERIAL"));
                // Same element selection and order as BLOC, so the material records match the
                // block records one to one.
                foreach (KeyValuePair<int, Element> kvp in m_Elements)
                {
                    Element elem = kvp.Value;
                    //●地層
                    if (elem.Type == ElementType.Polygon && elem.UserType == 900)
                    {
                        Property prop = elem.Prop;
                        sb = new StringBuilder();
                        sb.Append(stf.L(""));
                        sb.Append(stf.R5(elem.ID));
                        // Any ICP other than 2 is written as 1.
                        sb.Append(stf.R5((prop.getInt("ICP") == 2) ? 2 : 1));
                        sb.Append(stf.R(prop.getDouble("GW")));
                        sb.Append(stf.R(prop.getDouble("GS")));
                        sb.Append(stf.R(prop.getDouble("C")));
                        sb.Append(stf.R(prop.getDouble("TG")));
                        sb.Append(stf.R(prop.getDouble("A")));
                        sb.Append(stf.R(prop.getDouble("B")));
                        sw.WriteLine(sb.ToString());
                        sb = new StringBuilder();
                        sb.Append(stf.L(""));
                        // The second material line carries the property ID, three zero fields,
                        // then C2 and TG2.
                        sb.Append(stf.L(elem.Prop.ID));
                        sb.Append(stf.R(0.0));
                        sb.Append(stf.R(0.0));
                        sb.Append(stf.R(0.0));
                        sb.Append(stf.R(prop.getDouble("C2")));
                        sb.Append(stf.R(prop.getDouble("TG2")));
                        sw.WriteLine(sb.ToString());
                        Application.DoEvents();
                        if (dlgWait.DialogResult == DialogResult.Cancel)
                            return false;
                    }
                }
                sw.WriteLine(stf.L("END"));
                //●WPRESS
                sb = new StringBuilder();
                sb.Append(stf.L("WPRESS"));
                // WPRESS is written whether or not any water line follows.
                sb.Append(stf.R(v_norbetra_data.wpress_wp));
                sw.WriteLine(sb.ToString());
                //●水位
                iLine = 0;
                list.Clear();
                // Water lines are GeoPolyline elements with UserType 110 and at least one point;
                // the group filter is not applied to them.
                foreach (KeyValuePair<int, Element> kvp in m_Elements)
                {
                    Element elem = kvp.Value;
                    if (elem.Type == ElementType.GeoPolyline && elem.UserType == 110 && elem.GeoPoints.Length > 0)
                    {
                        iLine++;
                        list.Add(elem);
                    }
                }
                //要素の水位を水位を高い順に並び替え。
                list.Sort((elem1, elem2) => 
                    elem1.GeoPoints.Length > 0 && elem2.GeoPoints.Length > 0
                    ? (elem1.GeoPoints[0].Y < elem2.GeoPoints[0].Y)
                        ? 1
                        : (elem1.GeoPoints[0].Y == elem2.GeoPoints[0].Y)
                            ? 0
                            : -1
                    : 0
                    );
                // The list is now sorted by first-point Y, highest first; Y values of 5 and 8 come
                // out as 8, then 5. WATER is written only when at least one water line exists.
                if (iLine > 0)
                {
                    sw.WriteLine(stf.L("WATER"));
                    waterType = 1;
                    // A single water line is written as type 2; two or more are written as type 1,
                    // one record per line.
                    if (iLine == 1)
                    {
                        waterType = 2;
                    }
                    sw.WriteLine(stf.L("") + stf.R5(waterType));
                    iGeoPoint = 0;
                    for (int i = 0; i < list.Count; i++)
                    {
                        Element elem1 = list[i];
                        if (waterType == 2)
                        {
                            sb = new StringBuilder();
                            sb.Append(stf.L(""));
                            // Type 2 starts with the X of the first point alone, then writes every
                            // following point as X,Y on its own line.
                            sb.Append(stf.R(elem1.GeoPoints[0].X));
                            //水位開始位置の左X座標		水位線全体が1本なので	0であっても
                            sw.WriteLine(sb.ToString());
                            iGeoPoint++;
                            //初め以外の点座標
                            for (j = elem1.GeoPoints.Length - 1, k = 1; k <= j; k++)
                            {
                                sb = new StringBuilder();
                                sb.Append(stf.L(""));
                                sb.Append(stf.R(elem1.GeoPoints[k].X));
                                sb.Append(stf.R(elem1.GeoPoints[k].Y));
                                sw.WriteLine(sb.ToString());
                            }
                        }
                        else
                        {
                            //分割水位線の１位置ごと
                            sb = new StringBuilder();
                            sb.Append(stf.L(""));
                            // Type 1 writes a header with the running line index, starting at 0,
                            // and the point count, then the points.
                            sb.Append(stf.R5(iGeoPoint) + stf.R5(elem1.GeoPoints.Length));
                            sw.WriteLine(sb.ToString());
                            iGeoPoint++;
                            //左始点位置から
                            sb = new StringBuilder();
                            sb.Append(stf.L("") + stf.L(""));
                            // cn starts at 20 and each X,Y pair adds 20, so at most three pairs
                            // fit a card line. Example: 7 points give lines of 3, 3 and 1 pairs.
                            cn = 20;
                            for (j = elem1.GeoPoints.Length, k = 0; k < j; k++)
                            {
                                sb.Append(stf.R(elem1.GeoPoints[k].X));
                                sb.Append(stf.R(elem1.GeoPoints[k].Y));
                                cn = cn + 20;
                                if (cn >= 80)
                                {
                                    sw.WriteLine(sb.ToString());
                                    sb = new StringBuilder();
                                    sb.Append(stf.L("") + stf.L(""));
                                    cn = 20;
                                }
                            }
                            if (cn > 20)
                            {
                                sw.WriteLine(sb.ToString());
                            }
                        }
                        Application.DoEvents();
                        if (dlgWait.DialogResult == DialogResult.Cancel)
                            return false;
                    }
                    sw.WriteLine(stf.L("END"));
                }
                //グリッド格納庫
                foreach (KeyValuePair<int, Element> kvp in m_Elements)
                {
                    Element elem = kvp.Value;
                    // Only a GeoDiaGrid with an origin point and at least 5 GeoValues qualifies,
                    // and it must also pass the group filter.
                    if (elem.Type == ElementType.GeoDiaGrid && elem.GeoPoints.Length > 0 && elem.GeoValues.Length >= 5)
                    {
                        //表示設定 すべての図形グループ
                        if (view_set_id >= 0)
                            if (elem.SetID != view_set_id)
                                if (!((elem.SetID == 0) && view_set_id_etc)) continue;

                        // GRID carries the origin X,Y, the three spacing values and the two counts
                        // truncated by stcc.Int; CIRCL follows with the DR, HI, RMAXY, IR, IN, IU
                        // and ARC info values of the same element.
                        sb = new StringBuilder();
                        sb.Append(stf.L("GRID"));
                        sb.Append(stf.R(elem.GeoPoints[0].X) + stf.R(elem.GeoPoints[0].Y));
                        sb.Append(stf.R(elem.GeoValues[0]));
                        sb.Append(stf.R(elem.GeoValues[1]));
                        sb.Append(stf.R(elem.GeoValues[2]));
                        sb.Append(stf.R5(stcc.Int(elem.GeoValues[3])));
                        sb.Append(stf.R5(stcc.Int(elem.GeoValues[4])));
                        sw.WriteLine(sb.ToString());
                        sb.Remove(0, sb.Length);
                        sb.Append(stf.L("CIRCL"));
                        sb.Append(stf.R(elem.GetInfoDouble("DR")));
                        sb.Append(stf.R(elem.GetInfoDouble("HI")));
                        sb.Append(stf.R(elem.GetInfoDouble("RMAXY")));
                        sb.Append(stf.R5(elem.GetInfoInt("IR")));
                        sb.Append(stf.R5(elem.GetInfoInt("IN")));
                        sb.Append(stf.R5(elem.GetInfoInt("IU")));
                        sb.Append(stf.R5(elem.GetInfoInt("ARC")));
                        sw.WriteLine(sb.ToString());
                        // Only the first qualifying grid in ID order is exported.
                        break;
                    }
                }
                //●円要素
                iLine = 0;
                foreach (KeyValuePair<int, Element> kvp in m_Elements)
                {
                    Element elem = kvp.Value;
                    // This count ignores the group filter, so CENT and END are written whenever
                    // any arc with 4 or more values exists, even if the filter then skips every
                    // one of them.
                    if (elem.Type == ElementType.GeoArc_2D && elem.GeoValues.Length >= 4)
                    {
                        iLine++;
                    }
                }
                if (iLine > 0)
                {
                    sw.WriteLine(stf.L("CENT"));
                    foreach (KeyValuePair<int, Element> kvp in m_Elements)
                    {
                        Element elem = kvp.Value;
                        if (elem.Type == ElementType.GeoArc_2D && elem.GeoValues.Length >= 4)
                        {
                            //表示設定 すべての図形グループ
                            if (view_set_id >= 0)
                                if (elem.SetID != view_set_id)
                                    if (!((elem.SetID == 0) && view_set_id_etc)) continue;

                            sb = new StringBuilder();
                            sb.Append(stf.L(""));
                            sb.Append(stf.R(elem.GeoValues[0]));
                            sb.Append(stf.R(elem.GeoValues[1]));
                            sb.Append(stf.R(elem.GeoValues[3]));
                            // Each arc row holds centre X, centre Y and radius, then the literal
                            // fields "2" and "1.0", the TITLE info padded to 20, and JORYU_FLG.
                            sb.Append(stf.R5("2"));
                            sb.Append(stf.R5("1.0"));
                            sb.Append(stf.L(elem.GetInfoStr("TITLE"), 20));
                            sb.Append(stf.R5(elem.GetInfoInt("JORYU_FLG")));
                            sw.WriteLine(sb.ToString());
                            Application.DoEvents();
                            if (dlgWait.DialogResult == DialogResult.Cancel)
                                return false;
                        }
                    }
                    sw.WriteLine(stf.L("END"));
                }
                //●終了
                sw.WriteLine(stf.L("FINISH"));
                // true is returned only after FINISH has been written; the writer is flushed and
                // closed in finally.
                return true;
            }
            finally
            {
                dlgWait.Close();
                dlgWait.Dispose();
                sw.Close();
            }
        }

        /// <summary>
        /// オブジェクトにファイルから要素を足し込む　ファイルの種類を自動判別する
        /// </summary>
        /// <param name="vFile">ファイル名</param>
        /// <param name="vOwnerForm">親オブジェクト</param>
        /// <param name="vAppend">あり＝追加（要素はクリアしない）or なし＝クリアしてから足し込む</param>
        /// <returns>成否</returns>
        public bool Import(string vFile, Form vOwnerForm, bool vAppend)
        {
            // The extension is compared in lower case, so ".NEU" and ".Dat" are recognised; any
            // other extension returns false without clearing the object.
            string v_extension = stFile.GetExtension(vFile).ToLower();
            if (v_extension == ".neu") return this.Import(vFile, ModelFileType.FemapNeutral, vOwnerForm, vAppend);

            if (v_extension == ".dat") return this.Import(vFile, ModelFileType.NorbetraDatModel, vOwnerForm, vAppend);

            return false;
        }

        /// <summary>
        /// オブジェクトにファイルから要素を足し込む
        /// </summary>
        /// <param name="vFile">ファイル名</param>
        /// <param name="vFileType">ファイルの種類</param>
        /// <param name="vOwnerForm">親オブジェクト</param>
        /// <param name="vAppend">あり＝追加（要素はクリアしない）or なし＝クリアしてから足し込む</param>
        /// <returns>成否</returns>
        public bool Import(string vFile, ModelFileType vFileType, Form vOwnerForm, bool vAppend)
        {
            // A non-append import clears the object before dispatching, and ClearObject raises its
            // events here because EventStop has not been called yet.
            if (vAppend == false) ClearObject();
            switch (vFileType)
            {
                case ModelFileType.FemapNeutral:
                    return this.ImportNeutral(vFile, vOwnerForm, vAppend);
                case ModelFileType.NorbetraDatModel:
                    return this.ImportNorbetraDat(vFile, vOwnerForm, vAppend);
            }
            return false;
        }

        /// <summary>
        /// オブジェクトにEmx用汎用モデルファイル(.Dat)から要素を足し込む
        /// </summary>
        /// <param name="vFile">ファイル名</param>
        /// <returns>成否</returns>
        private bool ImportNorbetraDat(string vFile, Form vOwnerForm, bool vAppend)
        {
            // A missing file returns false before events are stopped or a dialog is shown.
            if (stFile.Exist(vFile) == false) return false;
            
            //ファイルの大きさ
            long vFileSize = stFile.GetSize(vFile);
            long nowSizeCount = 0;

            String sline;

            Node node = Node.NullNode;
            Element elem = Element.NullElement;
            Property prop = Property.NullProperty;

            // Section state: 0 header, 1 node format line, 100 node rows, 2 element format line,
            // 200 element rows, 9999 end, where later lines are ignored.
            int vSection = 0;
            int elementTotalCount = 0;
            int elementReadCount = 0;
            int nodeTotalCount = 0;
            int nodeReadCount = 0;
            int propID = 0;

            FortranFileFormater ffFormat = new FortranFileFormater();

            //イベントストップ
            this.EventStop();
            //メッセージダイアログ
            WaitDialog dlgWait = new WaitDialog();
            dlgWait.MainMsg = stDll.gl("NorbetraObject_ImportNorbetraDat_msg_1");
            dlgWait.Show(vFileSize, vOwnerForm);

            StreamReader sr = null;
            try
            {
                // With vAppend false the object is cleared again, now with events stopped; those
                // changes are replayed at EventResume.
                if (vAppend == false) this.ClearObject();
                sr = new StreamReader(vFile, System.Text.Encoding.GetEncoding(stFile.EncodeID_ShiftJIS));
                while (sr.Peek() > -1)
                {
                    sline = sr.ReadLine();
                    // Progress is counted in Shift_JIS bytes plus 2 per line, matching a
                    // two-character line break, so it tracks the file size given to the dialog.
                    nowSizeCount = nowSizeCount + stStr.LengthSJis(sline) + 2;
                    switch (vSection)
                    {
                        case 0:       //ヘッダー
                            // The header holds the node count in characters 0 to 4 and the element
                            // count in characters 5 to 9; a shorter line leaves the count at 0.
                            if (sline.Length >= 5)
                            {
                                nodeTotalCount = stcc.Int(sline.Substring(0, 5));
                            }
                            if (sline.Length >= 10)
                            {
                                elementTotalCount = stcc.Int(sline.Substring(5, 5));
                            }
                            vSection = 1;
                            break;
                        case 1:         //ヘッダー(書式)
                            // The FortranFileFormater takes its field layout from this line; the
                            // node rows are then read with it by field index.
                            ffFormat.setFormatString(sline);
                            vSection = 100;
                            break;
                        case 2:         //要素(書式)
                            ffFormat.setFormatString(sline);
                            vSection = 200;
                            break;
                        case 100:       //ノード
                            node = new Node();
                            // Fields 0 to 3 are ID, X, Y and Z. An ID of 0 makes AddNode assign
                            // the next free ID.
                            node.ID = ffFormat.getValueInt(sline, 0); //行頭から書式分配
                            node.X = ffFormat.getValueDouble(sline, 1);
                            node.Y = ffFormat.getValueDouble(sline, 2);
                            node.Z = ffFormat.getValueDouble(sline, 3);
                            this.AddNode(node);
                            nodeReadCount++;
                            // The count is checked after the row is added, so at least one node
                            // row is read even when the header says 0. continue skips the progress
                            // update for this line.
                            if (nodeReadCount >= nodeTotalCount)
                            {
                                vSection = 2;
                                continue;
                            }
                            break;
                        case 200:       //要素
                            elem = new Element();
                            elem.ID = ffFormat.getValueInt(sline, 0);
                            propID = ffFormat.getValueInt(sline, 1);
                            // Properties are created on demand from element rows. A property ID of
                            // 0 makes AddProp assign the next free ID, so the element then refers
                            // to a property under a different ID.
                            if (this.Propertys.ContainsKey(propID) == true)
                            {
                                elem.Prop = this.Propertys[propID];
                            }
                            else
                            {
                                prop = new Property();
                                prop.ID = propID;
                                this.AddProp(prop);
                                elem.Prop = prop;
                            }
                            // Up to four node IDs are read from fields 2 to 5; a 0 ends the list
                            // early, as for a triangle. The Nodes indexer throws
                            // KeyNotFoundException for an ID that was never read.
                            elem.NodesInit(4);
                            for (int j = 0; j < 4; j++)
                            {
                                if (ffFormat.getValueInt(sline, j + 2) == 0)
                                    break;
                                elem.Nodes[j] = this.Nodes[ffFormat.getValueInt(sline, j + 2)];
                            }
                            // Every element from this format becomes ElementType.Plane regardless
                            // of how many nodes it has.
                            elem.Type = ElementType.Plane;
                            this.AddElem(elem);
                            elementReadCount++;
                            // After the last element the state moves to 9999, so any trailing
                            // lines are read but ignored.
                            if (elementReadCount >= elementTotalCount)
                            {
                                vSection = 9999;
                                continue;
                            }
                            break;
                    }

                    // Runs once per line that did not continue; an abort returns false, and
                    // finally still closes the reader and resumes events.
                    dlgWait.ProgressValue = nowSizeCount;
                    Application.DoEvents();
                    if (dlgWait.IsAborting) return false;

                }

                // The success message is shown only when the whole file was read without an abort.
                dlgWait.ShowSuccess(stDll.gl("NorbetraObject_ImportNorbetraDat_msg_2"));
                return true;
            }
            finally
            {
                dlgWait.Close();
                dlgWait.Dispose();
                if (sr != null) sr.Close();
                //イベントリジューム
                this.EventResume();
            }
        }


        /// <summary>
        /// オブジェクトにFEMAP Model Neutral File(.neu)から要素を足し込む
        /// </summary>
        /// <param name="vFile">ファイル名</param>
        /// <returns>成否</returns>
        private bool ImportNeutral(string vFile, Form vOwnerForm, bool vAppend)
        {
            // Neutral files are split into blocks: a line holding a positive block ID opens one
            // and a line of "   -1" closes it. Blocks 100, 601, 402, 403 and 404 are read; any
            // other block's lines are skipped.
            if (stFile.Exist(vFile) == false) return false;
            //ファイルの大きさ
            long vFileSize = stFile.GetSize(vFile);
            long nowSizeCount = 0;

            String sline;
            //カウンタ
            int secid = 0;
            int secsubid = 0;

            int vValueCount = 0;
            int vPlateCount = 0;
            int vNodeID = 0;
            int vPropNo = 0;
            int vRenban = 0;
            int vShapeKind = 0;

            String[] tokens;

            // IDs of properties created or updated in block 402; they are the ones kept when that
            // block closes.
            List<int> vIdList = new List<int>();

            double vVersion = 0;

            Node node = Node.NullNode;
            Element elem = Element.NullElement;
            Property prop = Property.NullProperty;
            Property prop2 = Property.NullProperty;

            this.EventStop();
            //メッセージダイアログ
            WaitDialog dlgWait = new WaitDialog();
            dlgWait.MainMsg = stDll.gl("NorbetraObject_ImportNue_msg_1");
            dlgWait.Show(vFileSize, vOwnerForm);

            StreamReader sr = null;
            try
            {
                if (vAppend == false) this.ClearObject();
                // Snapshot of the properties present before this import's data is read; with
                // vAppend false it is empty because the object was just cleared.
                SortedDictionary<int, Property> vHeldProps = new SortedDictionary<int, Property>(m_Propertys);   //足し込む前から持つプロパティ
                sr = new StreamReader(vFile, System.Text.Encoding.GetEncoding(stFile.EncodeID_ShiftJIS));
                while (sr.Peek() > -1)
                {
                    sline = sr.ReadLine();
                    nowSizeCount = nowSizeCount + stStr.LengthSJis(sline) + 2;
                    // The terminator is matched exactly, with three leading spaces; a -1 written
                    // differently would be read as a data line.
                    if (sline == "   -1")            //セクション終り
                    {
                        if (secid == 402)
                        {
                            // Closing block 402 rebuilds the property set from the snapshot plus
                            // every listed property, each re-keyed by its ID2. Properties added
                            // from block 601 but not listed are dropped at this point.
                            m_PropertysTmp = new SortedDictionary<int, Property>(vHeldProps);
                            for (int j = 0; j < vIdList.Count; j++)
                            {
                                if (this.Propertys.ContainsKey(vIdList[j]) == true)
                                {
                                    prop = this.Propertys[vIdList[j]];
                                    prop.ID = prop.ID2;
                                    m_PropertysTmp[prop.ID] = prop;
                                }
                            }
                            // The old dictionary is emptied before being replaced, so a caller
                            // still holding the old Propertys reference sees it empty.
                            m_Propertys.Clear();
                            m_Propertys = m_PropertysTmp;
                        }
                        secid = 0;
                        // Every block starts its records at sub-step 1.
                        secsubid = 1;
                    }
                    else if (secid == 0)
                    {
                        //セクション判別
                        if (stcc.Int(sline) > 0)
                        {
                            // Between blocks, lines are scanned until one parses as a positive
                            // integer, which becomes the block ID.
                            secid = stcc.Int(sline);
                        }
                    }
                    else  //現在のセクション
                    {
                        // Data lines are split on commas only; numbers are read by token position.
                        tokens = sline.Split(new char[] { ',' });//コンマ区切り

                        switch (secid)
                        {
                            case 100:       //システム(汎用)
                                switch (secsubid)
                                {
                                    case 1:
                                        break;
                                    case 2:
                                        // The second line of block 100 gives the file version;
                                        // block 404 later uses it to decide whether an extra line
                                        // precedes the node lines.
                                        vVersion = stcc.Double(tokens[0]);
                                        break;
                                }
                                ++secsubid;
                                break;
                            case 601:       //材料
                                if (secsubid == 1)
                                {
                                    prop = new Property();
                                    if (stcc.Int(tokens[0]) < 0) continue;
                                    prop.ID = stcc.Int(tokens[0]);
                                    prop.ID2 = stcc.Int(tokens[0]);
                                    prop.IFLG = 0;
                                    this.AddProp(prop);
                                    secsubid = 2;
                                }
                                else if (secsubid == 2)
                                {
                                    prop.title = sline;                        //材料名
                                    secsubid = 3;
                                }
                                else if (10 <= secsubid && secsubid <= 29)
                                {
                                    int vValueIndex = (secsubid - 10) * 10;
                                    if (vValueIndex == 0)
                                    {
                                        prop.setDouble("GW", stcc.Double(tokens[9]));
                                    }
                                    else if (vValueIndex == 10)
                                    {
                                        prop.setDouble("C", stcc.Double(tokens[2]));
                                        prop.setDouble("TG", stcc.Double(tokens[5]));
                                    }
                                    secsubid++;
                                }
                                else if (secsubid == 43)
                                {
                                    secsubid = 1;
                                }
                                else
                                {
                                    secsubid++;
                                }
                                break;
                            case 402:
                                switch (secsubid)
                                {
                                    case 1:
                                        // A negative first token skips the line and leaves the
                                        // state at sub-step 1.
                                        if (stcc.Int(tokens[0]) < 0) continue;  //( 変数列またはベース列の -1 なら抜ける・次のデータへ注目)
                                        // Token 2 names the parent property; the new property
                                        // copies its InfoDouble material values. When the parent
                                        // is unknown no property is created, and the following
                                        // lines go to whatever prop was set last.
                                        if (this.Propertys.ContainsKey(stcc.Int(tokens[2])) == true)       //親プロパティがあるなら
                                        {
                                            prop = this.Propertys[stcc.Int(tokens[2])];           //親プロパティ
                                            // IFLG 1 marks properties already created or claimed
                                            // in block 402.
                                            if (prop.IFLG == 1)                //親プロパティは親IFLGを持っているか
                                            {
                                                //既出  元材料の反復計算子ID
                                                prop2 = new Property();
                                                prop2.ID = stcc.Int(tokens[0]);//新規プロパティを追加
                                                prop2.ID2 = stcc.Int(tokens[0]);//元材料の計算子ID
                                                prop2.InfoDouble = prop.InfoDouble;  //親プロパティの追加物性を新規に移す
                                                prop2.IFLG = 1;           //反復計算子IFLGで
                                                // An existing property with the same ID is updated
                                                // in place rather than added, since AddProp would
                                                // throw on the duplicate key.
                                                if (this.Propertys.ContainsKey(prop2.ID) == true)   //既に同IDプロパティが有る(なければ)
                                                {
                                                    vIdList.Add(prop2.ID);                //プロパティ情報を一時格納庫プロパティに足し込む為のリスト
                                                    this.m_Propertys[prop2.ID].ID = prop2.ID;      //プロパティ情報を更新
                                                    this.m_Propertys[prop2.ID].ID2 = prop2.ID;
                                                    this.m_Propertys[prop2.ID].InfoDouble = prop.InfoDouble;            //追加物性のDictionary
                                                    this.m_Propertys[prop2.ID].IFLG = 1;                 //反復計算子IFLGで
                                                }
                                                else                //なければ
                                                {
                                                    // Either way the ID goes into vIdList, so the
                                                    // property survives the rebuild at the end of the
                                                    // block.
                                                    this.AddProp(prop2);
                                                    vIdList.Add(prop2.ID);
                                                }
                                            }
                                            else               //親プロパティのIFLGは親なのか
                                            {
                                                prop2 = new Property();
                                                prop2.ID = stcc.Int(tokens[0]);       //自分のプロパティへ移送
                                                prop2.ID2 = stcc.Int(tokens[0]);
                                                prop2.InfoDouble = prop.InfoDouble;                  //自分のプロパティへ引き写し
                                                prop2.IFLG = 1;
                                                // When the new ID equals the parent's own ID, the
                                                // parent itself is flagged and listed instead of a
                                                // copy being made.
                                                if (prop.ID == prop2.ID2)                            //反復計算子で使われている
                                                {
                                                    prop.IFLG = 1;                      //回収する為にチェックを付ける
                                                    vIdList.Add(prop.ID);
                                                }
                                                else if (this.Propertys.ContainsKey(prop2.ID2) == true)
                                                {
                                                    // Same in-place update as above for an ID that
                                                    // already exists.
                                                    vIdList.Add(prop2.ID);                //プロパティ情報を一時格納庫プロパティに足し込む為のリスト
                                                    this.m_Propertys[prop2.ID].ID = prop2.ID;      //プロパティ情報を更新
                                                    this.m_Propertys[prop2.ID].ID2 = prop2.ID;
                                                    this.m_Propertys[prop2.ID].InfoDouble = prop.InfoDouble;            //追加物性のDictionary
                                                    this.m_Propertys[prop2.ID].IFLG = 1;
                                                }
                                                else
                                                {
                                                    // Otherwise the copy is added as a new property and
                                                    // listed.
                                                    this.AddProp(prop2);                  //元材料プロパティを複製して
                                                    vIdList.Add(prop2.ID);
                                                }
                                            }
                                        }
                                        secsubid = 2;
                                        break;
                                    case 2:
                                        // The title goes to prop, which is still the parent
                                        // property; the new copy keeps no title.
                                        prop.title = sline;                        //図形属性名
                                        secsubid = 3;
                                        break;
                                    case 3:
                                        secsubid = 4;
                                        break;
                                    case 4:         //変数列数
                                        // Each of the four variable-length lists starts with a
                                        // count line, followed by value lines until enough values
                                        // have been counted; a count of 0 skips the value lines.
                                        prop.num_lam = stcc.Int(tokens[0]);
                                        vValueCount = 0;
                                        secsubid = 5;
                                        if (prop.num_lam == 0) secsubid = 6;
                                        break;
                                    case 5:         //変数列値
                                        // Each value line adds its token count minus one. Example:
                                        // a count of 6 with four-token lines adds 3 per line and
                                        // ends after two lines.
                                        vValueCount = vValueCount + tokens.Length - 1;
                                        if (vValueCount >= prop.num_lam) secsubid = 6;
                                        break;
                                    case 6:         //ベース列数
                                        prop.num_val = stcc.Int(tokens[0]);
                                        vValueCount = 0;
                                        secsubid = 7;
                                        if (prop.num_val == 0) secsubid = 8;
                                        break;
                                    case 7:         //ベース列値
                                        vValueCount = vValueCount + tokens.Length - 1;
                                        if (vValueCount >= prop.num_val) secsubid = 8;
                                        break;
                                    case 8:         //出力指定子数
                                        // Same count-then-values pattern for the output
                                        // specifiers.
                                        prop.num_outline = stcc.Int(tokens[0]);
                                        vValueCount = 0;
                                        secsubid = 9;
                                        if (prop.num_outline == 0) secsubid = 10;
                                        break;
                                    case 9:         //出力指定子値
                                        vValueCount = vValueCount + tokens.Length - 1;
                                        if (vValueCount >= prop.num_outline) secsubid = 10;
                                        break;
                                    case 10:        //出力値数
                                        prop.num_outline_2 = stcc.Int(tokens[0]);
                                        vValueCount = 0;
                                        secsubid = 11;
                                        // A final count of 0 returns straight to sub-step 1, ready
                                        // for the next property record.
                                        if (prop.num_outline_2 == 0) secsubid = 1;
                                        break;
                                    case 11:        //出力値値
                                        vValueCount = vValueCount + tokens.Length - 1;
                                        if (vValueCount >= prop.num_outline_2) secsubid = 1;
                                        break;
                                }
                                break;
                            case 403:
                                node = new Node();
                                node.ID = stcc.Int(tokens[0]);
                                // Node lines are single records: ID in token 0 and X, Y, Z in
                                // tokens 11 to 13.
                                node.X = stcc.Double(tokens[11]);
                                node.Y = stcc.Double(tokens[12]);
                                node.Z = stcc.Double(tokens[13]);
                                this.AddNode(node);
                                break;
                            case 404:            //要素定義
                                switch (secsubid)
                                {
                                    case 1:
                                        elem = new Element();
                                        // An element record's first line gives its number in token
                                        // 0, its property in token 2 and its shape kind in token
                                        // 4. A negative number skips the line.
                                        vRenban = stcc.Int(tokens[0]);
                                        if (vRenban < 0) continue;
                                        vPropNo = stcc.Int(tokens[2]);//プロパティ番号
                                        vShapeKind = stcc.Int(tokens[4]);//形状種別
                                        vPlateCount = 0;
                                        // Only shape kinds 2 and 4 are kept, and their Topology is
                                        // cast straight from the kind value; other kinds still
                                        // step through the record lines.
                                        if (vShapeKind == 2 || vShapeKind == 4)
                                        {
                                            // An element whose property is unknown is marked with
                                            // ID -1 so that the AddElem at sub-step 3 skips it.
                                            elem.ID = vRenban;
                                            //存在しなければはじく
                                            if (this.Propertys.ContainsKey(vPropNo) == false) { elem.ID = -1; secsubid = 2; continue; }
                                            elem.Prop = this.Propertys[vPropNo];
                                            elem.Topology = (Topology)vShapeKind;
                                            secsubid = 2;
                                            break;
                                        }
                                        secsubid = 2;
                                        continue;
                                    case 2:
                                        // From version 12 on, one extra line comes before the node
                                        // lines; vPlateCount, reset on each record's first line,
                                        // makes sure only one line is skipped.
                                        if (vVersion >= 12 && vPlateCount == 0)
                                        {
                                            vPlateCount = 1;
                                            secsubid = 2;
                                            continue;
                                        }
                                        // Up to ten node IDs come from each of two lines, the
                                        // second filling slots 10 to 19. A 0 ends the list early,
                                        // and IDs not yet read as nodes leave their slot unset.
                                        elem.NodesInit();
                                        for (int j = 0; j < 10; j++)
                                        {
                                            vNodeID = stcc.Int(tokens[j]);
                                            if (vNodeID == 0) break;
                                            if (this.Nodes.ContainsKey(vNodeID) == true)
                                            {
                                                elem.Nodes[j] = this.Nodes[vNodeID];
                                            }
                                        }
                                        secsubid = 3;
                                        break;
                                    case 3:
                                        for (int j = 0; j < 10; j++)
                                        {
                                            vNodeID = stcc.Int(tokens[j]);
                                            if (vNodeID == 0) break;
                                            if (this.Nodes.ContainsKey(vNodeID) == true)
                                            {
                                                elem.Nodes[j + 10] = this.Nodes[vNodeID];
                                            }
                                        }
                                        // The element is added once both node lines are in, then
                                        // four trailing record lines are skipped.
                                        if (elem.ID >= 0) this.AddElem(elem);
                                        secsubid = 4;
                                        break;
                                    case 4:
                                        secsubid = 5;
                                        break;
                                    case 5:
                                        secsubid = 6;
                                        break;
                                    case 6:
                                        secsubid = 7;
                                        break;
                                    case 7:
                                        secsubid = 1;
                                        break;
                                }
                                break;
                        }
                        // Progress and abort are checked only for lines inside a block that did
                        // not continue; block boundaries skip this step.
                        dlgWait.ProgressValue = nowSizeCount;
                        Application.DoEvents();
                        if (dlgWait.IsAborting) return false;
                    }
                }

                // Reaching the end of the file counts as success even if a block was never closed
                // by -1.
                return true;
            }
            finally
            {
                // Runs on success, abort and exceptions alike; EventResume replays the size,
                // metafile and style changes deferred during the read.
                dlgWait.Close();
                dlgWait.Dispose();
                if (sr != null) sr.Close();
                this.EventResume();
            }
            
        }

        #endregion

    }//NorbetraObject
}
