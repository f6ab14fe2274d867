/*
 * A modeless dialog that builds an arc element from a typed or mouse-picked centre and radius,
 * ending it where the circle crosses the edges of elements with UserType 990 in one object of the
 * owning NorbetraBox. ShowNew or ShowEdit checks the box and object IDs, switches the box into
 * arc-edit mode, subscribes to its Pick and PickEnter events and shows the form. Each pick or
 * field change runs ReElem, which rebuilds the red preview element and hands it to the box as
 * PickElement. procUpdate commits that preview to the target object. FrmEditEnco_FormClosing
 * undoes the subscriptions and mode changes and may pass control on to FrmSelectPick.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norbetra
{
    public partial class FrmEditEnco : Form
    {
        /// <summary>
        /// Corner of the owner box the dialog docks to; RePosition reads it, and FormClosing copies
        /// it back to the box's DlgPosition.
        /// </summary>
        private RectSidePosition m_RectSidePosition = RectSidePosition.RightBottom;

        private NorbetraBox m_NorbetraBox;              // 呼び出し元

        /// <summary>
        /// Object whose 990-typed elements are searched for crossings and whose MetaChangeFlg is
        /// raised when the edited element's visibility changes.
        /// </summary>
        private int m_ObjID1;                 // 編集する親オブジェクトの番号
        /// <summary>
        /// Object that receives new or replaced elements, supplies the next default ID and is
        /// checked for duplicate IDs; the one-ID overloads pass the same number for both.
        /// </summary>
        private int m_ObjID2;                 // 新規要素を作成する親オブジェクトの番号

        /// <summary>
        /// Local copy of the box's PickState: 1 waits for the centre, 2 for the radius; RePickIcon
        /// highlights from it.
        /// </summary>
        private int m_PickState;              // ピック状態

        private int m_EditMode;               // 編集モード
        // 0 ・・・ 新規作成
        // 10 ・・・ 既存図形範囲要素の編集

        private Element m_Elem;               // 新規要素
        /// <summary>
        /// Preview rebuilt by ReElem; stays null whenever the input does not yield two crossing
        /// points, which procUpdate treats as failure.
        /// </summary>
        private Element m_BaseElem;           // 編集中の既存要素

        /// <summary>
        /// Visible value the edited element had before ShowEdit hid it, restored on closing.
        /// </summary>
        private bool m_BaseVisible;           // 編集中の既存要素の表示設定

        public FrmEditEnco()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Replaces the designer captions with strings fetched through stDll.gl by key; skipped in
        /// the designer so the form can still be laid out there.
        /// </summary>
        private void text_set( )
        {
            if (this.DesignMode == false)
            {
                this.btnCancel.Text = stDll.gl("btn_cancel");
                this.btnOk.Text = stDll.gl("btn_kakutei");

                this.toolLeftTop.ToolTipText = stDll.gl("toolLeftTop");
                this.toolRightTop.ToolTipText = stDll.gl("toolRightTop");
                this.toolLeftBottom.ToolTipText = stDll.gl("toolLeftBottom");
                this.toolRightBottom.ToolTipText = stDll.gl("toolRightBottom");

                this.chkArcX.Text = stDll.gl("FrmEditElement_chkArcX");

                this.btnDelete.Text = stDll.gl("btn_del");
                this.richLabel1.Text = stDll.gl("FrmEditElement_richLabel1");

                this.lblRadius.Text = stDll.gl("FrmEditElement_lblRadius");
                this.lblCenterPoint.Text = stDll.gl("FrmEditElement_lblCenterPoint");
                this.Text = stDll.gl("FrmEditElement_tit");
            }
        }
        private void FrmEditEnco_Load(object sender, EventArgs e)
        {
            this.text_set();
        }

        /// <summary>
        /// 新規作成ダイアログ
        /// </summary>
        public bool ShowNew(NorbetraBox vOwnBox, int vObjectID)
        {
            // Uses the same object both as search source and as target.
            return ShowNew(vOwnBox, vObjectID, vObjectID);
        }

        /// <summary>
        /// 新規作成ダイアログ
        /// </summary>
        public bool ShowNew(NorbetraBox vOwnBox, int vObjectID1, int vObjectID2)
        {
            // The fields are assigned before validation, so a false return still leaves them
            // holding the passed values.
            m_NorbetraBox = vOwnBox;
            m_ObjID1 = vObjectID1;
            m_ObjID2 = vObjectID2;
           
            m_Elem = null;
            m_EditMode = 0;

            if ((m_NorbetraBox == null) ||
                (m_NorbetraBox.Data == null) ||
                (m_NorbetraBox.Data.Objects.ContainsKey(m_ObjID1) == false) ||
                (m_NorbetraBox.Data.Objects.ContainsKey(m_ObjID2) == false))
            {
                // Returns false without showing the form when the box, its data or either object
                // ID is missing.
                return false;
            }
            // Creating is refused while the box is in any other edit mode, so two editors never
            // share its pick events.
            if (m_NorbetraBox.EditMode != NorbetraEditMode.NotEdit)
            {
                return false;
            }

            //-----------
            // 入力の準備
            //-----------
            m_NorbetraBox.MouseMode = NorbetraMouseMode.Free;
            // Starts with the centre pick; the pick handler later reads PickStateLast to know
            // which value the click supplied.
            m_NorbetraBox.PickState = 1; // 中心の指示待ち
            m_PickState = 1;
            m_NorbetraBox.EditMode = NorbetraEditMode.EditEnko;
            m_NorbetraBox.Pick += new NorbetraBox.PickHandler(this.m_NorbetraBox_Pick);
            m_NorbetraBox.PickEnter += new NorbetraBox.PickEnterHandler(this.m_NorbetraBox_PickEnter);

            //-------
            // 画面表示処理
            //-------
            ClearData();

            //-----------
            // 入力の準備
            //-----------
            btnDelete.Visible = false;

            // Highlights the centre labels, since m_PickState is 1 at this point.
            this.RePickIcon();
            this.txtCenterX.Focus();

            RePosition();

            // Shown modeless with the box's form as owner, so picks on the box keep arriving while
            // the dialog is open.
            base.Show(m_NorbetraBox.FindForm());

            return true;
        }
        public bool ShowEdit(NorbetraBox vOwnBox, int vObjectID, Element vElem)
        {
            // Uses the same object both as search source and as target.
            return ShowEdit(vOwnBox, vObjectID, vObjectID,vElem);
        }
        public bool ShowEdit(NorbetraBox vOwnBox, int vObjectID1, int vObjectID2 , Element vElem)
        {
            m_NorbetraBox = vOwnBox;
            m_ObjID1 = vObjectID1;
            m_ObjID2 = vObjectID2;
            m_BaseElem = vElem;
            m_Elem = null;
            // Mode 10 makes procUpdate replace m_BaseElem instead of adding, and shows the delete
            // button.
            m_EditMode = 10;

            if ((m_NorbetraBox == null) ||
                (m_NorbetraBox.Data == null) ||
                (m_NorbetraBox.Data.Objects.ContainsKey(m_ObjID1) == false) ||
                (m_NorbetraBox.Data.Objects.ContainsKey(m_ObjID2) == false))
            {
                return false;
            }
            if (m_BaseElem == null)
            {
                return false;
            }

            // Unlike ShowNew, editing is also allowed from SelectElement mode.
            if ((m_NorbetraBox.EditMode != NorbetraEditMode.NotEdit) &&
                (m_NorbetraBox.EditMode != NorbetraEditMode.SelectElement))
            {
                return false;
            }

            //-----------
            // 入力の準備
            //-----------
            m_NorbetraBox.MouseMode = NorbetraMouseMode.Free;
            m_NorbetraBox.PickState = 1; // 中心指示待ち
            m_PickState = 1;
            m_NorbetraBox.EditMode = NorbetraEditMode.EditEnko;
            m_NorbetraBox.Pick += new NorbetraBox.PickHandler(this.m_NorbetraBox_Pick);
            m_NorbetraBox.PickEnter += new NorbetraBox.PickEnterHandler(this.m_NorbetraBox_PickEnter);

            //----------------
            // 表示設定記録退避
            //----------------
            m_BaseVisible = m_BaseElem.Visible;
            // The original is hidden so only the red preview is drawn; MetaChangeFlg marks the
            // object as changed.
            if ( m_BaseElem.Visible == true)
            {
                m_BaseElem.Visible = false;
                m_NorbetraBox.Data.Objects[m_ObjID1].MetaChangeFlg = true;
            }

            //-------
            // 画面表示処理
            //-------
            ClearData();

            // Fields are filled after ClearData, which blanks them and proposes a new ID; here the
            // existing ID and geometry replace those values.
            txtID.Text = stcc.Str(m_BaseElem.ID);
            txtCenterX.Text = stcc.StrNum(m_BaseElem.GeoValues[0], "0.00000");
            txtCenterY.Text = stcc.StrNum(m_BaseElem.GeoValues[1], "0.00000");
            // GeoValues[3] is the radius in the layout ReElem writes; index 2 holds Z and is not
            // shown.
            txtRadius.Text = stcc.StrNum(m_BaseElem.GeoValues[3], "0.00000");

            //-----------
            // 入力の準備
            //-----------
            btnDelete.Visible = true;

            this.RePickIcon();
            this.txtCenterX.Focus();

            // Builds the preview from the loaded values right away, so the arc is drawn before any
            // pick.
            this.ReElem();

            RePosition();

            base.Show(m_NorbetraBox.FindForm());

            return true;
        }
        /// <summary>
        /// 更新
        /// </summary>
        private void m_NorbetraBox_PickEnter(object sender, EventArgs e)
        {
            // A pick confirmation on the box commits the same way as the OK button.
            this.procUpdate();
        }

        /// <summary>
        /// ピックを行った時の処理
        /// </summary>
        private void m_NorbetraBox_Pick(object sender, EventArgs e)
        {
            // PickStateLast says which value the finished pick supplied; PickState is what the box
            // now waits for, copied so the icons follow it.
            int vPickLast = m_NorbetraBox.PickStateLast;
            m_PickState = m_NorbetraBox.PickState;

            Point3d P1 = new Point3d();
            Point3d P2 = new Point3d();
            double d = 0;

            switch (vPickLast)
            {
                case (1):   // 中心座標
                    // Mouse points are in view coordinates and are turned into global ones before
                    // being written to the fields.
                    P1 = m_NorbetraBox.Data.TransFormer.GetGlobalPoint(m_NorbetraBox.MousePoint1);

                    txtCenterX.Text = stcc.StrNum(P1.X, "0.00000");
                    txtCenterY.Text = stcc.StrNum(P1.Y, "0.00000");
                    break;
                case (2):   // 半径
                    P1 = m_NorbetraBox.Data.TransFormer.GetGlobalPoint(m_NorbetraBox.MousePoint1);
                    P2 = m_NorbetraBox.Data.TransFormer.GetGlobalPoint(m_NorbetraBox.MousePoint2);
                    // The radius is the distance from the first mouse point to the second; e.g.
                    // (0,0) and (3,4) give 5.00000.
                    d = stDraw.GetLength(P1, P2);

                    txtRadius.Text = stcc.StrNum(d, "0.00000");
                    break;
            }

            ReElem();

            this.RePickIcon();
        }

        #region プロパティ

        public RectSidePosition RectSidePosition
        {
            get
            {
                return m_RectSidePosition;
            }
            set
            {
                m_RectSidePosition = value;
                // Every change of docking corner moves the dialog at once.
                RePosition();
            }
        }
        #endregion
        #region 要素の更新
        /// <summary>
        /// Reads centre, radius and ID from the fields, finds two points where the circle meets
        /// edges of 990-typed elements, and stores a GeoArc_2D preview in m_Elem and the box's
        /// PickElement; otherwise both stay null.
        /// </summary>
        private void ReElem()
        {
            Point3d P1 = new Point3d();

            Point2d Q1 = new Point2d();
            Point2d Q2 = new Point2d();

            Point2d cp = new Point2d();

            Point2d[] np = new Point2d[2];
            Point2d Pr1 = new Point2d();
            bool vArcX;

            double[] vAngle = new double[2];

            vArcX = chkArcX.Checked;
            double vRadius = 0;

            // Clearing first means any early exit leaves no stale preview on the box.
            m_NorbetraBox.PickElement = null;
            m_Elem = null;

            //===================
            // 入力されたデータで
            //===================

            P1.X = stcc.Double(txtCenterX.Text);
            P1.Y = stcc.Double(txtCenterY.Text);
            P1.Z = 0;
            // Keeps the box's first mouse point in step with the typed centre, so later radius
            // picks measure from it.
            m_NorbetraBox.MousePoint1 = m_NorbetraBox.Data.TransFormer.GetViewPoint(P1);

            vRadius = stcc.Double(txtRadius.Text);

            // A preview needs both centre fields non-empty and a radius above 0.001.
            if ((this.txtCenterX.Text != "") &&
                (this.txtCenterY.Text != "") &&
                (vRadius > 0.001))
            {
                cp.X = P1.X;
                cp.Y = P1.Y;

                //-------------
                // 円と交差する範囲要素を探す
                //-------------
                int i = 0;

                // The counter i is shared across every element and edge, so the two points can
                // come from different edges or different elements.
                foreach (KeyValuePair<int, Element> vele in m_NorbetraBox.Data.Objects[m_ObjID1].Elements)
                {
                    Element e = vele.Value;
                    int j, nc, nn;
                    if (e.UserType == 990)
                    {
                        nc = e.NodesCount();
                        // Edges run from node j to j+1, with the last node wrapping to node 0 so
                        // the outline is closed; four nodes give 0-1, 1-2, 2-3, 3-0.
                        for (j = 0; j < nc; j++)
                        {
                            nn = j + 1;
                            if (nn == nc)
                            {
                                nn = 0;
                            }
                            Q1.X = e.Nodes[j].X;
                            Q1.Y = e.Nodes[j].Y;

                            Q2.X = e.Nodes[nn].X;
                            Q2.Y = e.Nodes[nn].Y;

                            int vCross = 0;
                            Point2d Pa;
                            Point2d Pb;
                            // Each candidate is kept only when stDraw.OnLine accepts it for this
                            // edge.
                            vCross = stDraw.CrossLineCircle(Q1, Q2, cp, vRadius, out Pa, out Pb);

                            if (vCross > 0)
                            {
                                if (stDraw.OnLine(Q1, Q2, Pa))
                                {
                                    np[i].X = Pa.X;
                                    np[i].Y = Pa.Y;
                                    i++;
                                }
                                // The check between the two candidates stops at exactly two
                                // points, since np holds only two.
                                if (i >= 2)
                                {
                                    break;
                                }
                                if (stDraw.OnLine(Q1, Q2, Pb))
                                {
                                    np[i].X = Pb.X;
                                    np[i].Y = Pb.Y;
                                    i++;
                                }
                                if (i >= 2)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // The inner break leaves only the edge loop; this check ends the element loop
                    // as well.
                    if (i >= 2)
                    {
                        break;
                    }
                }

                if (i >= 2)
                {
                    // Orders the ends by X: checked puts the smaller X first, unchecked the
                    // larger; ends at x=5 and x=2 become 2,5 when checked and 5,2 when not.
                    if (vArcX == true)
                    {
                        if (np[1].X < np[0].X)
                        {
                            Pr1.X = np[0].X;
                            Pr1.Y = np[0].Y;
                            np[0].X = np[1].X;
                            np[0].Y = np[1].Y;
                            np[1].X = Pr1.X;
                            np[1].Y = Pr1.Y;
                        }
                    }
                    else
                    {
                        if (np[0].X < np[1].X)
                        {
                            Pr1.X = np[0].X;
                            Pr1.Y = np[0].Y;
                            np[0].X = np[1].X;
                            np[0].Y = np[1].Y;
                            np[1].X = Pr1.X;
                            np[1].Y = Pr1.Y;
                        }
                    }

                    vAngle[0] = stDraw.GetAngle(cp.X, cp.Y, np[0].X, np[0].Y);
                    vAngle[1] = stDraw.GetAngle(cp.X, cp.Y, np[1].X, np[1].Y);

                    // Adds 360 when the start angle exceeds the end angle, so the sweep stored
                    // next is not negative; start 300 and end 30 become 300 and 390, a sweep of
                    // 90.
                    if (vAngle[0] > vAngle[1])
                    {
                        vAngle[1] = vAngle[1] + 360;
                    }

                    m_Elem = new Element();

                    m_Elem.ID = stcc.Int(txtID.Text);
                    // Twelve values: centre X,Y,Z, radius, start angle, sweep, then both end
                    // points with Z set to 0.
                    m_Elem.InitGeoValue(12);
                    m_Elem.GeoValues[0] = P1.X;
                    m_Elem.GeoValues[1] = P1.Y;
                    m_Elem.GeoValues[2] = P1.Z;
                    m_Elem.GeoValues[3] = vRadius;
                    m_Elem.GeoValues[4] = vAngle[0];
                    m_Elem.GeoValues[5] = vAngle[1] - vAngle[0];
                    m_Elem.GeoValues[6] = np[0].X;
                    m_Elem.GeoValues[7] = np[0].Y;
                    m_Elem.GeoValues[8] = 0;
                    m_Elem.GeoValues[9] = np[1].X;
                    m_Elem.GeoValues[10] = np[1].Y;
                    m_Elem.GeoValues[11] = 0;

                    m_Elem.Type = ElementType.GeoArc_2D;
                    m_Elem.Prop = Property.NullProperty;

                    m_Elem.LineColor = System.Drawing.Color.Red;

                    m_NorbetraBox.PickElement = m_Elem;
                }
            }
            m_NorbetraBox.Invalidate();
        }
        #endregion

        #region ピックアイコン
        /// <summary>
        /// ピックアイコンの更新
        /// </summary>
        private void RePickIcon()
        {
            // Every label is reset first, so a pick state other than 1 or 2 leaves none
            // highlighted.
            lblPickCenterPoint.Image = null;
            lblPickCenterPoint.BackColor = System.Drawing.SystemColors.Control;
            lblPickRadius.Image = null;
            lblPickRadius.BackColor = System.Drawing.SystemColors.Control;

            lblCenterPoint.BackColor = System.Drawing.SystemColors.ControlLight;
            lblCenterX.BackColor = System.Drawing.SystemColors.ControlLight;
            lblCenterY.BackColor = System.Drawing.SystemColors.ControlLight;
            lblRadius.BackColor = System.Drawing.SystemColors.ControlLight;

            switch (m_PickState)
            {
                case (1):   // 中心座標
                    lblPickCenterPoint.Image = Norbetra.Properties.Resources.mouse;
                    lblPickCenterPoint.BackColor = System.Drawing.Color.LightCyan;

                    lblCenterPoint.BackColor = System.Drawing.Color.LightCyan;
                    lblCenterX.BackColor = System.Drawing.Color.LightCyan;
                    lblCenterY.BackColor = System.Drawing.Color.LightCyan;
                    break;
                case (2):   // 半径
                    lblPickRadius.Image = Norbetra.Properties.Resources.mouse;
                    lblPickRadius.BackColor = System.Drawing.Color.LightCyan;

                    lblRadius.BackColor = System.Drawing.Color.LightCyan;
                    break;
            }
        }
        #endregion
        #region 共通
        /// <summary>
        /// データクリア
        /// </summary>
        private void ClearData()
        {
            m_NorbetraBox.PickElement = null;
            m_NorbetraBox.Invalidate();

            m_Elem = null;

            // Returns the box to the centre pick, so each new arc starts with its centre.
            m_NorbetraBox.PickState = 1;
            m_PickState = 1;

            // Proposes the next ID in the target object; a largest ID of 7 gives "8".
            txtID.Text = stcc.Str(m_NorbetraBox.Data.Objects[m_ObjID2].ElementMaxID + 1);
            txtCenterX.Text = "";
            txtCenterY.Text = "";
            txtRadius.Text = "";

            txtCenterX.Focus();

            return;
        }
        #endregion
        #region 座標指定
        /// <summary>
        /// ダイアログの画面上でPoint点に移動させる
        /// </summary>
        public void SetPosition(System.Drawing.Point vPoint, NorbetraBox vOwnBox)
        {
            // Screen position of the box's client origin, used to turn vPoint into screen
            // coordinates.
            System.Drawing.Point vtp;
            vtp = vOwnBox.PointToScreen(new System.Drawing.Point(0, 0));

            // If the dialog would leave the box's client area at vPoint, it docks bottom-right
            // instead.
            if ((vPoint.X < 0 ) ||
                (vPoint.Y < 0) ||
                (vPoint.X + this.Width > vOwnBox.ClientSize.Width) ||
                (vPoint.Y + this.Height > vOwnBox.ClientSize.Height))
            {
                //-------------------------------
                // はみ出すときは右下を基準にする
                //-------------------------------
                this.RectSidePosition = RectSidePosition.RightBottom;
            }
            else
            {
                // Free makes RePosition return without moving, so the explicit Location here is
                // kept; a box origin at (100,200) and vPoint (10,20) give (110,220).
                this.RectSidePosition = RectSidePosition.Free;
                this.Location = new System.Drawing.Point(vtp.X + vPoint.X, vtp.Y + vPoint.Y);
            }
        }


        /// <summary>
        /// ダイアログの画面上の配置を決める
        /// </summary>
        public void RePosition()
        {
            if (m_NorbetraBox == null)
            {
                return;
            }

            int w, h;
            System.Drawing.Point vtp;
            // Starts from the box's screen origin, which is already the left-top result.
            vtp = m_NorbetraBox.PointToScreen(new System.Drawing.Point(0, 0));

            w = m_NorbetraBox.ClientSize.Width;
            h = m_NorbetraBox.ClientSize.Height;
            switch (m_RectSidePosition )
            {
                case (RectSidePosition.RightTop):
                    // Shifts by stcc.AdjPlus of the spare width; a box 800 wide and a dialog 272
                    // wide pass 528.
                    vtp.X += stcc.AdjPlus(w - this.Width);
                    break;
                case (RectSidePosition.LeftBottom):
                    vtp.Y += stcc.AdjPlus(h - this.Height);
                    break;
                case (RectSidePosition.RightBottom):
                    vtp.X += stcc.AdjPlus(w - this.Width);
                    vtp.Y += stcc.AdjPlus(h - this.Height);
                    break;
                case (RectSidePosition.LeftTop):
                    break;
                default:
                    // Free, or any unlisted value, leaves the location as it is.
                    return;
            }
            this.Location = new System.Drawing.Point(vtp.X, vtp.Y);
        }
        #endregion

        #region ツールバーメニュー
        private void toolLeftTop_Click(object sender, EventArgs e)
        {
            this.RectSidePosition = RectSidePosition.LeftTop;
        }

        private void toolRightTop_Click(object sender, EventArgs e)
        {
            this.RectSidePosition = RectSidePosition.RightTop;
        }

        private void toolLeftBottom_Click(object sender, EventArgs e)
        {
            this.RectSidePosition = RectSidePosition.LeftBottom;
        }

        private void toolRightBottom_Click(object sender, EventArgs e)
        {
            this.RectSidePosition = RectSidePosition.RightBottom;
        }
        #endregion
        #region 共通ボタン
        /// <summary>
        /// Restores the edited element's visibility, stores the docking corner, detaches the box
        /// events and ends arc-edit mode before deciding what the box does next.
        /// </summary>
        private void FrmEditEnco_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            //-------------------
            // 表示設定記録を元に戻す
            //-------------------
            if ((m_BaseElem != null) &&
                (m_BaseElem.Visible != m_BaseVisible))
            {
                // Compares with the saved value so MetaChangeFlg is raised only when visibility
                // really changes.
                m_BaseElem.Visible = m_BaseVisible;
                m_NorbetraBox.Data.Objects[m_ObjID1].MetaChangeFlg = true;
            }

            //----------------------------
            // ダイアログの位置状態を保持する
            //----------------------------
            m_NorbetraBox.DlgPosition = this.RectSidePosition;

            //-------------------
            // 要素抽出イベントの切離し
            //-------------------
            m_NorbetraBox.Pick -= new NorbetraBox.PickHandler(this.m_NorbetraBox_Pick);
            // Removing a new delegate works because delegates with the same target and method
            // compare equal, so these match the ones added in ShowNew or ShowEdit.
            m_NorbetraBox.PickEnter -= new NorbetraBox.PickEnterHandler(this.m_NorbetraBox_PickEnter);
            m_NorbetraBox.EditMode = NorbetraEditMode.NotEdit;

            //-------------------------------
            // 選択指示に入る場合があるので調べる
            //-------------------------------
            FrmSelectPick vFrmSelectPick = new FrmSelectPick();

            vFrmSelectPick.RectSidePosition = this.RectSidePosition;
            // After an edit, FrmSelectPick is offered on the source object; if it shows, the box's
            // pick state and preview are left for it and this handler returns early.
            if (m_EditMode == 10)
            {
                if (vFrmSelectPick.ShowSelect(m_NorbetraBox, m_ObjID1) == true)
                {
                    m_NorbetraBox.Invalidate();
                    m_NorbetraBox.ReStatus();
                    return;
                }
            }
            //-------------------------
            // 図形を抽出しない状態に戻す
            //-------------------------
            m_NorbetraBox.PickState = PickStates.NONE;
            m_NorbetraBox.PickElement = null;
            m_NorbetraBox.Invalidate();
        }
        #endregion
        #region ボタンの処理
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void lblPickCenterPoint_Click(object sender, EventArgs e)
        {
            // Also wired to the centre labels and to the centre fields' Enter and Click, so
            // entering a field switches which value the next pick fills.
            m_NorbetraBox.PickState = 1;
            m_PickState = m_NorbetraBox.PickState;

            RePickIcon();

            ReElem();
        }
        private void lblPickRadius_Click(object sender, EventArgs e)
        {
            // Also wired to the radius label and to the radius field's Enter and Click.
            m_NorbetraBox.PickState = 2;
            m_PickState = m_NorbetraBox.PickState;

            RePickIcon();
            ReElem();
        }
       
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            this.procUpdate();
        }

        private void procUpdate()
        {
            // Rebuilds from the current field text first, so edits not yet validated are still
            // committed.
            ReElem();

            //--------------
            // データ取得失敗
            //--------------
            if (m_Elem == null)
            {
                MessageBox.Show(
                    this,
                    stDll.gl("FrmEditElement_m_1"),
                    stDll.gl("FrmEditElement_m_1_tit"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);

                return;
            }
            //----------------
            // データ重複チェック
            //----------------
            if (m_EditMode == 0 ||
                m_BaseElem.ID != m_Elem.ID)
            {
                if (m_NorbetraBox.Data.Objects[m_ObjID2].Elements.ContainsKey(m_Elem.ID) == true)
                {
                    MessageBox.Show(
                        this,
                        stDll.gl("FrmEditElement_m_2"),
                        stDll.gl("FrmEditElement_m_1_tit"),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);

                    return;
                }
            }
            //-------
            // 新規作成
            //-------
            if (m_EditMode == 0)
            {
                // New mode adds the element and clears the fields; the dialog stays open for the
                // next arc.
                m_NorbetraBox.Data.Objects[m_ObjID2].AddElem(m_Elem);

                ClearData();
                return;
            }

            //------
            // 修正
            //------
            m_NorbetraBox.Data.Objects[m_ObjID2].RemoveElem(m_BaseElem);
            m_NorbetraBox.Data.Objects[m_ObjID2].AddElem(m_Elem);

            // Points m_BaseElem at the new element, so the closing handler's visibility restore
            // acts on it rather than on the removed one.
            m_BaseElem = m_Elem;

            this.Close();
        }
        private void txtRadius_KeyDown(object sender, KeyEventArgs e)
        {
            // Return refreshes the preview without committing.
            if (e.KeyCode == Keys.Return)
            {
                ReElem();
            }
        }

        private void txtRadius_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Rebuilds the preview when a field loses focus; the event is never cancelled, so
            // focus always moves on.
            ReElem();
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {

            // Only available when editing, matching the button shown only in ShowEdit.
            if (m_EditMode != 10 )
            {
                return;
            }
            if (MessageBox.Show(
                this,
                stDll.gl("FrmEditElement_m_3"),
                stDll.gl("FrmEditElement_m_3_tit"),
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Asterisk) == DialogResult.Cancel)
            {
                return;
            }
            // Removes the original from the target object after an OK confirmation; closing then
            // runs the usual restore and cleanup.
            m_NorbetraBox.Data.Objects[m_ObjID2].RemoveElem(m_BaseElem);

            Close();
        }
        #endregion
    }
}
