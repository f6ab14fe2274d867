/*
 * Map control built on Panel that draws the shapes held in a NorbetraData, pans and zooms the
 * view, and runs mouse-driven editors for GeoPolygon/GeoPolyline, GeoDiaGrid and GeoArc_2D
 * elements plus a click-to-select mode. Its state is MouseMode, EditMode and the integer
 * PickState, with PickElement as the working element and PickElementBase as the stored original.
 * Changing those through their setters runs ReStatus, which raises StatusChange, redraws, and
 * rewrites the cursor, status hints and context menu. Callers begin with EditStart, AddElem,
 * EditElem or SelectStart and finish with EditUpdate, EditCancel, SelectUpdate or SelectCancel.
 * setGLbl must run first, because the context menus do not exist until it does.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Norbetra
{
	/// <summary>
	/// Hosts a bottom tool strip (m_PnlTools) holding left, center and right page panels; the
	/// drawing area is the client rectangle minus that strip, as ViewArea computes.
	/// </summary>
	public class NorbetraBox : Panel
	{
		/// <summary>
		/// Signature of the Pick event, which the Enko editor raises after each centre or radius
		/// click that rebuilds the arc.
		/// </summary>
		public delegate void PickHandler( Object sender, System.EventArgs e );
		public delegate void PickEnterHandler( Object sender, System.EventArgs e );

		#region 変数

		/// <summary>
		/// Container created in InitializeComponent; the ToolTip is created inside it, and it is
		/// disposed first in Dispose(true).
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Shape layers (Objects) and the view transform (TransFormer); created in Init with this
		/// control passed in, and read by every paint and hit test.
		/// </summary>
		private NorbetraData m_Data;
		/// <summary>
		/// Free, Grab or Zoom; the edit and select mouse handlers act only in Free.
		/// </summary>
		private NorbetraMouseMode m_MouseMode;

		/// <summary>
		/// Loaded from an embedded resource in Init and shown in Grab mode, including after each
		/// pan drag ends.
		/// </summary>
		private Cursor m_arrowmove;			// 矢印移動カーソル
		private Cursor m_zoommove;			// 拡大縮小カーソル
		/// <summary>
		/// Set by a left press in Grab or Zoom and by the Enko centre click; OnMouseUp clears it,
		/// except in Free mode while EditEnko is active.
		/// </summary>
		private bool m_move_start;			// true=移動中orズーム中
		/// <summary>
		/// Hit tolerance in screen pixels for every point, line and radius test; a distance of 2 or
		/// less counts as a hit.
		/// </summary>
		private int m_PickLength = 2;		// 図形をつかむ距離
		/// <summary>
		/// Shared screen-pixel point whose role depends on the mode: pan anchor in Grab, first
		/// zoom-box corner, live position of a dragged vertex or grid corner, or the Enko centre.
		/// </summary>
		private Point m_mouse1 = Point.Empty;			// マウスカーソル１の位置
		/// <summary>
		/// Second zoom-box corner in Zoom mode, or the cursor point that sets the Enko radius
		/// preview.
		/// </summary>
		private Point m_mouse2 = Point.Empty;			// マウスカーソル２の位置
		/// <summary>
		/// Passed to DrawObjects; true during Grab and Zoom drags and reset on every mouse up.
		/// </summary>
		private bool m_QuickMode;			// true=高速の画面再描画
		/// <summary>
		/// Pixel amount given to TransFormer.Zoom by ZoomUp and ZoomDown, and negated for a right
		/// click in Zoom mode.
		/// </summary>
		private int m_ZoomWidthDefault = 128;// 拡大縮小の長さのデフォルト値
		private Pen m_RectPen;				// 枠線ペンオブジェクト
		private Pen m_PickPen = Pens.Magenta;			// 選択した図形を示すペンオブジェクト
		private Brush m_EditPointBrush;		// 編集補助ブラシ
		private Pen m_EditPen;				// 編集補助ペン１
		private Pen m_EditPen2;				// 編集補助ペン２
		private Point m_DlgLocation = new Point( -1,-1 );	// 入力ダイアログの位置
		private RectSidePosition m_DlgPosition = RectSidePosition.RightBottom; // 入力ダイアログの位置
		/// <summary>
		/// NotEdit, EditElement, EditEnko or SelectElement; written through the EditMode property
		/// so that StatusChange fires.
		/// </summary>
		private NorbetraEditMode m_EditMode;		// 編集処理中かどうか（編集モードの状態）
		/// <summary>
		/// Sub-step of the active editor. PickStates.NONE is idle, and 1 to 3 mean a vertex,
		/// centre, radius or grid corner is being placed; each number's meaning depends on EditMode
		/// and the element type.
		/// </summary>
		private int m_PickState;			// 編集中の様々な状態
		/// <summary>
		/// Previous PickState, saved by the setter only when the value actually changes.
		/// </summary>
		private int m_LastPickState;		// １つ前の編集中の様々な状態
		/// <summary>
		/// Key into m_Data.Objects for the layer being edited or selected; EditEnd and SelectEnd
		/// reset it to 0.
		/// </summary>
		private int m_PickObjID;			// 編集中の表示・設定オブジェクトのＩＤ値
		private int m_PickObjID2;			// ③編集中の元データ表示オブジェクトのＩＤ値
		/// <summary>
		/// For polygons, the index of the vertex being moved; a right click also sets it to a
		/// segment's end index or to the point count.
		/// </summary>
		private int m_PickIndex;			// 注目している図形の点の配列のインデックス
		/// <summary>
		/// Working element: a fresh Element when adding, a Copy of the stored element when editing,
		/// or the element chosen during selection.
		/// </summary>
		private Element m_PickElem;			// いま注目している図形データ
		/// <summary>
		/// Null while a new element is being added; EditUpdate, EditCancel and the right-click
		/// menus use this null test to tell adding from editing.
		/// </summary>
		private Element m_PickElemBase;		// コピー元の図形データ／編集前バックアップデータ
		/// <summary>
		/// Candidate elements under the cursor during selection, recomputed on each move and each
		/// left click while PickState is 1.
		/// </summary>
		private Element[] m_PickElems;		// 選択中の一時的な図形データ配列
		private string m_FreeMenuText = "";	// 自由モード時のステータスバーに表示される情報のデフォルト値
		/// <summary>
		/// Refreshed from FindForm on every parent change, because FindForm returns null while the
		/// control has no parent, as in the constructor.
		/// </summary>
		private System.Windows.Forms.Form m_OwnForm;		// 親のフォーム
		/// <summary>
		/// Type filter passed to PickElements during selection; EditUpdate and EditCancel reuse it
		/// to restart selection with the same type.
		/// </summary>
		private ElementType m_PickElementType = ElementType.Null;	// 選択処理中の図形データの種類
		/// <summary>
		/// Visible value the stored element had before EditStart hid it; EditCancel puts it back.
		/// </summary>
		private bool m_BaseVisible = true;	// true=編集前の図形データの表示フラグプロパティの状態
		/// <summary>
		/// Copied from the vNew argument of EditStart and tested there to choose between creating
		/// and copying.
		/// </summary>
		private bool m_EditNew = true;		// true=新規作成中 false=既存図形編集中
		private int m_PickUserType = -1;	// 指定したユーザデータ値の値のみ対象とする -1=すべて対象
		/// <summary>
		/// LineColor given to new elements; AddElem sets it from its argument and AddEnko sets red.
		/// Transparent makes the paint helpers fall back to the layer colour.
		/// </summary>
		private System.Drawing.Color m_DefLineColor = Color.Transparent;	// 初期描画色
		private Size m_EditInfoSize = new Size( 340,600 );	// 図形編集フォームのサイズ
		/// <summary>
		/// Left-press position inside a floating page; page_MouseMove moves that page by the
		/// cursor's offset from it.
		/// </summary>
		private Point  m_PageMousePoint = new Point();

		// ステータスバーのコントロール
		private ToolStripItem m_MessageCtrl;
		// ツールヒントコントロール
		private ToolTip m_ToolTip;

		// 新規作成 右クリックメニューのコントロール
		private ContextMenu m_NewMenu;
		// 編集中 右クリックメニューのコントロール
		private ContextMenu m_EditMenu;
		// 選択モード 右クリックメニューのコントロール
		private ContextMenu m_SelectMenu;

		/// <summary>
		/// Bottom-docked strip; its height is subtracted from the client area in ViewArea, so
		/// shapes are never drawn beneath it.
		/// </summary>
		private Panel m_PnlTools;
		/// <summary>
		/// Left-docked holder for the PageStatus page; its width is set from that page in
		/// OnParentChanged.
		/// </summary>
		private PagePanel m_PpnlLeft;
		/// <summary>
		/// Undocked holder for the edit or select page; its Left is set to the left panel's width
		/// each time such a page is shown.
		/// </summary>
		private PagePanel m_PpnlCenter;
		/// <summary>
		/// Right-docked holder for PageRightStatus; it is hidden and emptied when its pages raise
		/// AllClose.
		/// </summary>
		private PagePanel m_PpnlRight;

		/// <summary>
		/// Left status page with the message and left/right click hints. It is recreated on every
		/// parent change and is null before the first one, which makes ReStatus return at once.
		/// </summary>
		private PageStatus m_PageStatus;
		/// <summary>
		/// Shows the world coordinate under the cursor; OnMouseMove updates it on each move and
		/// expects it to exist, which holds after the first parent change.
		/// </summary>
		private PageRightStatus m_PageRightStatus;
		/// <summary>
		/// Page shown while an element is edited. EditStart creates it and EditEnd disposes it; a
		/// non-zero ID on it replaces the element's ID in EditUpdate.
		/// </summary>
		private PageEditElem m_PageEditElem;
		/// <summary>
		/// Page shown during selection; SelectStart creates it and SelectEnd disposes it.
		/// </summary>
		private PageSelectElem m_PageSelectElem;

		#endregion
		#region イベント

		/// <summary>
		/// 編集工程の状態が変化した時
		/// </summary>
		public event System.EventHandler StatusChange;

		/// <summary>
		/// 図形が確定した時
		/// </summary>
		public event PickHandler Pick;

		/// <summary>
		/// 図形が入力された時
		/// </summary>
		public event PickEnterHandler PickEnter;

		#endregion
		#region コンストラクタ・デストラクタ

		/// <summary>
		/// All setup happens in Init; the status pages need a parent and are created later, in
		/// OnParentChanged.
		/// </summary>
		public NorbetraBox()
		{
			Init();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		private void Init()
		{

			// フォームのデザインによって生成されたメソッド
			InitializeComponent();

			// Owner-drawn painting with double buffering, so the frequent Invalidate calls during
			// drags and previews redraw in one pass per paint.
			this.SetStyle
				( ControlStyles.UserPaint
				| ControlStyles.AllPaintingInWmPaint
				| ControlStyles.DoubleBuffer
				, true);

			// ツールヒントコントロールの生成と初期化
			m_ToolTip = new ToolTip( components );
			// ShowAlways keeps the hints visible even when the owning form is not the active
			// window.
			m_ToolTip.ShowAlways = true;

			// エミックスオブジェクトの初期値指定
			this.BackColor = System.Drawing.Color.Black;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

			// 編集工程などのデータ自体クラスオブジェクトの生成と初期化
			m_Data = new NorbetraData( this );

			// 移動矢印カーソルの生成と初期化
			System.Reflection.Assembly myAssembly =
				System.Reflection.Assembly.GetExecutingAssembly();

			// The resource names must match the embedded cursor files in this assembly exactly.
			m_arrowmove = new Cursor( myAssembly.GetManifestResourceStream
				("Norbetra.Cursor.arrow_move.cur") );

			// 拡大縮小カーソルの生成と初期化
			m_zoommove = new Cursor( myAssembly.GetManifestResourceStream
				("Norbetra.Cursor.zoom_move.cur") );


			// 破線枠ペンオブジェクトの生成と初期化
			m_RectPen = new System.Drawing.Pen
				( System.Drawing.Color.Silver, 1 );
			// Dashed silver pen used for the zoom box, the grid outline and grid lines, the radius
			// preview and the rubber-band lines to the cursor.
			m_RectPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

			// 編集支援点ブラシオブジェクトの生成と初期化
			m_EditPointBrush = new System.Drawing.SolidBrush
				( Color.LightGreen );

			// 編集支援線ペンオブジェクトの生成と初期化
			m_EditPen = new System.Drawing.Pen( System.Drawing.Color.Lime, 2 );

			// 親のフォームの格納
			m_OwnForm = this.FindForm();

			// The owner form is looked up again on each parent change, because at this point the
			// control usually has no parent yet.
			this.ParentChanged += NorbetraBox_ParentChanged;

			// The tool strip and its three page panels are built in code here rather than by the
			// designer method.
			m_PnlTools = new Panel();
			m_PpnlRight = new PagePanel();
			m_PpnlLeft = new PagePanel();
			m_PpnlCenter = new PagePanel();

			// Layout is suspended while the panels are configured and added, then resumed once at
			// the end.
			SuspendLayout();

			// 
			// m_ppnlLeft
			// 
			m_PpnlLeft.Name = "ppnlLeftOnNorbetra";
			m_PpnlLeft.TabIndex = 0;
			m_PpnlLeft.Visible = true;
			// Docked left, so this location is overridden by docking; OnParentChanged later
			// replaces the width with that of PageStatus.
			this.m_PpnlLeft.Location = new System.Drawing.Point(0, 0); 
			this.m_PpnlLeft.Size = new System.Drawing.Size(100, 28); 
			this.m_PpnlLeft.Dock = System.Windows.Forms.DockStyle.Left;

			// 
			// m_ppnlCenter
			// 
			m_PpnlCenter.Name = "ppnlRightOnNorbetra";
			m_PpnlCenter.TabIndex = 0;
			m_PpnlCenter.Visible = true;
			// Not docked; SelectStart and EditStart move its Left to the left panel's width before
			// showing a page in it.
			this.m_PpnlCenter.Location = new System.Drawing.Point(100, 0); 
			this.m_PpnlCenter.Size = new System.Drawing.Size(100, 28); 

			// 
			// m_PpnlRight
			// 
			m_PpnlRight.Name = "ppnlOnNorbetra";
			m_PpnlRight.TabIndex = 0;
			m_PpnlRight.Visible = true;
			this.m_PpnlRight.Location = new System.Drawing.Point(0, 0); 
			this.m_PpnlRight.Size = new System.Drawing.Size(100, 28); 
			this.m_PpnlRight.Dock = System.Windows.Forms.DockStyle.Right;
			// Only the right panel is wired to AllClose; the handler hides it but leaves its width
			// as it was.
			this.m_PpnlRight.AllClose += new System.EventHandler(m_PagePanel_AllClose);

			// 
			// m_PnlTools
			// 
			m_PnlTools.Name = "pnlToolsOnNorbetra";
			m_PnlTools.TabIndex = 0;
			m_PnlTools.Visible = true;
			this.m_PnlTools.Location = new System.Drawing.Point(0, 0);
			this.m_PnlTools.Size = new System.Drawing.Size(100, 28); 
			// Docked to the bottom with the system control colour and the default cursor,
			// regardless of the mode cursor set on the map area.
			this.m_PnlTools.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_PnlTools.BackColor = System.Drawing.SystemColors.Control;
			this.m_PnlTools.Cursor = System.Windows.Forms.Cursors.Default;

			// コントロールの追加
			m_PnlTools.Controls.Add( m_PpnlLeft );
			m_PnlTools.Controls.Add( m_PpnlCenter );
			m_PnlTools.Controls.Add( m_PpnlRight );
			this.Controls.Add(m_PnlTools);
			// PerformLayout applies the docking at once instead of waiting for the next layout
			// pass.
			ResumeLayout( false );
			PerformLayout();
		}

		#region スプリットボタン（サイズ変更用）関連メソッド

		private void m_PnlTools_SizeChanged( object sender, EventArgs e )
		{
		}

		#endregion
		#region 右クリックメニューコントロールのイベントメソッド
		/// <summary>
		/// Handler for the select-menu item; it leaves selection mode and clears the picked element
		/// and candidates.
		/// </summary>
		private void m_SelectMenu_Cancel( object sender, EventArgs e )
		{
			SelectCancel();
		}

		/// <summary>
		/// 右クリックメニューが閉じられた時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_ProcMenu_Collapse( object sender, EventArgs e )
		{
			// 右クリックメニューの非表示化
			this.ContextMenu = null;
		}

		/// <summary>
		/// [新規作成メニュー] 図形の削除処理を行います
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_Procmenu_UpdateDel( object sender, EventArgs e )
		{
			// Delete and continue: for an edited element, EditUpdate asks for confirmation,
			// removes the original, and then reopens selection on the same layer.
			EditUpdate( true, false );
		}
		/// <summary>
		/// [新規作成メニュー]｜[編集中メニュー] 新規に図形を作成
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_Procmenu_Update( object sender, EventArgs e )
		{
			// Apply and continue: a new element is added and another add of the same type begins;
			// an edited element is replaced and selection reopens.
			EditUpdate( false, false );
		}
		/// <summary>
		/// [編集中]ボタン [新規作成メニュー]｜[編集中メニュー] 図形を作成後終了
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_Procmenu_UpdateEnd( object sender, EventArgs e )
		{
			// Apply and finish: the result is stored and no further edit or selection starts.
			EditUpdate( false, true );
		}
		/// <summary>
		/// [新規作成メニュー]｜[編集中メニュー] 編集中止
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_Procmenu_Cancel( object sender, EventArgs e )
		{
			// Cancel, choosing by whether an original exists: adding ends outright, while editing
			// restores the original and returns to selection.
			EditCancel();
		}
		/// <summary>
		/// [編集ボタン]　[新規作成メニュー]｜[編集中メニュー] 編集中止後、終了
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_Procmenu_CancelEnd( object sender, EventArgs e )
		{
			// Cancel and finish, restoring the original's visibility when an existing element was
			// being edited.
			EditCancel( true );
		}

		/// <summary>
		/// [新規作成メニュー]｜[編集中メニュー] 図形情報入力の表示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_Procmenu_InputInfo( object sender, EventArgs e )
		{
			// Opens the grid dialog for GeoDiaGrid elements and the general info dialog for any
			// other type.
			ShowEditInfo();
		}

		#endregion
		#region ページパネルコントロールのイベントメソッド

		/// <summary>
		/// After this the right panel stays hidden until something shows it again.
		/// </summary>
		private void m_PagePanel_AllClose( object sender, EventArgs e )
		{
			// 右スペースパネルの状態格納
			m_PpnlRight.Visible = false;
			// 右スペースパネルの中を空にする
			m_PpnlRight.PageClear();
			// Widthの値をそのまま残しておく
		}

		private void NorbetraBox_ParentChanged( object sender, EventArgs e )
		{
			m_OwnForm = this.FindForm();
		}

		#endregion

		/// <summary>
		/// 削除前の処理は Dispose で行います（ファイナライザスレッドからは行わない）
		/// </summary>
		~NorbetraBox()
		{
		}

		/// <summary>
		/// 削除前の処理を行います
		/// </summary>
		private void MyDispose()
		{
			// ブラシオブジェクトの削除
			m_EditPointBrush.Dispose();

			// ペンオブジェクトの削除
			m_EditPen.Dispose();
			if ( m_EditPen2 != null ) {
				m_EditPen2.Dispose();
			}

			// カーソルオブジェクトの削除
			m_arrowmove.Dispose();
			m_zoommove.Dispose();

			// Objects created in Init are disposed unconditionally; pages, the second edit pen and
			// the menus are created later, so each of those is checked for null.
			m_PpnlRight.Dispose();
			// ツールヒントコントロールの削除
			m_ToolTip.Dispose();

			m_PnlTools.Dispose();
			m_PpnlLeft.Dispose();
			m_PpnlCenter.Dispose();

			// ステータスバーメッセージバーの削除
			if ( m_PageStatus != null ) {
				m_PageStatus.Dispose();
			}

			// ステータスバーメッセージバーの削除
			if (m_PageRightStatus != null) {
				m_PageRightStatus.Dispose();
			}

			if ( m_PageEditElem != null ) {
				m_PageEditElem.Dispose();
			}

			if ( m_PageSelectElem != null ) {
				m_PageSelectElem.Dispose();
			}

			// 新規作成モード右クリックメニューの削除（setGLbl 前は無い）
			if ( m_NewMenu != null ) m_NewMenu.Dispose();
			// 選択モード右クリックメニューの削除
			if ( m_SelectMenu != null ) m_SelectMenu.Dispose();
			// 編集モード右クリックメニューの削除
			if ( m_EditMenu != null ) m_EditMenu.Dispose();
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Managed objects are released only when disposing is true; the finalizer path runs
			// only the base.
			if ( disposing && components != null ) {
				components.Dispose();
			}
			if ( disposing ) {
				MyDispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// フォームのデザインによって生成されたメソッド
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion
		#region プロパティ

		/// <summary>
		/// Re-exposes the base property with a designer DefaultValue that matches the FixedSingle
		/// set in Init.
		/// </summary>
		[System.ComponentModel.DefaultValue(typeof(System.Windows.Forms.BorderStyle), "BorderStyle.FixedSingle")]
		public BorderStyle BorderStyle
		{
			get {
				return base.BorderStyle;
			}
			set {
				base.BorderStyle = value;
			}
		}

		/// <summary>
		/// Re-exposes the base property with a designer DefaultValue that matches the black
		/// background set in Init.
		/// </summary>
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Color.Black")]
		public Color BackColor
		{
			get {
				return base.BackColor;
			}
			set {
				base.BackColor = value;
			}
		}
		/// <summary>
		/// 図形情報入力の明細と結果のリストボックスのサイズ
		/// </summary>
		public Size EditInfoSize
		{
			get {
				return m_EditInfoSize;
			}
			set {
				m_EditInfoSize = value;
			}
		}

		/// <summary>
		/// 指定したユーザデータ値の値のみ対象とする 
		/// -1=すべて対象、0以上=指定値のみ対象とする
		/// </summary>
		public int PickUserType
		{
			get {
				return m_PickUserType;
			}
			set {
				m_PickUserType = value;
			}
		}

		/// <summary>
		/// 注目している図形の点の配列のインデックス
		/// </summary>
		public int PickIndex
		{
			get {
				return m_PickIndex;
			}
			set {
				m_PickIndex = value;
			}
		}

		/// <summary>
		/// 自由モード時の右クリックメニュー
		/// </summary>
		public ContextMenu FreeMenu
		{
			get {
				return m_FreeMenu;
			}
			// Calling OnStatusChange lets ReStatus install the new menu immediately when the
			// control is in idle Free mode, once PageStatus exists.
			set {
				m_FreeMenu = value;
				OnStatusChange();
			}
		}
		private ContextMenu m_FreeMenu;

		/// <summary>
		/// 自由モード時のステータスバーメッセージ
		/// </summary>
		public string FreeMenuText
		{
			get {
				return m_FreeMenuText;
			}
			set {
				// The text shows as the right-click hint in idle Free mode, refreshed at once
				// through OnStatusChange.
				m_FreeMenuText = value;
				OnStatusChange();
			}
		}


		/// <summary>
		/// 選択処理中の図形データの種類
		/// </summary>
		public ElementType PickElementType
		{
			get {
				return m_PickElementType;
			}
			set {
				m_PickElementType = value;
			}
		}

		/// <summary>
		/// ステースバーのメッセージコントロール
		/// </summary>
		public ToolStripItem MessageControl
		{
			get {
				return m_MessageCtrl;
			}
			set {
				m_MessageCtrl = value;
			}
		}

		/// <summary>
		/// 編集補助ダイアログの配置方法
		/// </summary>
		public RectSidePosition DlgPosition
		{
			get {
				return m_DlgPosition;
			}
			set {
				m_DlgPosition = value;
			}
		}

		/// <summary>
		/// 図形データのオブジェクトにアクセスするためのプロパティ
		/// </summary>
		public NorbetraData Data
		{
			get {
				return m_Data;
			}
		}

		/// <summary>
		/// 編集工程の状態のプロパティ
		/// </summary>
		public NorbetraEditMode EditMode
		{
			get {
				return m_EditMode;
			}
			set {
				// 編集モードが前回と同じなら何もしない
				if (m_EditMode != value) {
					// OnStatusChange redraws every object and rewrites the status bar, cursor and
					// context menu, so a real change is required before it runs.
					m_EditMode = value;
					OnStatusChange();
				}

			}
		}

		/// <summary>
		/// マウスカーソルのポイントを格納するプロパティ１
		/// </summary>
		public Point MousePoint1
		{
			get {
				return m_mouse1;
			}
			set {
				m_mouse1 = value;
			}
		}

		/// <summary>
		/// マウスカーソルのポイントを格納するプロパティ２
		/// </summary>
		public Point MousePoint2
		{
			get {
				return m_mouse2;
			}
			set {
				m_mouse2 = value;
			}
		}

		/// <summary>
		/// 編集補助ダイアログの位置のプロパティ
		/// </summary>
		public Point DlgLocation
		{
			get {
				return m_DlgLocation;
			}
			set {
				m_DlgLocation = value;
			}
		}

		/// <summary>
		/// マウスのドラッグ移動が開始されているかどうかのプロパティ
		/// </summary>
		public bool MouseStart
		{
			get {
				return m_move_start;
			}
		}

		/// <summary>
		/// 編集中の表示・設定オブジェクトのＩＤ値のプロパティ
		/// </summary>
		public int PickObjectID
		{
			get {
				return m_PickObjID;
			}
			set {
				m_PickObjID = value;
			}
		}

		/// <summary>
		/// 注目している図形
		/// </summary>
		public Element PickElement
		{
			get {
				return m_PickElem;
			}
			set {
				m_PickElem = value;
			}
		}

		/// <summary>
		/// 元データの管理が必要な時の図形
		/// </summary>
		public Element PickElementBase
		{
			get {
				return m_PickElemBase;
			}
			set {
				m_PickElemBase = value;
			}
		}

		/// <summary>
		/// 選択中の一時的な図形データ配列
		/// </summary>
		public Element[] PickElements
		{
			get {
				return m_PickElems;
			}
			set {
				m_PickElems = value;
			}
		}

		/// <summary>
		/// 前回の編集中の様々な状態のプロパティ
		/// </summary>
		public int PickStateLast
		{
			get {
				return m_LastPickState;
			}
		}

		/// <summary>
		/// 編集中の様々な状態のプロパティ
		/// </summary>
		public int PickState
		{
			get {
				return m_PickState;
			}
			set {
				// 編集状態が同じなら何もしない
				if (m_PickState == value) {
					return;
				}

				// The old value is saved before it is overwritten so that PickStateLast can report
				// it; an equal value returns early and leaves both unchanged.
				m_LastPickState = m_PickState;
				m_PickState = value;
				OnStatusChange();
			}
		}

		/// <summary>
		/// マウスの状態（モード）
		/// </summary>
		public NorbetraMouseMode MouseMode
		{
			get {
				return m_MouseMode;
			}

			set {
				// マウスモードが同じなら何もしない
				if (m_MouseMode == value) {
					return;
				}

				m_MouseMode = value;
				OnStatusChange();
			}
		}
		/// <summary>
		/// コントロール上のビューポートサイズ
		/// </summary>
		public Rectangle ViewArea
		{
			// Example: an 800x600 client area with a 28-pixel strip gives an 800x572 view at the
			// same origin, which every paint, zoom and fit call uses.
			get {
				return new Rectangle( ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width, ClientRectangle.Height - m_PnlTools.Height );
			}
		}


		#endregion

		#region イベントハンドラ

		/// <summary>
		/// 親のフォームに実装完了通知
		/// </summary>
		/// <param name="e"></param>
		protected override void OnParentChanged( EventArgs e )
		{
			// Runs on every reparent, so both status pages are disposed and rebuilt each time, and
			// the panels take the widths of the new pages.
			base.OnParentChanged( e );

			if (m_PageStatus != null) {
				m_PageStatus.Dispose();
			}

			if (m_PageRightStatus != null) {
				m_PageRightStatus.Dispose();
			}

			// Until this first runs, m_PageStatus is null, so ReStatus does nothing and the hover
			// handlers skip their status hints.
			m_PageStatus = new PageStatus();
			m_PpnlLeft.Width = m_PageStatus.Width;
			m_PageStatus.ShowPage(m_PpnlLeft);

			m_PageRightStatus = new PageRightStatus();
			m_PpnlRight.Width = m_PageRightStatus.Width;
			m_PageRightStatus.ShowPage(m_PpnlRight);
			// Gives the right status page a reference back to this control.
			m_PageRightStatus.SetNorbetraBox( this );
		}

		/// <summary>
		/// 図形の描画
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint( PaintEventArgs pe )
		{
			// コントロールのデザイン時にはペイントイベントを実行しない
			if( this.DesignMode ) {
				return;
			}

			// 表示オブジェクト以下の図形の描画
			m_Data.DrawObjects( pe.Graphics, ViewArea, pe.ClipRectangle, m_QuickMode );

			// 固定図形の描画
			{
				// Overlays are drawn after the data so they appear on top; each OnPaint helper
				// checks its own mode and element type and returns when it does not apply.
				Graphics g = pe.Graphics;

				// 選択処理中のズームの枠線描画
				if ( MouseMode == NorbetraMouseMode.Zoom ) {
					if ( m_move_start ) {
						// The zoom box runs from the press point m_mouse1 to the current drag
						// point m_mouse2 and appears only while a Zoom drag is active.
						g.DrawRectangle( m_RectPen, stDraw.GetRect( m_mouse1, m_mouse2 ) );
					}
				}

				// 図形編集中のジオメトリ図形の編集支援処理
				OnPaintGeoPoly( g );
				// 図形編集中の崖線図形の編集支援処理
				OnPaintEnko( g );
				// 図形編集中の矩形格子図形の編集支援処理
				OnPaintDiaGrid( g );
				// 図形選択中の選択支援処理
				OnPaintSelect( g );

			}
			// ペイントルーチン
			base.OnPaint( pe );
		}

		/// <summary>
		/// 図形編集中の矩形格子図形の編集支援処理
		/// </summary>
		/// <param name="g"></param>
		private void OnPaintDiaGrid( Graphics g )
		{
			// Reusable endpoints for the interior grid lines drawn below.
			PointF	pv = new PointF();
			PointF	pv2 = new PointF();

			// 条件：図形データがNull
			if ( PickElement == null ) {
				return;
			}

			// This helper does not test EditMode, so it draws whenever PickElement is a grid,
			// including one found by PickGridActive.
			if ( PickElement.Type != ElementType.GeoDiaGrid ) {
				return;
			}

			float f_NX = 0;
			float f_NY = 0;
			float f_NZ = 0;

			// The column and row counts default to 2 until GeoValues holds all five entries.
			int i_NX = 2;
			int i_NY = 2;

			PointF[] GeoView;

			// 矩形格子図形内の図形ジオメトリを画面ピクセル座標に変換
			GeoView = new PointF[ 4 ];

			// Corner 0 is the grid origin in screen pixels; if the element has no points, it stays
			// at (0,0).
			if ( m_PickElem.GeoPoints.Length > 0 ) {
				GeoView[ 0 ] = stDraw.ccViewPointF( m_PickElem.GeoPoints[ 0 ], Data.TransFormer );
			}

			// GeoValues[0] to [2] are the width, height and horizontal offset of the lower edge,
			// scaled from world units to pixels by ScaleGtoV; [3] and [4] are the column and row
			// counts, rounded.
			if ( m_PickElem.GeoValues.Length >= 5 ) {
				f_NX = stcc.Float(m_PickElem.GeoValues[ 0 ] * Data.TransFormer.ScaleGtoV);
				f_NY = stcc.Float(m_PickElem.GeoValues[ 1 ] * Data.TransFormer.ScaleGtoV);
				f_NZ = stcc.Float(m_PickElem.GeoValues[ 2 ] * Data.TransFormer.ScaleGtoV);
				i_NX = stcc.IntRound(m_PickElem.GeoValues[ 3 ]);
				i_NY = stcc.IntRound(m_PickElem.GeoValues[ 4 ]);
			}

			// While a corner is being placed, the mouse position replaces the stored value that
			// corner controls, so the preview follows the cursor.
			switch( PickState ) {
			// 原点位置保留中
			case 1:

				// State 1: the origin follows the mouse, and the width, height and offset keep
				// their stored values.
				GeoView[ 0 ] = stDraw.ccPointF(m_mouse1);
				break;

			// 始点位置保留中
			case 2:

				// State 2: the offset is the mouse X distance from the origin; for example, origin
				// x 100 and mouse x 130 give a 30-pixel offset.
				f_NZ = stcc.Float(m_mouse1.X) - GeoView[ 0 ].X;

				break;

			// 格子間隔保留中
			case 3:

				// State 3: the height comes from the mouse Y and the width from the mouse X minus
				// the offset, both clamped at 0. Example: origin (100,200), offset 30 and mouse
				// (250,260) give height 60 and width 120.
				f_NY = stcc.Float(m_mouse1.Y) - GeoView[ 0 ].Y;
				if (f_NY < 0 ) {
					f_NY = 0;
				}

				f_NX = stcc.Float(m_mouse1.X) - GeoView[ 0 ].X - f_NZ;
				if (f_NX < 0 ) {
					f_NX = 0;
				}

				break;

			}

			// Screen corners: 0 origin, 1 at the end of the top edge, 2 the lower far corner, 3
			// the lower near corner shifted by the offset. Example: origin (100,200), width 60,
			// height 40 and offset 10 give (160,200), (170,240) and (110,240).
			GeoView[ 1 ].X = GeoView[ 0 ].X + f_NX;
			GeoView[ 1 ].Y = GeoView[ 0 ].Y;

			GeoView[ 2 ].X = GeoView[ 1 ].X + f_NZ;
			GeoView[ 2 ].Y = GeoView[ 1 ].Y + f_NY;

			GeoView[ 3 ].X = GeoView[ 0 ].X + f_NZ;
			GeoView[ 3 ].Y = GeoView[ 2 ].Y;


			// 条件：マウスモードが「自由」且つ 格子編集中
			if ( ( MouseMode == NorbetraMouseMode.Free ) && ( PickState != PickStates.NONE ) ) {

				// 条件：編集図形データ設定済み
				if ( ( PickElement == null ) || ( PickElement.GeoPoints.Length <= 0 ) ) {
					// Nothing more is drawn until the origin click has given the grid its points.
					return;
				}


				// ④編集支援点を起点位置に表示
				g.FillRectangle( m_EditPointBrush,
					GeoView[ 0 ].X-2, GeoView[ 0 ].Y-2,
					5, 5 );


				// 条件：横幅・高さあり
				if ( ( stcc.Int(f_NX) != 0 ) && ( stcc.Int(f_NY) != 0 ) ) {

					// ⑤破線で矩形格子図形を生成
					g.DrawPolygon( m_RectPen, GeoView );

					// 格子幅
					float fWidth = stcc.DevFloat( f_NX, i_NX );

					// y軸罫線
					int i = 0;
					// Interior column lines run from i = 1 to i_NX - 1, each parallel to the
					// slanted side from corner 0 to corner 3; with i_NX = 3, two lines are drawn.
					for( i = 1; i < i_NX; i++ ) {
						pv.X = GeoView[ 0 ].X + (fWidth * i);
						pv.Y = GeoView[ 0 ].Y;

						pv2.X = GeoView[ 3 ].X + (fWidth * i);
						pv2.Y = GeoView[ 3 ].Y;

						g.DrawLine( m_RectPen, pv, pv2 );
					}


					// 格子高さ
					float fHeight = stcc.DevFloat( f_NY, i_NY );

					// x軸罫線
					fWidth = stcc.DevFloat( f_NZ, i_NY );
					// Interior row lines: each step moves down by the row height and right by
					// stcc.DevFloat(f_NZ, i_NY), so the rows stay between the slanted sides.
					for( i = 1; i < i_NY; i++ ) {
						pv.X = GeoView[ 0 ].X + ( fWidth * i );
						pv.Y = GeoView[ 0 ].Y + ( fHeight * i );

						pv2.X = GeoView[ 1 ].X + ( fWidth * i );
						pv2.Y = GeoView[ 0 ].Y + ( fHeight * i );

						g.DrawLine( m_RectPen, pv, pv2 );
					}


					// サイズ変更矩形を表示
					g.FillRectangle( m_EditPointBrush,
						GeoView[ 3 ].X-2, GeoView[ 3 ].Y-2,
						5, 5 );

					// Handles at corners 3 and 2 are the sizing targets that OnMouseDownDiaGrid
					// hit-tests.
					g.FillRectangle( m_EditPointBrush,
						GeoView[ 2 ].X-2, GeoView[ 2 ].Y-2,
						5, 5 );

				}
				// 条件：横幅なし
				else if ( stcc.Int(f_NY) != 0 ) {

					// ⑥格子長の生成
					g.DrawLine( m_RectPen, GeoView[ 0 ], GeoView[ 3 ] );

					// サイズ変更矩形を表示
					g.FillRectangle( m_EditPointBrush,
						GeoView[ 3 ].X-2, GeoView[ 3 ].Y-2,
						5, 5 );

				}
				else if ( stcc.Int(f_NX) != 0 ) {

					// ⑦格子長の生成
					g.DrawLine( m_RectPen, GeoView[ 0 ], GeoView[ 1 ] );

					// サイズ変更矩形を表示
					g.FillRectangle( m_EditPointBrush,
						GeoView[ 1 ].X-2, GeoView[ 1 ].Y-2,
						5, 5 );

				}
			}
			// 条件：図形データ > 0
			else if ( ( m_PickElem != null ) && ( m_PickElem.GeoPoints.Length > 0 ) ) {


				// ④図形データと編集支援線を一緒に表示する

				m_Data.Objects[ PickObjectID ].DrawElements( g, m_PickElem, m_EditPen,
														Brushes.Black, m_Data.TransFormer,m_EditPen2 );

				// 編集支援点を起点位置に表示
				g.FillRectangle( m_EditPointBrush,
					GeoView[ 0 ].X-2, GeoView[ 0 ].Y-2, 5, 5 );

				// Outside a drag, the element is drawn with the edit pen, and the sizing handles
				// are chosen by which of width and height are non-zero, matching the drag branch
				// above.
				if ( ( stcc.Int(f_NX) != 0) && ( stcc.Int(f_NY) != 0 ) ) {

					// サイズ変更矩形を表示
					g.FillRectangle( m_EditPointBrush,
						GeoView[ 3 ].X-2, GeoView[ 3 ].Y-2,
						5, 5 );

					g.FillRectangle( m_EditPointBrush,
						GeoView[ 2 ].X-2, GeoView[ 2 ].Y-2,
						5, 5 );

				}
				// 条件：横幅なし
				else if ( stcc.Int(f_NY) != 0 ) {

					// サイズ変更矩形を表示
					g.FillRectangle( m_EditPointBrush,
						GeoView[ 3 ].X-2, GeoView[ 3 ].Y-2,
						5, 5 );

				}
				else if ( stcc.Int(f_NX) != 0 ) {

					// サイズ変更矩形を表示
					g.FillRectangle( m_EditPointBrush,
						GeoView[ 1 ].X-2, GeoView[ 1 ].Y-2,
						5, 5 );
				}
			}
		}

		/// <summary>
		/// 図形編集中のジオメトリ図形の編集支援処理
		/// </summary>
		/// <param name="g"></param>
		private void OnPaintGeoPoly( Graphics g )
		{
			int _Points;

			Point pv = new Point();
			Point pv2 = new Point();

			PointF[] _GeoViewF;

			// 条件：編集中でなければ
			if ( EditMode != NorbetraEditMode.EditElement ) {
				return;
			}

			// 条件：編集対象が無い場合
			if ( PickElement == null ) {
				return;
			}

			// Only polygon and polyline elements get these overlays; any other type returns at
			// once.
			switch ( PickElement.Type ) {

			// ジオメトリ図形以外の場合
			default:
				return;

			// ジオメトリ図形の場合
			case ElementType.GeoPolygon:
			case ElementType.GeoPolyline:

				// 条件：マウスモードが「自由」且つ なんらかの図形編集中
				if ( ( MouseMode == NorbetraMouseMode.Free ) && ( PickState != PickStates.NONE ) ) {

					// 条件：編集図形データ設定済み
					if ( ( PickElement == null ) || ( PickElement.GeoPoints.Length <= 0 ) ) {
						return;
					}

					// PickIndex が配列外を指定している場合
					{
						// PickIndex may equal the point count, which is the value a right click in
						// empty space sets; only larger values stop the drawing.
						_Points = PickIndex;
						if ( PickElement.GeoPoints.Length < _Points ) {
							return;
						}
					}

					// 編集位置より前の図形を画面座標に変換
					_Points = PickIndex;
					// Vertices before the one being moved are drawn as an open chain with handles;
					// for example, PickIndex 3 draws points 0 to 2 with two segments.
					if ( _Points >= 1 ) {
						_GeoViewF = new PointF[ _Points ];
						for ( int i = 0; i < PickIndex; i++ ) {
							_GeoViewF[ i ] = stDraw.ccViewPointF( PickElement.GeoPoints[ i ],
																   Data.TransFormer  );
						}

						// 破線で図形を示す
						if ( _Points >= 2 ) {
							g.DrawLines( m_EditPen, _GeoViewF );
						}

						// 編集支援点を表示
						for ( int i = 0; i < PickIndex; i++ ) {
							g.FillRectangle( m_EditPointBrush,
								_GeoViewF[ i ].X-2, _GeoViewF[ i ].Y-2, 5, 5 );
						}
					}

					// 編集位置より後の図形を画面座標に変換
					_Points = PickElement.GeoPoints.Length - ( PickIndex + 1 );
					// Vertices after the moved one form a second chain; with 6 points and
					// PickIndex 3, that is points 4 and 5.
					if ( _Points >= 1 ) {
						_GeoViewF = new PointF[ _Points ];
						for ( int i = PickIndex + 1;
							  i < PickElement.GeoPoints.Length; i++
							) {

							_GeoViewF[ i-( PickIndex+1 ) ] =
								stDraw.ccViewPointF( PickElement.GeoPoints[ i ],
													  Data.TransFormer  );
						}
						// 破線で図形を示す
						if ( _Points >= 2 ) {
							g.DrawLines( m_EditPen, _GeoViewF );
						}

						// 編集支援点を表示
						for ( int i = PickIndex + 1;
							  i < PickElement.GeoPoints.Length; i++
							) {
							g.FillRectangle( m_EditPointBrush,
								_GeoViewF[ i-( PickIndex+1 ) ].X-2,
								_GeoViewF[ i-( PickIndex+1 ) ].Y-2, 5, 5 );
						}
					}

					// 編集位置の前後を結ぶ線
					if ( ( PickIndex - 1 ) >= 0 ) {
						// The moved vertex's neighbours get handles and dashed rubber-band lines
						// to the cursor, which takes that vertex's place in the preview.
						pv = Data.TransFormer.GetViewPoint(
								PickElement.GeoPoints[ PickIndex - 1 ] );
						g.FillRectangle( m_EditPointBrush, pv.X-2, pv.Y-2, 5, 5 );
					}

					if ( ( PickIndex + 1 ) < PickElement.GeoPoints.Length ) {
						pv2 = Data.TransFormer.GetViewPoint(
								PickElement.GeoPoints[ PickIndex + 1 ] );
						g.FillRectangle( m_EditPointBrush, pv2.X-2, pv2.Y-2, 5, 5 );
					}
					g.FillRectangle( m_EditPointBrush, m_mouse1.X-2, m_mouse1.Y-2, 5, 5 );

					if ( ( PickIndex - 1 ) >= 0 ) {
						g.DrawLine( m_RectPen, pv, m_mouse1 );
					}

					if ( ( PickIndex + 1 ) < PickElement.GeoPoints.Length ) {
						g.DrawLine( m_RectPen, m_mouse1, pv2 );
					}

				}// of    条件：マウスモードが「自由」且つ なんらかの図形編集中
				// 条件：図形データがあれば
				else if ( ( m_PickElem != null ) &&
					 ( m_PickElem.GeoPoints.Length > 0 ) ) {

					// 図形データと編集支援線を一緒に表示する
					m_Data.Objects[PickObjectID].
						DrawElements( g, m_PickElem, m_EditPen,
										m_EditPointBrush, m_Data.TransFormer, m_EditPen );

					// 編集支援点を通常表示
					_GeoViewF = new PointF[ PickElement.GeoPoints.Length ];

					// With no vertex being dragged, every vertex gets a handle on top of the
					// element drawn with the edit pen.
					for( int i = 0; i < PickElement.GeoPoints.Length; i++ ) {
						_GeoViewF[ i ] =
							stDraw.ccViewPointF( PickElement.GeoPoints[ i ],
												  Data.TransFormer  );
						g.FillRectangle( m_EditPointBrush,
							_GeoViewF[ i ].X-2, _GeoViewF[ i ].Y-2, 5, 5 );
					}
				}

				return;

			} // switch 編集中の図形の種類
		}


		/// <summary>
		/// 図形編集中の崖線図形の編集支援処理
		/// </summary>
		/// <param name="g"></param>
		private void OnPaintEnko( Graphics g )
		{
			int		_iView;
			Point3d	Cen = new Point3d();
			Point3d	GeoLeft = new Point3d();
			Rectangle	rcRect = new Rectangle();
			RectangleF	rcRectF;

			float	_P0;
			float	_P1;
			PointF	_Pv;

			// 条件：編集中でなければ
			if ( EditMode != NorbetraEditMode.EditEnko ) {
				return;
			}


			// 条件：マウスモードが「自由」且つ なんらかの図形編集中
			if ( ( MouseMode == NorbetraMouseMode.Free ) && ( PickState != PickStates.NONE ) ) {


				// 条件：図形データが未生成の場合
				if ( ( PickElement == null ) ||
					 ( PickElement.GeoValues.Length <= 0 ) ) {
					return;
				}

				// ①編集中支援点を起点位置に表示
				// 条件：図形データがある場合
				if ( PickElement.GeoValues.Length >= 4 ) {
					// m_mouse1 holds the centre in screen pixels while the centre or radius is
					// being placed, so the marker sits there.
					g.FillRectangle( m_EditPointBrush,
						m_mouse1.X-1, m_mouse1.Y-1, 3, 3 );
				}
				_iView = 0;
				// 現在の半径
				if ( PickElement.GeoValues.Length >= 4 ) {
					// Preview radius in pixels: the stored radius times ScaleGtoV, replaced in
					// state 2 by the centre-to-cursor distance. For example, radius 5 at ScaleGtoV
					// 10 gives 50.
					_iView = stcc.Int(PickElement.GeoValues[ 3 ] * Data.TransFormer.ScaleGtoV);
				}

				// 条件：移動値保留中
				if ( PickState == 2 ) {
					_iView = stDraw.GetLengthInt( m_mouse1, m_mouse2 );
				}

				// 条件：半径あり
				if ( _iView != 0 ) {
					// Bounding square of the preview circle, 2r on a side and centred on m_mouse1;
					// a radius of 0 draws no circle.
					rcRect.X = m_mouse1.X - _iView;
					rcRect.Y = m_mouse1.Y - _iView;
					rcRect.Width = _iView * 2;
					rcRect.Height = _iView * 2;

					g.DrawEllipse( m_RectPen, rcRect );
				}

			}// of    条件：マウスモードが「自由」且つ なんらかの図形編集中
			// 条件：図形データがある場合
			else if ( ( m_PickElem != null ) &&
					( m_PickElem.GeoValues.Length >= 4 ) ) {


				// ①図形データと編集支援線を一緒に表示する

				// 色指定処理
				Color _Col = m_Data.Objects[ stDll.EnkoLayer ].LineColor;
				// The element's own colour is used only when it is set and not fully transparent;
				// otherwise the colour of the layer at stDll.EnkoLayer is used.
				if ( m_PickElem.LineColor != Color.Transparent ) {
					if ( m_PickElem.LineColor.A != 0 ) {
						_Col = m_PickElem.LineColor;
					}
				}
				// The overlay colour is derived from the chosen colour through stDraw.AdjColorHsb,
				// and the same colour is used for the brush and pens below.
				_Col = stDraw.AdjColorHsb( _Col,120, 0, 0.2f );

				Brush _NewBrush = new SolidBrush( _Col );

				// 中心位置の編集支援点を表示する
				Cen.X = m_PickElem.GeoValues[ 0 ];
				Cen.Y = m_PickElem.GeoValues[ 1 ];
				Cen.Z = m_PickElem.GeoValues[ 2 ];
				// Centre handle, placed from GeoValues[0] to [2].
				_Pv = m_Data.TransFormer.GetViewPointF( Cen );
				g.FillRectangle( _NewBrush, _Pv.X-2, _Pv.Y-2, 5, 5 );
				_NewBrush.Dispose();

				// 条件：回転扇情報がない場合
				if ( m_PickElem.GeoValues.Length == 4 ) {
					// 半径停止線を破線で表示
					Pen _NewPen = new Pen( _Col, 2.0f );
					_NewPen.DashStyle = DashStyle.Dash;


					// Exactly four values mean a circle with no arc yet; radii of 0.0001 or less
					// draw nothing. The world box spans centre minus r to centre plus r, and
					// GetViewRectangleF maps it to the screen.
					if ( m_PickElem.GeoValues[ 3 ] > 0.0001 ) {
						GeoLeft.X = Cen.X - m_PickElem.GeoValues[ 3 ];
						GeoLeft.Y = Cen.Y - m_PickElem.GeoValues[ 3 ];
						GeoLeft.Z = 0.0;

						Cen.X = GeoLeft.X + m_PickElem.GeoValues[ 3 ] * 2.0;
						Cen.Y = GeoLeft.Y + m_PickElem.GeoValues[ 3 ] * 2.0;
						Cen.Z = 0.0;

						rcRectF = m_Data.TransFormer.GetViewRectangleF( GeoLeft, Cen );
						g.DrawEllipse( _NewPen, rcRectF );
					}
					_NewPen.Dispose();
				}
				// 条件：回転扇情報がある場合
				else {
					// Any length other than 4 is read as the 12-value layout BuildEnko writes: [4]
					// start angle, [5] sweep, and [6] to [8] and [9] to [11] the two end points.
					Pen _NewPen = new Pen( _Col, 2.0f );

					// 中心から回転扇の端点までを実線で表示
					GeoLeft.X = m_PickElem.GeoValues[ 6 ];
					// Solid spokes run from the centre to both arc end points.
					GeoLeft.Y = m_PickElem.GeoValues[ 7 ];
					GeoLeft.Z = m_PickElem.GeoValues[ 8 ];
					g.DrawLine( _NewPen,
						m_Data.TransFormer.GetViewPointF( Cen ),
						m_Data.TransFormer.GetViewPointF( GeoLeft ) );

					GeoLeft.X = m_PickElem.GeoValues[ 9 ];
					GeoLeft.Y = m_PickElem.GeoValues[ 10 ];
					GeoLeft.Z = m_PickElem.GeoValues[ 11 ];
					g.DrawLine( _NewPen,
						m_Data.TransFormer.GetViewPointF( Cen ),
						m_Data.TransFormer.GetViewPointF( GeoLeft ) );

					// 半径停止線を破線で表示
					GeoLeft.X = Cen.X - m_PickElem.GeoValues[ 3 ];
					// From here on, Cen is reused as the far corner of the circle's box, so the
					// spokes that need the true centre must be drawn before this.
					GeoLeft.Y = Cen.Y - m_PickElem.GeoValues[ 3 ];
					GeoLeft.Z = 0.0;

					Cen.X = GeoLeft.X + m_PickElem.GeoValues[ 3 ] * 2.0;
					Cen.Y = GeoLeft.Y + m_PickElem.GeoValues[ 3 ] * 2.0;
					Cen.Z = 0.0;

					rcRectF = m_Data.TransFormer.GetViewRectangleF( GeoLeft, Cen );


					_P0 = stcc.Float(m_PickElem.GeoValues[ 4 ]);
					_P1 = stcc.Float(m_PickElem.GeoValues[ 5 ]);

					_NewPen.DashStyle = DashStyle.Dash;
					g.DrawEllipse( _NewPen, rcRectF );

					// 回転扇を実線で表示
					_NewPen.Dispose();
					_NewPen = new Pen( _Col, 3.0f );

					// Start and sweep are mapped to a GDI+ start of 360 - P0 - P1. For example, P0
					// = 30 and P1 = 90 give start 240 and sweep 90, the mirror of 30 to 120 across
					// the x axis.
					g.DrawArc( _NewPen, rcRectF, 360f - _P0 - _P1, _P1 );
					_NewPen.Dispose();
				}
			}// of    条件：図形データがある場合
		}

		/// <summary>
		/// 図形選択中の選択支援処理
		/// </summary>
		/// <param name="g"></param>
		private void OnPaintSelect( Graphics g )
		{
			Element Elem;
			int k;
			Color _col;
			Color _col2;
			Pen pen;
			Pen pen2;
			Brush brush;
			Brush brush2;

			// 条件：マウスモードが「自由」且つ なんらかの選択処理中
			if ( ( MouseMode != NorbetraMouseMode.Free ) ||
				 ( EditMode != NorbetraEditMode.SelectElement ) ||
				 ( PickState != 1 ) ) {

				// Only draws while selection is waiting for a click in Free mode.
				return;

			}// of    条件：マウスモードが「自由」且つ なんらかの選択処理中

			// 条件：選択処理中図形データがあれば
			for( k = 0; k < m_PickElems.Length; k++ ) {

				// レイヤ図形描画
				Elem = m_PickElems[ k ];
				
				// Each candidate's pen uses the layer colour unless the element has a visible
				// colour of its own; the pen is 3 pixels wide.
				_col = m_Data.Objects[ PickObjectID ].LineColor;
				if ( Elem.LineColor != Color.Transparent ) {
					if ( Elem.LineColor.A != 0 ) {
						_col = Elem.LineColor;
					}
				}
				pen = new Pen( stDraw.AdjColorHsb( _col, 0,0,0.2f), 3 );

				_col2 = Color.Black;

				// The fill is black unless the layer's BrushStyle is PropertyColor, in which case
				// the element's property colour is used.
				NorbetraBrushStyle _Style = m_Data.Objects[ PickObjectID ].BrushStyle;
				switch ( _Style ) {
				case NorbetraBrushStyle.PropertyColor:

					_col2 = Elem.Prop.Color;

					break;

				default:

					break;
				}


				brush = new SolidBrush( stDraw.AdjColorHsb( _col2, 0,0,0.2f) );

				m_Data.Objects[ PickObjectID ].DrawElements( g, Elem, pen, brush,
											m_Data.TransFormer, m_EditPen );
				// Pens and brushes are created for each element and disposed right after its
				// drawing.
				pen.Dispose();
				brush.Dispose();

			}// of    条件：選択処理中図形データがあれば

			// ２．選択中図形
			// 条件：選択中図形があれば
			if ( ( PickElement != null ) && ( PickElement.Visible ) ) {
				// The chosen element is drawn last, over the candidates, with 60 as the second
				// AdjColorHsb argument where candidates use 0; it is skipped when hidden.
				Elem = PickElement;

				// 表色の設定
				_col2 = m_Data.Objects[ PickObjectID ].LineColor;
				if ( Elem.LineColor != Color.Transparent ) {
					if ( Elem.LineColor.A != 0 ) {
						_col2 = Elem.LineColor;
					}
				}
				pen2 = new Pen( stDraw.AdjColorHsb( _col2, 60,0,0.2f), 3 );

				_col = Color.Black;
				{
					NorbetraBrushStyle _Style =
						m_Data.Objects[ PickObjectID ].BrushStyle;

					switch ( _Style ) {
					case NorbetraBrushStyle.PropertyColor:

						_col = Elem.Prop.Color;

						break;

					default:

						break;
					}

					brush2 = new SolidBrush( stDraw.AdjColorHsb( _col, 0, 0, 0.2f) );

					m_Data.Objects[ PickObjectID ].
						DrawElements( g, Elem, pen2, brush2,
										m_Data.TransFormer, m_EditPen );
					pen2.Dispose();
					brush2.Dispose();

				}// of   Element Draw
			}// of    条件：選択中図形があれば

			return;
		}


		/// <summary>
		/// Prepares an existing GeoArc_2D element for editing: m_mouse1 becomes its centre in
		/// pixels and m_mouse2 lies one pixel radius to the right, which is what the radius preview
		/// reads. It then passes the element's ID to the edit page.
		/// </summary>
		public void PickElemEdit()
		{
			// 条件：対象図形が無い場合
			if ( PickElement == null ) {
				return;
			}

			// 条件：編集対象図形の種類
			if ( PickElement.Type == ElementType.GeoArc_2D ) {
				m_mouse1 = Data.TransFormer.GetViewPoint(
					new Point3d( PickElement.GeoValues[ 0 ],
								  PickElement.GeoValues[ 1 ],
								  PickElement.GeoValues[ 2 ] ) );

				// For example, radius 5 at ScaleGtoV 10 places m_mouse2 50 pixels to the right of
				// the centre.
				int iView = stcc.Int(PickElement.GeoValues[ 3 ] * Data.TransFormer.ScaleGtoV);
				m_mouse2 = m_mouse1;
				m_mouse2.X = m_mouse2.X + iView;

			}

			if ( m_PageEditElem != null ) {
				m_PageEditElem.ID = PickElement.ID;
			}
		}
		#region 描画メソッド

		// __get部メソッド__ 座標値の変換情報を取得します

		/// <summary>
		/// 指定したジオメトリ図形データの指定した点の画面座標値を返します
		/// </summary>
		/// <param name="vElem">ジオメトリ図形データ</param>
		/// <param name="vIndex">指定点の配列の位置</param>
		/// <returns>指定点の画面座標値</returns>
		private Point GetGeoVPoint( Element vElem, int vIndex )
		{
			return Data.TransFormer.GetViewPoint( vElem.GeoPoints[ vIndex ] );
		}
		/// <summary>
		/// 指定したジオメトリ図形の点の配列の位置を返します
		/// （指定した点にカーソルがないならば-1を返す）
		/// </summary>
		/// <param name="vElem">ジオメトリ図形データ</param>
		/// <param name="vPnt">指定した画面座標の点</param>
		/// <returns>指定点の配列番号</returns>
		private int GetGeoPointIndex( Element vElem, Point vPnt )
		{
			// なんらかの図形配列がない場合
			if ( ( vElem == null ) || ( vElem.GeoPoints.Length <= 0 ) ) {
				return -1;
			}

			// 図形配列のすべての図形点を繰り返す
			Int32 _Length = vElem.GeoPoints.Length;
			Int32 _i;
			// Returns the first vertex within m_PickLength pixels in index order, so where
			// vertices overlap on screen the lower index wins; returns -1 when nothing is near or
			// the element is null or empty.
			for ( _i = 0; _i < _Length; _i++ ) {

				// 現在の描画点を求める
				Point  _PntV = Data.TransFormer.GetViewPoint( vElem.GeoPoints[ _i ] );
				// 指定点の長さを求める
				Int32 _PntLength = stDraw.GetLengthInt( vPnt, _PntV );
				// 指定点が近い場合
				if ( _PntLength <= m_PickLength ) {
					return _i;
				}
			}

			// 不明
			return -1;
		}


		/// <summary>
		/// Rebuilds corners 1 to 3 in world units from corner 0 and GeoValues, moving Y down by the
		/// height where the screen preview adds it. Example: origin (10,20), width 6, height 4 and
		/// offset 1 give (11,16), (17,16) and (16,20).
		/// </summary>
		public void SetDiaGridPoints( Element vElem )
		{
			double NX = 0;
			double NY = 0;
			double NZ = 0;

			// 条件：指定矩形格子図形のデータが不足
			if (vElem.GeoValues.Length < 5 || vElem.GeoPoints.Length < 4 ) {
				// Both the five values and the four points must exist; otherwise the element is
				// left unchanged.
				return;
			}

			// 指定矩形格子図形の位置指定値読み込み
			NX = vElem.GeoValues[ 0 ];
			NY = vElem.GeoValues[ 1 ];
			NZ = vElem.GeoValues[ 2 ];
			stcc.IntRound(vElem.GeoValues[ 3 ]);
			stcc.IntRound(vElem.GeoValues[ 4 ]);

			// Only X and Y of corners 1 to 3 are written; their Z values keep what they held
			// before.
			vElem.GeoPoints[ 1 ].X = vElem.GeoPoints[ 0 ].X + NZ;
			vElem.GeoPoints[ 1 ].Y = vElem.GeoPoints[ 0 ].Y - NY;

			vElem.GeoPoints[ 2 ].X = vElem.GeoPoints[ 0 ].X + NX + NZ;
			vElem.GeoPoints[ 2 ].Y = vElem.GeoPoints[ 0 ].Y - NY;

			vElem.GeoPoints[ 3 ].X = vElem.GeoPoints[ 0 ].X + NX;
			vElem.GeoPoints[ 3 ].Y = vElem.GeoPoints[ 0 ].Y;
		}

		#endregion
		/// <summary>
		/// 画面をクリック後の処理
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			// 図形編集中のジオメトリ図形の編集支援処理
			if ( !OnMouseDownGeoPoly( e ) ) {
				// An editor handler returns false when it has fully handled the click, usually
				// after showing a tip window; this skips the Grab/Zoom handling and
				// base.OnMouseDown.
				return;
			}
			// 図形編集中の矩形格子図形の編集支援処理
			if ( !OnMouseDownDiaGrid( e ) ) {
				return;
			}
			// 図形編集中の崖線図形の編集支援処理
			if ( !OnMouseDownEnko( e ) ) {
				return;
			}

			// 図形の選択
			if ( !OnMouseDownSelectElement( e ) ) {
				return;
			}

			// Only Grab and Zoom act here; in Free mode the editor handlers above have already
			// done the work.
			switch ( MouseMode ) {
				// マウスモードが「グラブ」の場合（マップ移動）
				case NorbetraMouseMode.Grab:

					// 条件：左ボタンが押されている場合
					if ( e.Button == MouseButtons.Left ) {
						// 始点の格納
						m_mouse1 = new Point( e.X, e.Y );

						// 移動開始
						m_move_start = true;

						// マウスポインタを移動用に
						this.Cursor = Cursors.SizeAll;

						// 描画速度優先にする
						m_QuickMode = true;
					}
					break;

				// マウスモードが「ズーム」の場合（マップ拡大縮小）
				case NorbetraMouseMode.Zoom:

					// 条件：左ボタンが押されている場合
					if ( e.Button == MouseButtons.Left ) {
						// 始点の格納
						m_mouse1 = new Point( e.X, e.Y );
						// Both corners start at the press point, so the zoom box grows from zero
						// size as the mouse moves.
						m_mouse2 = new Point( e.X, e.Y );
						m_move_start = true;

						// 描画速度優先にする
						m_QuickMode = true;
					}
					// 条件：右ボタンが押されている場合
					else if ( e.Button == MouseButtons.Right ) {

						// 縮小する
						{
							// A right click zooms out by the default width over the whole view at
							// once; no drag starts.
							m_Data.TransFormer.Zoom( ViewArea, -m_ZoomWidthDefault, -m_ZoomWidthDefault );
							this.Invalidate();
						}
					}
					break;

				// マウスモードが「自由」の場合
				case NorbetraMouseMode.Free:
					// >>> 自由モードではなにもしない <<<
					break;

			}

			// マウスクリックルーチン
			base.OnMouseDown( e );
		}

		/// <summary>
		/// 図形編集中の矩形格子図形の編集支援処理
		/// </summary>
		/// <param name="e"></param>
		private bool OnMouseDownDiaGrid( MouseEventArgs e )
		{
			// 条件：編集中であれば
			if ( ( MouseMode != NorbetraMouseMode.Free ) ||
				 ( EditMode != NorbetraEditMode.EditElement ) ) {
				return true;
			}

			// 条件：矩形格子
			if ( PickElement.Type != ElementType.GeoDiaGrid ) {
				// Runs in Free mode during EditElement and expects PickElement to be set, since
				// its Type is read here.
				return true;
			}

			Point3d	Pt;
			Point	p = Point.Empty;
			PointF	pv = PointF.Empty;
			PointF	pv2 = PointF.Empty;

			int _iView;
			int i;
			float t_NW;
			float t_NH;
			bool _b1 = false;
			bool _b2 = false;

			float f_NX = 0;
			float f_NY = 0;
			float f_NZ = 0;
			int	i_NX = 2;
			int	i_NY = 2;

			// 矩形格子図形内の図形ジオメトリを画面ピクセル座標に変換
			PointF[] GeoView = new PointF[ 4 ];

			// The screen corners are rebuilt from the stored values exactly as in OnPaintDiaGrid,
			// so hits match what was drawn.
			if ( m_PickElem.GeoPoints.Length > 0 ) {
				GeoView[ 0 ] = stDraw.ccViewPointF( m_PickElem.GeoPoints[ 0 ], Data.TransFormer );
			}

			// 指定矩形格子図形の位置指定値読み込み
			if ( m_PickElem.GeoValues.Length >= 5 ) {
				f_NX = stcc.Float(m_PickElem.GeoValues[ 0 ] * Data.TransFormer.ScaleGtoV);
				f_NY = stcc.Float(m_PickElem.GeoValues[ 1 ] * Data.TransFormer.ScaleGtoV);
				f_NZ = stcc.Float(m_PickElem.GeoValues[ 2 ] * Data.TransFormer.ScaleGtoV);
				i_NX = stcc.IntRound(m_PickElem.GeoValues[3]);
				i_NY = stcc.IntRound(m_PickElem.GeoValues[4]);

				GeoView[ 1 ].X = GeoView[ 0 ].X + f_NX;
				GeoView[ 1 ].Y = GeoView[ 0 ].Y;

				GeoView[ 2 ].X = GeoView[ 1 ].X + f_NZ;
				GeoView[ 2 ].Y = GeoView[ 1 ].Y + f_NY;

				GeoView[ 3 ].X = GeoView[ 0 ].X + f_NZ;
				GeoView[ 3 ].Y = GeoView[ 2 ].Y;
			}

			FrmTip	frmtip = null;

			// A left click in idle tests targets in this order: origin handle, corner 3, far
			// handle, column lines, row lines, slanted sides, top and bottom edges. The first hit
			// wins.
			if ( e.Button == MouseButtons.Left ) {

				// 編集モードごとの処理
				switch( PickState ) {

				// 原点編集支援処理の時のみ
				case PickStates.NONE:

					// 始点の格納
					p = new Point( e.X, e.Y );

					// 条件：格子図形が有効
					if ( ( PickElement == null ) || ( PickElement.GeoPoints.Length <= 0 ) ) {
						break;
					}

					// 条件：始点付近
					_iView = stDraw.GetLengthInt( p, stDraw.ccPoint(GeoView[ 0 ]));

					if ( _iView <= m_PickLength ) {
						m_mouse1 = p;
						// Grabbing the origin enters state 1, where the next left click places it.
						PickState = 1;
						this.Invalidate();
						break;
					}

					// 条件：高さあり
					if ( ( stcc.Int( f_NY ) != 0 ) || ( stcc.Int(f_NZ ) != 0 ) ) {

						// Corner 3 is a target only when the height or offset is non-zero;
						// otherwise it lies on the origin and would shadow it.
						_iView = stDraw.GetLengthInt( p, stDraw.ccPoint(GeoView[ 3 ]));

						if ( _iView <= m_PickLength ) {
							m_mouse1 = p;
							PickState = 2;
							this.Invalidate();
							break;
						}
					}

					// 条件：横幅あり
					if ( stcc.Int(f_NX) != 0 ) {

						// 条件：高さあり
						if ( ( stcc.Int(f_NY) != 0 ) || (stcc.Int(f_NZ) != 0 ) ) {
							// The far handle is corner 2 when the grid has height or offset,
							// otherwise corner 1 on the top edge; either one leads to state 3.
							_iView = stDraw.GetLengthInt( p, stDraw.ccPoint(GeoView[ 2 ]));
						}
						else {
							_iView = stDraw.GetLengthInt( p, stDraw.ccPoint(GeoView[ 1 ]));
						}

						if ( _iView <= m_PickLength ) {
							m_mouse1 = p;
							PickState = 3;
							this.Invalidate();
							break;
						}
					}

					// y軸罫線：クリックで横の格子数を１つ減らす
					_b1 = false;
					// Clicking an interior column line removes one column, for example 4 to 3,
					// after which SetDiaGridPoints rebuilds the world corners.
					t_NW = stcc.DevFloat( f_NX, i_NX );

					for( i = 1; i < i_NX; i++ ) {
						pv.X = GeoView[ 0 ].X + ( t_NW * i );
						pv.Y = GeoView[ 0 ].Y;

						pv2.X = GeoView[ 3 ].X + ( t_NW * i );
						pv2.Y = GeoView[ 3 ].Y;

						// 点と線の当たり判定
						if ( stDraw.GetLengthLinePointInt( stDraw.ccPoint( pv ), stDraw.ccPoint( pv2 ), p ) <= m_PickLength ) {

							if ( ( PickElement.GeoValues.Length >= 5 ) && ( i_NX > 1 ) ) {

								// 格子数の格納
								PickElement.GeoValues[ 3 ] = stcc.Double(i_NX - 1);
								SetDiaGridPoints( PickElement );

								this.Invalidate();
							}

							_b1 = true;
							break;
						}
					}

					if( _b1 ) {
						break;
					}

					// x軸罫線：クリックで縦の格子数を１つ減らす
					t_NH = stcc.DevFloat( f_NY, i_NY );
					t_NW = stcc.DevFloat( f_NZ, i_NY );
					// Row lines are tested at the same slanted positions OnPaintDiaGrid draws; a
					// hit removes one row.
					for( i = 1; i < i_NY; i++ ) {
						pv.X = GeoView[ 0 ].X + ( t_NW * i );
						pv.Y = GeoView[ 0 ].Y + ( t_NH * i );

						pv2.X = GeoView[ 1 ].X + ( t_NW * i );
						pv2.Y = GeoView[ 0 ].Y + ( t_NH * i );


						// 点と線の当たり判定
						if ( stDraw.GetLengthLinePointInt( stDraw.ccPoint( pv ), stDraw.ccPoint( pv2 ), p ) <= m_PickLength ) {

							if ( ( PickElement.GeoValues.Length >= 5 ) && ( i_NY > 1 ) ) {

								// 格子数の格納
								PickElement.GeoValues[ 4 ] = stcc.Double(i_NY - 1);
								SetDiaGridPoints( PickElement );

								this.Invalidate();
							}

							_b1 = true;
							break;
						}
					}

					if( _b1 ) {
						break;
					}

					// 左右の辺：クリックで縦の格子数を１つ増やす
					if ( ( stDraw.GetLengthLinePointInt( 
							stDraw.ccPoint( GeoView[ 0 ] ),
							stDraw.ccPoint( GeoView[ 3 ] ), p ) <= m_PickLength ) ||
						 ( stDraw.GetLengthLinePointInt(
							stDraw.ccPoint( GeoView[ 1 ] ),
							stDraw.ccPoint( GeoView[ 2 ] ), p ) <= m_PickLength ) ) {

						// A click on either slanted side adds a row, for example 2 to 3.
						if ( PickElement.GeoValues.Length >= 5 ) {

							// 格子数の格納
							PickElement.GeoValues[ 4 ] = stcc.Double(i_NY + 1);
							SetDiaGridPoints( PickElement );

							this.Invalidate();
						}
						break;
					}

					// 上下の辺：クリックで横の格子数を１つ増やす
					if ( ( ( stDraw.GetLengthLinePointInt( 
							stDraw.ccPoint( GeoView[ 0 ] ),
							stDraw.ccPoint( GeoView[ 1 ] ), p ) <= m_PickLength ) ||
						   ( stDraw.GetLengthLinePointInt(
							stDraw.ccPoint( GeoView[ 3 ] ),
							stDraw.ccPoint( GeoView[ 2 ] ), p ) <= m_PickLength ) ) &&
						 ( PickElement.GeoValues.Length >= 5 ) ) {

						// 格子数の格納
						PickElement.GeoValues[ 3 ] = stcc.Double(i_NX + 1);
						// A click on the top or bottom edge adds a column, as long as all five
						// values exist.
						SetDiaGridPoints( PickElement );

						this.Invalidate();
					}

					break;

				// 編集支援処理（左上）中
				case 1:

					// 条件：編集区間位置の座標値取得
					{
						// 座標値の読み込み
						m_mouse1 = new Point( e.X, e.Y );
						// State 1 click: the clicked pixel, converted to world coordinates,
						// becomes the new origin.
						Pt = Data.TransFormer.GetGlobalPoint( m_mouse1 );
					}


					// 矩形の始点の格納（ワールド座標で登録）
					if ( PickElement.GeoPoints.Length <= 0 ) {
						// A grid with no points yet gets 4 points and 5 values, with zero sizes
						// and the default cell counts from stDll.
						PickElement.InitGeoPoint( 4 );
						PickElement.InitGeoValue( 5 );

						PickElement.GeoValues[ 0 ] = 0.0;		// X
						PickElement.GeoValues[ 1 ] = 0.0;		// Y
						PickElement.GeoValues[ 2 ] = 0.0;		// Z
						PickElement.GeoValues[ 3 ] = stDll.Grid_NX_def;		// NX
						PickElement.GeoValues[ 4 ] = stDll.Grid_NY_def;		// NY
					}

					// 描画指示された原点位置を指定矩形格子図形の格納
					PickElement.GeoPoints[ 0 ] = Pt;

					// 図形ジオメトリ座標の更新
					SetDiaGridPoints( PickElement );


					// 図形編集中の位置
					PickIndex = 0;


					// 条件：Y値・Z値が１つでも0ならば、高さ先指定状態。
					if ( ( stcc.Int(PickElement.GeoValues[ 1 ]) == 0 ) ||
						 ( stcc.Int(PickElement.GeoValues[ 2 ]) == 0 ) ) {
						// If stcc.Int of the height or the offset is 0, the grid still needs
						// sizing, so state 3 follows; otherwise the editor returns to idle.
						PickState = 3;
					}
					else {
						PickState = PickStates.NONE;
					}

					this.Invalidate();

					break;

				// 編集支援処理（右上）中
				case 2:

					// 条件：編集区間位置の座標値取得
					{
						// 座標値の読み込み
						m_mouse1 = new Point( e.X, e.Y );
						Pt = Data.TransFormer.GetGlobalPoint( m_mouse1 );
					}


					// 矩形の始点の格納（ワールド座標で登録）
					if ( PickElement.GeoPoints.Length <= 0 ) {
						PickElement.InitGeoPoint( 4 );
						PickElement.InitGeoValue( 5 );
						
						PickElement.GeoValues[ 0 ] = 0.0;		// X
						PickElement.GeoValues[ 1 ] = 0.0;		// Y
						PickElement.GeoValues[ 2 ] = 0.0;		// Z
						PickElement.GeoValues[ 3 ] = stDll.Grid_NX_def;		// NX
						PickElement.GeoValues[ 4 ] = stDll.Grid_NY_def;		// NY
					}

					// 指定矩形格子データの始点・終点を更新
					f_NZ = stcc.Float(m_mouse1.X) - GeoView[ 0 ].X;
					// The offset is the pixel distance from origin to click times
					// TransFormer.Scale; for example, 30 pixels at Scale 0.5 stores 15.
					PickElement.GeoValues[ 2 ] = stcc.Double(f_NZ) * Data.TransFormer.Scale;

					// 図形ジオメトリ座標の更新
					SetDiaGridPoints( PickElement );


					// 図形編集中の位置
					PickIndex = 0;


					// 条件：X値が0ならば、高さ先指定状態。
					if ( stcc.Int(PickElement.GeoValues[ 0 ]) == 0 ) {
						// A zero width means the grid is not yet sized, so state 3 follows the
						// offset click.
						PickState = 3;
					}
					else {
						PickState = PickStates.NONE;
					}

					this.Invalidate();

					break;

				// 編集支援処理（左下）中
				case 3:

					// 条件：横幅が未設定ならば入力後に設定ダイアログを表示
					_b2 = ( stcc.Int(PickElement.GeoValues[ 0 ]) == 0 );

					// 条件：編集区間位置の座標値取得
					{
						// 座標値の読み込み
						m_mouse1 = new Point( e.X, e.Y );
						// State 3 click sets the height and width from one click.
						Pt = Data.TransFormer.GetGlobalPoint( m_mouse1 );
					}

					// 矩形の始点の格納（ワールド座標で登録）
					if ( PickElement.GeoPoints.Length <= 0 ) {
						PickElement.InitGeoPoint( 4 );
						PickElement.InitGeoValue( 5 );
				
						PickElement.GeoValues[ 0 ] = 0.0;		// X
						PickElement.GeoValues[ 1 ] = 0.0;		// Y
						PickElement.GeoValues[ 2 ] = 0.0;		// Z
						PickElement.GeoValues[ 3 ] = stDll.Grid_NX_def;		// NX
						PickElement.GeoValues[ 4 ] = stDll.Grid_NY_def;		// NY
					}


					// 現在の幅で設定（適用後設定が確定する）
					f_NZ = stcc.Float(PickElement.GeoValues[ 2 ] * Data.TransFormer.ScaleGtoV);


					// 指定矩形格子データの始点・終点を更新
					f_NY = stcc.Float(m_mouse1.Y) - GeoView[ 0 ].Y;
					// Height and width come from the click relative to the origin, with the width
					// reduced by the stored offset. For example, origin (100,200), offset 30 and
					// click (250,260) give 60 and 120 pixels before scaling; a click above the
					// origin is ignored and state 3 stays.
					f_NX = stcc.Float(m_mouse1.X) - GeoView[ 0 ].X - f_NZ;

					// 条件：高さがマイナスでなければ
					if ( !( f_NY < 0.0 ) ) {
						// 原点位置の求めた高さを格納
						PickElement.GeoValues[ 1 ] = stcc.Double(f_NY) * Data.TransFormer.Scale;
						// 原点位置の求めた横幅を格納
						PickElement.GeoValues[ 0 ] = stcc.Double(f_NX) * Data.TransFormer.Scale;

						// 図形ジオメトリ座標の更新
						SetDiaGridPoints( PickElement );

						// 図形編集中の位置
						PickIndex = 0;

						// 通常の編集支援処理中状態
						PickState = PickStates.NONE;

						this.Invalidate();


						// 自動的に新規図形入力の設定ダイアログを表示
						if ( _b2 ) {
							// The info dialog opens on its own only when the width was 0 before
							// this click, which is the first sizing of a new grid.
							ShowEditInfo();
						}
					}

					break;
				}
			}

			// right
			if ( e.Button == MouseButtons.Right ) {
				// 編集モードごとの処理
				switch( PickState ) {

				// 原点編集支援処理の時のみ
				case PickStates.NONE:

					// 始点の格納
					p = new Point( e.X, e.Y );
					// The menu is the new-element menu when no original exists and the edit menu
					// otherwise; assigning it to ContextMenu lets WinForms show it for this right
					// click.
					ContextMenu _Menu = null;
					if ( PickElementBase == null ) {
						_Menu = m_NewMenu;
					}
					else {
						_Menu = m_EditMenu;
					}


					// 条件：対象図形がない
					if ( PickElement == null ) {
						ContextMenu = _Menu;
						break;
					}


					// 条件：対象図形がNull以外
					if ( ( PickElement != null ) &&
						 ( PickElement.GeoPoints.Length > 0 ) ) {

						// 条件：始点付近
						_iView = stDraw.GetLengthInt( p, stDraw.ccPoint( GeoView[ 0 ] ) );

						// Hits on handles or lines instead show FrmTip with a target number (1
						// origin, 2 corner 3, 3 far handle, 4 columns or top/bottom, 5 rows or
						// sides), clear ContextMenu and return false.
						if ( _iView <= m_PickLength ) {
							ContextMenu = null;
							frmtip = new FrmTip();
							frmtip.ShowTip( this, new Point( e.X, e.Y ), 1, true );
							return false;
						}

						// 条件：高さあり
						if ( ( stcc.Int(f_NY) != 0 ) || ( stcc.Int(f_NZ) != 0 ) ) {

							_iView = stDraw.GetLengthInt( p, stDraw.ccPoint( GeoView[ 3 ] ) );

							if ( _iView <= m_PickLength ) {
								ContextMenu = null;
								frmtip = new FrmTip();
								frmtip.ShowTip( this, new Point( e.X, e.Y ), 2, true );
								return false;
							}
						}

						// 条件：横幅あり
						if ( stcc.Int(f_NX) != 0 ) {

							// 条件：高さあり
							if ( ( stcc.Int(f_NY) != 0 ) || (stcc.Int(f_NZ) != 0 ) ) {
								_iView = stDraw.GetLengthInt( p,stDraw.ccPoint( GeoView[ 2 ] ));
							}
							else {
								_iView = stDraw.GetLengthInt( p, stDraw.ccPoint( GeoView[ 1 ] ));
							}

							if ( _iView <= m_PickLength ) {
								ContextMenu = null;
								frmtip = new FrmTip();
								frmtip.ShowTip( this, new Point( e.X, e.Y ), 3, true );
								return false;
							}
						}


						_b1 = false;

						// y軸罫線
						t_NW = stcc.DevFloat( f_NX, i_NX );

						for( i = 1; i < i_NX; i++ ) {
							pv.X = GeoView[ 0 ].X + ( t_NW * i );
							pv.Y = GeoView[ 0 ].Y;

							pv2.X = GeoView[ 3 ].X + ( t_NW * i );
							pv2.Y = GeoView[ 3 ].Y;

							// 点と線の当たり判定
							_iView = stDraw.GetLengthLinePointInt( stDraw.ccPoint( pv ), stDraw.ccPoint( pv2 ), p );

							if ( _iView <= m_PickLength ) {
								_b1 = true;
								break;
							}
						}

						if ( _b1 ) {
							ContextMenu = null;
							frmtip = new FrmTip();
							frmtip.ShowTip( this, new Point( e.X, e.Y ), 4, true );
							return false;
						}

						// x軸罫線
						t_NH = stcc.DevFloat( f_NY, i_NY );
						t_NW = stcc.DevFloat( f_NZ, i_NY );
						for( i = 1; i < i_NY; i++ ) {
							pv.X = GeoView[ 0 ].X + ( t_NW * i );
							pv.Y = GeoView[ 0 ].Y + ( t_NH * i );

							pv2.X = GeoView[ 1 ].X + ( t_NW * i );
							pv2.Y = GeoView[ 0 ].Y + ( t_NH * i );


							// 点と線の当たり判定
							_iView = stDraw.GetLengthLinePointInt( stDraw.ccPoint( pv ), stDraw.ccPoint( pv2 ), p );

							if ( _iView <= m_PickLength ) {
								_b1 = true;
								break;
							}
						}

						if ( _b1 ) {
							ContextMenu = null;
							frmtip = new FrmTip();
							frmtip.ShowTip( this, new Point( e.X, e.Y ), 5, true );
							return false;
						}

						// 条件：左右の辺
						if ( ( stDraw.GetLengthLinePointInt( 
								stDraw.ccPoint( GeoView[ 0 ] ),
								stDraw.ccPoint( GeoView[ 3 ] ), p ) <= m_PickLength ) ||
							 ( stDraw.GetLengthLinePointInt(
								stDraw.ccPoint( GeoView[ 1 ] ),
								stDraw.ccPoint( GeoView[ 2 ] ), p ) <= m_PickLength ) ) {

							ContextMenu = null;
							frmtip = new FrmTip();
							frmtip.ShowTip( this, new Point( e.X, e.Y ), 5, true );
							return false;
						}

						// 条件：上下の辺
						if ( ( stDraw.GetLengthLinePointInt( 
								stDraw.ccPoint( GeoView[ 0 ] ),
								stDraw.ccPoint( GeoView[ 1 ] ), p ) <= m_PickLength ) ||
							 ( stDraw.GetLengthLinePointInt(
								stDraw.ccPoint( GeoView[ 3 ] ),
								stDraw.ccPoint( GeoView[ 2 ] ), p ) <= m_PickLength ) ) {

							ContextMenu = null;
							frmtip = new FrmTip();
							frmtip.ShowTip( this, new Point( e.X, e.Y ), 4, true );
							return false;
						}

					}// of    条件：格子図形が有効

					// No target was hit, so the menu chosen above is shown.
					ContextMenu = _Menu;
					break;

				// 原点位置の入力中
				case 1:
				// 横幅入力の生成中
				case 2:
				// 高さ入力の生成中
				case 3:

					// マウスボタンがメニューを出す
					frmtip = new FrmTip();
					// While a corner is being placed, a right click shows FrmTip with no target
					// number.
					frmtip.ShowTip( this, new Point( e.X, e.Y ) );
					break;
				}
			}
			return true;
		}


		/// <summary>
		/// 図形編集中のジオメトリ図形の編集支援処理
		/// </summary>
		/// <param name="e"></param>
		private bool OnMouseDownGeoPoly( MouseEventArgs e )
		{
			Point3d Pt;

			Point p = Point.Empty;
			Point p2;

			// 条件：編集中であれば
			if ( ( MouseMode != NorbetraMouseMode.Free ) ||
				 ( EditMode != NorbetraEditMode.EditElement ) ) {
				return true;
			}

			// EditElement mode expects PickElement to be set, since its Type is read here.
			switch ( PickElement.Type ) {

			// ジオメトリ図形以外の場合
			default:
				return true;

			// ジオメトリ図形の場合
			case ElementType.GeoPolygon:
			case ElementType.GeoPolyline:
				break;
			}

			FrmTip frmtip = null;

			// 条件：左クリック
			if ( e.Button == MouseButtons.Left ) {

				// 編集モードごとの処理
				switch( PickState ) {

				// 原点編集支援処理の時のみ
				case PickStates.NONE:

					// 始点の格納
					p = new Point( e.X, e.Y );

					// ③ポイントを目印にしたポインタ位置を検索
					// 条件：対象図形が無い場合
					if ( PickElement == null ) {
						break;
					}

					// Left click in idle: a vertex hit starts a move (state 1), a segment hit
					// inserts a point there, and a click anywhere else appends a point at the end.
					PickIndex = GetGeoPointIndex( PickElement, p );

					// マーカ点が無い場合
					if ( PickIndex < 0 ) {


						bool	bBreak = false;

						// 編集対象の点数が２個以上ある場合
						if ( PickElement.GeoPoints.Length >= 2 ) {

							// 始点の格納
							p2 = Data.TransFormer.GetViewPoint
									( PickElement.GeoPoints[ 0 ] );

							// Segments run from point i-1 to point i for i = 1 to Length-1, so a
							// polygon's closing segment is not tested; the first segment within
							// tolerance wins.
							for ( int i = 1;
								  i < PickElement.GeoPoints.Length; i++ ) {

								// 条件：これらの線上
								if ( stDraw.GetLengthLinePointInt(
									  	p2, Data.TransFormer.GetViewPoint
											(PickElement.GeoPoints[ i ] ),
									  	 p ) <= m_PickLength ) {

									// メイン座標値の格納
									m_mouse1 = new Point( e.X, e.Y );

									// 描画指示された位置を線の途中に挿入
									Pt = Data.TransFormer.GetGlobalPoint( m_mouse1 );
									// Inserting at index i places the new point between i-1 and i;
									// for example, a click on segment 2 to 3 inserts at 3.
									PickElement.InsertGeoPoint( i , Pt );

									// 編集中の位置（始点）
									PickIndex = 0;

									// 通常の編集支援処理中状態（編集中）
									PickState = PickStates.NONE;

									this.Invalidate();

									bBreak = true;
									break;
								}

								// 始点の格納
								p2 = Data.TransFormer.GetViewPoint
											( PickElement.GeoPoints[ i ] );

							}
						}

						if ( bBreak == true ) {
							break;
						}

						// 条件：編集区間位置の座標値取得
						{
							// 座標値の読み込み
							m_mouse1 = new Point( e.X, e.Y );
							// The click is converted from screen pixels to world coordinates
							// before it is stored.
							Pt = Data.TransFormer.GetGlobalPoint( m_mouse1 );
						}

						// 点の追加（ワールド座標で登録）
						PickElement.AddGeoPoint( Pt );

						// 編集中の位置（始点）
						PickIndex = 0;

						// 通常の編集支援処理中状態（編集中）
						PickState = PickStates.NONE;

						this.Invalidate();

						break;
					}

					// 適用中の編集位置の格納
					m_mouse1 = p;

					// 移動中状態
					PickState = 1;

					// m_mouse1 now follows the mouse in OnMouseMoveEditGeo and is drawn in place
					// of the vertex.
					this.Invalidate();

					break;

				// 編集支援処理移動中の時のみ
				case 1:
					
					// 条件：編集区間位置の座標値取得
					{
						// 座標値の読み込み
						m_mouse1 = new Point( e.X, e.Y );

						// 条件：編集中図形の有効
						if ( PickElement.GeoPoints.Length > PickIndex ) {

							// State 1 click drops the vertex at the clicked world position, then
							// resets PickIndex and returns to idle. An out-of-range PickIndex
							// leaves the points untouched and stays in state 1.
							Pt = Data.TransFormer.GetGlobalPoint( m_mouse1 );


							// 描画指示された現在の画面座標点のワールド座標値を更新
							PickElement.GeoPoints[ PickIndex ] = Pt;

							// 図形編集中の位置
							PickIndex = 0;

							// 通常の編集支援処理中状態
							PickState = PickStates.NONE;

							this.Invalidate();
						}
					}

					break;
				}
			}

			// right
			if ( e.Button == MouseButtons.Right ) {
				// 編集モードごとの処理
				switch( PickState ) {

				// 原点編集支援処理の時のみ
				case PickStates.NONE:

					// 座標値の読み込み
					p = new Point( e.X, e.Y );

					// ③ポイントを目印にしたポインタ位置を検索
					// 条件：対象図形がNull以外
					if ( PickElement == null ) {
						break;
					}

					// Right click in idle sets PickIndex and shows FrmTip: 1 for a vertex, 2 for a
					// segment (PickIndex is its end point), and 0 for empty space (PickIndex
					// equals the point count). Every case returns false.
					PickIndex = GetGeoPointIndex( PickElement, p );

					// 指定した点にカーソルがない場合
					if ( PickIndex < 0 ) {

						// 編集対象の点数が２個以上ある場合
						if ( PickElement.GeoPoints.Length >= 2 ) {

							// 始点の格納
							p2 = Data.TransFormer.GetViewPoint
									( PickElement.GeoPoints[ 0 ] );

							for ( int i = 1;
								i < PickElement.GeoPoints.Length; i++ ) {

								// 条件：これらの線上
								if ( stDraw.GetLengthLinePointInt( p2,
										Data.TransFormer.GetViewPoint
											(PickElement.GeoPoints[ i ]),
										p ) <= m_PickLength ) {

									PickIndex = i;

									ContextMenu = null;
									frmtip = new FrmTip();
									frmtip.ShowTip( this, new Point( e.X, e.Y ), 2, false );
									return false;
								}


								p2 = Data.TransFormer.GetViewPoint
									( PickElement.GeoPoints[ i ] );
							}
						}

						// 図形編集中の点位置
						PickIndex = PickElement.GeoPoints.Length;

						ContextMenu = null;
						frmtip = new FrmTip();
						frmtip.ShowTip( this, new Point( e.X, e.Y ), 0, false );
						return false;
					}

					ContextMenu = null;
					frmtip = new FrmTip();
					frmtip.ShowTip( this, new Point( e.X, e.Y ), 1, true );
					return false;

				// 点の移動中
				case 1:

					// マウスボタンがメニューを出す
					frmtip = new FrmTip();
					// During a vertex move, a right click only shows FrmTip with no target.
					frmtip.ShowTip( this, new Point( e.X, e.Y ) );
					break;
				}
			}
		
			return true;
		}

		/// <summary>
		/// 図形編集中の崖線図形の編集支援処理
		/// </summary>
		/// <param name="e"></param>
		private bool OnMouseDownEnko( MouseEventArgs e )
		{
			// 条件：編集中であれば
			if ( ( MouseMode != NorbetraMouseMode.Free ) ||
				 ( EditMode != NorbetraEditMode.EditEnko ) ) {
				return true;
			}


			Point3d	_Pc = new Point3d();
			Point3d _Pt = new Point3d();

			int _iView = 0;
			int _iView2 = 0;

			Point	p = Point.Empty;
			Point	pf;
			double	dRad;

			FrmTip frmtip = null;

			// 左クリックの処理
			if ( e.Button == MouseButtons.Left ) {
				// 編集モードごとの処理
				switch( PickState ) {

				// 原点編集支援処理の時のみ
				case PickStates.NONE:

					// ①始点の格納
					p = new Point( e.X, e.Y );

					// ②始点付近
					// 条件：対象図形がＮＵＬＬではない
					if ( ( PickElement != null ) &&
						 ( PickElement.GeoValues.Length >= 4 ) ) {

						// 中心点
						_Pt.X = PickElement.GeoValues[ 0 ];
						// Idle left click: near the centre enters state 1 to move it, and near the
						// circle line (pixel radius minus distance within m_PickLength) enters
						// state 2. For example, radius 50 px and a click 49 px from the centre is
						// a radius hit.
						_Pt.Y = PickElement.GeoValues[ 1 ];
						_Pt.Z = PickElement.GeoValues[ 2 ];

						pf = Data.TransFormer.GetViewPoint( _Pt );

						// 該当有無の判定
						_iView = stDraw.GetLengthInt( pf, p );

						// 中心点付近ならば中心点の移動
						if ( _iView <= m_PickLength ) {
							PickState = 1;
							break;
						}

						// 条件：半径の指定
						_iView2 = stcc.Int(PickElement.GeoValues[ 3 ] * Data.TransFormer.ScaleGtoV);

						// 誤差外ならば何もしない
						if ( System.Math.Abs( _iView2 - _iView ) > m_PickLength ) {
							// Outside both tolerances the click changes nothing.
							break;
						}


						// 半径移動中状態
						PickState = 2;
					}

					break;

				// 新規入力処理①の時のみ
				case 1:

					{
						// 中心点の格納
						m_mouse1 = new Point( e.X, e.Y );
						// State 1 click moves the centre to the click and keeps the old radius;
						// GeoValues is cut to 4 entries, dropping earlier arc data until BuildEnko
						// recomputes it.
						_Pc = Data.TransFormer.GetGlobalPoint( m_mouse1 );

						// ③半径の初期値
						dRad = 0.0;
						if ( ( PickElement != null ) &&
							 ( PickElement.GeoValues.Length >= 4 ) ) {
							dRad = PickElement.GeoValues[ 3 ];
						}

						// 条件：崖線図形の初期化
						PickElement.InitGeoValue( 4 );

						// 中心と半径の格納
						PickElement.GeoValues[ 0 ] = _Pc.X;
						PickElement.GeoValues[ 1 ] = _Pc.Y;
						PickElement.GeoValues[ 2 ] = _Pc.Z;
						PickElement.GeoValues[ 3 ] = dRad;
					}

					// In EditEnko, OnMouseUp leaves this flag set, so it lasts until the radius
					// click clears it.
					m_move_start = true;

					// 崖線の生成
					BuildEnko();

					{
						_iView = 0;

						// 条件：編集支援中の崖線図形存在中
						if ( ( PickElement != null ) && ( PickElement.GeoValues.Length > 3 ) ) {
							_iView = stcc.Int(PickElement.GeoValues[ 3 ] * Data.TransFormer.ScaleGtoV);
						}

						// 条件：半径が無ければ半径の入力へ
						if ( _iView == 0 ) {
							// A zero pixel radius after BuildEnko sends the editor on to radius
							// input; otherwise it returns to idle.
							PickState = 2;
						}
						else {
							// 通常の編集支援処理中状態
							PickState = PickStates.NONE;
						}
					}

					// 図形生成による他モジュール更新
					if ( Pick != null ) {
						// Pick lets listeners react to the rebuilt element.
						Pick( this, new EventArgs() );
					}

					break;

				// 新規入力処理②の時のみ
				case 2:

					// ③始点位置（円中心）の格納
					{
						// 座標値の読み込み
						_Pc = Data.TransFormer.GetGlobalPoint( m_mouse1 );

						// 中心点
						if ( ( PickElement != null ) && ( PickElement.GeoValues.Length >= 4 ) ) {
							// State 2 click: the radius is the world distance from the stored
							// centre to the click. The value taken from m_mouse1 above is used
							// only when fewer than 4 values exist.
							_Pc.X = PickElement.GeoValues[ 0 ];
							_Pc.Y = PickElement.GeoValues[ 1 ];
							_Pc.Z = PickElement.GeoValues[ 2 ];
						}
					}

					// 半径を変更（ワールド座標で登録）
					m_mouse2.X = e.X;
					m_mouse2.Y = e.Y;
					_Pt = Data.TransFormer.GetGlobalPoint( m_mouse2 );

					// 中心からの長さ
					dRad = stDraw.GetLength( _Pc, _Pt );
				
					// 図形データを初期化、配列格納
					{
						PickElement.InitGeoValue( 4 );
					}

					PickElement.GeoValues[ 0 ] = _Pc.X;
					PickElement.GeoValues[ 1 ] = _Pc.Y;
					PickElement.GeoValues[ 2 ] = _Pc.Z;
					PickElement.GeoValues[ 3 ] = dRad;


					{
						// 条件：移動モードフラグ
						m_move_start = false;
					}

					// 崖線の生成
					BuildEnko();

					// 通常の編集支援処理中状態
					PickState = PickStates.NONE;

					// 図形生成による他モジュール更新
					if ( Pick != null ) {
						Pick( this, new EventArgs() );
					}

					break;
				}
			}

			// 右クリックの処理
			if ( e.Button == MouseButtons.Right ) {
				// 編集モードごとの処理
				switch( PickState ) {

				// 原点編集支援処理の時のみ
				case PickStates.NONE:

					// ①始点の格納
					p = new Point( e.X, e.Y );
					// Right click in idle chooses the new or edit menu by PickElementBase, but a
					// hit on the centre or the circle line shows FrmTip 1 or 2 instead.
					ContextMenu _Menu = null;
					if ( PickElementBase == null ) {
						_Menu = m_NewMenu;
					}
					else {
						_Menu = m_EditMenu;
					}

					// 条件：対象図形がない
					if ( ( PickElement == null ) || ( PickElement.GeoValues.Length < 4 ) ) {
						ContextMenu = _Menu;
						// With no circle yet, the menu is set and false is returned, so the
						// Grab/Zoom switch and base.OnMouseDown are skipped.
						return false;
					}

					// 中心点
					_Pt.X = PickElement.GeoValues[ 0 ];
					_Pt.Y = PickElement.GeoValues[ 1 ];
					_Pt.Z = PickElement.GeoValues[ 2 ];

					pf = Data.TransFormer.GetViewPoint( _Pt );
					// 該当有無の判定
					_iView = stDraw.GetLengthInt( pf, p );

					// ②始点付近ならば
					if ( _iView <= m_PickLength ) {

						ContextMenu = null;
						frmtip = new FrmTip();
						frmtip.ShowTip( this, new Point( e.X, e.Y ), 1, true );
						return false;
					}
					
					// 条件：半径の指定
					_iView2 = stcc.Int(PickElement.GeoValues[ 3 ] * Data.TransFormer.ScaleGtoV);
					// ③半径の誤差内ならば
					if ( System.Math.Abs( _iView2 - _iView ) <= m_PickLength ) {

						ContextMenu = null;
						frmtip = new FrmTip();
						frmtip.ShowTip( this, new Point( e.X, e.Y ), 2, true );
						return false;
					}

					ContextMenu = _Menu;
					break;


				// 中心点の入力中
				case 1:

					// マウスボタンがメニューを出す
					frmtip = new FrmTip();
					// While the centre or radius is being placed, a right click only shows FrmTip
					// with no target.
					frmtip.ShowTip( this, new Point( e.X, e.Y ) );
					break;

				// 半径の入力中
				case 2:

					// マウスボタンがメニューを出す
					frmtip = new FrmTip();
					frmtip.ShowTip( this, new Point( e.X, e.Y ) );
					break;
				}
			}

			return true;
		}

		/// <summary>
		/// 図形選択中の選択処理
		/// </summary>
		/// <param name="e"></param>
		private bool OnMouseDownSelectElement( MouseEventArgs e )
		{

			// 図形選択中でない場合
			if ( ( MouseMode != NorbetraMouseMode.Free ) ||
				 ( EditMode != NorbetraEditMode.SelectElement ) ) {
				return true;
			}

			// 条件：右クリックが押された時
			if ( ( e.Button == MouseButtons.Right )	&& ( PickState == 1 ) ) {

				// The select menu's only item cancels selection.
				ContextMenu = m_SelectMenu;
			}
			// 条件：左クリックが押されて選択中の場合
			else if ( ( e.Button == MouseButtons.Left ) &&
				 ( PickState == 1 ) ) {

				// 初期値の設定
				m_mouse1 = new Point( e.X, e.Y );
				// Left click clears the current choice and recomputes the candidates at the click.
				// FrmSelectElem then opens at that point in screen coordinates with this control,
				// and the repaint afterwards shows whatever PickElement holds.
				m_PickElem = null;

				// ⑤図形の検索
				m_PickElems = m_Data.Objects[ PickObjectID ].
					PickElements( m_mouse1, m_Data.TransFormer, PickElementType, PickUserType );


				Invalidate();

				FrmSelectElem frm = new FrmSelectElem();
				frm.Location = PointToScreen( this.m_mouse1 );
				frm.ShowSelect( this );

				Invalidate();

			}

			// Always returns true, so OnMouseDown still runs base.OnMouseDown after selection
			// clicks.
			return true;

		}

		/// <summary>
		/// マウス移動処理
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			// 条件：ツールヒント表示有効？
			bool _bToolTipActive = false;

			// 図形編集中の矩形格子図形の編集支援
			if ( !OnMouseMoveEditDiaGrid( e, ref _bToolTipActive ) ) {
				// Each handler sets _bToolTipActive when the cursor is over a target. All three
				// return true, so the mode switch, the tooltip update and the coordinate display
				// always run.
				return;
			}

			// 図形編集中の崖線図形の編集支援
			if ( !OnMouseMoveEditEnko( e, ref _bToolTipActive ) ) {
				return;
			}

			// 図形編集中のジオメトリ図形の編集支援
			if ( !OnMouseMoveEditGeo( e, ref _bToolTipActive ) ) {
				return;
			}


			switch( MouseMode ) {

				// マウスモードが「自由」の場合
				case NorbetraMouseMode.Free:

					// 条件：選択モード中で、支援処理中なら
					{
						// During selection the candidates are recomputed on every move, so
						// OnPaintSelect highlights what is under the cursor.
						if ( ( EditMode == NorbetraEditMode.SelectElement ) &&
							 ( PickState == 1 ) ) {

							// 座標値の読み込み
							m_mouse1 = new Point( e.X, e.Y );

							// 図形の検索
							m_PickElems = m_Data.Objects[ PickObjectID ].
								PickElements( m_mouse1, m_Data.TransFormer, PickElementType, PickUserType );

							Invalidate();
						}
					}

					break;

				// マウスモードが「グラブ」の場合
				case NorbetraMouseMode.Grab:
					if ( m_move_start ) {
						// Pans by the pixel change since the last event and moves the anchor, so
						// each event applies only new movement; for example, (100,100) to (105,98)
						// moves by (5,-2).
						m_Data.TransFormer.MoveGlobalOriginOnView( e.X - m_mouse1.X,
																				e.Y - m_mouse1.Y );
						m_mouse1 = new Point( e.X, e.Y );
						this.Invalidate();
					}
					break;

				// マウスモードが「ズーム」の場合
				case NorbetraMouseMode.Zoom:

					// 移動モードの場合
					if ( m_move_start ) {
						// マウスの移動先点の格納
						m_mouse2 = new Point( e.X, e.Y );
						this.Invalidate();
					}
					break;
			}

			// Active is written only when it changes.
			if ( m_ToolTip.Active != _bToolTipActive ) {
				m_ToolTip.Active = _bToolTipActive;
			}

			// 右側のステータスに現在マウス位置を表示する
			m_PageRightStatus.setXY( m_Data.TransFormer.GetGlobalPoint( new Point( e.X, e.Y )));

			// マウス移動ルーチン
			base.OnMouseMove( e );
		}

		/// <summary>
		/// Hover feedback for the grid editor. In idle it tests the same targets in the same order
		/// as OnMouseDownDiaGrid and sets the cursor, tooltip and status hints for the first hit;
		/// in states 1 to 3 it tracks the mouse in m_mouse1 and repaints the preview.
		/// </summary>
		private bool OnMouseMoveEditDiaGrid( MouseEventArgs e, ref bool rToolTipActive )
		{
			// 条件：編集中・編集図形がNULLではない
			if ( ( MouseMode != NorbetraMouseMode.Free ) ||
				 ( EditMode != NorbetraEditMode.EditElement ) ||
				 ( ( PickElement == null ) ) ) {
				return true;
			}

			if ( PickElement.Type != ElementType.GeoDiaGrid ) {
				return true;
			}

			Point	p = Point.Empty;
			PointF	pv = PointF.Empty;
			PointF	pv2 = PointF.Empty;

			int _iView;

			float f_NX = 0;
			float f_NY = 0;
			float f_NZ = 0;
			int	i_NX = 2;
			int	i_NY = 2;

			// 矩形格子図形内の図形ジオメトリを画面ピクセル座標に変換
			PointF[] GeoView = new PointF[ 4 ];


			if ( m_PickElem.GeoPoints.Length > 0 ) {
				GeoView[ 0 ] = stDraw.ccViewPointF( m_PickElem.GeoPoints[ 0 ], Data.TransFormer );
			}

			// 指定矩形格子図形の位置指定値読み込み
			if ( m_PickElem.GeoValues.Length >= 5 ) {
				f_NX = stcc.Float(m_PickElem.GeoValues[ 0 ] * Data.TransFormer.ScaleGtoV);
				f_NY = stcc.Float(m_PickElem.GeoValues[ 1 ] * Data.TransFormer.ScaleGtoV);
				f_NZ = stcc.Float(m_PickElem.GeoValues[ 2 ] * Data.TransFormer.ScaleGtoV);
				i_NX = stcc.IntRound(m_PickElem.GeoValues[3]);
				i_NY = stcc.IntRound(m_PickElem.GeoValues[4]);

				GeoView[ 1 ].X = GeoView[ 0 ].X + f_NX;
				GeoView[ 1 ].Y = GeoView[ 0 ].Y;

				GeoView[ 2 ].X = GeoView[ 1 ].X + f_NZ;
				GeoView[ 2 ].Y = GeoView[ 1 ].Y + f_NY;

				GeoView[ 3 ].X = GeoView[ 0 ].X + f_NZ;
				GeoView[ 3 ].Y = GeoView[ 2 ].Y;
			}

			// 編集モードごとの処理
			switch( PickState ) {

			// 原点編集支援処理の時のみ
			case PickStates.NONE:

				// 座標値の読み込み
				p = new Point( e.X, e.Y );

				if ( m_PageStatus != null ) {
					m_PageStatus.StatusLeftClick = "";
				}

				// A grid with no points yet enters state 1, so the next click places its origin.
				if ( ( PickElement != null ) && ( PickElement.GeoPoints.Length == 0 ) ) {
					PickState = 1;
				}

				// 条件：格子図形が有効
				if ( ( PickElement != null ) && ( PickElement.GeoPoints.Length > 0 ) ) {

					// Origin first, then corner 3 and the far handle, with the same conditions as
					// the click handler.
					int _iV = stDraw.GetLengthInt( p, stDraw.ccPoint(GeoView[ 0 ]));


					// 始点近傍がカーソルの場合
					if ( _iV <= m_PickLength ) {

						this.Cursor = Cursors.Default;

						m_ToolTip.SetToolTip( this, stDll.gl("NorbetraBox_msg_1") );

						if (m_PageStatus != null) {
							m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_2");
							m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_3");
						}
						rToolTipActive = true;
						break;
					}

					// 条件：高さあり
					if ( ( stcc.Int(f_NY) != 0 ) || ( stcc.Int(f_NZ) != 0 ) ) {

						// 始点をクリックの判定
						_iView = stDraw.GetLengthInt( p, stDraw.ccPoint(GeoView[ 3 ]));

						// 始点の有無
						if ( _iView <= m_PickLength ) {

							this.Cursor = Cursors.Default;

							m_ToolTip.SetToolTip( this, stDll.gl("NorbetraBox_msg_4") );

							if (m_PageStatus != null) {
								m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_5");
								m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_6");
							}
							rToolTipActive = true;
							break;
						}
					}

					// 条件：横幅あり
					if ( stcc.Int(f_NX) != 0 ) {

						// 条件：高さあり
						if ( ( stcc.Int(f_NY) != 0 ) || (stcc.Int(f_NZ) != 0 ) ) {
							_iView = stDraw.GetLengthInt( p,stDraw.ccPoint( GeoView[ 2 ] ));

						}
						else {
							_iView = stDraw.GetLengthInt( p,stDraw.ccPoint( GeoView[ 1 ] ));

						}

						if ( _iView <= m_PickLength ) {
							this.Cursor = Cursors.Default;

							m_ToolTip.SetToolTip( this, stDll.gl("NorbetraBox_msg_7") );

							if (m_PageStatus != null) {
								m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_8");
								m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_9");
							}
							rToolTipActive = true;
							break;
						}
					}


					// y軸罫線
					int i = 0;
					float t_NW = stcc.DevFloat( f_NX, i_NX );

					for( i = 1; i < i_NX; i++ ) {
						pv.X = GeoView[ 0 ].X + ( t_NW * i );
						pv.Y = GeoView[ 0 ].Y;

						pv2.X = GeoView[ 3 ].X + ( t_NW * i );
						pv2.Y = GeoView[ 3 ].Y;

						// 点と線の当たり判定
						_iView = stDraw.GetLengthLinePointInt( stDraw.ccPoint( pv ), stDraw.ccPoint( pv2 ), p );
						if ( _iView <= m_PickLength ) {
							this.Cursor = Cursors.Default;

							m_ToolTip.SetToolTip( this, stDll.gl("NorbetraBox_msg_10") );

							if (m_PageStatus != null) {
								m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_11");
								m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_12");
							}
							rToolTipActive = true;
							break;
						}
					}
					// The break inside the loop only leaves the for; this check leaves the switch
					// once a column line was hit.
					if ( rToolTipActive ) {
						break;
					}

					// x軸罫線
					float wNY = stcc.DevFloat( f_NY, i_NY );
					t_NW = stcc.DevFloat( f_NZ, i_NY );
					for( i = 1; i < i_NY; i++ ) {
						pv.X = GeoView[ 0 ].X + ( t_NW * i );
						pv.Y = GeoView[ 0 ].Y + ( wNY * i );

						pv2.X = GeoView[ 1 ].X + ( t_NW * i );
						pv2.Y = GeoView[ 0 ].Y + ( wNY * i );


						// 点と線の当たり判定
						_iView = stDraw.GetLengthLinePointInt( stDraw.ccPoint( pv ), stDraw.ccPoint( pv2 ), p );

						if ( _iView <= m_PickLength ) {

							this.Cursor = Cursors.Default;

							m_ToolTip.SetToolTip( this, stDll.gl("NorbetraBox_msg_13") );

							if (m_PageStatus != null) {
								m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_14");
								m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_15");
							}
							rToolTipActive = true;
							break;
						}
					}
					if ( rToolTipActive ) {
						break;
					}

					// 条件：左右の辺
					if ( ( stDraw.GetLengthLinePointInt( 
							stDraw.ccPoint( GeoView[ 0 ] ),
							stDraw.ccPoint( GeoView[ 3 ] ), p ) <= m_PickLength ) ||
						 ( stDraw.GetLengthLinePointInt(
							stDraw.ccPoint( GeoView[ 1 ] ),
							stDraw.ccPoint( GeoView[ 2 ] ), p ) <= m_PickLength ) ) {

							this.Cursor = Cursors.Default;

							m_ToolTip.SetToolTip( this, stDll.gl("NorbetraBox_msg_16") );

							if (m_PageStatus != null) {
								m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_17");
								m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_18");
							}
							rToolTipActive = true;
							break;
					}

					// 条件：上下の辺
					if ( ( stDraw.GetLengthLinePointInt( 
							stDraw.ccPoint( GeoView[ 0 ] ),
							stDraw.ccPoint( GeoView[ 1 ] ), p ) <= m_PickLength ) ||
						 ( stDraw.GetLengthLinePointInt(
							stDraw.ccPoint( GeoView[ 3 ] ),
							stDraw.ccPoint( GeoView[ 2 ] ), p ) <= m_PickLength ) ) {

							this.Cursor = Cursors.Default;

							m_ToolTip.SetToolTip( this, stDll.gl("NorbetraBox_msg_19"));

							if (m_PageStatus != null) {
								m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_20");
								m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_21");
							}
							rToolTipActive = true;
							break;
					}

				}

				// ツールヒント消去処理
				this.Cursor = Cursors.Default;

				// No target: the left hint is cleared, the idle right-click hint is shown, and the
				// tooltip is deactivated.
				if (m_PageStatus != null) {
					m_PageStatus.StatusLeftClick = "";
					m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_22");
				}

				rToolTipActive = false;

				break;

			// 原点位置の入力中
			case 1:

				// 座標値の読み込み
				m_mouse1 = new Point( e.X, e.Y );

				// Cross cursor while placing; the repaint draws the preview from the new m_mouse1.
				this.Cursor = Cursors.Cross;

				m_ToolTip.SetToolTip( this, stDll.gl("NorbetraBox_msg_23") );

				if (m_PageStatus != null) {
					m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_24");
					m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_25");
				}

				rToolTipActive = false;

				// 現在移動中の枠線描画用
				this.Invalidate();

				break;

			// 横幅入力の生成中
			case 2:

				// 座標値の読み込み
				m_mouse1 = new Point( e.X, e.Y );

				this.Cursor = Cursors.Cross;

				m_ToolTip.SetToolTip( this, stDll.gl("NorbetraBox_msg_26") );

				if (m_PageStatus != null) {
					m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_27");
					m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_28");
				}

				rToolTipActive = false;

				// 現在移動中の枠線描画用
				Invalidate();

				break;

			// 高さ入力の生成中
			case 3:

				// 座標値の読み込み
				m_mouse1 = new Point( e.X, e.Y );

				this.Cursor = Cursors.Cross;

				m_ToolTip.SetToolTip( this, stDll.gl("NorbetraBox_msg_29") );

				if (m_PageStatus != null) {
					m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_30");
					m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_31");
				}

				rToolTipActive = false;

				// 現在移動中の枠線描画用
				Invalidate();

				break;
			}

			return true;
		}

		/// <summary>
		/// Hover feedback for polygon and polyline editing: in idle it gives hints for a vertex, a
		/// segment or empty space, and in state 1 m_mouse1 follows the cursor for the move preview.
		/// </summary>
		private bool OnMouseMoveEditGeo( MouseEventArgs e, ref bool rToolTipActive )
		{

			// 条件：編集中・編集図形がNULLではない
			if ( ( MouseMode != NorbetraMouseMode.Free ) ||
				 ( EditMode != NorbetraEditMode.EditElement ) ||
				 ( ( PickElement == null ) ) ) {
				return true;
			}

			switch( PickElement.Type ) {

			// ジオメトリ図形以外の場合
			default:
				return true;

			// ジオメトリ図形の場合
			case ElementType.GeoPolygon:
			case ElementType.GeoPolyline:

				Point p = Point.Empty;
				Point p2;


				// 編集モードごとの処理
				switch( PickState ) {

				// 原点編集支援処理の時のみ
				case PickStates.NONE:

					// 座標値の読み込み
					p = new Point( e.X, e.Y );

					if (m_PageStatus != null) {
						m_PageStatus.StatusLeftClick = "";
					}

					// 条件：編集図形が存在
					if ( ( PickElement != null ) &&
						 ( PickElement.GeoPoints.Length > 0 ) ) {


						// ①ポイントを目印にしたポインタ位置を検索
						int _iView = GetGeoPointIndex( PickElement, p );

						// 指定した点にカーソルがある場合
						if ( _iView >= 0 ) {
							this.Cursor = Cursors.Default;

							m_ToolTip.SetToolTip( this, stDll.gl("NorbetraBox_msg_32") );

							if (m_PageStatus != null) {
								m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_33");
								m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_34");
							}
							rToolTipActive = true;
							break;
						}


						// 編集対象の点数が２個以上ある場合
						if ( PickElement.GeoPoints.Length >= 2 ) {

							// 始点の格納
							p2 = Data.TransFormer.GetViewPoint
									( PickElement.GeoPoints[ 0 ] );

							for ( int i = 1;
								  i < PickElement.GeoPoints.Length; i++ ) {

								// 指定した線上にカーソルがある場合
								int _iView2 = stDraw.GetLengthLinePointInt(
												p2, Data.TransFormer.GetViewPoint
												( PickElement.GeoPoints[ i ] ),
												p );

								if ( _iView2 <= m_PickLength ) {
									this.Cursor = Cursors.Default;

									m_ToolTip.SetToolTip( this, stDll.gl("NorbetraBox_msg_35") );

									if (m_PageStatus != null) {
										m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_36");
										m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_37");
									}
									rToolTipActive = true;
									return true;
								}

								// 始点の格納
								p2 = Data.TransFormer.GetViewPoint
											( PickElement.GeoPoints[ i ] );
							}
						}
					}

					// 点・線以外の位置
					this.Cursor = Cursors.Cross;

					// Empty space: cross cursor and the append hints; the tooltip stays inactive.
					if (m_PageStatus != null) {
						m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_39");
						m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_40");
					}

					break;

				case 1:

					// 座標値の読み込み
					m_mouse1 = new Point( e.X, e.Y );

					this.Invalidate();

					break;
				}

				return true;
			}
		}

		/// <summary>
		/// Hover feedback for EditEnko. In idle it gives hints for the centre or the circle line;
		/// in state 1 the centre follows the cursor, and in state 2 m_mouse2 does for the radius
		/// preview.
		/// </summary>
		private bool OnMouseMoveEditEnko( MouseEventArgs e, ref bool rToolTipActive )
		{
			// 条件：マウスモードが「自由」以外、編集図形が崖線以外
			if ( ( MouseMode != NorbetraMouseMode.Free ) ||
				 ( EditMode != NorbetraEditMode.EditEnko ) ||
				 ( ( PickElement == null ) ) ) {
				return true;
			}

			Point p = Point.Empty;
			Point3d _Pc;
			Point3d _Pt;

			int _iView;


			// 編集モードごとの処理
			switch( PickState ) {

			// 原点編集支援処理の時のみ
			case PickStates.NONE:

				// 座標値の読み込み
				p = new Point( e.X, e.Y );

				if ( m_PageStatus != null ) {
					m_PageStatus.StatusLeftClick = "";
				}

				// 条件：対象図形がNull以外
				if ( ( PickElement != null ) && ( PickElement.GeoValues.Length >= 4 ) ) {

					// 中心点
					_Pt = new Point3d();
					_Pt.X = PickElement.GeoValues[ 0 ];
					_Pt.Y = PickElement.GeoValues[ 1 ];
					_Pt.Z = PickElement.GeoValues[ 2 ];

					Point _focus = Data.TransFormer.GetViewPoint( _Pt );
					// 該当有無の判定

					_iView = stDraw.GetLengthInt( _focus, p );


					// ②始点付近
					{
						// 対象図形で指定されている始点付近であれば
						if ( _iView <= m_PickLength ) {

							m_ToolTip.SetToolTip( this, stDll.gl("NorbetraBox_msg_41") );

							if (m_PageStatus != null) {
								m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_42");
								m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_43");
							}
							rToolTipActive = true;
							break;
						}

						// 条件：半径の指定
						int _Ri = stcc.Int(PickElement.GeoValues[ 3 ] * Data.TransFormer.ScaleGtoV);

						// Same circle-line tolerance as the click handler: the pixel radius minus
						// the distance must be within m_PickLength.
						if ( System.Math.Abs( _Ri - _iView ) <= m_PickLength ) {

							m_ToolTip.SetToolTip( this, stDll.gl("NorbetraBox_msg_44") );

							if (m_PageStatus != null) {
								m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_45");
								m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_46");
							}
							rToolTipActive = true;
							break;
						}

						// ④それ以外の位置なら
						if ( m_PageStatus != null ) {
							m_PageStatus.StatusLeftClick = "";
							m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_22");
						}
						
					}// of    条件：対象図形で指定されている始点付近であれば

				}// of    条件：対象図形がNull以外

				break;


			// 新規入力処理１の時のみ
			case 1:

				{
					// ①中心点の格納
					m_mouse1 = new Point( e.X, e.Y );

					this.Invalidate();
				}

				break;


			// 新規入力処理２の時のみ
			case 2:

				// ③始点位置（円中心）の格納
				{
					// 中心点
					if ( ( PickElement != null ) && ( PickElement.GeoValues.Length >= 4 ) ) {
						_Pc = new Point3d();
						_Pc.X = PickElement.GeoValues[ 0 ];
						_Pc.Y = PickElement.GeoValues[ 1 ];
						_Pc.Z = PickElement.GeoValues[ 2 ];

						// In state 2, m_mouse1 is re-read from the stored centre on each move, and
						// m_mouse2 is the cursor for the radius preview.
						m_mouse1 = Data.TransFormer.GetViewPoint( _Pc );
					}

					m_mouse2 = new Point( e.X, e.Y );
				}
				this.Invalidate();

				break;

			}

			return true;
		}

		/// <summary>
		/// マウスアップ処理
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			// The base handler runs first; the mode-specific cleanup follows.
			base.OnMouseUp( e );

			switch (MouseMode) {
			// マウスモードが「自由」の場合
			case NorbetraMouseMode.Free:

				// 条件：編集モードが「崖線図形の編集」以外の場合
				{
					// In EditEnko the drag flag survives the release, because the centre and
					// radius are set by separate clicks.
					if ( EditMode != NorbetraEditMode.EditEnko ) {
						m_move_start = false;
						m_QuickMode = false;
					}
				}

				break;

				// マウスモードが「グラブ」の場合
			case NorbetraMouseMode.Grab:

				// The release applies any movement since the last move event, then swaps the
				// temporary SizeAll cursor back to the Grab cursor.
				if ( m_move_start ) {
					m_Data.TransFormer.MoveGlobalOriginOnView( e.X - m_mouse1.X,
																	e.Y - m_mouse1.Y );
					m_mouse1 = new Point( e.X, e.Y );
					this.Invalidate();

					// マウスポインタを矢印移動に戻す
					this.Cursor = m_arrowmove;
				}

				m_move_start = false;
				m_QuickMode = false;
				break;

				// マウスモードが「ズーム」の場合
			case NorbetraMouseMode.Zoom:

				// 条件：移動中であれば
				if ( m_move_start ) {
					// Zooms to the box dragged from m_mouse1 to m_mouse2.
					m_Data.TransFormer.Zoom( ViewArea, m_mouse1, m_mouse2 );
					m_move_start = false;
					this.Invalidate();
				}

				m_move_start = false;
				m_QuickMode = false;
				break;

			default:

				m_move_start = false;
				m_QuickMode = false;
				break;
			}
		}

		#endregion
		#region 外部から呼ばれの処理

		#region 表示支援メソッド１

		/// <summary>
		/// ズームアップ
		/// </summary>
		public void ZoomUp()
		{
			ZoomUp( m_ZoomWidthDefault );
		}
		/// <summary>
		/// ズームアップ
		/// </summary>
		/// <param name="vWidth"></param>
		public void ZoomUp( int vWidth )
		{

			// 拡大する
			{
				// Positive widths zoom in; ZoomDown and the Zoom-mode right click pass the negated
				// width to zoom out.
				m_Data.TransFormer.Zoom( ViewArea, vWidth, vWidth );
				this.Invalidate();
			}
		}

		/// <summary>
		/// ズームダウン
		/// </summary>
		public void ZoomDown()
		{
			ZoomDown( m_ZoomWidthDefault );
		}
		/// <summary>
		/// ズームダウン
		/// </summary>
		/// <param name="vWidth"></param>
		public void ZoomDown( int vWidth )
		{
			// 縮小する
			{
				m_Data.TransFormer.Zoom( ViewArea, -vWidth, -vWidth );
				this.Invalidate();
			}
		}

		/// <summary>
		/// データ全体表示
		/// </summary>
		public void ViewModelAll()
		{
			// 全体のサイズに合わせて描画する
			m_Data.TransFormer.SetFromRect( m_Data.GlobalPointMin,
											 m_Data.GlobalPointMax, ViewArea,
											 32 );
			// SetFromRect has just fitted the data extent GlobalPointMin to GlobalPointMax into
			// ViewArea, so the repaint shows all the data.
			this.Invalidate();
		}

		/// <summary>
		/// 全オブジェクトを再描画する
		/// </summary>
		public void ReDraw()
		{
			// Marks the scale and every object's MetaChangeFlg as changed so the next paint
			// rebuilds them; ReStatus calls this on every status change.
			m_Data.TransFormer.ScaleChanged = true;

			foreach ( KeyValuePair<int, NorbetraObject> loopObj in m_Data.Objects ) {
				NorbetraObject _Obj = loopObj.Value;
				_Obj.MetaChangeFlg = true;
			}

			this.Invalidate();
		}

		#endregion

		/// <summary>
		/// 編集工程の状態が変化したら、必要に応じて再表示したり
		/// 得ているステータス情報の実行やクリアをするメソッド
		/// </summary>
		private void OnStatusChange()
		{
			// Every real change of EditMode, PickState or MouseMode, and every set of FreeMenu or
			// FreeMenuText, comes here.
			ReStatus();
		}

		/// <summary>
		/// 編集工程の状態が変化したら、必要に応じて再表示したり
		/// 得ているステータス情報の実行やクリアをするメソッド
		/// </summary>
		public void ReStatus()
		{
			// Until OnParentChanged has created the status page, nothing happens, not even
			// StatusChange.
			if( m_PageStatus == null ) {
				return;
			}

			if( StatusChange != null ) {
				// Listeners are told before the redraw and the status rewrite.
				StatusChange( this, new EventArgs() );
			}

			// 変化した状態を表に反映するのに再表示
			ReDraw();

			// Status texts are cleared first, then each branch writes only the fields it uses.
			m_PageStatus.ClearStatus();

			switch ( MouseMode ) {

			case NorbetraMouseMode.Free:

				this.Cursor = Cursors.Default;

				// ステータスバーの表示処理
				switch ( EditMode ) {

				// 崖線図形編集中の処理
				case NorbetraEditMode.EditEnko:
					m_PageStatus.StatusMessage = stDll.gl("NorbetraBox_msg_49");
					switch( PickState ) {

					// 原点編集支援処理の時のみ
					case PickStates.NONE:

						m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_22");
						break;

					// 中心点の入力中
					case 1:

						this.Cursor = Cursors.Cross;
						m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_50");
						m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_51");
						break;

					// 半径の入力中
					case 2:

						this.Cursor = Cursors.Cross;
						m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_52");
						m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_53");
						break;
					}

					// EditEnko clears ContextMenu, so only the right-click handlers decide between
					// menus and tips.
					this.ContextMenu = null;		// 崖線図形編集中は右クリックメニュー表示無し


					return;

				// 図形編集中の処理
				case NorbetraEditMode.EditElement:

					m_PageStatus.StatusMessage = stDll.gl("NorbetraBox_msg_54");

					// The cross cursor is set for every PickState; states other than NONE and 1
					// keep only the message.
					this.Cursor = Cursors.Cross;
					switch( PickState ) {

					// 原点編集支援処理の時のみ
					case PickStates.NONE:
						m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_55");
						m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_56");
						break;

					// 点の移動中
					case 1:

						m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_57");
						m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_58");
						break;
					}

					this.ContextMenu = null;		// 図形編集中は右クリックメニュー表示無し

					return;


				case NorbetraEditMode.SelectElement:
					// Selection hints apply only while waiting for a click; any other PickState
					// leaves the cleared status.
					if ( PickState != 1 ) {
						return;
					}

					m_PageStatus.StatusMessage = stDll.gl("NorbetraBox_msg_59");
					m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_60");
					switch(PickElementType) {
						case ElementType.GeoArc_2D:
							m_PageStatus.StatusMessage = stDll.gl("NorbetraBox_msg_61");
							m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_62");
						break;
						case ElementType.GeoPolyline:
							// A polyline selection filtered by PickUserType 110 gets its own
							// message pair.
							if (PickUserType == 110) {
								m_PageStatus.StatusMessage = stDll.gl("NorbetraBox_msg_63");
								m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_64");
							}
							break;
					}

					m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_22");
					return;

				default:

					m_PageStatus.StatusMessage = ""; // 特に編集していない状況
					// Idle Free mode: the host's FreeMenu becomes the right-click menu and
					// FreeMenuText the right-click hint.
					this.ContextMenu = FreeMenu;		// 自由モードでは右クリックメニューを出す
					m_PageStatus.StatusRightClick = FreeMenuText; // メニューのお知らせ

					break;
				}

				break;


			// 画面移動モード
			case NorbetraMouseMode.Grab:

				m_PageStatus.StatusMessage = stDll.gl("NorbetraBox_msg_65");
				// Grab shows the arrow-move cursor loaded in Init and removes the right-click
				// menu.
				this.Cursor = m_arrowmove;
				m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_66");
				this.ContextMenu = null;		// 右クリックメニュー表示無し
				break;

			// ズームモード
			case NorbetraMouseMode.Zoom:

				this.Cursor = m_zoommove;
				m_PageStatus.StatusMessage = stDll.gl("NorbetraBox_msg_67");
				m_PageStatus.StatusLeftClick = stDll.gl("NorbetraBox_msg_68");
				m_PageStatus.StatusRightClick = stDll.gl("NorbetraBox_msg_69");
				this.ContextMenu = null;		// 右クリックメニュー表示無し

				break;
			}
		}

		#region イベント作成支援メソッド

		// 図形編集中（新規入力中も含む）ならば崖線を生成
		public void BuildEnko()
		{
			// Fits the circle in GeoValues[0] to [3] against a closed outline on the edited layer.
			// On success it becomes a 12-value arc and the centre, start and end are appended to
			// GeoPoints; otherwise it is reset to the 4-value circle.
			double dRadius = 0.0;
			double dCent_Z = 0.0;


			// ①中心点・登録用の点
			Point3d	pt_Cross1 = new Point3d();
			Point3d	pt_Cross2 = new Point3d();


			// ②崖線と円の交点
			Point2d	pt_Cross_Enk1 = new Point2d();
			Point2d	pt_Cross_Enk3 = new Point2d();
			Point2d	pt_Center = new Point2d();

			// ③交点の始点・終点
			Point2d[] pEnko = new Point2d[ 2 ];
			Point2d pEnk = new Point2d();

			// ④崖線の線分の始点・終点
			Point2d	pt_Kijyo = new Point2d();
			Point2d	pt_Enko = new Point2d();

			// ⑥交点の角度
			double[] dCross_ang = new double[ 2 ];

			// ⑦円周上の判定点
			double	dCross_X1 = 0.0;
			double	dCross_Y1 = 0.0;

			double	dCross_X = 0.0;
			// Edges shorter than this are treated as zero length.
			double	dCross_X_th = 1e-15;

			// ⑧交点の数
			int cnt = 0;

			// i_Msgflg is shared through Data; resetting it lets each call warn once about a
			// zero-length edge.
			Data.i_Msgflg = 0;

			SortedList<double, Point2d> CrossList = new SortedList<double, Point2d>();

			// 条件：なし
			if ( PickElement == null ) {
				return;
			}

			// 条件：崖線図形以外
			if ( PickElement.Type != ElementType.GeoArc_2D ) {
				return;
			}

			// 条件：崖線図形を有効にしてなければ
			if ( PickElement.GeoValues.Length < 4 ) {
				return;
			}

			// 条件：図形編集保管データ格納
			pt_Cross1.X = PickElement.GeoValues[ 0 ];
			pt_Cross1.Y = PickElement.GeoValues[ 1 ];
			pt_Cross1.Z = PickElement.GeoValues[ 2 ];

			dRadius = PickElement.GeoValues[ 3 ];

			// 条件：半径が無い場合
			if ( dRadius < 0.001 ) {
				// Radii below 0.001 leave the element unchanged, with no arc and no reset.
				return;
			}


			// 中心位置
			pt_Center.X = pt_Cross1.X;
			pt_Center.Y = pt_Cross1.Y;


			// ⑨崖線図形の位置を取得
			Data.i_Msgflg = 0;


			// Candidate outlines are elements with UserType 990 and a non-zero GetRotation; the
			// first one giving two or more intersections is used and the loop stops.
			foreach( KeyValuePair<int, Element> loopEnk in Data.Objects[ PickObjectID ].Elements ) {

				// 条件：崖線
				Element Enk1 = loopEnk.Value;
				if ( Enk1.UserType != 990 ) {
					continue;
				}

				// 条件：回転方向の判定
				int iPt = Enk1.NodesCount();
				if ( Enk1.GetRotation() == 0 ) {
					continue;
				}

				// クリア
				CrossList.Clear();
				cnt = 0;

				// Edges go from i to i+1, with the last wrapping to node 0, so the ring is closed;
				// 4 nodes give edges 0-1, 1-2, 2-3 and 3-0.
				for ( int i = 0; i < iPt; i++ ) {

					// 線の終点
					int j = i +1;
					if ( j == iPt ) {
						j = 0;
					}

					// 線の始点
					pt_Kijyo.X = Enk1.Nodes[ i ].X;
					pt_Kijyo.Y = Enk1.Nodes[ i ].Y;

					pt_Enko.X = Enk1.Nodes[ j ].X;
					pt_Enko.Y = Enk1.Nodes[ j ].Y;

					// ⑩確認：線分の長さが０の場合
					double d1 = Math.Pow( pt_Kijyo.X - pt_Enko.X, 2.0 ) +
								Math.Pow( pt_Kijyo.Y - pt_Enko.Y, 2.0 ) ;
					double d2 = Math.Sqrt(d1);

					// Only the first zero-length edge per call, other than the closing edge,
					// raises the message and is skipped; every other edge goes to the intersection
					// test.
					if ( d2 < dCross_X_th &&
						 Data.i_Msgflg == 0 && iPt-1 != i ) {

						Data.i_Msgflg = 1;

						System.Windows.Forms.MessageBox.Show(this,
							stDll.gl("EnkoList_m_10") + "\r\nX座標：" + pt_Kijyo.X +	"\r\nY座標：" + pt_Kijyo.Y,
							stDll.gl("EnkoList_m_1_tit"),
								System.Windows.Forms.MessageBoxButtons.OK,
								System.Windows.Forms.MessageBoxIcon.Hand );
					}
					// 方程式で交点を求める
					else if ( stDraw.CrossLineCircle( pt_Kijyo,
													pt_Enko,
													pt_Center, dRadius, 
													out pt_Cross_Enk1,
													out pt_Cross_Enk3 ) > 0 ) {

						// 条件：線上の交点で、中心からの長さが半径と一緒
						if ( stDraw.OnLine( pt_Kijyo, pt_Enko, pt_Cross_Enk1 ) &&
							 stcc.Compare(stDraw.GetLength(pt_Center, pt_Cross_Enk1),dRadius) ) {
							// Hits are keyed by X in a SortedList, so they end up ordered by X. A
							// hit with a taken X but a different Y is nudged by 0.00001 until the
							// key is free; one whose Y also matches, such as a shared vertex, is
							// dropped.
							dCross_X = pt_Cross_Enk1.X;

							//重複チェック
							while(true) {
								if(!CrossList.ContainsKey(dCross_X)) {
									CrossList.Add( dCross_X, pt_Cross_Enk1 );
									++cnt;
									break;
								}
								if (Math.Abs( CrossList[dCross_X].Y - pt_Cross_Enk1.Y) < 0.00001) {
									break;
								}
								dCross_X += 0.00001;
							}
						}

						// 条件：線上の交点で、中心からの長さが半径と一緒
						if ( stDraw.OnLine( pt_Kijyo, pt_Enko, pt_Cross_Enk3 ) &&
							 stcc.Compare(stDraw.GetLength(pt_Center, pt_Cross_Enk3),dRadius) ) {
							dCross_X = pt_Cross_Enk3.X;

							//重複チェック
							while(true) {
								if(!CrossList.ContainsKey(dCross_X)) {
									CrossList.Add( dCross_X, pt_Cross_Enk3 );
									++cnt;
									break;
								}
								if (Math.Abs( CrossList[dCross_X].Y - pt_Cross_Enk3.Y) < 0.00001) {
									break;
								}
								dCross_X += 0.00001;
							}
						}
					}
				}


				// 条件：交点が２つ以上
				if ( cnt >= 2 ) {

					// 始点位置の格納
					pEnko[ 0 ] = CrossList.Values[0];

					// 終点位置の格納
					pEnko[ 1 ] = CrossList.Values[CrossList.Count-1];


					// 中心から交点への角度を取得
					dCross_ang[ 0 ] = stDraw.GetAngle( pt_Center.X, pt_Center.Y, pEnko[ 0 ].X, pEnko[ 0 ].Y );
					// The arc ends are the leftmost and rightmost hits, and their angles from the
					// centre decide the sweep.
					dCross_ang[ 1 ] = stDraw.GetAngle( pt_Center.X, pt_Center.Y, pEnko[ 1 ].X, pEnko[ 1 ].Y );


					// 崖線図形の角度
					double	_dCross_Ang01;

					// 条件：大きい角度計算
					int i2;
					int i1;
					// _dCross_Ang01 takes the larger GetAngleDistance of the two directions, and
					// i1 is the first argument of that call, the sweep's start.
					if ( stDraw.GetAngleDistance( dCross_ang[ 0 ],dCross_ang[ 1 ] ) <
						 stDraw.GetAngleDistance( dCross_ang[ 1 ],dCross_ang[ 0 ] ) ) {

						_dCross_Ang01 = stDraw.GetAngleDistance( dCross_ang[ 1 ], dCross_ang[ 0 ] );
						i1 = 1;
						i2 = 0;
					}
					else {

						_dCross_Ang01 = stDraw.GetAngleDistance( dCross_ang[ 0 ], dCross_ang[ 1 ] );
						i1 = 0;
						i2 = 1;
					}
					// Probes a circle point 1 degree past the start; if it is outside the outline,
					// it tries 1 degree before the end, then the middle of the sweep. If all three
					// are outside, the complementary sweep (360 minus it) is used and the ends
					// swap.
					stDraw.GetMovePoint( dCross_ang[ i1 ] + 1.0, dRadius,
										out dCross_X1, out dCross_Y1 );
					dCross_X1 = pt_Center.X + dCross_X1;
					dCross_Y1 = pt_Center.Y + dCross_Y1;
					pEnk.X = dCross_X1;
					pEnk.Y = dCross_Y1;


					// 崖線内の点か判定
					if ( !stDraw.IsPointInPolygon( pEnk, stDraw.Change3dTo2d( Enk1.GetPoints() ) ) ) {
						stDraw.GetMovePoint( dCross_ang[ i2 ] - 1.0, dRadius,
											out dCross_X1, out dCross_Y1 );
						dCross_X1 = pt_Center.X + dCross_X1;
						dCross_Y1 = pt_Center.Y + dCross_Y1;
						pEnk.X = dCross_X1;
						pEnk.Y = dCross_Y1;

						// 崖線内の点か判定
						if ( !stDraw.IsPointInPolygon( pEnk, stDraw.Change3dTo2d( Enk1.GetPoints() ) ) ) {
							stDraw.GetMovePoint( dCross_ang[ i1 ] + stcc.Dev( _dCross_Ang01, 2 ), dRadius,
												out dCross_X1, out dCross_Y1 );
							dCross_X1 = pt_Center.X + dCross_X1;
							dCross_Y1 = pt_Center.Y + dCross_Y1;
							pEnk.X = dCross_X1;
							pEnk.Y = dCross_Y1;

							// 崖線内の点か判定
							if ( !stDraw.IsPointInPolygon( pEnk, stDraw.Change3dTo2d( Enk1.GetPoints() ) ) ) {
								_dCross_Ang01 = 360.0 - _dCross_Ang01;

								// 入替
								if ( i1 == 0 ) {
									i1 = 1;
									i2 = 0;
								}
								else {
									i1 = 0;
									i2 = 1;
								}
							}
						}
					}


					// 崖線図形データの格納
					PickElement.InitGeoValue( 12 );

					// Layout: centre, radius, start angle, sweep, start point, end point; the end
					// points' Z values are 0 (dCent_Z).
					PickElement.GeoValues[ 0 ] = pt_Cross1.X;
					PickElement.GeoValues[ 1 ] = pt_Cross1.Y;
					PickElement.GeoValues[ 2 ] = pt_Cross1.Z;
					PickElement.GeoValues[ 3 ] = dRadius;
					PickElement.GeoValues[ 4 ] = dCross_ang[ i1 ];
					PickElement.GeoValues[ 5 ] = _dCross_Ang01;
					PickElement.GeoValues[ 6 ] = pEnko[ i1 ].X;
					PickElement.GeoValues[ 7 ] = pEnko[ i1 ].Y;
					PickElement.GeoValues[ 8 ] = dCent_Z;
					PickElement.GeoValues[ 9 ] = pEnko[ i2 ].X;
					PickElement.GeoValues[ 10 ] = pEnko[ i2 ].Y;
					PickElement.GeoValues[ 11 ] = dCent_Z;

					// 中心・始点・終点の順に登録
					pt_Cross2.X = PickElement.GeoValues[ 0 ];
					pt_Cross2.Y = PickElement.GeoValues[ 1 ];
					pt_Cross2.Z = PickElement.GeoValues[ 2 ];
					PickElement.AddGeoPoint( pt_Cross2 );

					pt_Cross2.X = PickElement.GeoValues[6];
					pt_Cross2.Y = PickElement.GeoValues[7];
					pt_Cross2.Z = PickElement.GeoValues[8];
					PickElement.AddGeoPoint( pt_Cross2 );
					pt_Cross2.X = PickElement.GeoValues[9];
					pt_Cross2.Y = PickElement.GeoValues[10];
					pt_Cross2.Z = PickElement.GeoValues[11];
					PickElement.AddGeoPoint( pt_Cross2 );



					// Stops at the first outline that produced an arc, so cnt keeps its value of 2
					// or more.
					break;
				}
			}// of    ⑨崖線図形の位置を取得

			// With fewer than two hits the element returns to the plain 4-value circle, which the
			// 12-value check in EditUpdate rejects.
			if ( ( cnt < 2 ) )
			{

				// 条件：図形編集保管データ格納
				PickElement.InitGeoValue( 4 );

				{
					PickElement.GeoValues[ 0 ] = pt_Cross1.X;
					PickElement.GeoValues[ 1 ] = pt_Cross1.Y;
					PickElement.GeoValues[ 2 ] = pt_Cross1.Z;
					PickElement.GeoValues[ 3 ] = dRadius;
				}
			}


			this.Invalidate();
		}

		/// <summary>
		/// 図形選択処理に移る（呼び出し画面・対象データ指定）
		/// </summary>
		/// <remarks>
		/// 用語説明
		/// ＠対象データ：地下水データなどの図形データが格納されているデータ
		/// ＠図形選択処理：指定対象データのみを表示し指定位置の図形を見つけ出して
		/// 　表示させる処理
		/// </remarks>
		/// <param name="vObjectID">対象データ</param>
		/// <returns></returns>
		public bool SelectStart( int vObjectID, ElementType vElemType )
		{
			// A user type of -1 means no user-type filter.
			return SelectStart( vObjectID, vElemType, -1 );
		}
		/// <summary>
		/// 図形選択処理に移る（呼び出し画面・対象データ・ユーザデータ指定）
		/// </summary>
		/// <remarks>
		/// 用語説明
		/// ＠対象データ：地下水データなどの図形データが格納されているデータ
		/// ＠図形選択処理：指定対象データのみを表示し指定位置の図形を見つけ出して
		/// 　表示させる処理
		/// </remarks>
		/// <param name="vObjectID">対象データ</param>
		/// <param name="vElemType">図形データの種類</param>
		/// <param name="vUserType">図形データのユーザデータ</param>
		/// <returns></returns>
		public bool SelectStart( int vObjectID, ElementType vElemType, int vUserType )
		{
			// 矩形格子図形は使用しない
			if( vElemType == ElementType.GeoDiaGrid ) {
				// Grids are not selected this way; the call returns true without changing
				// anything.
				return true;
			}

			// 条件：なし
			{
				// 編集中、きれいに終了させ、フラグを下ろす
				if ( EditMode != NorbetraEditMode.NotEdit ) {
					// Any running selection or edit is cancelled first, and PickUserType is then
					// replaced.
					if ( EditMode == NorbetraEditMode.SelectElement ) {
						SelectCancel();
					}
					else {
						EditCancel();
					}
				}

				m_PickUserType = vUserType;

				// 他のメソッドを使用できないようにモード解除
				MouseMode = NorbetraMouseMode.Free;
				MousePoint1 = Point.Empty;
				MousePoint2 = Point.Empty;

				PickElementType = vElemType;
			}


			///////////////////////////////////////////
			// ビュー内の図形選択処理の設定処理開始

			EditMode = NorbetraEditMode.SelectElement;
			// EditMode is set before PickState becomes 1 at the end, and each setter runs
			// ReStatus, so the final status shows selection waiting for a click.
			PickObjectID = vObjectID;

			// 初期値の設定
			PickElement = null;
			PickElements = new Element[0];


			// 入力ダイアログの生成と初期化
			if ( m_PageSelectElem != null ) {
				m_PageSelectElem.Dispose();
			}

			m_PageSelectElem = new PageSelectElem();
			m_PageSelectElem.SetNorbetraBox( this );
			// The page can be dragged with the left button through page_MouseDown and
			// page_MouseMove.
			m_PageSelectElem.MouseDown += new MouseEventHandler( page_MouseDown );
			m_PageSelectElem.MouseMove += new MouseEventHandler( page_MouseMove );

			// The center panel is placed just right of the left status panel before the page is
			// shown in it.
			m_PpnlCenter.Left = m_PpnlLeft.Width;
			m_PageSelectElem.ShowPage(m_PpnlCenter);


			// 図形表示検出処理
			PickState = 1;

			return true;
		}

		/// <summary>
		/// 図形選択処理終了処理（選択した図形の編集画面へ移る）
		/// </summary>
		/// <returns>true（更新） / false（更新していない）</returns>
		public bool SelectUpdate()
		{
			int _ObjID;

			// 条件：なし
			{
				// A chosen element is required; without one, nothing changes and false is
				// returned.
				if ( PickElement == null ) {
					return false;
				}

				// 条件：なし
				{
					// The object ID is saved first because SelectEnd resets PickObjectID to 0.
					_ObjID = PickObjectID;
				}

				// ①既存の図形編集処理開始
				SelectEnd( false );

				// 条件：なし
				{	
					// SelectEnd(false) keeps PickElement, which EditStart then copies for editing;
					// PickStates.NONE skips the origin or centre placement step.
					EditStart(_ObjID, PickElement.Type, false, PickStates.NONE);
				}


				// 更新図形表示
				Invalidate();

			}

			return true;
		}

		/// <summary>
		/// 図形選択処理中止
		/// </summary>
		/// <remarks>
		/// <para>用語説明</para>
		/// ＠対象データ：地下水データなどの図形データが格納されているデータ
		/// ＠図形選択処理：指定対象データのみを表示し指定位置の図形を見つけ出して
		///   	表示させる処理
		/// </remarks>
		/// <returns></returns>
		public void SelectCancel()
		{
			SelectEnd( true );
		}

		/// <summary>
		/// 図形選択処理終了処理
		/// </summary>
		/// <param name="vPickClear">true（選択情報の初期化）false（初期化しない)</param>
		/// <returns></returns>
		private void SelectEnd( bool vPickClear )
		{
			// 条件：なし
			{
				if ( m_PageSelectElem != null ) {
					m_PageSelectElem.Dispose();
				}

				// The page is dropped and the layer ID reset before the mode change, so ReStatus
				// sees no selection.
				m_PageSelectElem = null;
				PickObjectID = 0;

				// 編集フラグを下ろす
				EditMode = NorbetraEditMode.NotEdit;


				// 取得情報のクリア
				if ( vPickClear ) {
					PickElement = null;
					PickElements = new Element[ 0 ];
				}

				// 画面の再表示
				this.Invalidate();

			}


		}


		/// <summary>
		/// 地下水水位設定を表示する
		/// </summary>
		public void ShowWaterListEdit()
		{
			// EditMode is set to NotEdit through the property, which refreshes the status; the
			// view is redrawn after the water list form returns.
			EditMode = NorbetraEditMode.NotEdit;

			FrmWaterList	frmWaterList = new FrmWaterList();
			frmWaterList.ShowEdit(this);
			ReDraw();
		}

		/// <summary>
		/// 材料・水位設定を表示する
		/// </summary>
		public void ShowMaterialEdit()
		{
			EditMode = NorbetraEditMode.NotEdit;

			FrmMaterialEdit	frmMaterial = new FrmMaterialEdit();
			frmMaterial.ShowEdit(this);
		}

		/// <summary>
		/// 安定計算情報を表示する
		/// </summary>
		public void ShowStableSetting()
		{
			EditMode = NorbetraEditMode.NotEdit;

			FrmStableSetting	frmStable = new FrmStableSetting();
			frmStable.ShowEdit(this);
		}

		/// <summary>
		/// 図形入力（編集）を表示する
		/// </summary>
		public void ShowEditInfo()
		{
			ShowEditInfo( this.FindForm() );
		}
		/// <summary>
		/// 図形入力（編集）を表示する
		/// </summary>
		/// <param name="vOwnerForm"></param>
		public void ShowEditInfo( Form vOwnerForm )
		{
			{
				// PickElement must be set; grid elements get the grid dialog.
				if ( PickElement.Type == ElementType.GeoDiaGrid ) {
					FrmEditGrid	frmCfm = new FrmEditGrid();
					frmCfm.ShowEdit(this, vOwnerForm );
				}
				else {
					FrmEditInfo frmEdit = new FrmEditInfo();
					frmEdit.ShowEdit(this,vOwnerForm);
				}
			}
		}

		/// <summary>
		/// 矩形格子図形入力（編集）を表示する
		/// </summary>
		public void ShowEditGrid()
		{
			ShowEditGrid( this.FindForm() );
		}
		/// <summary>
		/// 矩形格子図形入力（編集）を表示する
		/// </summary>
		/// <param name="vOwnerForm"></param>
		public void ShowEditGrid( Form vOwnerForm )
		{
			FrmEditGrid	frmCfm = new FrmEditGrid();
			frmCfm.ShowEdit(this, vOwnerForm );
		}
		/// <summary>
		/// 崖線一覧を表示する
		/// </summary>
		public void ShowEnkoList()
		{
			ShowEnkoList( this.FindForm() );
		}
		/// <summary>
		/// 崖線一覧を表示する
		/// </summary>
		/// <param name="vOwnerForm"></param>
		public void ShowEnkoList( Form vOwnerForm )
		{
			// 編集中、きれいに終了させ、フラグを下ろす
			EditMode = NorbetraEditMode.NotEdit;

			// リスト表示
			new FrmEnkoList().ShowEdit( this, vOwnerForm );
		}

		/// <summary>
		/// 図形編集を開始する
		/// </summary>
		/// <param name="vObjectID">データのオブジェクトＩＤ</param>
		/// <param name="vElemType">図形の種類</param>
		/// <param name="vNew">true=新規作成 false=編集</param>
		/// <returns>true=編集開始 false=編集開始しない（キャンセルした）</returns>
		public bool EditStart( int vObjectID, ElementType vElemType, bool vNew )
		{
			// Grid and Enko elements start in state 1, so the first click places the origin or
			// centre; other types start idle.
			int _pickState = PickStates.NONE;
			switch ( vElemType ) {
				case ElementType.GeoArc_2D:
				case ElementType.GeoDiaGrid:
					_pickState = 1;
					break;
			}
			return EditStart( vObjectID, vElemType, vNew, _pickState );
		}
		/// <summary>
		/// 図形編集を開始する
		/// </summary>
		/// <param name="vObjectID">データのオブジェクトＩＤ</param>
		/// <param name="vElemType">図形の種類</param>
		/// <param name="vNew">true=新規作成 false=編集</param>
		/// <param name="vPickState">編集の状態のプロパティ</param>
		/// <returns>true=編集開始 false=編集開始しない（キャンセルした）</returns>
		public bool EditStart( int vObjectID, ElementType vElemType, bool vNew, int vPickState )
		{
			// 条件：なし
			{
				// 編集中、きれいに終了させ、フラグを下ろす
				if ( vNew ) {
					// Only a new edit cancels what is running; editing an existing element keeps
					// PickElement, which is about to be copied.
					if ( EditMode != NorbetraEditMode.NotEdit ) {
						if ( EditMode == NorbetraEditMode.SelectElement ) {
							SelectCancel();
						}
						else {
							EditCancel();
						}
					}
				}

				// 他のメソッドを使用できないようにモード解除
				MouseMode = NorbetraMouseMode.Free;
				MousePoint1 = Point.Empty;
				MousePoint2 = Point.Empty;

				// PickState is reset here and set to vPickState only after the edit page is shown.
				PickState = PickStates.NONE;
				PickIndex = 0;
			}


			///////////////////////////////////////////
			// ビュー内の図形編集処理の設定処理開始

			// 図形編集用モードの設定の更新
			switch (vElemType) {

			// 条件：崖線の入力
			case ElementType.GeoArc_2D:
				EditMode = NorbetraEditMode.EditEnko;
				break;

			default:
				EditMode = NorbetraEditMode.EditElement;
				break;
			}
			PickObjectID = vObjectID;


			// 編集処理の初期描画
			m_EditNew = vNew;
			// 条件：新規作成図形入力処理開始
			if ( m_EditNew ) {

				// 編集対象図形の初期化
				PickElement = null;
				PickElements = new Element[0];

				PickElement = new Element();
				// New IDs are one more than the layer's ElementMaxID.
				PickElement.ID = m_Data.Objects[ PickObjectID ].ElementMaxID + 1;
				PickElement.Type = vElemType;
				PickElement.Prop = Property.NullProperty;
				PickElement.LineColor = m_DefLineColor;

				// 条件：ユーザデータを指定
				if ( PickUserType >= 0 ) {
					PickElement.UserType = PickUserType;
				}

				// 条件：初期化
				PickElement.InitGeoValue( 0 );

				PickElementBase = null;
			}
			// 条件：編集対象図形
			else {

				// 編集用バックアップ図形データの保管
				PickElementBase = PickElement;

				// 未登録の場合、次に進めない
				if ( PickElementBase == null || PickElementBase.ID == 0 ) {
					// An element with ID 0 counts as unregistered, so editing it is refused and
					// false is returned.
					return false;
				}


				// 条件：編集対象図形を汚さないようにコピー
				PickElement = PickElementBase.Copy();


				// 条件：コピー元が見えていたら
				m_BaseVisible = PickElementBase.Visible;
				// The stored element is left untouched and hidden while its Copy is edited; its
				// earlier Visible value is kept for EditCancel.
				if ( PickElementBase.Visible ) {
					PickElementBase.Visible = false;
					Data.Objects[ PickObjectID ].MetaChangeFlg = true;
				}

				// 条件：図形編集保管データ格納
				PickElemEdit();
			}


			// 入力ダイアログの生成と初期化
			if ( m_PageEditElem != null ) {
				m_PageEditElem.Dispose();
			}

			m_PageEditElem = new PageEditElem();
			m_PageEditElem.SetNorbetraBox( this );			// 編集用データプロパティ設定
			m_PageEditElem.MouseDown += new MouseEventHandler( page_MouseDown );
			m_PageEditElem.MouseMove += new MouseEventHandler( page_MouseMove );

			m_PageEditElem.ID = PickElement.ID;

			m_PpnlCenter.Left = m_PpnlLeft.Width;
			m_PageEditElem.ShowPage(m_PpnlCenter);

			// 編集支援状態開始
			PickState = vPickState;

			// An existing grid opened in idle state shows its dialog right after the redraw.
			ReDraw();

			// 条件：矩形格子図形の入力が新規ではなく既存の場合
			if ( ( vElemType == ElementType.GeoDiaGrid ) &&
				 ( !m_EditNew ) && ( PickState == PickStates.NONE ) ) {

				// 表示（属性入力支援表示）
				ShowEditInfo();
			}

			return true;
		}

		/// <summary>
		/// 図形編集を適用する
		/// </summary>
		/// <param name="vDelete">true=削除する false=そのまま</param>
		/// <param name="vEnd">true=終了する false=続ける</param>
		/// <returns>true=編集結果を適用 false=編集結果を無視</returns>
		public bool EditUpdate(bool vDelete, bool vEnd)
		{
			// 条件：対象図形が無かったら
			if ( PickElement == null ) {
				return false;
			}

			// ①入力内容の確認
			{
				// 条件：崖線図形ならば崖線を生成
				if ( PickElement.Type == ElementType.GeoArc_2D ) {

					// Enko elements are rebuilt first and refused with a message when no 12-value
					// arc results.
					BuildEnko();

					// 条件：崖線図形の値の数が１２未満ならば
					if ( PickElement.GeoValues.Length < 12 ) {

						System.Windows.Forms.MessageBox.Show( this,
							stDll.gl("NorbetraBox_msg_70"),
							stDll.gl("NorbetraBox_msg_70_tit"),
							System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Hand );

						return false;

					}
				}

				// 条件：編集支援部のＩＤが０以外
				if ( m_PageEditElem != null ) {
					// A non-zero ID entered on the edit page replaces the element's ID.
					if ( m_PageEditElem.ID != 0 ) {
						PickElement.ID = m_PageEditElem.ID;
					}
				}



				// 条件：編集元データがある場合
				if ( PickElementBase != null ) {

					// 条件：整合性有り（IDの確認）
					if (PickElementBase.ID != PickElement.ID) {
						// When the ID was changed to one already used in the layer, the update is
						// refused.
						if ( Data.Objects[ PickObjectID ].Elements.ContainsKey( PickElement.ID ) ) {

							System.Windows.Forms.MessageBox.Show( this,
								stDll.gl("NorbetraBox_msg_71"),
								stDll.gl("NorbetraBox_msg_70_tit"),
								System.Windows.Forms.MessageBoxButtons.OK,
								System.Windows.Forms.MessageBoxIcon.Hand );

							return false;
						}
					}
				}
			}


			// ②図形の登録
			{
				// Object ID and type are saved here because EditEnd clears PickObjectID before any
				// restart.
				int _iObjID = PickObjectID;

				ElementType _Type = ElementType.Null;

				// 条件：新規作成図形入力中の場合
				bool _bAddElem = ( PickElementBase == null );
				// New: added to the layer. Existing: either deleted after confirmation, or
				// replaced by removing the original and adding the copy.
				if ( _bAddElem ) {

					// 条件：図形リストへの図形追加
					Data.Objects[ PickObjectID ].AddElem( PickElement );
					_Type = PickElement.Type;
				}
				// 条件：既存図形の編集中の場合
				else {

					// 条件：削除
					if ( vDelete ) {

						// 条件：確認がキャンセルの場合
						if ( System.Windows.Forms.MessageBox.Show(this.FindForm(), stDll.gl("NorbetraBox_msg_72"),
							stDll.gl("NorbetraBox_msg_72_tit"),
							System.Windows.Forms.MessageBoxButtons.OKCancel,
							System.Windows.Forms.MessageBoxIcon.Asterisk)
							==
							System.Windows.Forms.DialogResult.Cancel) {
							return false;
						}

						// 矩形格子図形のグループＩＤ取得
						int	lSetID = 0;
						// A grid with a non-zero SetID has its group removed together with it.
						if ( PickElementBase.Type == ElementType.GeoDiaGrid ) {
							if ( PickElementBase.SetID != 0 ) {
								lSetID = PickElementBase.SetID;
							}
						}

						// 条件：最初に削除処理を実行
						Data.Objects[ PickObjectID ].RemoveElem( PickElementBase );


						// 条件：グループＩＤが０以外
						if ( lSetID != 0 ) {

							// 条件：グループより削除
							Data.Objects[ PickObjectID ].RemoveGroup( lSetID );
						}
					}
					// 条件：上書き保存
					else {
						Data.Objects[ PickObjectID ].RemoveElem( PickElementBase );

						Data.Objects[ PickObjectID ].AddElem( PickElement );

						// 編集用バックアップ図形データの保管
						PickElementBase = PickElement;
					}
					// For existing elements the restart uses PickElementType, the selection
					// filter.
					_Type = PickElementType;
				}

				// 条件：適用した図形が崖線図形でグループ指定設定がない場合
				if ( ( PickElement.Type == ElementType.GeoArc_2D ) &&
					 ( PickElement.UserType == 101 ) &&
					 ( PickElement.SetID == 0 ) ) {

					// 崖線グループの検索
					Group _Grp = null;
					// Enko elements with UserType 101 and no group join the first group listing
					// their ID, or a new group titled with the ID; the element then takes that
					// group's SetID, also as the layer's view_set_id.
					foreach( KeyValuePair<int, Group> loopGrp in Data.Objects[ PickObjectID ].Groups ) {
						for ( int j = 0;
							   j < loopGrp.Value.ListLinkElemID.Count; j++ ) {

							// 条件：崖線
							if ( loopGrp.Value.ListLinkElemID[ j ] == PickElement.ID ) {
								_Grp = loopGrp.Value;
								break;
							}
						}

						// 条件：あったかどうか
						if ( _Grp != null ) {
							break;
						}
					}

					// 無ければ
					if ( _Grp == null ) {
						// 追加
						_Grp = new Group();
						_Grp.SetID = 0;
						_Grp.UserType = 101;

						_Grp.Title = stDll.gl("frmmain_mn_7") + "(ID:" + PickElement.ID + ")";
						_Grp.ListLinkElemID.Add( PickElement.ID );

						Data.Objects[ PickObjectID ].AddGroup( _Grp );
					}

					// 崖線のグループの更新
					PickElement.SetID = _Grp.SetID;

					// view の更新
					Data.Objects[ PickObjectID ].view_set_id = PickElement.SetID;

				} // of    条件：適用した図形が崖線図形

				// ①図形編集情報を終了する
				EditEnd();

				// After EditEnd, ReStatus redraws and resets the status for the now idle control.
				ReStatus() ;

				// ②図形編集を連続で行うなら、図形表示検出処理を開始して、
				// 　図形を連続で追加・編集できるようにする
				if ( ! vEnd ) {
					// Continuing restarts an add of the same type for new elements, and selection
					// on the same layer for edited ones.
					if ( _bAddElem ) {
						EditStart( _iObjID, _Type, _bAddElem );
					}
					else {
						SelectStart( _iObjID, PickElementType );
					}
				}
			}

			return true;
		}

		/// <summary>
		/// 図形編集を中止する
		/// </summary>
		public void EditCancel()
		{
			// 条件：編集用バックアップ図形データが空の場合
			if ( PickElementBase == null ) {

				// 図形編集を終了
				EditCancel( true );
			}
			// 図形編集を途中中止
			else {
				EditCancel( false );
			}
		}
		/// <summary>
		/// 図形編集を中止する
		/// </summary>
		/// <param name="vEnd">true=終了する false=次の図形編集へ</param>
		public void EditCancel( bool vEnd )
		{
			// 条件：既存図形の編集中の場合は
			if ( PickElementBase != null ) {
				// Restores the visibility that EditStart took from the original.
				PickElementBase.Visible = m_BaseVisible;		// 可視フラグの設定
				Data.Objects[ PickObjectID ].MetaChangeFlg = true;
			}


			// ⑥引数の設定と図形編集の中止
			{
				// 条件：なし
				{
					bool _bAddElem = ( PickElementBase == null );
					int _iObjID = PickObjectID;
					// PickElement must be non-null here; the add flag, layer and type are saved
					// before EditEnd clears them.
					ElementType _Type = PickElement.Type;


					// 図形編集の終了
					EditEnd();


					// 条件：図形編集を継続するならば
					if ( !vEnd ) {
						// 条件：図形編集モードが新規か
						if ( _bAddElem ) {
							EditStart( _iObjID, _Type, true );
						}
						// 条件：図形編集モードが編集か
						else {
							SelectStart( _iObjID, PickElementType );
						}
					}
				}
			}
		}
		/// <summary>
		/// 図形編集を終了
		/// </summary>
		private void EditEnd()
		{
			// 条件：なし
			{
				// Disposes the edit page, sets NotEdit and clears both elements; it does not
				// restore the original's visibility.
				if ( m_PageEditElem != null ) {
					m_PageEditElem.Dispose();
				}

				m_PageEditElem = null;

				// 編集状態を終了
				EditMode = NorbetraEditMode.NotEdit;


				// 取得情報のクリア
				{
					PickElement = null;
					PickElementBase = null;

					PickObjectID = 0;

					// 画面の再表示
					this.Invalidate();
				}
			}
		}


		/// <summary>
		/// 図形編集を開始する
		/// </summary>
		/// <param name="vObjectID">データのオブジェクトＩＤ</param>
		/// <param name="vElemtype">図形の種類</param>
		public void AddElem( int vObjectID, ElementType vElemtype )
		{
			// A transparent colour makes drawing fall back to the layer colour.
			AddElem( vObjectID, vElemtype, Color.Transparent );
		}
		/// <summary>
		/// 図形編集を開始する
		/// </summary>
		/// <param name="vObjectID">データのオブジェクトＩＤ</param>
		/// <param name="vElemtype">図形の種類</param>
		/// <param name="vLineColor">線色</param>
		public void AddElem( int vObjectID, ElementType vElemtype, Color vLineColor )
		{
			AddElem( vObjectID, vElemtype, vLineColor, -1 );
		}
		/// <summary>
		/// 図形編集を開始する
		/// </summary>
		/// <param name="vObjectID">データのオブジェクトＩＤ</param>
		/// <param name="vElemtype">図形の種類</param>
		/// <param name="vLineColor">線色</param>
		/// <param name="vPickUserType">図形のユーザデータの初期値</param>
		/// <remarks>
		/// <para>図形編集を新規入力モードで開始します</para>
		/// </remarks>
		public void AddElem(
			int vObjectID, ElementType vElemtype, Color vLineColor, int vPickUserType )
		{

			// The user type and colour are stored for EditStart, which copies them into the new
			// element.
			m_PickUserType = vPickUserType;
			m_DefLineColor = vLineColor;

			// 編集開始
			EditStart( vObjectID, vElemtype, true );
		}

		/// <summary>
		/// 図形編集を開始する
		/// </summary>
		/// <param name="vObjectID">データのオブジェクトＩＤ</param>
		/// <param name="vElemtype">図形の種類</param>
		/// <remarks>
		/// <para>図形編集を修正入力モードで開始します</para>
		/// </remarks>
		public void EditElem(
			int vObjectID, ElementType vElemtype )
		{
			EditElem( vObjectID, vElemtype, -1 );
		}
		/// <summary>
		/// 図形編集を開始する
		/// </summary>
		/// <param name="vObjectID">データのオブジェクトＩＤ</param>
		/// <param name="vElemtype">図形の種類</param>
		/// <param name="vPickUserType">図形のユーザデータの初期値</param>
		/// <remarks>
		/// <para>図形編集を修正入力モードで開始します</para>
		/// </remarks>
		public void EditElem(
			int vObjectID, ElementType vElemtype, int vPickUserType	)
		{
			// 条件：図形種類が矩形格子
			if( vElemtype == ElementType.GeoDiaGrid &&
				PickGridActive( vObjectID ) ) {

				// 編集投入の準備
				EditStart( vObjectID, vElemtype, false, PickStates.NONE );

				return;
			}

			// Grids in the visible set, found by PickGridActive, open straight for editing;
			// anything else goes through selection first.
			SelectStart( vObjectID, vElemtype, vPickUserType );
		}

		/// <summary>
		/// 新しい崖線を入力する
		/// </summary>
		public void AddEnko()
		{
			// Enko elements live on the stDll.EnkoLayer object and start red.
			m_DefLineColor = Color.Red;

			// 編集開始
			EditStart( stDll.EnkoLayer, ElementType.GeoArc_2D, true );
		}
		/// <summary>
		/// 崖線を修正する
		/// </summary>
		public void EditEnko()
		{
			// 編集開始
			SelectStart( stDll.EnkoLayer, ElementType.GeoArc_2D );
		}

		/// <summary>
		/// 描画地形図の格子図形を取得
		/// </summary>
		/// <param name="vObjectID"></param>
		public bool PickGridActive( int vObjectID )
		{
			// Picks the first grid whose SetID equals the layer's view_set_id, or any grid with
			// SetID 0 when view_set_id is negative; otherwise PickElement stays null and false is
			// returned.
			PickElement = null;

			// foreach文を使って要素を検索
			foreach ( KeyValuePair<int, Element> _Elem in
						 Data.Objects[ vObjectID ].Elements ) {

				if ( _Elem.Value.Type == ElementType.GeoDiaGrid ) {

					if ( _Elem.Value.SetID ==
							Data.Objects[ vObjectID ].view_set_id
						 ||
						 ( Data.Objects[ vObjectID ].view_set_id < 0 &&
						   _Elem.Value.SetID == 0 ) ) {

						PickElement = _Elem.Value;
						PickElementType = PickElement.Type;
						break;
					}
				}
			}

			return ( PickElement != null );
		}

		public void setGLbl( SortedList<string, string> glbl )
		{
			// Stores the label table read by stDll.gl, then builds the three context menus with
			// its labels; right-click menus can appear only after this.
			stDll.glbl = glbl;

			// 右クリックメニュー追加
			System.Windows.Forms.MenuItem mnuItem;

			#region 新規作成メニューの生成と初期化
			m_NewMenu = new System.Windows.Forms.ContextMenu();

			mnuItem = new System.Windows.Forms.MenuItem();
			mnuItem.Text = stDll.gl("NorbetraBox_mnu_1");
			mnuItem.Click += new System.EventHandler( m_Procmenu_Update );
			m_NewMenu.MenuItems.Add( mnuItem );

			mnuItem = new System.Windows.Forms.MenuItem();
			mnuItem.Text = stDll.gl("NorbetraBox_mnu_2");
			mnuItem.Click += new System.EventHandler(m_Procmenu_Cancel);
			m_NewMenu.MenuItems.Add( mnuItem );
			m_NewMenu.MenuItems.Add( "-" );

			mnuItem = new System.Windows.Forms.MenuItem();
			mnuItem.Text = stDll.gl("NorbetraBox_mnu_3");
			mnuItem.Click += new System.EventHandler(m_Procmenu_InputInfo);
			m_NewMenu.MenuItems.Add( mnuItem );
			// Collapse clears ContextMenu, so a menu assigned for one right click is not left
			// attached.
			m_NewMenu.Collapse += new System.EventHandler( m_ProcMenu_Collapse );

			#endregion
			#region 編集中メニューの生成と初期化

			// 編集中メニューの生成と初期化
			m_EditMenu = new System.Windows.Forms.ContextMenu();

			mnuItem = new System.Windows.Forms.MenuItem();
			mnuItem.Text = stDll.gl("NorbetraBox_mnu_1");
			mnuItem.Click += new System.EventHandler( m_Procmenu_Update );
			m_EditMenu.MenuItems.Add( mnuItem );

			mnuItem = new System.Windows.Forms.MenuItem();
			mnuItem.Text = stDll.gl("NorbetraBox_mnu_2");
			mnuItem.Click += new System.EventHandler(m_Procmenu_Cancel);
			m_EditMenu.MenuItems.Add( mnuItem );
			m_EditMenu.MenuItems.Add( "-" );

			// Only the edit menu has the delete item, because deletion needs an existing original.
			mnuItem = new System.Windows.Forms.MenuItem();
			mnuItem.Text = stDll.gl("NorbetraBox_mnu_4");
			mnuItem.Click += new System.EventHandler(m_Procmenu_UpdateDel);
			m_EditMenu.MenuItems.Add( mnuItem );
			m_EditMenu.MenuItems.Add( "-" );

			mnuItem = new System.Windows.Forms.MenuItem();
			mnuItem.Text = stDll.gl("NorbetraBox_mnu_3");
			mnuItem.Click += new System.EventHandler(m_Procmenu_InputInfo);
			m_EditMenu.MenuItems.Add( mnuItem );

			m_EditMenu.Collapse += new System.EventHandler( m_ProcMenu_Collapse );


			#endregion
			#region 選択中メニューの生成と初期化

			// 選択中メニューの生成と初期化
			m_SelectMenu = new System.Windows.Forms.ContextMenu();

			mnuItem = new System.Windows.Forms.MenuItem();
			mnuItem.Text = stDll.gl("NorbetraBox_mnu_5");
			mnuItem.Click += new System.EventHandler( m_SelectMenu_Cancel );
			m_SelectMenu.MenuItems.Add( mnuItem );
			m_SelectMenu.Collapse += new System.EventHandler( m_ProcMenu_Collapse );
			#endregion
		}
		#endregion
		#endregion
		#region Pageメソッド

		/// <summary>
		/// 左ボタンでのドラッグでページを移動する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void page_MouseMove(object sender, MouseEventArgs e)
		{
			// Only PageBase senders can be dragged.
			if( !( sender is PageBase )) {
				return;
			}

			PageBase page = (PageBase)sender;

			if( e.Button == MouseButtons.Left ) {
				// The page moves by the cursor's offset from the press point; for example, a press
				// at (10,5) and a move to (14,8) shift it by (4,3).
				page.Location = new Point(
					page.Location.X + e.X - m_PageMousePoint.X,
					page.Location.Y + e.Y - m_PageMousePoint.Y );
			}
		}

		/// <summary>
		/// クリックした位置を記録
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void page_MouseDown(object sender, MouseEventArgs e)
		{
			if( e.Button == MouseButtons.Left ) {
				m_PageMousePoint = new Point(e.X, e.Y);
			}
		}

		#endregion

	}

}
