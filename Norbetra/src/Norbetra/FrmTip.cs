/*
 * A borderless popup placed at a click point on a NorbetraBox, used to type exact values for the
 * element being picked: coordinates, a radius, or grid sizes and counts. ShowTip stores the box,
 * the pick state and a load flag, and positions the window. It then calls ReLoad to fill the grid
 * and opens the form modally over the box's form. Confirming, with btnUpdate or Enter on the last
 * row, runs ProcUpdate. ProcUpdate writes the grid back into the element's GeoValues or GeoPoints,
 * sets the box's next PickState, repaints the box and closes. The remaining buttons and menu items
 * hand off to the box's own edit methods, and the form also closes as soon as it loses activation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Norbetra
{
    /// <summary>
    /// The window has no border, no control box and no taskbar entry, and its position is set by
    /// hand. lblTitle therefore serves as a draggable caption bar and btnClose as its close box.
    /// </summary>
    public class FrmTip : System.Windows.Forms.Form
    {
        /// <summary>
        /// 英訳
        /// </summary>
        private void text_set()
        {
			// Each caption is replaced with the value stDll.gl returns for its key, overwriting
			// the Japanese default text set in InitializeComponent. For that reason this must run
			// after InitializeComponent.
			this.btnUpdate.Text = stDll.gl("btn_add");
			this.statusStrip1.Text = stDll.gl("FrmTip_statusStrip1");
			this.toolStripDropDownButton1.Text = stDll.gl("FrmTip_toolStripDropDownButton1");
			this.mnuInfoInput.Text = stDll.gl("FrmTip_mnuInfoInput");
			this.mnuDelete.Text = stDll.gl("FrmTip_mnuDelete");
			this.mnuEditOK.Text = stDll.gl("FrmTip_mnuEditOK");
			this.mnuEditCancel.Text = stDll.gl("FrmTip_mnuEditCancel");
			this.mnuEditCancelEnd.Text = stDll.gl("FrmTip_mnuEditCancelEnd");
			this.btnDel.Text = stDll.gl("btn_del");
			this.btnCancel.Text = stDll.gl("titles_hensyu_kyanseru");
			this.btnDecision.Text = stDll.gl("btn_hensyu_kakutei");
			this.button1.Text = stDll.gl("FrmTip_button1");
			this.btnElemInfo.Text = stDll.gl("titles_yousoujyouhou");
			this.btnElemDel.Text = stDll.gl("btn_yousosakujyo");
			this.lblTitle.Text = stDll.gl("FrmTip_lblTitle");
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The two-column input grid: column 0 holds row labels and column 1 holds the editable
        /// values. ReLoad changes its row count for each element type and pick state.
        /// </summary>
        private GridBox dgvMain;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private RichLabel lblTitle;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
		private System.Windows.Forms.ToolStripMenuItem mnuInfoInput;
        private System.Windows.Forms.ToolStripSeparator mnuSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuEditOK;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCancel;
        /// <summary>
        /// Closes the form on mouse-down rather than on click.
        /// </summary>
        private HoverImg btnClose;
		private System.Windows.Forms.ToolStripMenuItem mnuDelete;
        private System.Windows.Forms.ToolStripSeparator mnuSep2;
        private System.Windows.Forms.ToolStripMenuItem mnuEditOkEnd;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCancelEnd;
        private System.Windows.Forms.ToolStripSeparator mnuSep3;
		private System.Windows.Forms.Button btnDel;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnDecision;
        private ExCommon.SeparaterLine separaterLine1;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Docked to the bottom of the form; ReSize adds its height below the grid to size the
        /// window.
        /// </summary>
        private System.Windows.Forms.Panel pnlButtn;
        private System.Windows.Forms.Button btnElemInfo;
        private System.Windows.Forms.Button btnElemDel;
        private ExCommon.SeparaterLine separaterLine2;

		/// <summary>
		/// Builds the controls with fixed pixel layout and hooks every event handler used below.
		/// The Japanese Text values here are defaults that text_set and ReLoad overwrite.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTip));
			this.btnUpdate = new System.Windows.Forms.Button();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
			this.mnuInfoInput = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSep2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuEditOK = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditCancel = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSep3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuEditOkEnd = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditCancelEnd = new System.Windows.Forms.ToolStripMenuItem();
			this.btnDel = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnDecision = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.pnlButtn = new System.Windows.Forms.Panel();
			this.separaterLine2 = new Norbetra.ExCommon.SeparaterLine();
			this.btnElemInfo = new System.Windows.Forms.Button();
			this.btnElemDel = new System.Windows.Forms.Button();
			this.separaterLine1 = new Norbetra.ExCommon.SeparaterLine();
			this.btnClose = new Norbetra.HoverImg();
			this.lblTitle = new Norbetra.RichLabel();
			this.dgvMain = new Norbetra.GridBox();
			this.statusStrip1.SuspendLayout();
			this.pnlButtn.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
			this.SuspendLayout();
			// 
			// btnUpdate
			// 
			this.btnUpdate.Location = new System.Drawing.Point(125, 2);
			this.btnUpdate.Margin = new System.Windows.Forms.Padding(1);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(53, 24);
			this.btnUpdate.TabIndex = 5;
			this.btnUpdate.Text = "追加";
			this.btnUpdate.UseVisualStyleBackColor = true;
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1});
			this.statusStrip1.Location = new System.Drawing.Point(157, 50);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.statusStrip1.Size = new System.Drawing.Size(110, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 8;
			this.statusStrip1.Text = "メニュー";
			this.statusStrip1.Visible = false;
			// 
			// toolStripDropDownButton1
			// 
			this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInfoInput,
            this.mnuSep1,
            this.mnuDelete,
            this.mnuSep2,
            this.mnuEditOK,
            this.mnuEditCancel,
            this.mnuSep3,
            this.mnuEditOkEnd,
            this.mnuEditCancelEnd});
			this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
			this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
			this.toolStripDropDownButton1.Size = new System.Drawing.Size(93, 20);
			this.toolStripDropDownButton1.Text = "処理メニュー";
			// 
			// mnuInfoInput
			// 
			this.mnuInfoInput.Name = "mnuInfoInput";
			this.mnuInfoInput.Size = new System.Drawing.Size(241, 22);
			this.mnuInfoInput.Text = "要素情報を入力";
			this.mnuInfoInput.Click += new System.EventHandler(this.mnuInfoInput_Click);
			// 
			// mnuSep1
			// 
			this.mnuSep1.Name = "mnuSep1";
			this.mnuSep1.Size = new System.Drawing.Size(238, 6);
			// 
			// mnuDelete
			// 
			this.mnuDelete.Name = "mnuDelete";
			this.mnuDelete.Size = new System.Drawing.Size(241, 22);
			this.mnuDelete.Text = "要素を削除";
			this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// mnuSep2
			// 
			this.mnuSep2.Name = "mnuSep2";
			this.mnuSep2.Size = new System.Drawing.Size(238, 6);
			// 
			// mnuEditOK
			// 
			this.mnuEditOK.Name = "mnuEditOK";
			this.mnuEditOK.Size = new System.Drawing.Size(241, 22);
			this.mnuEditOK.Text = "編集確定（編集を継続）";
			this.mnuEditOK.Click += new System.EventHandler(this.mnuEditOK_Click);
			// 
			// mnuEditCancel
			// 
			this.mnuEditCancel.Name = "mnuEditCancel";
			this.mnuEditCancel.Size = new System.Drawing.Size(241, 22);
			this.mnuEditCancel.Text = "編集内容のキャンセル（選択に戻る）";
			this.mnuEditCancel.Click += new System.EventHandler(this.mnuEditCancel_Click);
			// 
			// mnuSep3
			// 
			this.mnuSep3.Name = "mnuSep3";
			this.mnuSep3.Size = new System.Drawing.Size(238, 6);
			// 
			// mnuEditOkEnd
			// 
			this.mnuEditOkEnd.Name = "mnuEditOkEnd";
			this.mnuEditOkEnd.Size = new System.Drawing.Size(241, 22);
			this.mnuEditOkEnd.Text = "編集確定（編集を終了）";
			this.mnuEditOkEnd.Click += new System.EventHandler(this.mnuEditOkEnd_Click);
			// 
			// mnuEditCancelEnd
			// 
			this.mnuEditCancelEnd.Name = "mnuEditCancelEnd";
			this.mnuEditCancelEnd.Size = new System.Drawing.Size(241, 22);
			this.mnuEditCancelEnd.Text = "要素のキャンセル（編集を終了）";
			this.mnuEditCancelEnd.Click += new System.EventHandler(this.mnuEditCancelEnd_Click);
			// 
			// btnDel
			// 
			this.btnDel.Location = new System.Drawing.Point(70, 2);
			this.btnDel.Margin = new System.Windows.Forms.Padding(1);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(53, 24);
			this.btnDel.TabIndex = 11;
			this.btnDel.Text = "削除";
			this.btnDel.UseVisualStyleBackColor = true;
			this.btnDel.Visible = false;
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(3, 72);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(83, 26);
			this.btnCancel.TabIndex = 16;
			this.btnCancel.Text = "編集ｷｬﾝｾﾙ";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnDecision
			// 
			this.btnDecision.Location = new System.Drawing.Point(3, 45);
			this.btnDecision.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.btnDecision.Name = "btnDecision";
			this.btnDecision.Size = new System.Drawing.Size(83, 26);
			this.btnDecision.TabIndex = 15;
			this.btnDecision.Text = "編集確定";
			this.btnDecision.UseVisualStyleBackColor = true;
			this.btnDecision.Click += new System.EventHandler(this.btnDecision_Click);
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.Location = new System.Drawing.Point(13, 118);
			this.button1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(83, 26);
			this.button1.TabIndex = 19;
			this.button1.Text = "編集確定";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// pnlButtn
			// 
			this.pnlButtn.Controls.Add(this.separaterLine2);
			this.pnlButtn.Controls.Add(this.btnElemInfo);
			this.pnlButtn.Controls.Add(this.btnElemDel);
			this.pnlButtn.Controls.Add(this.btnDel);
			this.pnlButtn.Controls.Add(this.button1);
			this.pnlButtn.Controls.Add(this.btnUpdate);
			this.pnlButtn.Controls.Add(this.separaterLine1);
			this.pnlButtn.Controls.Add(this.btnDecision);
			this.pnlButtn.Controls.Add(this.btnCancel);
			this.pnlButtn.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtn.Location = new System.Drawing.Point(0, 73);
			this.pnlButtn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.pnlButtn.Name = "pnlButtn";
			this.pnlButtn.Size = new System.Drawing.Size(182, 104);
			this.pnlButtn.TabIndex = 20;
			// 
			// separaterLine2
			// 
			this.separaterLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.separaterLine2.Location = new System.Drawing.Point(86, 45);
			this.separaterLine2.Name = "separaterLine2";
			this.separaterLine2.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.separaterLine2.Size = new System.Drawing.Size(10, 54);
			this.separaterLine2.TabIndex = 19;
			// 
			// btnElemInfo
			// 
			this.btnElemInfo.Location = new System.Drawing.Point(96, 45);
			this.btnElemInfo.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.btnElemInfo.Name = "btnElemInfo";
			this.btnElemInfo.Size = new System.Drawing.Size(83, 26);
			this.btnElemInfo.TabIndex = 20;
			this.btnElemInfo.Text = "要素情報...";
			this.btnElemInfo.UseVisualStyleBackColor = true;
			this.btnElemInfo.Click += new System.EventHandler(this.btnElemInfo_Click);
			// 
			// btnElemDel
			// 
			this.btnElemDel.Location = new System.Drawing.Point(96, 72);
			this.btnElemDel.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.btnElemDel.Name = "btnElemDel";
			this.btnElemDel.Size = new System.Drawing.Size(83, 26);
			this.btnElemDel.TabIndex = 21;
			this.btnElemDel.Text = "要素削除";
			this.btnElemDel.UseVisualStyleBackColor = true;
			this.btnElemDel.Click += new System.EventHandler(this.btnElemDel_Click);
			// 
			// separaterLine1
			// 
			this.separaterLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.separaterLine1.Location = new System.Drawing.Point(5, 30);
			this.separaterLine1.Name = "separaterLine1";
			this.separaterLine1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.separaterLine1.Size = new System.Drawing.Size(168, 11);
			this.separaterLine1.TabIndex = 18;
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
			this.btnClose.Image2 = null;
			this.btnClose.Image2OnHover = null;
			this.btnClose.ImageOnDisable = null;
			this.btnClose.ImageOnHover = ((System.Drawing.Image)(resources.GetObject("btnClose.ImageOnHover")));
			this.btnClose.ImageTypeNo = 1;
			this.btnClose.Location = new System.Drawing.Point(157, 5);
			this.btnClose.Margin = new System.Windows.Forms.Padding(0);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(16, 16);
			this.btnClose.TabIndex = 10;
			this.btnClose.TabStop = false;
			this.btnClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnClose_MouseDown);
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblTitle.Location = new System.Drawing.Point(3, 3);
			this.lblTitle.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(173, 20);
			this.lblTitle.TabIndex = 9;
			this.lblTitle.Text = "新規座標";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseMove);
			this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseDown);
			// 
			// dgvMain
			// 
			this.dgvMain.AllowUserToAddRows = false;
			this.dgvMain.AllowUserToDeleteRows = false;
			this.dgvMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.dgvMain.AutoHeight = true;
			this.dgvMain.ColumnsNum = 2;
			this.dgvMain.ColumnsText = ":85:1/";
			this.dgvMain.CurrentCol = 0;
			this.dgvMain.CurrentRow = 0;
			this.dgvMain.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2;
			this.dgvMain.EditModeAlign = System.Windows.Forms.DataGridViewContentAlignment.NotSet;
			this.dgvMain.HeadersVisible = false;
			this.dgvMain.LastColumnAutoMaxSize = true;
			this.dgvMain.Location = new System.Drawing.Point(3, 26);
			this.dgvMain.Margin = new System.Windows.Forms.Padding(1);
			this.dgvMain.MoveToReadOnly = true;
			this.dgvMain.MultiSelect = false;
			this.dgvMain.Name = "dgvMain";
			this.dgvMain.RowHeadersVisible = false;
			this.dgvMain.RowsNum = 1;
			this.dgvMain.SelectedRowIndex = -1;
			this.dgvMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.RowHeaderSelect;
			this.dgvMain.Size = new System.Drawing.Size(175, 22);
			this.dgvMain.TabIndex = 4;
			this.dgvMain.ChangeRowCount += new System.EventHandler(this.dgvMain_ChangeRowCount);
			this.dgvMain.EnterKeyDown += new System.ComponentModel.CancelEventHandler(this.dgvMain_EnterKeyDown);
			// 
			// FrmTip
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(182, 177);
			this.ControlBox = false;
			this.Controls.Add(this.pnlButtn);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.dgvMain);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "FrmTip";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Deactivate += new System.EventHandler(this.FrmTip_Deactivate);
			this.Load += new System.EventHandler(this.FrmTip_Load);
			this.Shown += new System.EventHandler(this.FrmTip_Shown);
			this.Activated += new System.EventHandler(this.FrmTip_Activated);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.pnlButtn.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only when called from Dispose() rather
            // than from a finalizer, then lets the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Click position in the NorbetraBox's client coordinates. ReLoad converts it to a global
        /// point through the box's TransFormer whenever values are not read from the element.
        /// </summary>
        private Point m_ClickPoint = Point.Empty;

        /// <summary>
        /// Grab position inside lblTitle, saved on left mouse-down so that lblTitle_MouseMove can
        /// move the window by the pointer's offset from it.
        /// </summary>
        private Point m_MousePoint = Point.Empty;
		/// <summary>
		/// Box whose PickElement is read and edited. Every handler goes through this field, and
		/// ShowTip sets it before anything else runs.
		/// </summary>
		private NorbetraBox m_NorbetraBox;
		private Form m_ParentForm;
        /// <summary>
        /// Pick state copied when the popup opens. Together with the element type, it selects which
        /// rows ReLoad shows and which values ProcUpdate writes.
        /// </summary>
        private int m_PickState;
        /// <summary>
        /// When true, ReLoad fills the grid from the element's stored GeoValues/GeoPoints. When
        /// false, it derives the values from the click point.
        /// </summary>
        private bool m_LoadFromElem;
        /// <summary>
        /// Grid row that receives focus when the form is shown. It is reset to 0 on each ShowTip
        /// and set to 1 only for a GeoDiaGrid in pick state 5.
        /// </summary>
        private int m_ShownRow;
        public FrmTip()
        {
            // Captions must be set after the controls exist, so text_set follows
            // InitializeComponent.
            InitializeComponent();
            this.text_set();

            this.dgvMain.SetBackColorDefCol(0, SystemColors.ControlLight);
            // Replaces the designer's EditOnKeystrokeOrF2 so that a value cell enters edit mode as
            // soon as it becomes current. FrmTip_Shown relies on this to let the user type at
            // once.
            this.dgvMain.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgvMain.SetAlignDefCol(1, DataGridViewContentAlignment.MiddleRight);
        }


        /// <summary>
        /// Convenience overload that takes the pick state from the box and always computes values
        /// from the click point (load flag false). A null box returns without showing anything.
        /// </summary>
        public void ShowTip(NorbetraBox vNorbetraBox, Point vClickPoint)
        {
            if (vNorbetraBox == null)
            {
                return;
            }

            // Passes the box's current PickState, so the popup describes whatever step the box is
            // in at this moment.
            this.ShowTip(vNorbetraBox, vClickPoint, vNorbetraBox.PickState, false);
        }
        public void ShowTip(NorbetraBox vNorbetraBox, Point vClickPoint, int vPickState, bool vLoadFromElem)
        {
            // The field is assigned before the null check, so a null box also clears the
            // previously stored box.
            this.m_NorbetraBox = vNorbetraBox;
            if (this.m_NorbetraBox == null)
            {
                return;
            }
            // Defaults focus to the first row; ReLoad may raise it to 1 for a GeoDiaGrid.
            this.m_ShownRow = 0;
            this.m_PickState = vPickState;
            this.m_LoadFromElem = vLoadFromElem;

            // The form containing the box becomes the dialog owner, which FrmTip_Deactivate later
            // refocuses.
            this.m_ParentForm = this.m_NorbetraBox.FindForm();
            // The popup's top-left corner is placed on the screen position of the click. For
            // example, a click at (40,30) in a box whose client origin is at screen (200,100)
            // opens the popup at (240,130).
            this.Location = this.m_NorbetraBox.PointToScreen(vClickPoint);
            this.m_ClickPoint = vClickPoint;


            // The grid is filled before ShowDialog. ShowDialog blocks until the popup closes, so
            // by the time ShowTip returns any update has already been applied.
            this.ReLoad();
            this.ShowDialog(this.m_ParentForm);
        }


        private void FrmTip_Activated(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Clicking anywhere outside the popup dismisses it without applying the grid values. The
        /// owner gets focus first so that input returns to the drawing form.
        /// </summary>
        private void FrmTip_Deactivate(object sender, EventArgs e)
        {
            if(this.Owner != null)
            {
                this.Owner.Focus();
            }
            this.Close();
        }

        /// <summary>
        /// Closes without touching the element; nothing typed into the grid is applied.
        /// </summary>
        private void btnClose_MouseDown(object sender, MouseEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Keeps the window height matched to the grid whenever the grid reports a row-count
        /// change.
        /// </summary>
        private void dgvMain_ChangeRowCount(object sender, EventArgs e)
        {
            this.ReSize();
        }

        private void dgvMain_EnterKeyDown(object sender, CancelEventArgs e)
        {
            // Enter commits only from the last row. With two rows, Enter on row 0 does nothing
            // here, and Enter on row 1 runs ProcUpdate.
            if (this.dgvMain.CurrentRow == this.dgvMain.RowsNum - 1)
            {
                this.ProcUpdate();
            }
        }


        /// <summary>
        /// Sets the title, the grid rows and their initial values, and the update button's caption
        /// for the picked element's type and the stored pick state. It ends by setting which menu
        /// items are visible. Types and states not listed leave the grid as it was. With no picked
        /// element it returns before any of this, including the menu setup.
        /// </summary>
        private void ReLoad()
        {
			if (this.m_NorbetraBox.PickElement == null)
			{
				return;
			}
            Point3d vPoint = new Point3d();
            Point3d vPoint2 = new Point3d();
            double vlength = 0;
            double v1, v2, v3;
            int vInt1;
            int vInt2;
			switch (this.m_NorbetraBox.PickElement.Type)
			{
                // Arc: state 1 edits the centre and state 2 edits the radius. GeoValues holds X,
                // Y, Z and radius at indexes 0 to 3.
                case ElementType.GeoArc_2D:
                    switch (this.m_PickState)
                    {
                        case 1:
                            this.lblTitle.Text = stDll.gl("titles_originzahyou");
                            this.dgvMain.RowsNum = 2;
                            this.dgvMain.SetCell(0, 0, stDll.gl("titles_X"));
                            this.dgvMain.SetCell(1, 0, stDll.gl("titles_Y"));

                            // Stored values are used only when the load flag is set and the array
                            // already holds all four entries. Otherwise the click point in global
                            // coordinates is shown.
                            if(this.m_LoadFromElem && this.m_NorbetraBox.PickElement.GeoValues.Length >= 4)
                            {
                                vPoint.X = this.m_NorbetraBox.PickElement.GeoValues[0];
                                vPoint.Y = this.m_NorbetraBox.PickElement.GeoValues[1];
                                vPoint.Z = this.m_NorbetraBox.PickElement.GeoValues[2];
                            }
                            else
                            {
                                vPoint = this.m_NorbetraBox.Data.TransFormer.GetGlobalPoint(m_ClickPoint);
                            }
                            
                            this.dgvMain.SetCell(0, 1, stcc.StrNum(vPoint.X, "0.00000"));
                            this.dgvMain.SetCell(1, 1, stcc.StrNum(vPoint.Y, "0.00000"));
                            break;
                        // Radius row: either the stored value at index 3, or the length between
                        // the box's MousePoint1 and the current click, both converted to global
                        // coordinates.
                        case 2:
                            this.lblTitle.Text = stDll.gl("arc_kakudo");
                            this.dgvMain.RowsNum = 1;
                            this.dgvMain.SetCell(0, 0, stDll.gl("radius"));
                            if (this.m_LoadFromElem && this.m_NorbetraBox.PickElement.GeoValues.Length >= 4)
                            {
                                vlength = this.m_NorbetraBox.PickElement.GeoValues[3];
                            }
                            else
                            {
                                vPoint = this.m_NorbetraBox.Data.TransFormer.GetGlobalPoint(this.m_NorbetraBox.MousePoint1);
                                vPoint2 = this.m_NorbetraBox.Data.TransFormer.GetGlobalPoint(this.m_ClickPoint);
                                vlength = stDraw.GetLength(vPoint, vPoint2);
                            }
                            this.dgvMain.SetCell(0, 1, stcc.StrNum(vlength, "0.00000"));
                            break;
                    }
                    // Arcs always show the update caption, whichever state was used.
                    this.btnUpdate.Text = stDll.gl("btn_kousin");
                    break;

				// Polygon and polyline share one path: a single X/Y pair for the vertex at the
				// box's PickIndex.
				case ElementType.GeoPolygon:
				case ElementType.GeoPolyline:
                    switch (this.m_PickState)
                    {
                        // States 0 and 1 edit an existing vertex. The stored vertex is shown only
                        // when the load flag is set and PickIndex is inside GeoPoints; otherwise
                        // the click point is shown.
                        case 0:
						case 1:
                            this.lblTitle.Text = stDll.gl("titles_shiteizahyou");
							this.dgvMain.RowsNum = 2;
                            this.dgvMain.SetCell(0, 0, stDll.gl("titles_X"));
                            this.dgvMain.SetCell(1, 0, stDll.gl("titles_Y"));

                            if(m_LoadFromElem && m_NorbetraBox.PickElement.GeoPoints.Length > m_NorbetraBox.PickIndex && m_NorbetraBox.PickIndex >= 0)
                            {
                                vPoint = this.m_NorbetraBox.PickElement.GeoPoints[m_NorbetraBox.PickIndex];
                            }
                            else
                            {
                                vPoint = this.m_NorbetraBox.Data.TransFormer.GetGlobalPoint(m_ClickPoint);
                            }
							this.dgvMain.SetCell(0, 1, stcc.StrNum(vPoint.X, "0.00000"));
							this.dgvMain.SetCell(1, 1, stcc.StrNum(vPoint.Y, "0.00000"));

                            this.btnUpdate.Text = stDll.gl("btn_kousin");
                            // The delete button is made visible only in this branch, which is the
                            // only one btnDel_Click acts on.
                            this.btnDel.Visible = true;
							break;
						// State 2 adds a new vertex. The caption reflects what ProcUpdate will do
						// with PickIndex.
						case 2:
							// An out-of-range index (negative, or at or past the end) means
							// append. An index inside the array means insert before that vertex.
							// For example, with 3 points, PickIndex 3 appends and PickIndex 1
							// inserts.
							if (this.m_NorbetraBox.PickIndex < 0 || this.m_NorbetraBox.PickIndex >= this.m_NorbetraBox.PickElement.GeoPoints.Length)
							{
                                this.lblTitle.Text = stDll.gl("titles_add_nyuuryoku");
                                this.btnUpdate.Text = stDll.gl("btn_add");
							}
							else
							{
                                this.lblTitle.Text = stDll.gl("titles_insert_nyuuryoku");
                                this.btnUpdate.Text = stDll.gl("btn_insert");
							}
							this.dgvMain.RowsNum = 2;
                            this.dgvMain.SetCell(0, 0, stDll.gl("titles_X"));
                            this.dgvMain.SetCell(1, 0, stDll.gl("titles_Y"));

                            if(m_LoadFromElem && this.m_NorbetraBox.PickElement.GeoPoints.Length > m_NorbetraBox.PickIndex && this.m_NorbetraBox.PickIndex >= 0)
                            {
                                vPoint = this.m_NorbetraBox.PickElement.GeoPoints[this.m_NorbetraBox.PickIndex];
                            }
                            else
                            {
                                vPoint = this.m_NorbetraBox.Data.TransFormer.GetGlobalPoint(m_ClickPoint);
                            }
							this.dgvMain.SetCell(0, 1, stcc.StrNum(vPoint.X, "0.00000"));
							this.dgvMain.SetCell(1, 1, stcc.StrNum(vPoint.Y, "0.00000"));
							break;
					}
                    break;

				// Diagonal grid: GeoPoints[0] is the origin. GeoValues holds five entries, and
				// ProcUpdate writes them in the order of states 1 through 3.
				case ElementType.GeoDiaGrid:
                    switch (this.m_PickState)
                    {
                        case 0:
                        case 1:
                            this.lblTitle.Text = stDll.gl("titles_shiteizahyou");
                            this.btnUpdate.Text = stDll.gl("btn_kousin");
                            this.dgvMain.RowsNum = 2;
                            this.dgvMain.SetCell(0, 0, stDll.gl("titles_X"));
                            this.dgvMain.SetCell(1, 0, stDll.gl("titles_Y"));

                            // The origin comes from the element when the load flag is set and a
                            // point exists; otherwise it comes from the click.
                            if (m_LoadFromElem && m_NorbetraBox.PickElement.GeoPoints.Length > 0)
                            {
                                vPoint = this.m_NorbetraBox.PickElement.GeoPoints[0];
                            }
                            else
                            {
                                vPoint = this.m_NorbetraBox.Data.TransFormer.GetGlobalPoint(m_ClickPoint);
                            }

							this.dgvMain.SetCell(0, 1, stcc.StrNum(vPoint.X, "0.00000"));
							this.dgvMain.SetCell(1, 1, stcc.StrNum(vPoint.Y, "0.00000"));
							break;
						case 2:
							// Rows are labelled width and height, and are filled from GeoValues[1]
							// and GeoValues[2] or derived from the click relative to the origin.
							double vHeight = 0;
							double vOffset = 0;
                            this.lblTitle.Text = stDll.gl("titles_diagridlenght");
                            this.dgvMain.RowsNum = 2;
                            this.dgvMain.SetCell(0, 0, stDll.gl("width"));
                            this.dgvMain.SetCell(1, 0, stDll.gl("hight"));

                            // The origin is read regardless of the load flag, because the
                            // click-based values below are measured from it.
                            if(m_NorbetraBox.PickElement.GeoPoints.Length > 0)
                            {
                                vPoint = m_NorbetraBox.PickElement.GeoPoints[0];
                            }
							if(m_NorbetraBox.PickElement.GeoValues.Length >= 5)
							{
								v1 = m_NorbetraBox.PickElement.GeoValues[0];
								vHeight = m_NorbetraBox.PickElement.GeoValues[1];
								vOffset = m_NorbetraBox.PickElement.GeoValues[2];
								vInt1 = stcc.IntRound(m_NorbetraBox.PickElement.GeoValues[3]);
								vInt2 = stcc.IntRound(m_NorbetraBox.PickElement.GeoValues[4]);
							}

                            // From a click, the height is how far the click lies below the origin,
                            // clamped at 0, and the offset is the X distance. For example, origin
                            // (10,50) and click (18,30) give height 20 and offset 8.
                            if (!m_LoadFromElem)
                            {
                                vPoint2 = this.m_NorbetraBox.Data.TransFormer.GetGlobalPoint(m_ClickPoint);
                                vHeight = vPoint.Y - vPoint2.Y;
                                if (vHeight < 0)
                                {
                                    vHeight = 0;
                                }

                                vOffset = vPoint2.X - vPoint.X;
                            }

							this.dgvMain.SetCell(0, 1, stcc.StrNum(vHeight, "0.00000"));
							this.dgvMain.SetCell(1, 1, stcc.StrNum(vOffset, "0.00000"));
                            this.btnUpdate.Text = stDll.gl("btn_kousin");
							break;
						// State 3 asks for one length plus two integer counts. The counts default
						// to 2 when GeoValues is shorter than five.
						case 3:
							double vWidth = 0; 
							double vSpc = 0; 
							int vCnt = 2;
							int vRnd = 2;
                            this.lblTitle.Text = stDll.gl("titles_runout");
                            this.dgvMain.RowsNum = 3;
                            this.dgvMain.SetCell(0, 0, stDll.gl("runouthight"));
                            this.dgvMain.SetCell(1, 0, stDll.gl("titles_rowcnt"));
                            this.dgvMain.SetCell(2, 0, stDll.gl("titles_rowrnd"));

                            if (m_NorbetraBox.PickElement.GeoPoints.Length > 0)
                            {
                                vPoint = m_NorbetraBox.PickElement.GeoPoints[0];
                            }
                            if (m_NorbetraBox.PickElement.GeoValues.Length >= 5)
                            {
                                vWidth = m_NorbetraBox.PickElement.GeoValues[0];
                                v2 = m_NorbetraBox.PickElement.GeoValues[1];
                                vSpc = m_NorbetraBox.PickElement.GeoValues[2];
                                vCnt = stcc.IntRound(m_NorbetraBox.PickElement.GeoValues[3]);
                                vRnd = stcc.IntRound(m_NorbetraBox.PickElement.GeoValues[4]);
                            }

                            if (!m_LoadFromElem)
                            {
                                vPoint2 = this.m_NorbetraBox.Data.TransFormer.GetGlobalPoint(m_ClickPoint);
                                // From a click, the length is the X distance past the origin minus
                                // the spacing in GeoValues[2], clamped at 0. For example, origin X
                                // 10, spacing 3 and click X 25 give 12.
                                vWidth = vPoint2.X - vPoint.X - vSpc;
                                if (vWidth < 0)
                                {
                                    vWidth = 0;
                                }
                            }

							this.dgvMain.SetCell(0, 1, stcc.StrNum(vWidth, "0.00000"));
							this.dgvMain.SetCell(1, 1, stcc.StrNum(vCnt, "0"));
							this.dgvMain.SetCell(2, 1, stcc.StrNum(vRnd, "0"));
                            this.btnUpdate.Text = stDll.gl("btn_kousin");
							break;
						// States 4 and 5 show only the two counts from GeoValues[3] and
						// GeoValues[4], rounded to integers, defaulting to 2.
						case 4:
						case 5:
							int vCntNum = 2;
							int vRndNum = 2;
                            this.lblTitle.Text = stDll.gl("titles_originzahyou");
                            this.dgvMain.RowsNum = 2;
                            this.dgvMain.SetCell(0, 0, stDll.gl("titles_rowcnt"));
                            this.dgvMain.SetCell(1, 0, stDll.gl("titles_rowrnd"));

                            if (m_NorbetraBox.PickElement.GeoPoints.Length > 0)
                            {
                                vPoint = m_NorbetraBox.PickElement.GeoPoints[0];
                            }
                            if (m_NorbetraBox.PickElement.GeoValues.Length >= 5)
                            {
                                v1 = m_NorbetraBox.PickElement.GeoValues[0];
                                v2 = m_NorbetraBox.PickElement.GeoValues[1];
                                v3 = m_NorbetraBox.PickElement.GeoValues[2];
                                vCntNum = stcc.IntRound(m_NorbetraBox.PickElement.GeoValues[3]);
                                vRndNum = stcc.IntRound(m_NorbetraBox.PickElement.GeoValues[4]);
                            }

							this.dgvMain.SetCell(0, 1, stcc.StrNum(vCntNum, "0"));
							this.dgvMain.SetCell(1, 1, stcc.StrNum(vRndNum, "0"));
                            this.btnUpdate.Text = stDll.gl("btn_kousin");

                            // In state 5 the second count row receives focus instead of the first.
                            if (m_PickState == 5)
                            {
                                this.m_ShownRow = 1;
                            }
							break;
					}
                    break;
			}

			// Both branches show the info-input item and hide all edit confirm/cancel items. Only
			// the first separator and the delete item depend on whether the box has a
			// PickElementBase.
			if (this.m_NorbetraBox.PickElementBase == null)
			{
                this.mnuInfoInput.Visible = true;
                this.mnuSep1.Visible = false;
                this.mnuDelete.Visible = false;

                this.mnuSep2.Visible = false;
                this.mnuEditOK.Visible = false;
                this.mnuEditOkEnd.Visible = false;

                this.mnuSep3.Visible = false;
                this.mnuEditCancel.Visible = false;
                this.mnuEditCancelEnd.Visible = false;
			}
			else
			{
                this.mnuInfoInput.Visible = true;
                this.mnuSep1.Visible = true;
                this.mnuDelete.Visible = true;

                this.mnuSep2.Visible = false;
                this.mnuEditOK.Visible = false;
                this.mnuEditOkEnd.Visible = false;


                this.mnuSep3.Visible = false;
                this.mnuEditCancel.Visible = false;
                this.mnuEditCancelEnd.Visible = false;
			}

        }

        private void ReSize()
        {
            // The window ends 2 pixels below the grid plus the full button panel. For example, the
            // grid at Y 26 with height 22 ends at 48, so the height is 48 + 2 + 104 = 154.
            this.Height = this.dgvMain.Bottom + 2 + this.pnlButtn.Height;
        }

        /// <summary>
        /// Parses the grid's column 1 with stcc.Double and writes the values into the picked
        /// element. It then sets the box's PickState to the next step, repaints the box and closes
        /// the popup. Which values are written depends on the element type and the stored pick
        /// state, mirroring ReLoad.
        /// </summary>
        private void ProcUpdate()
        {
            if (this.m_NorbetraBox.PickElement == null)
            {
                return;
            }
            Point3d vPoint;
            double vLen = 0;
            // Unless a branch selects a follow-up state, the box ends with no pick state.
            int vState = PickStates.NONE;
            vPoint = new Point3d();
            switch (this.m_NorbetraBox.PickElement.Type)
            {
                case ElementType.GeoArc_2D:
                    // Existing arc values are loaded first, so a state that edits only the centre
                    // or only the radius keeps the other.
                    if (this.m_NorbetraBox.PickElement.GeoValues.Length >= 4)
                    {
                        vPoint.X = this.m_NorbetraBox.PickElement.GeoValues[0];
                        vPoint.Y = this.m_NorbetraBox.PickElement.GeoValues[1];
                        vPoint.Z = this.m_NorbetraBox.PickElement.GeoValues[2];
                        vLen = this.m_NorbetraBox.PickElement.GeoValues[3];
                    }
                    switch (this.m_PickState)
                    {
                        case 1:
                            vPoint.X = stcc.Double(this.dgvMain.GetCell(0, 1));
                            vPoint.Y = stcc.Double(this.dgvMain.GetCell(1, 1));
                            // A first centre entry on an arc without four stored values advances
                            // to state 2, so the radius is asked for next.
                            if (this.m_NorbetraBox.PickElement.GeoValues.Length < 4)
                            {
                                vState = 2;
                            }
                            break;
                        case 2:
                            vLen = stcc.Double(this.dgvMain.GetCell(0, 1));
                            vState = PickStates.NONE;
                            break;
                    }

                    // The array is sized to four before writing. Z at index 2 is always stored as
                    // 0.
                    if (this.m_NorbetraBox.PickElement.GeoValues.Length < 4)
                    {
                        this.m_NorbetraBox.PickElement.InitGeoValue(4);
                    }
                    this.m_NorbetraBox.PickElement.GeoValues[0] = vPoint.X;
                    this.m_NorbetraBox.PickElement.GeoValues[1] = vPoint.Y;
                    this.m_NorbetraBox.PickElement.GeoValues[2] = 0;

                    this.m_NorbetraBox.PickElement.GeoValues[3] = vLen;

                    // After storing the values, the box's PickElemEdit and then BuildEnko are
                    // called.
                    this.m_NorbetraBox.PickElemEdit();
                    this.m_NorbetraBox.BuildEnko();

                    this.m_NorbetraBox.PickState = vState;

                    break;
                case ElementType.GeoPolygon:
                case ElementType.GeoPolyline:
                    // The vertex Z is always 0; only X and Y come from the grid.
                    vPoint.X = stcc.Double(this.dgvMain.GetCell(0, 1));
                    vPoint.Y = stcc.Double(this.dgvMain.GetCell(1, 1));
                    vPoint.Z = 0;
                    // With PickIndex inside GeoPoints, state 2 inserts before that vertex and
                    // other states overwrite it. With PickIndex out of range, the point is
                    // appended, matching the caption chosen in ReLoad.
                    if (this.m_NorbetraBox.PickElement.GeoPoints.Length > m_NorbetraBox.PickIndex && m_NorbetraBox.PickIndex >= 0)
                    {
                        if (m_PickState == 2)
                        {
                            m_NorbetraBox.PickElement.InsertGeoPoint(m_NorbetraBox.PickIndex, vPoint);
                        }
                        else
                        {
                            m_NorbetraBox.PickElement.GeoPoints[m_NorbetraBox.PickIndex] = vPoint;
                        }
                    }
                    else
                    {
                        m_NorbetraBox.PickElement.AddGeoPoint(vPoint);
                    }
					
                    // Polygon edits always finish with no pick state.
                    this.m_NorbetraBox.PickState = vState;
                    break;
                case ElementType.GeoDiaGrid:
                    switch (this.m_PickState)
                    {
                        case 0:
                        case 1:
                            vPoint.X = stcc.Double(this.dgvMain.GetCell(0, 1));
                            vPoint.Y = stcc.Double(this.dgvMain.GetCell(1, 1));
                            vPoint.Z = 0;
                            // A grid without points is created with four points and five values.
                            // Its defaults are 0 for the first three values and 2 for both counts.
                            if (this.m_NorbetraBox.PickElement.GeoPoints.Length <= 0)
                            {
                                this.m_NorbetraBox.PickElement.InitGeoPoint(4);
                                this.m_NorbetraBox.PickElement.InitGeoValue(5);
                                this.m_NorbetraBox.PickElement.GeoValues[0] = 0;
                                this.m_NorbetraBox.PickElement.GeoValues[1] = 0;
                                this.m_NorbetraBox.PickElement.GeoValues[2] = 0;
                                this.m_NorbetraBox.PickElement.GeoValues[3] = 2;
                                this.m_NorbetraBox.PickElement.GeoValues[4] = 2;
                            }

                            // Only the origin is written; SetDiaGridPoints then works out the
                            // element's points from it.
                            this.m_NorbetraBox.PickElement.GeoPoints[0] = vPoint;
                            this.m_NorbetraBox.SetDiaGridPoints(this.m_NorbetraBox.PickElement);


                            // If either GeoValues[1] or GeoValues[2], truncated to an integer, is
                            // 0, state 2 follows to ask for them. A fresh grid with defaults
                            // 0,0,0,2,2 therefore always moves on to state 2.
                            if (stcc.Int(this.m_NorbetraBox.PickElement.GeoValues[1]) == 0 || stcc.Int(this.m_NorbetraBox.PickElement.GeoValues[2]) == 0)
                            {
                                //幅高さ
                                vState = 2;
                            }

                            break;
                        case 2:
                            if (this.m_NorbetraBox.PickElement.GeoPoints.Length <= 0)
                            {
                                this.m_NorbetraBox.PickElement.InitGeoPoint(4);
                                this.m_NorbetraBox.PickElement.InitGeoValue(5);
                            }

                            this.m_NorbetraBox.PickElement.GeoValues[1] = stcc.Double(this.dgvMain.GetCell(0, 1));
                            this.m_NorbetraBox.PickElement.GeoValues[2] = stcc.Double(this.dgvMain.GetCell(1, 1));
                            // After the two state-2 values are stored, state 3 follows if
                            // GeoValues[0] truncates to 0. A value of 0.4 also counts as 0.
                            if (stcc.Int(this.m_NorbetraBox.PickElement.GeoValues[0]) == 0)
                            {
                                vState = 3;
                            }
                            break;
                        // State 3 stores the length and both counts. vState stays NONE, which ends
                        // the sequence.
                        case 3:
                            if (this.m_NorbetraBox.PickElement.GeoPoints.Length <= 0)
                            {
                                this.m_NorbetraBox.PickElement.InitGeoPoint(4);
                                this.m_NorbetraBox.PickElement.InitGeoValue(5);
                            }

                            this.m_NorbetraBox.PickElement.GeoValues[0] = stcc.Double(this.dgvMain.GetCell(0, 1));
                            this.m_NorbetraBox.PickElement.GeoValues[3] = stcc.Double(this.dgvMain.GetCell(1, 1));
                            this.m_NorbetraBox.PickElement.GeoValues[4] = stcc.Double(this.dgvMain.GetCell(2, 1));
                            break;
                        // States 4 and 5 replace only the two counts.
                        case 4:
                        case 5:
                            if (this.m_NorbetraBox.PickElement.GeoPoints.Length <= 0)
                            {
                                this.m_NorbetraBox.PickElement.InitGeoPoint(4);
                                this.m_NorbetraBox.PickElement.InitGeoValue(5);
                            }

                            this.m_NorbetraBox.PickElement.GeoValues[3] = stcc.Double(this.dgvMain.GetCell(0, 1));
                            this.m_NorbetraBox.PickElement.GeoValues[4] = stcc.Double(this.dgvMain.GetCell(1, 1));
                            break;
                    }
                    // Setting PickState on the box selects the next input step, or ends it with
                    // NONE.
                    this.m_NorbetraBox.PickState = vState;
                    break;
            }

            // The box is repainted with the new geometry and the popup closes; any next step is
            // left to the box.
            this.m_NorbetraBox.Invalidate();
            this.Close();


        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            this.ProcUpdate();
        }

        private void lblTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left)
            {
                // The window is moved by the pointer's offset from the grab point. Because the
                // label moves with the window, each event compares against the same grab point:
                // grabbing at (10,5) and reading (14,8) shifts the window by (4,3).
                this.Location = new Point(this.Location.X + e.X - this.m_MousePoint.X, this.Location.Y + e.Y - this.m_MousePoint.Y);
            }
        }

        private void lblTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left)
            {
                // Records where inside the label the left button was pressed.
                this.m_MousePoint = new Point(e.X, e.Y);
            }
        }

        private void mnuEditCancel_Click(object sender, EventArgs e)
        {
			if (this.m_NorbetraBox == null)
			{
				return;
            }
            // Passes false to EditCancel, unlike the "end" variants below, which pass true.
            this.m_NorbetraBox.EditCancel(false);
            this.Close();

        }

        private void mnuEditOK_Click(object sender, EventArgs e)
        {
			if (this.m_NorbetraBox == null)
			{
				return;
			}
            // The popup stays open when EditUpdate returns false.
            if (this.m_NorbetraBox.EditUpdate(false, false))
            {
                this.Close();
            }
        }

        private void mnuClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void mnuInfoInput_Click(object sender, EventArgs e)
        {
			if (this.m_NorbetraBox == null)
			{
				return;
			}
			// The popup is passed to the box's info editor, then closes once ShowEditInfo returns.
			this.m_NorbetraBox.ShowEditInfo(this);
            this.Close();
        }

        private void mnuDelete_Click(object sender, EventArgs e)
        {
			if (this.m_NorbetraBox == null)
			{
				return;
			}
            // A first argument of true marks the update as a delete. The popup stays open unless
            // EditUpdate returns true.
            if (this.m_NorbetraBox.EditUpdate(true, false))
            {
                this.Close();
            }
        }

        private void mnuEditOkEnd_Click(object sender, EventArgs e)
        {
			if (this.m_NorbetraBox == null)
			{
				return;
			}
            // The second argument true marks the update as ending the edit.
            if (this.m_NorbetraBox.EditUpdate(false,true))
            {
                this.Close();
            }
        }

        private void mnuEditCancelEnd_Click(object sender, EventArgs e)
        {
			if (this.m_NorbetraBox == null)
			{
				return;
			}
            // Passes true to EditCancel and always closes, whatever the cancel does.
            this.m_NorbetraBox.EditCancel(true);
            this.Close();
        }
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (this.m_NorbetraBox.PickElement == null)
            {
                return;
            }

            switch (this.m_NorbetraBox.PickElement.Type)
            {
                case ElementType.GeoPolygon:
                case ElementType.GeoPolyline:
                    // Only polygon and polyline vertices can be removed, and only when PickIndex
                    // is inside GeoPoints.
                    if(m_NorbetraBox.PickElement.GeoPoints.Length > m_NorbetraBox.PickIndex && m_NorbetraBox.PickIndex >= 0)
                    {
                        m_NorbetraBox.PickElement.RemoveGeoPoint(m_NorbetraBox.PickIndex);
                    }
                    else
                    {
                        // An out-of-range index returns early: nothing is removed, the box is not
                        // repainted and the popup stays open.
                        return;
                    }
                    // For other element types the switch does nothing, and the box is just
                    // repainted and the popup closed.
                    this.m_NorbetraBox.PickState = PickStates.NONE;
                    break;
            }

            this.m_NorbetraBox.Invalidate();
            this.Close();
        }
        private void btnDecision_Click(object sender, EventArgs e)
        {
            if (this.m_NorbetraBox == null)
            {
                return;
            }
            // Same call as the edit-confirm menu item: the popup closes only if EditUpdate returns
            // true.
            if (this.m_NorbetraBox.EditUpdate(false, false))
            {
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (this.m_NorbetraBox == null)
            {
                return;
            }
            // Behaves like the cancel-and-end menu item, passing true.
            this.m_NorbetraBox.EditCancel(true);
            this.Close();
        }

        private void btnElemInfo_Click(object sender, EventArgs e)
        {
            if (this.m_NorbetraBox == null)
            {
                return;
            }
            // Same as the info-input menu item.
            this.m_NorbetraBox.ShowEditInfo(this);
            this.Close();
        }

        private void btnElemDel_Click(object sender, EventArgs e)
        {
            if (this.m_NorbetraBox == null)
            {
                return;
            }
            // Same as the delete menu item.
            if (this.m_NorbetraBox.EditUpdate(true, false))
            {
                this.Close();
            }
        }

        private void FrmTip_Shown(object sender, EventArgs e)
        {
            // Focus goes to the value cell of the chosen row; with EditOnEnter set in the
            // constructor, that cell is ready for typing.
            this.dgvMain.SetCurrentCell(this.m_ShownRow, 1);
            this.dgvMain.Focus();
        }

        private void FrmTip_Load(object sender, EventArgs e)
        {
        }
    }
}
