/*
 * Keeps a document made of drawable objects keyed by integer ID, plus the analysis settings held
 * in its public fields. It reads and writes both as a Shift_JIS, comma-separated text file built
 * from nested blocks. OpenFile empties the current data, then parses the file line by line with a
 * section state machine. It creates each object through AddNewObject, which subscribes this class
 * to the object's size, meta and style events. Those handlers rebuild the global bounding box,
 * drop the cached Metafile and invalidate the parent box. DrawObjects has each object draw itself,
 * rebuilds the cached label Metafile when it is missing or the view scale has changed, and then
 * stretches it onto the view.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Drawing.Text;

namespace Norbetra
{
    /// <summary>
    /// Emxファイルを扱うクラス
    /// </summary>
    public class NorbetraData
    {
        /// <summary>
        /// Coordinate dimension of the objects; it is only stored and returned here, and SaveFile
        /// and OpenFile do not write or read it.
        /// </summary>
        private Dimension m_Dim;
        /// <summary>
        /// Objects keyed by their ID; AddNewObject refuses a key that is already present, and
        /// SaveFile writes the objects in this dictionary's enumeration order.
        /// </summary>
        private Dictionary<int, NorbetraObject> m_Objects = new Dictionary<int, NorbetraObject>();
        /// <summary>
        /// Becomes true once setMaxMin has recorded at least one point; while it is false,
        /// DrawObjects draws nothing and returns at once.
        /// </summary>
        private bool m_GPointSet;
        /// <summary>
        /// The minimum starts at MaxValue and the maximum at MinValue, so the first point passed to
        /// setMaxMin replaces both on every axis.
        /// </summary>
        private Point3d m_GPointMin = new Point3d(double.MaxValue, double.MaxValue, double.MaxValue);
        private Point3d m_GPointMax = new Point3d(double.MinValue, double.MinValue, double.MinValue);
        private NorbetraBox m_ParentBox;
        /// <summary>
        /// Cached drawing of element labels, node markers and node labels in metafile coordinates;
        /// m_MfMs is the memory stream it records into, and the two are disposed together.
        /// </summary>
        private Metafile m_Mf;
        private MemoryStream m_MfMs;
        /// <summary>
        /// Global-coordinate corners of the metafile's padded frame; DrawObjects and DrawMetafile
        /// map them through m_Trans to get the view rectangle the metafile is stretched into.
        /// </summary>
        private Point3d m_PointMfMin = new Point3d(double.MaxValue, double.MaxValue, double.MaxValue);
        private Point3d m_PointMfMax = new Point3d(double.MinValue, double.MinValue, double.MinValue);

        /// <summary>
        /// Product of the view scale and the metafile's global-to-view scale, set each time the
        /// metafile is rebuilt; it multiplies the font size, marker size and label offsets drawn
        /// into the metafile.
        /// </summary>
        private float m_ScaleVM = 1.0f;
        /// <summary>
        /// Label font at 9 points; DrawObjects disposes it and replaces it with one of 9 ×
        /// m_ScaleVM points whenever it rebuilds the metafile.
        /// </summary>
        private Font m_Font = new Font("MS UI Gothic", 9f);

        /// <summary>
        /// m_Trans maps between global and view coordinates; m_MfTrans maps global to metafile
        /// coordinates and stays null until DrawObjects first builds the metafile, so the ccMf
        /// methods need that build to have happened.
        /// </summary>
        private TransFormer m_Trans = new TransFormer();
        private TransFormer m_MfTrans;

        /// <summary>
        /// Set to true by the meta and style change handlers and cleared at the start of
        /// DrawObjects.
        /// </summary>
        private bool m_ReDraw;
        
        /// <summary>
        /// Without a parent box the change handlers skip invalidation and only update the cached
        /// state.
        /// </summary>
        public NorbetraData()
        {
            Init(null);
        }
        public NorbetraData(NorbetraBox vParentNorbetraBox)
        {
            Init(vParentNorbetraBox);
        }
        /// <summary>
        /// Shared by both constructors: empties the object dictionary and records the parent box
        /// the change handlers will invalidate.
        /// </summary>
        private void Init(NorbetraBox vParentNorbetraBox)
        {
            m_Objects.Clear();
            ParentNorbetraBox = vParentNorbetraBox;
        }
        /// <summary>
        /// Releases the metafile and its stream through Dispose when the instance is collected.
        /// </summary>
        ~NorbetraData()
        {
            Dispose();
        }
        /// <summary>
        /// Fields are set to null after disposal, so a second call, such as the finalizer running
        /// after an explicit call, finds nothing left to dispose.
        /// </summary>
        public void Dispose()
        {
            if (m_Mf != null) { m_Mf.Dispose(); }
            if (m_MfMs != null) { m_MfMs.Dispose(); }
            m_Mf = null;
            m_MfMs = null;
        }
        
        /// <summary>
        /// Metafile
        /// <para>Mf</para>
        /// </summary>
        public Metafile Metafile
        {
            get { return m_Mf; }
        }
        /// <summary>
        /// Metafile座標スケール
        /// <para>MfSc</para>
        /// </summary>
        public float ScaleVM
        {
            get { return m_ScaleVM; }
        }
        /// <summary>
        /// Metafile描用の座標変換クラス
        /// <para>MfTrans</para>
        /// </summary>
        public TransFormer MfTransFormer
        {
            get { return m_MfTrans; }
        }
        /// <summary>
        /// 座標変換クラス
        /// <para>TransForm</para>
        /// </summary>
        public TransFormer TransFormer {
            get { return m_Trans; }
            set { m_Trans = value; }
        }

        /// <summary>
        /// SaveFile sets this to the target path before writing record 4; OpenFile first takes
        /// record 4 and then overwrites it with the opened path.
        /// </summary>
        private string m_FileName = "";
        /// <summary>
        /// ファイル名
        /// <para>FileName</para>
        /// </summary>
        public string FileName { get { return m_FileName; } set { m_FileName = value; }}
        /// <summary>
        /// 親のEmxBox
        /// <para>ParentBox</para>
        /// </summary>
        public NorbetraBox ParentNorbetraBox { get { return m_ParentBox; } set { m_ParentBox = value; } }
        /// <summary>
        /// オブジェクトデータ格納Dictionary
        /// <para>Objects</para>
        /// </summary>
        public Dictionary<int, NorbetraObject> Objects { get { return m_Objects; } }

        /// <summary>
        /// オブジェクト座標の次元\n
        /// 1:1次元 2:2次元 3:3次元
        /// <para>Dimension</para>
        /// </summary>
        public Dimension Dimension { get { return m_Dim; } set { m_Dim = value; } }
        /// <summary>
        /// 全てのオブジェクトを含む座標の最小値
        /// <para>GPointMin</para>
        /// </summary>
        public Point3d GlobalPointMin { get { return m_GPointMin; } }
        /// <summary>
        /// 全てのオブジェクトを含む座標の最大値
        /// <para>GPointMax</para>
        /// </summary>
        public Point3d GlobalPointMax { get { return m_GPointMax; } }
        /// <summary>
        /// Widens the global box one axis at a time; e.g. with min (0,0,0) and max (10,5,0), the
        /// point (12,-3,0) gives min (0,-3,0) and max (12,5,0).
        /// </summary>
        private void setMaxMin(Point3d vPnt)
        {
            if (vPnt.X < m_GPointMin.X) { m_GPointMin.X = vPnt.X; }
            if (vPnt.Y < m_GPointMin.Y) { m_GPointMin.Y = vPnt.Y; }
            if (vPnt.Z < m_GPointMin.Z) { m_GPointMin.Z = vPnt.Z; }

            if (vPnt.X > m_GPointMax.X) { m_GPointMax.X = vPnt.X; }
            if (vPnt.Y > m_GPointMax.Y) { m_GPointMax.Y = vPnt.Y; }
            if (vPnt.Z > m_GPointMax.Z) { m_GPointMax.Z = vPnt.Z; }
            m_GPointSet = true;
        }

        /// <summary>
        /// Rebuilds the global box from scratch rather than only widening it, so a shrunken or
        /// emptied object also tightens the bounds. Objects reporting IsNothing add no points. If
        /// none add any, m_GPointSet stays false and the transformer is reset. ScaleChanged is set
        /// so the next DrawObjects rebuilds the metafile.
        /// </summary>
        private void obj_ObjectSizeChange(object sender, EventArgs e)
        {
            m_GPointSet = false;
            m_GPointMin = new Point3d(double.MaxValue, double.MaxValue, double.MaxValue);
            m_GPointMax = new Point3d(double.MinValue, double.MinValue, double.MinValue);


            foreach (KeyValuePair<int, NorbetraObject> item in m_Objects)
            {
                NorbetraObject obj = item.Value;
                if (!obj.IsNothing())
                {
                    setMaxMin(obj.PointMin);
                    setMaxMin(obj.PointMax);
                }
            }
            if (!m_GPointSet) { this.TransFormer.Init(); }
            this.TransFormer.ScaleChanged = true;
        }
        /// <summary>
        /// Disposing and nulling m_Mf makes the next DrawObjects rebuild it; the old memory stream
        /// is left for that rebuild to dispose.
        /// </summary>
        private void obj_MetaChange(object sender, EventArgs e)
        {
            m_ReDraw = true;
            if (m_Mf != null) { m_Mf.Dispose(); }
            m_Mf = null;
            if (m_ParentBox != null) m_ParentBox.Invalidate();
        }
        /// <summary>
        /// A style change only requests a repaint; the cached metafile is kept.
        /// </summary>
        private void obj_StyleChange(object sender, EventArgs e)
        {
            m_ReDraw = true;
            if (m_ParentBox != null) m_ParentBox.Invalidate();
        }
        /// <summary>
        /// オブジェクト固有の設定値
        /// <para>title</para>
        /// </summary>
        public string title = "";
        /// <summary>
        /// プログラム制御用フラグ[0]固定 [1]解析実行 [2]実行結果を表示 [3]スライス生成
        /// <para>IWC</para>
        /// </summary>
        public int control_iwc = 1;
        /// <summary>
        /// 作図ピッチ
        /// <para>NDN</para>
        /// </summary>
        public int option_ndn = 20;
        /// <summary>
        /// 地盤と構造物の間の摩擦係数の値
        /// <para>GAM1</para>
        /// </summary>
        public double option_d1 = 1.0;
        /// <summary>
        /// 滑り面と構造物の間の摩擦係数の値
        /// <para>GAM2</para>
        /// </summary>
        public double option_d2 = 1.0;
        /// <summary>
        /// 地下水考慮の有無[0] 地下水なし [1] 地下水考慮する
        /// <para>GAM</para>
        /// </summary>
        public int water_iwh = 1;
        /// <summary>
        /// Written together with control_iwc and isw_CF as record 6; SaveFile sets isw_SSN to 0
        /// before writing when stDll.GridMode is 1.
        /// </summary>
        public int isw_Jmoment;
        public int isw_SFyg;
        public int isw_SSN;
        /// <summary>
        /// spgファイル
        /// </summary>
        public string spg_file = "";
        /// ['0' : デフォルト値 '1' : 指定値] xy方向に網目状にすべり線（ノード）を配置する
        /// (slice.spgがあるとき未使用）
        public int grid_mode = 1;
        /// ノードの削除　無効にする→0
        public  int i_Msgflg;
        /// 沿岸法 　実施する場合、2に
        public int isw_CF;
        
        /// <summary>
        /// Written as record 8; OpenFile keeps this default when the record is absent.
        /// </summary>
        public double option_wgam = 0.0098;
        /// <summary>
        /// Written as record 31 and read back by OpenFile; nothing else in this class uses it.
        /// </summary>
        public int active_obj_id;
        /// <summary>
        /// Written as record 10.
        /// </summary>
        public double wpress_wp;
        /// <summary>
        /// 安定計算ファイル
        /// <para>stable.txt</para>
        /// </summary>
        public string slice_stable_file = "";
        /// <summary>
        /// 出力ファイル
        /// <para>stable.otp</para>
        /// </summary>
        public string slice_out_file = "";
        /// <summary>
        /// 振動台滑りモデルデータファイル
        /// <para>stable.dat</para>
        /// </summary>
        public string slice_dat_file = "";
        /// <summary>
        /// コンター図用ファイル
        /// <para>stable.plt</para>
        /// </summary>
        public string slice_plt_file = "";
        /// <summary>
        /// ログファイル
        /// <para>stable.log</para>
        /// </summary>
        public string slice_log_file = "";

        /// <summary>
        /// Emxファイル保存
        /// <para>string : ファイル名</para>
        /// </summary>
        /// <returns>bool : 成功の真偽</returns>
        public bool SaveFile(string sFile)
        {
            // Any existing file is deleted first; the writer is also opened with append set to
            // false, so the file is rewritten in either case.
            stFile.Delete(sFile);
            FileName = sFile;
            // Shift_JIS must match the encoding used by OpenFile, or non-ASCII names and titles
            // will not round-trip.
            StreamWriter f = new StreamWriter(sFile, false, System.Text.Encoding.GetEncoding("Shift_JIS"));
            StringBuilder SB = new StringBuilder();

            // The layout is a "data" line, numbered header records, one "object" block per object,
            // and a closing "end,data". OpenFile ignores records 1 to 3 (bounds, scale and view
            // origin).
            f.WriteLine("data");
            f.WriteLine("1,{0},{1},{2}", m_GPointMin.X, m_GPointMin.Y, m_GPointMin.Z);
            f.WriteLine("2,{0},{1},{2}", m_GPointMax.X, m_GPointMax.Y, m_GPointMax.Z);
            f.WriteLine("3,{0},{1},{2}", m_Trans.Scale, m_Trans.GlobalOriginOnView.X, m_Trans.GlobalOriginOnView.Y);
            f.WriteLine("4,{0}", FileName); //'ファイル名
            f.WriteLine("5,{0}", title);

            // This assignment changes the field itself, not only the written value, so the
            // in-memory setting is also 0 after the save.
            if (stDll.GridMode == 1) { isw_SSN = 0; }
            f.WriteLine("6,{0},{1},{2},{3},{4}", control_iwc, isw_Jmoment, isw_SFyg, isw_SSN, isw_CF);
            f.WriteLine("7,{0}", option_ndn);
            f.WriteLine("8,{0}", option_wgam);
            f.WriteLine("9,{0},{1}", option_d1, option_d2);
            f.WriteLine("10,{0}", wpress_wp);
            f.WriteLine("11,{0}", water_iwh);
            f.WriteLine("21,{0}", slice_stable_file);
            f.WriteLine("22,{0}", slice_out_file);
            f.WriteLine("23,{0}", slice_dat_file);
            f.WriteLine("24,{0}", slice_plt_file);
            f.WriteLine("25,{0}", spg_file);

            f.WriteLine("30,{0}", grid_mode);
            f.WriteLine("31,{0}", active_obj_id);
            // Each object block holds header records 1 to 5 and 11, then prop, node, elem and
            // group sub-blocks, each closed by "end,<name>"; the reader only checks the first
            // token "end".
            foreach (KeyValuePair<int, NorbetraObject> item in m_Objects)
            {
                f.WriteLine("object");
                NorbetraObject o = item.Value;
                f.WriteLine("1,{0},{1}", o.ID, o.Name);
                // Enum values are written as byte numbers, and OpenFile casts them back through
                // stcc.Byte.
                f.WriteLine("2,{0},{1},{2}", o.Visible, (byte)(o.BrushStyle), (byte)(o.ElementLabelStyle));
                // Colors are stored as signed ARGB integers; e.g. opaque red, 0xFFFF0000, is
                // written as -65536 and restored with Color.FromArgb.
                f.WriteLine("3,{0},{1}", o.LineVisible, o.LineColor.ToArgb());
                f.WriteLine("4,{0},{1},{2}", o.NodeVisible, o.NodeColor.ToArgb(), (byte)o.NodeLabelStyle);
                f.WriteLine("5,{0}", o.EnkoColor.ToArgb());
                f.WriteLine("11,{0},{1}", o.view_set_id, (o.view_set_id_etc ? 1 : 0));
                // The reader does not use the counts written on block headers; it reads entries
                // until the matching "end" line.
                f.WriteLine("prop,{0}", o.Propertys.Count);
                foreach (KeyValuePair<int, Property> item2 in o.Propertys)
                {
                    Property p = item2.Value;
                    f.WriteLine("1,{0},{1}", p.ID, p.Color.ToArgb());
                    // Info blocks are written only when non-empty, and OpenFile accepts a property
                    // with any of them absent.
                    if (p.InfoDouble.Count > 0)
                    {
                        f.WriteLine("infodouble,{0}", p.InfoDouble.Count);
                        for (int l = 0; l < p.InfoDouble.Count; l++)
                        {
                            // The format "0.##########" keeps up to ten decimals and drops
                            // trailing zeros; e.g. 0.25 is written as "0.25" and 1.0 as "1".
                            f.WriteLine("1,{0},{1:0.##########}", p.InfoDouble.Keys[l], p.InfoDouble.Values[l]);
                        }
                        f.WriteLine("end,infodouble");
                    }
                    if (p.InfoInt.Count > 0)
                    {
                        f.WriteLine("infoint,{0}", p.InfoInt.Count);
                        for (int l = 0; l < p.InfoInt.Count; l++)
                        {
                            f.WriteLine("1,{0},{1}", p.InfoInt.Keys[l], p.InfoInt.Values[l]);
                        }
                        f.WriteLine("end,infoint");
                    }
                    if (p.InfoStr.Count > 0)
                    {
                        f.WriteLine("infostr,{0}", p.InfoStr.Count);
                        for (int l = 0; l < p.InfoStr.Count; l++)
                        {
                            f.WriteLine("1,{0},{1}", p.InfoStr.Keys[l], p.InfoStr.Values[l]);
                        }
                        f.WriteLine("end,infostr");
                    }
                }
                f.WriteLine("end,prop");
                // The nodes are written before the elements; this order is required because
                // OpenFile resolves element node IDs against nodes already loaded.
                f.WriteLine("node,{0}", o.Nodes.Count);
                foreach (KeyValuePair<int, Node> item2 in o.Nodes)
                {
                    Node n = item2.Value;
                    f.WriteLine("1,{0},{1},{2},{3}", n.ID, n.X, n.Y, n.Z);
                }
                f.WriteLine("end,node");
                f.WriteLine("elem,{0}", o.Elements.Count);
                foreach (KeyValuePair<int, Element> item2 in o.Elements)
                {
                    Element e = item2.Value;
                    // Element record 1 holds the element ID, property ID, visibility, user type,
                    // user subtype, topology byte and line color; record 2 holds the set ID.
                    f.WriteLine("1,{0},{1},{2},{3},{4},{5},{6}", e.ID, e.Prop.ID, e.Visible, e.UserType, e.UserSubType, (byte)e.Topology, e.LineColor.ToArgb());
                    f.WriteLine("2,{0}", e.SetID);
                    // Node references are written only for elements that are not geometric, using
                    // NodesCount() for the length; e.g. three nodes give "node,3,10,11,12".
                    if (!e.IsGeoElem())
                    {
                        if (e.Nodes.Length > 0)
                        {
                            SB= new StringBuilder();
                            int nodeCount = e.NodesCount();
                            SB.Append(string.Format("node,{0}", nodeCount));
                            for (int i = 0; i < nodeCount; i++)
                            {
                                SB.Append(string.Format(",{0}", e.Nodes[i].ID));
                            }
                            f.WriteLine(SB.ToString());
                        }
                    }
                    // Geometric values go on one line after their count, e.g. "geovalue,2,1.5,3".
                    if (e.GeoValues.Length > 0)
                    {
                        SB = new StringBuilder();
                        SB.Append(string.Format("geovalue,{0}", e.GeoValues.Length));
                        for (int i = 0; i < e.GeoValues.Length; i++)
                        {
                            SB.Append(string.Format(",{0:0.##########}", e.GeoValues[i]));
                        }
                        f.WriteLine(SB.ToString());
                    }
                    // Geometric points take one line each, with the same ten-decimal format,
                    // inside their own block.
                    if (e.GeoPoints.Length > 0)
                    {
                        f.WriteLine("geopoint,{0}", e.GeoPoints.Length);
                        for (int i = 0; i < e.GeoPoints.Length; i++)
                        {
                            f.WriteLine("1,{0:0.##########},{1:0.##########},{2:0.##########}", e.GeoPoints[i].X, e.GeoPoints[i].Y, e.GeoPoints[i].Z);
                        }
                        f.WriteLine("end,geopoint");
                    }
                    if (e.InfoInt.Count > 0)
                    {
                        f.WriteLine("infoint,{0}", e.InfoInt.Count);
                        for (int i = 0; i < e.InfoInt.Count; i++)
                        {
                            // The format "0" leaves an integer unchanged.
                            f.WriteLine("1,{0},{1:0}", e.InfoInt.Keys[i], e.InfoInt.Values[i]);
                        }
                        f.WriteLine("end,infoint");
                    }
                    if (e.InfoDouble.Count > 0)
                    {
                        f.WriteLine("infodouble,{0}", e.InfoDouble.Count);
                        for (int i = 0; i < e.InfoDouble.Count; i++)
                        {
                            f.WriteLine("1,{0},{1:0.##########}", e.InfoDouble.Keys[i], e.InfoDouble.Values[i]);
                        }
                        f.WriteLine("end,infodouble");
                    }
                    if (e.InfoStr.Count > 0)
                    {
                        f.WriteLine("infostr,{0}", e.InfoStr.Count);
                        for (int i = 0; i < e.InfoStr.Count; i++)
                        {
                            // A string does not implement IFormattable, so the "0.00000" format is
                            // ignored and each string value is written as it is.
                            f.WriteLine("1,{0},{1:0.00000}", e.InfoStr.Keys[i], e.InfoStr.Values[i]);
                        }
                        f.WriteLine("end,infostr");
                    }
                }
                f.WriteLine("end,elem");
                // Each group writes its set ID, title and user type, then its linked element IDs
                // in a nested block when there are any.
                f.WriteLine("group,{0}", o.Groups.Count);
                foreach (var item2 in o.Groups)
                {
                    Group g = item2.Value;
                    f.WriteLine("1,{0},{1},{2}", g.SetID, g.Title, g.UserType);
                    if (g.ListLinkElemID.Count > 0)
                    {
                        f.WriteLine("ListLinkElemID,{0}", g.ListLinkElemID.Count);
                        for (int i = 0; i < g.ListLinkElemID.Count; i++)
                        {
                            f.WriteLine("1,{0}", g.ListLinkElemID[i]);
                        }
                        f.WriteLine("end,ListLinkElemID");
                    }
                }
                f.WriteLine("end,group");
                f.WriteLine("end,object");
            }
            // Closing the writer flushes the buffered text; the method returns true on every path
            // that reaches the end, and I/O exceptions propagate to the caller.
            f.WriteLine("end,data");

            f.Close();
            return true;
        }
        /// <summary>
        /// Emxファイルを開く
        /// <para>string : ファイル名</para>
        /// </summary>
        /// <returns>bool : 成功の真偽</returns>
        public bool OpenFile(string sFile)
        {
            // A missing file returns false before anything is cleared, so the current data is
            // kept.
            if (!stFile.Exist(sFile)) { return false; }
            // RemoveData disposes every existing object; the dictionary is then emptied again
            // before parsing.
            RemoveData();
            m_Objects.Clear();
            StreamReader sr = new StreamReader(sFile, System.Text.Encoding.GetEncoding("Shift_JIS"));

            // Parser state: section 0 waits for "data", 1 reads header records, 2 reads an object
            // header, 3 reads properties, 4 nodes, 5 elements, 6 geometric points, 7 to 9 element
            // info, and 11 groups. sub tracks the nested info blocks inside properties and the
            // link list inside groups.
            int section = 0;
            int sub = 0;
            string strLine;
            // These start as placeholders; o is replaced by object record 1, and e, p and grp by
            // the first record of their blocks.
            NorbetraObject o = new NorbetraObject();
            Element e = Element.NullElement;
            Property p = Property.NullProperty;
            Group grp = Group.NullGroup;
            int PID = 0;
            int gp = 0;
            while ((strLine = sr.ReadLine()) != null)
            {
                // Every line is split on commas. cmd is the lowercased, trimmed first token, and
                // cm is its value through stcc.Int, which selects the numbered records. Lines
                // whose first token starts with '*' are skipped.
                string[] datas = strLine.Split(',');
                if (datas.Length <= 0) { continue; }
                string cmd = datas[0].Trim().ToLower();
                if (cmd != "" && cmd[0] == '*') { continue; }
                int cm = stcc.Int(cmd);
                switch (section)
                {
                    // Everything before the "data" line is ignored.
                    case 0:
                        if (cmd != "data") { continue; }
                        section = 1;
                        continue;
                    // "end" returns to section 0 and "object" enters section 2; the numbered
                    // switch below still runs on the same line.
                    case 1:
                        if (cmd == "end") { section = 0; }
                        if (cmd == "object") { section = 2; }
                        switch (cm)
                        {
                            case 1: continue;
                            case 2: continue;
                            case 3: continue;
                            case 4:
                                FileName = stcc.Str(datas[1]);
                                continue;
                            case 5:
                                title = stcc.Str(datas[1]);
                                continue;
                            // Trailing fields that are missing become 0, so shorter lines still
                            // load; e.g. "6,1,2" sets control_iwc to 1, isw_Jmoment to 2 and the
                            // other three to 0.
                            case 6:
                                control_iwc = stcc.Int(datas[1]);
                                isw_Jmoment = 0;
                                isw_SFyg = 0;
                                if (datas.Length >= 3) { isw_Jmoment = stcc.Int(datas[2]); }
                                if (datas.Length >= 4) { isw_SFyg = stcc.Int(datas[3]); }
                                isw_SSN = 0;
                                isw_CF = 0;
                                if (datas.Length >= 5) { isw_SSN = stcc.Int(datas[4]); }
                                if (datas.Length >= 6) { isw_CF = stcc.Int(datas[5]); }
                                continue;
                            case 7:
                                option_ndn = stcc.Int(datas[1]);
                                continue;
                            case 8:
                                option_wgam = stcc.Double(datas[1]);
                                continue;
                            case 9:
                                option_d1 = stcc.Double(datas[1]);
                                // Unlike record 6, a missing second value leaves option_d2 at its
                                // current value instead of resetting it.
                                if (datas.Length >= 3) { option_d2 = stcc.Double(datas[2]); }
                                continue;
                            case 10:
                                wpress_wp = stcc.Double(datas[1]);
                                continue;
                            case 11:
                                water_iwh = stcc.Int(datas[1]);
                                continue;
                            case 21:
                                slice_stable_file = stcc.Str(datas[1]).Trim();
                                continue;
                            case 22:
                                slice_out_file = stcc.Str(datas[1]).Trim();
                                continue;
                            case 23:
                                slice_dat_file = stcc.Str(datas[1]).Trim();
                                continue;
                            case 24:
                                slice_plt_file = stcc.Str(datas[1]).Trim();
                                continue;
                            case 25:
                                spg_file = stcc.Str(datas[1]).Trim();
                                continue;
                            case 30:
                                grid_mode = stcc.Int(datas[1]);
                                continue;
                            case 31:
                                active_obj_id = stcc.Int(datas[1]);
                                continue;
                            default:
                                continue;
                        }
                    // "end" resumes the events of the current object, pairing with EventStop after
                    // it was created, and returns to the data section.
                    case 2:
                        if (cmd == "end")
                        {
                            o.EventResume();
                            section = 1;
                        }
                        if (cmd == "prop") { section = 3; }
                        if (cmd == "node") { section = 4; }
                        // Entering the element block resets the pending element to the null
                        // sentinel and clears the point index.
                        if (cmd == "elem")
                        {
                            e = Element.NullElement;
                            stcc.Int(datas[1]);
                            gp = 0;
                            section = 5;
                        }
                        if (cmd == "group") { section = 11; }
                        switch (cm)
                        {
                            // A duplicate object ID makes AddNewObject fail; the reader is closed
                            // and false returned, with the objects loaded so far left in
                            // m_Objects.
                            case 1:
                                if (AddNewObject(stcc.Int(datas[1]), stcc.Str(datas[2])) == false)
                                {
                                    sr.Close();
                                    return false;
                                }
                                o = m_Objects[stcc.Int(datas[1])];
                                // Events stay suspended while the object's blocks are loaded and
                                // resume at its "end" line.
                                o.EventStop();
                                continue;
                            case 2:
                                o.Visible = stcc.Bool(datas[1]);
                                o.BrushStyle = (NorbetraBrushStyle)stcc.Byte(datas[2]);
                                o.ElementLabelStyle = (NorbetraElementLabelStyle)stcc.Byte(datas[3]);
                                continue;
                            case 3:
                                o.LineVisible = stcc.Bool(datas[1]);
                                o.LineColor = Color.FromArgb(stcc.Int(datas[2]));
                                continue;
                            case 4:
                                o.NodeVisible = stcc.Bool(datas[1]);
                                o.NodeColor = Color.FromArgb(stcc.Int(datas[2]));
                                o.NodeLabelStyle = (NorbetraNodeLabelStyle)stcc.Byte(datas[3]);
                                continue;
                            case 5:
                                o.EnkoColor = Color.FromArgb(stcc.Int(datas[1]));
                                continue;
                            case 11:
                                o.view_set_id = stcc.Int(datas[1]);
                                if (datas.Length >= 3) { o.view_set_id_etc = stcc.Int(datas[2]) == 1; }
                                continue;
                            default:
                                continue;
                        }
                    // While sub is 1, 2 or 3, each "1" line goes into the double, int or string
                    // info of the current property. The first "end" only closes that sub-block,
                    // and the next "end" closes the property section.
                    case 3:
                        if (sub == 1)
                        {
                            if (cmd == "end") { sub = 0; }
                            if (cm == 1) { p.InfoDouble.Add(stcc.Str(datas[1]), stcc.Double(datas[2])); }
                            continue;
                        }
                        if (sub == 2)
                        {
                            if (cmd == "end") { sub = 0; }
                            if (cm == 1) { p.InfoInt.Add(stcc.Str(datas[1]), stcc.Int(datas[2])); }
                            continue;
                        }
                        if (sub == 3)
                        {
                            if (cmd == "end") { sub = 0; }
                            if (cm == 1) { p.InfoStr.Add(stcc.Str(datas[1]), stcc.Str(datas[2])); }
                            continue;
                        }
                        if (cmd == "end") { section = 2; continue; }
                        if (cmd == "infodouble") { sub = 1; continue; }
                        if (cmd == "infoint") { sub = 2; continue; }
                        if (cmd == "infostr") { sub = 3; continue; }

                        if (cm == 1)
                        {
                            // Each "1" line outside a sub-block starts a new property, and the
                            // info blocks that follow attach to it.
                            p = new Property();
                            p.ID = stcc.Int(datas[1]);
                            p.Color = Color.FromArgb(stcc.Int(datas[2]));
                            o.AddProp(p);
                        }
                        continue;
                    // Each "1" line adds a node with ID and X, Y, Z; "end" returns to the object
                    // header.
                    case 4:
                        if (cmd == "end") { section = 2; }

                        if (cm == 1)
                        {
                            Node n = new Node();
                            n.ID = stcc.Int(datas[1]);
                            n.X = stcc.Double(datas[2]);
                            n.Y = stcc.Double(datas[3]);
                            n.Z = stcc.Double(datas[4]);
                            o.AddNode(n);
                        }
                        continue;
                    // An element is built over several lines and added only when the next element
                    // record or the block's "end" arrives, so the pending element is flushed here.
                    case 5:
                        if (cmd == "end")
                        {
                            if (e != Element.NullElement) { o.AddElem(e); }
                            section = 2;
                        }
                        // The point array is sized from the count, and section 6 fills it in order
                        // through gp.
                        if (cmd == "geopoint")
                        {
                            e.InitGeoPoint(stcc.Int(datas[1]));
                            gp = 0;
                            section = 6;
                        }
                        if (cmd == "infoint") { section = 7; }
                        if (cmd == "infodouble") { section = 8; }
                        if (cmd == "infostr") { section = 9; }
                        // Node IDs are looked up in the object's nodes, which must already be
                        // loaded; the dictionary indexer throws KeyNotFoundException for an
                        // unknown ID.
                        if (cmd == "node")
                        {
                            e.NodesInit(stcc.Int(datas[1]));
                            for (int i = 2; i < datas.Length; i++)
                            {
                                e.Nodes[i - 2] = o.Nodes[stcc.Int(datas[i])];
                            }
                        }
                        if (cmd == "geovalue")
                        {
                            e.InitGeoValue(stcc.Int(datas[1]));
                            for (int i = 2; i < datas.Length; i++)
                            {
                                e.GeoValues[i - 2] = stcc.Double(datas[i]);
                            }
                        }

                        // A new element record first adds the previous element. Its property is
                        // linked only when the ID exists among the properties read earlier;
                        // otherwise Prop keeps the value Element's constructor gave it.
                        if (cm == 1)
                        {
                            if (e != Element.NullElement) { o.AddElem(e); }
                            e = new Element();
                            e.ID = stcc.Int(datas[1]);
                            PID = stcc.Int(datas[2]);
                            if (o.Propertys.ContainsKey(PID)) { e.Prop = o.Propertys[PID]; }
                            e.Visible = stcc.Bool(datas[3]);
                            e.UserType = stcc.Int(datas[4]);
                            e.UserSubType = stcc.Int(datas[5]);
                            e.Topology = (Topology)stcc.Byte(datas[6]);
                            e.LineColor = Color.FromArgb(stcc.Int(datas[7]));
                            continue;
                        }
                        // Record 2 is taken only once an element has been started.
                        if (cm == 2 && e != Element.NullElement) { e.SetID = stcc.Int(datas[1]); }
                        continue;
                    // Points are stored in file order, and gp advances after each "1" line.
                    case 6:
                        if (cmd == "end") { section = 5; }
                        if (cm == 1)
                        {
                            e.GeoPoints[gp].X = stcc.Double(datas[1]);
                            e.GeoPoints[gp].Y = stcc.Double(datas[2]);
                            e.GeoPoints[gp].Z = stcc.Double(datas[3]);
                            gp++;
                        }
                        continue;
                    // The three info sections each fill one dictionary of the current element and
                    // return to the element section on "end".
                    case 7:
                        if (cmd == "end") { section = 5; }
                        if (cm == 1) { e.InfoInt.Add(stcc.Str(datas[1]), stcc.Int(datas[2])); }
                        continue;
                    case 8:
                        if (cmd == "end") { section = 5; }
                        if (cm == 1) { e.InfoDouble.Add(stcc.Str(datas[1]), stcc.Double(datas[2])); }
                        continue;
                    case 9:
                        if (cmd == "end") { section = 5; }
                        if (cm == 1) { e.InfoStr.Add(stcc.Str(datas[1]), stcc.Str(datas[2])); }
                        continue;
                    // With sub 1, "1" lines add linked element IDs to the current group. Otherwise
                    // "end" closes the section, "listlinkelemid" opens the link list, and "1"
                    // creates a group whose title and user type are read only when present.
                    case 11:
                        if (sub == 1)
                        {
                            if (cmd == "end") { sub = 0; }
                            if (cm == 1) { grp.ListLinkElemID.Add(stcc.Int(datas[1])); }
                        }
                        else if (cmd == "end") { section = 2; }
                        else if (cmd == "listlinkelemid") { sub = 1; }
                        else if (cm == 1)
                        {
                            grp = new Group();
                            grp.SetID = stcc.Int(datas[1]);
                            // The title is trimmed directly rather than passed through stcc.Str.
                            if (datas.Length > 2) { grp.Title = datas[2].Trim(); }
                            if (datas.Length > 3) { grp.UserType = stcc.Int(datas[3]); }
                            o.AddGroup(grp);
                        }
                        continue;
                    default:
                        continue;
                }
            }

            sr.Close();

            // The opened path replaces any file name read from record 4.
            FileName = sFile;
            return true;
        }
        /// <summary>
        /// オブジェクトがNothingかどうか
        /// <para>return : bool</para>
        /// </summary>
        public bool IsNothing()
        {
            // True when there are no objects or when every object reports IsNothing.
            foreach (KeyValuePair<int, NorbetraObject> item in m_Objects)
            {
                NorbetraObject o = item.Value;
                if (!o.IsNothing()) { return false; }
            }
            return true;
        }
        /// <summary>
        /// 全データ削除
        /// </summary>
        public void ClearData()
        {
            // Objects stay in the dictionary with their event handlers attached; only their
            // contents, the file names, the cached metafile and the transformer state are reset.
            foreach (KeyValuePair<int, NorbetraObject> item in m_Objects)
            {
                NorbetraObject o = item.Value;
                o.ClearObject();
            }
            FileName = "";
            spg_file = "";
            slice_stable_file = "";
            slice_out_file = "";
            slice_dat_file = "";
            slice_plt_file = "";
            if (m_Mf != null) { m_Mf.Dispose(); }
            m_Mf = null;
            if (m_MfMs != null) { m_MfMs.Dispose(); }
            m_MfMs = null;
            this.TransFormer.Init();
        }
        /// <summary>
        /// データ削除＆オブジェクト削除
        /// </summary>
        public void RemoveData()
        {
            // Unlike ClearData, this disposes each object and empties the dictionary; ClearObject
            // runs first only for objects that hold data.
            foreach (KeyValuePair<int, NorbetraObject> item in m_Objects)
            {
                NorbetraObject o = item.Value;
                if (!o.IsNothing()) { o.ClearObject(); }
                o.Dispose();
            }
            this.TransFormer.Init();
            m_Objects.Clear();
        }
        /// <summary>
        /// レイヤー追加
        /// </summary>
        /// <param name="vObjectID"></param>
        /// <param name="vObjectName"></param>
        /// <returns>追加できたかどうか</returns>
        public bool AddNewObject(int vObjectID, string vObjectName)
        {
            // A duplicate ID returns false without replacing the existing object or subscribing
            // anything.
            if (m_Objects.ContainsKey(vObjectID)) { return false; }

            NorbetraObject newObj = new NorbetraObject(vObjectID, vObjectName);
            m_Objects.Add(vObjectID, newObj);

            // These subscriptions keep the global bounds, the cached metafile and the repaint of
            // the parent box in step with later changes to the object.
            newObj.ObjectSizeChange += new NorbetraObject.ObjectSizeChangeHandler(obj_ObjectSizeChange);
            newObj.MetaChange += new NorbetraObject.MetaChangeHandler(obj_MetaChange);
            newObj.StyleChange += new NorbetraObject.StyleChangeHandler(obj_StyleChange);

            return true;
        }
        /// <summary>
        /// 表示座標からMetafile座標に変換
        /// </summary>
        /// <param name="vViewPoint"></param>
        /// <returns></returns>
        public PointF ccMfPointF(Point vViewPoint)
        {
            // Converts in two steps: view to global through m_Trans, then global to metafile
            // through m_MfTrans, which exists only after DrawObjects has built the metafile.
            Point3d pnt = m_Trans.GetGlobalPoint(vViewPoint);
            return m_MfTrans.GetViewPointF(pnt);
        }
        /// <summary>
        /// 表示座標からMetafile座標に変換
        /// </summary>
        /// <param name="vViewRect"></param>
        /// <returns></returns>
        public RectangleF ccMfRectF(Rectangle vViewRect)
        {
            // Converts the top-left and bottom-right corners separately and builds the metafile
            // rectangle from the two global points.
            Point3d p1 = m_Trans.GetGlobalPoint(new Point(vViewRect.X, vViewRect.Y));
            Point3d p2 = m_Trans.GetGlobalPoint(new Point(vViewRect.Right, vViewRect.Bottom));
            return m_MfTrans.GetViewRectangleF(p1, p2);
        }
        /// <summary>
        /// 表示座標からMetafile座標に変換
        /// </summary>
        /// <param name="vViewRect"></param>
        /// <returns></returns>
        public RectangleF ccMfRectF(RectangleF vViewRect)
        {
            // Same conversion as the integer overload, but using float corner points.
            Point3d p1 = m_Trans.GetGlobalPoint(new PointF(vViewRect.X, vViewRect.Y));
            Point3d p2 = m_Trans.GetGlobalPoint(new PointF(vViewRect.Right, vViewRect.Bottom));
            return m_MfTrans.GetViewRectangleF(p1, p2);
        }
        /// <summary>
        /// オブジェクトを描く
        /// </summary>
        /// <param name="g"></param>
        /// <param name="vViewRectangle"></param>
        /// <param name="vClipRectangle"></param>
        /// <param name="vQuickDraw">テキストの描画を省略するかどうか</param>
        /// <returns>null</returns>
        public Graphics DrawObjects(Graphics g, Rectangle vViewRectangle, Rectangle vClipRectangle, bool vQuickDraw)
        {
            // Nothing is drawn until some object has added bounds; this method returns null on
            // every path.
            if (!m_GPointSet) { return null; }
            m_ReDraw = false;
            // Each object draws its own geometry straight onto g, using the view transformer and
            // the global bounds.
            foreach (KeyValuePair<int, NorbetraObject> item in m_Objects)
            {
                NorbetraObject o = item.Value;
                o.ReDraw(g, m_Trans, GlobalPointMin, GlobalPointMax);
            }
            #region Metafile Draw
            // The metafile is rebuilt only when it is missing or the view scale has changed. A pan
            // without a zoom reuses it, and ScaleChanged is cleared after this block.
            if ((m_Mf == null) || m_Trans.ScaleChanged)
            {
                if (m_Mf != null) m_Mf.Dispose();
                if (m_MfMs != null) m_MfMs.Dispose();
                m_MfMs = new MemoryStream();

                // The Metafile constructor needs a reference device context; g stays locked from
                // GetHdc until ReleaseHdc, so nothing may draw on g in between.
                IntPtr hDc = g.GetHdc();
                float MFwidth = stDll.MetafileWidth;
                float MFheight = stDll.MetafileWidth;
                RectangleF Mrect = new RectangleF(0, 0, MFwidth, MFheight);
                m_Mf = new Metafile(m_MfMs, hDc, EmfType.EmfPlusDual);
                g.ReleaseHdc(hDc);

                // The new transformer maps the global bounds onto the rectangle from (0,0) to
                // (MFwidth, MFheight).
                m_MfTrans = new TransFormer();
                m_MfTrans.SetFromRect(m_GPointMin, m_GPointMax, new PointF(Mrect.X, Mrect.Y), new PointF(Mrect.Right, Mrect.Bottom));

                using (Graphics gr = Graphics.FromImage(m_Mf))
                {
                    // Frame padded by 10% on each side; e.g. a width of 1000 gives corners
                    // (-100,-100) and (1100,1100). The 2×2 black squares mark the four corners, so
                    // the recorded content spans the padded frame.
                    PointF ml = new PointF(-MFwidth * 0.1f, -MFheight * 0.1f);
                    PointF mr = new PointF(MFwidth + MFwidth * 0.1f, MFheight + MFheight * 0.1f);
                    gr.FillRectangle(Brushes.Black, ml.X, ml.Y, 2, 2);
                    gr.FillRectangle(Brushes.Black, mr.X - 2, ml.Y, 2, 2);
                    gr.FillRectangle(Brushes.Black, mr.X - 2, mr.Y - 2, 2, 2);
                    gr.FillRectangle(Brushes.Black, ml.X, mr.Y - 2, 2, 2);

                    // The global coordinates of the padded corners let DrawObjects and
                    // DrawMetafile place the whole metafile on the view.
                    m_PointMfMin = m_MfTrans.GetGlobalPointMin(ml, mr);
                    m_PointMfMax = m_MfTrans.GetGlobalPointMax(ml, mr);


                    // The old font is disposed before the scaled one replaces it, e.g. 9 points ×
                    // 2 gives an 18-point font.
                    m_ScaleVM = stcc.Float(m_Trans.Scale * m_MfTrans.ScaleGtoV);
                    m_Font.Dispose();
                    m_Font = new Font("MS UI Gothic", 9f * m_ScaleVM);

                    PointF n;
                    string s = "";

                    // When vQuickDraw is true, the rebuilt metafile holds only the corner squares,
                    // and it stays that way until a scale change or a meta change forces another
                    // rebuild.
                    if (!vQuickDraw)
                    {
                        foreach (KeyValuePair<int, NorbetraObject> item in m_Objects)
                        {
                            NorbetraObject o = item.Value;
                            // Element labels are drawn only for visible objects whose label style
                            // is not Nothing. Only visible elements with the Tri3, Quad4 or
                            // Polygon topology get a label, placed around the center of their
                            // metafile points.
                            if (o.ElementLabelStyle != NorbetraElementLabelStyle.Nothing && o.Visible)
                            {
                                foreach (KeyValuePair<int, Element> item2 in item.Value.Elements)
                                {
                                    Element el = item2.Value;
                                    if (el.Visible)
                                    {
                                        switch (el.Topology)
                                        {
                                            case Topology.Tri3:
                                            case Topology.Quad4:
                                            case Topology.Polygon:

                                                PointF[] ep = el.GetViewPointsF(m_MfTrans);
                                                n = stDraw.GetCenterPointF(ep);
                                                switch (o.ElementLabelStyle)
                                                {
                                                    // The label is the property ID or the element ID,
                                                    // depending on the object's label style.
                                                    case NorbetraElementLabelStyle.PropID: s = string.Format("{0}", el.Prop.ID); break;
                                                    case NorbetraElementLabelStyle.ElemID: s = string.Format("{0}", el.ID); break;
                                                }
                                                // Text is measured on the view Graphics g with the
                                                // scaled font, and the result is used to offset the
                                                // label from the element center.
                                                SizeF textSize = g.MeasureString(s, m_Font);
                                                n.X -= stcc.DevInt(textSize.Width * m_ScaleVM, 2 * m_ScaleVM);
                                                n.Y -= stcc.DevInt(textSize.Height * m_ScaleVM, 2 * m_ScaleVM);
                                                gr.DrawString(s, m_Font, Brushes.White, n);
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        foreach (KeyValuePair<int, NorbetraObject> item in m_Objects)
                        {
                            NorbetraObject o = item.Value;
                            // This pass runs when either node markers or node labels are enabled,
                            // and only for visible objects.
                            if (o.NodeLabelStyle != NorbetraNodeLabelStyle.Nothing || o.NodeVisible)
                            {
                                if (o.Visible)
                                {
                                    // One brush per object in its node color, disposed after all
                                    // of its nodes are drawn.
                                    Brush b = new SolidBrush(o.NodeColor);
                                    foreach (KeyValuePair<int, Node> item2 in item.Value.Nodes)
                                    {
                                        Node nd = item2.Value;
                                        n = nd.GetViewPointF(m_MfTrans);
                                        switch (o.NodeLabelStyle)
                                        {
                                            case NorbetraNodeLabelStyle.NodeID: s = string.Format("{0}", nd.ID); break;
                                        }
                                        SizeF textSize = g.MeasureString(s, m_Font);
                                        if (o.NodeVisible)
                                        {
                                            // The marker is a square 3 × m_ScaleVM wide, shifted
                                            // by 1 × m_ScaleVM so it covers the node point.
                                            gr.FillRectangle(b,
                                            n.X - 1 * m_ScaleVM,
                                            n.Y - 1 * m_ScaleVM,
                                            3 * m_ScaleVM,
                                            3 * m_ScaleVM);
                                        }
                                        if (o.NodeLabelStyle != NorbetraNodeLabelStyle.Nothing)
                                        {
                                            // The label is moved 2 × m_ScaleVM to the right and
                                            // lifted by its text height plus 1 × m_ScaleVM, so it
                                            // sits above and to the right of the marker.
                                            n.X += 2 * m_ScaleVM;
                                            n.Y -= textSize.Height + 1 * m_ScaleVM;
                                            gr.DrawString(s, m_Font, Brushes.White, n);
                                        }
                                    }
                                    b.Dispose();
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            // Clearing the flag here means the next draw reuses the metafile unless the scale
            // changes again or a meta change drops it.
            m_Trans.ScaleChanged = false;
            // A metafile that is missing or has zero width is not drawn.
            if (m_Mf == null || m_Mf.Width == 0) { return null; }
            // The metafile is stretched onto the view rectangle of its padded global frame, so its
            // labels follow the current pan and zoom.
            g.DrawImage(m_Mf, m_Trans.GetViewRectangleF(m_PointMfMin, m_PointMfMax));
            return null;
        }
        /// <summary>
        /// メタファイル描画
        /// </summary>
        /// <param name="g"></param>
        public void DrawMetafile(Graphics g)
        {
            // Draws the cached metafile without rebuilding it; nothing is drawn before DrawObjects
            // has built one.
            if (m_Mf == null) { return; }
            g.DrawImage(m_Mf, m_Trans.GetViewRectangleF(m_PointMfMin, m_PointMfMax));
        }
    }
}
