/*
 * A user control that lists the 2D arc elements of one layer of a NorbetraBox as editable grid
 * rows and writes the rows back as arcs. LoadData must run first: it stores the box, applies the
 * stDll.GridMode rules and fills one row per GeoArc_2D element in layer stDll.EnkoLayer. Update
 * checks the row IDs, then builds each row into the box's PickElement with PickElemEdit and
 * BuildEnko in a trial pass. Only after every row passes does it remove the layer's existing arcs
 * and add the rebuilt ones. The toolbar buttons and grid events add, delete and default rows,
 * handle the clipboard and assign IDs through getMaxID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Norbetra
{
	public class EnkoList : System.Windows.Forms.UserControl
	{

		/// <summary>
		/// Null until LoadData receives a box; while null, Update returns false and getMaxID skips
		/// the layer's maximum ID.
		/// </summary>
		NorbetraBox m_NorbetraBox = null;
		/// <summary>
		/// Owner window for Update's warning boxes, taken from the box's form rather than from this
		/// control.
		/// </summary>
		Form m_ParentForm;

		bool m_Update = false;
		/// <summary>
		/// Set when the grid supplies defaults for a new row; cleared on a content click or a
		/// current-cell change.
		/// </summary>
		private bool m_DefaultSet = false;

		private System.ComponentModel.IContainer components = null;
		private GridDx gridDx1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolStripButton4;
		private System.Windows.Forms.ToolStripButton toolStripButton6;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolStripButton3;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// The grid is addressed by column index: 0 hidden ID, 1 title, 2 upstream flag (stores
		/// "1"/"0"), 3 X, 4 Y, 5 radius, 6 hidden slice flag.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn colId;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colJoryu;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colSlice;

		public EnkoList()
		{
			//この呼び出しは Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースを解放します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnkoList));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.label1 = new System.Windows.Forms.Label();
			this.gridDx1 = new Norbetra.GridDx();
			this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colJoryu = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSlice = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridDx1)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.AutoSize = false;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripSeparator2,
            this.toolStripButton4,
            this.toolStripButton6,
            this.toolStripSeparator1,
            this.toolStripButton3});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStrip1.Size = new System.Drawing.Size(662, 25);
			this.toolStrip1.TabIndex = 70;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(45, 22);
			this.toolStripButton1.Text = "行挿入";
			this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripButton2
			// 
			this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
			this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Size = new System.Drawing.Size(45, 22);
			this.toolStripButton2.Text = "行削除";
			this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButton4
			// 
			this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
			this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton4.Name = "toolStripButton4";
			this.toolStripButton4.Size = new System.Drawing.Size(52, 22);
			this.toolStripButton4.Text = "コピー";
			this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
			// 
			// toolStripButton6
			// 
			this.toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6.Image")));
			this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton6.Name = "toolStripButton6";
			this.toolStripButton6.Size = new System.Drawing.Size(67, 22);
			this.toolStripButton6.Text = "貼り付け";
			this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButton3
			// 
			this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
			this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton3.Name = "toolStripButton3";
			this.toolStripButton3.Size = new System.Drawing.Size(45, 22);
			this.toolStripButton3.Text = "全削除";
			this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.label1.Location = new System.Drawing.Point(3, 29);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(201, 12);
			this.label1.TabIndex = 71;
			this.label1.Text = "フラグのチェック：　有=上流側　無=下流側";
			// 
			// gridDx1
			// 
			this.gridDx1.AllowUserToResizeRows = false;
			this.gridDx1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.gridDx1.AutoRowAdd = true;
			this.gridDx1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridDx1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colId,
            this.Column7,
            this.colJoryu,
            this.Column2,
            this.Column3,
            this.Column4,
            this.colSlice});
			this.gridDx1.CurrentColumnIndex = -1;
			this.gridDx1.CurrentRowIndex = -1;
			this.gridDx1.EditModeAlign = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.gridDx1.Location = new System.Drawing.Point(3, 44);
			this.gridDx1.MoveToReadOnly = false;
			this.gridDx1.Name = "gridDx1";
			this.gridDx1.RowTemplate.Height = 21;
			this.gridDx1.Size = new System.Drawing.Size(656, 315);
			this.gridDx1.TabIndex = 0;
			this.gridDx1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridDx1_CellMouseDown);
			this.gridDx1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.gridDx1_RowsAdded);
			this.gridDx1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDx1_CellClick);
			this.gridDx1.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.gridDx1_DefaultValuesNeeded);
			this.gridDx1.CurrentCellChanged += new System.EventHandler(this.gridDx1_CurrentCellChanged);
			this.gridDx1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridDx1_KeyDown);
			this.gridDx1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDx1_CellContentClick);
			// 
			// colId
			// 
			this.colId.HeaderText = "ID";
			this.colId.Name = "colId";
			this.colId.Visible = false;
			this.colId.Width = 60;
			// 
			// Column7
			// 
			this.Column7.HeaderText = "タイトル";
			this.Column7.Name = "Column7";
			// 
			// colJoryu
			// 
			this.colJoryu.FalseValue = "0";
			this.colJoryu.HeaderText = "上流";
			this.colJoryu.IndeterminateValue = "";
			this.colJoryu.Name = "colJoryu";
			this.colJoryu.TrueValue = "1";
			this.colJoryu.Width = 60;
			// 
			// Column2
			// 
			this.Column2.HeaderText = "X";
			this.Column2.Name = "Column2";
			this.Column2.Width = 80;
			// 
			// Column3
			// 
			this.Column3.HeaderText = "Y";
			this.Column3.Name = "Column3";
			this.Column3.Width = 80;
			// 
			// Column4
			// 
			this.Column4.HeaderText = "半径";
			this.Column4.Name = "Column4";
			this.Column4.Width = 80;
			// 
			// colSlice
			// 
			this.colSlice.FalseValue = "0";
			this.colSlice.HeaderText = "ｽﾗｲｽ";
			this.colSlice.Name = "colSlice";
			this.colSlice.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colSlice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.colSlice.TrueValue = "1";
			this.colSlice.Visible = false;
			this.colSlice.Width = 60;
			// 
			// EnkoList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.gridDx1);
			this.Name = "EnkoList";
			this.Size = new System.Drawing.Size(662, 362);
			this.Load += new System.EventHandler(this.EnkoList_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridDx1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region 基本処理

		private void EnkoList_Load(object sender, System.EventArgs e)
		{
			text_set();
		}

		/// <summary>
		/// Replaces the designer captions with localized strings looked up by key; it is skipped in
		/// design mode, so the designer keeps the literal captions.
		/// </summary>
		private void text_set()
		{
			if (!this.DesignMode)
			{
				toolStripButton1.Text = stDll.gl("cm_line_add");
				toolStripButton2.Text = stDll.gl("cm_line_del");
				toolStripButton4.Text = stDll.gl("cm_copy");
				toolStripButton6.Text = stDll.gl("cm_paste");
				toolStripButton3.Text = stDll.gl("cm_all_del");

				Column7.HeaderText = stDll.gl("lbl_title");
				colJoryu.HeaderText = stDll.gl("EnkoList_colJoryu");
				Column4.HeaderText = stDll.gl("EnkoList_Column4");
				colSlice.HeaderText = stDll.gl("EnkoList_colSlice");
				label1.Text = stDll.gl("EnkoList_flag_caption");

			}
		}

		public void LoadData(NorbetraBox vNorbetraBox)
		{
			m_NorbetraBox = vNorbetraBox;
			if (m_NorbetraBox == null) return;

			m_ParentForm = m_NorbetraBox.FindForm();

			// GridMode 1 makes the grid read-only and disables the toolbar and row add/delete; 0
			// enables all of them.
			gridDx1.ReadOnly = (stDll.GridMode == 1);
			toolStrip1.Enabled = (stDll.GridMode == 0);
			gridDx1.AllowUserToAddRows = (stDll.GridMode == 0);
			gridDx1.AllowUserToDeleteRows = (stDll.GridMode == 0);

			int row = 0;

			// Right-aligns the ID column and the numeric X, Y and radius columns.
			gridDx1.SetColumnDefaultAlignment(0, DataGridViewContentAlignment.MiddleRight);
			gridDx1.SetColumnDefaultAlignment(3, DataGridViewContentAlignment.MiddleRight);
			gridDx1.SetColumnDefaultAlignment(4, DataGridViewContentAlignment.MiddleRight);
			gridDx1.SetColumnDefaultAlignment(5, DataGridViewContentAlignment.MiddleRight);

			gridDx1.Visible = false;
			// Presized to the layer's full element count, which includes non-arc elements; it is
			// trimmed to the real row count after the loop.
			gridDx1.RowCount = m_NorbetraBox.Data.Objects[stDll.EnkoLayer].Elements.Count;
			foreach (KeyValuePair<int, Element> item in m_NorbetraBox.Data.Objects[stDll.EnkoLayer].Elements)
			{
				Element e = item.Value;
				// Non-arc elements are skipped without using a row.
				if (e.Type != ElementType.GeoArc_2D) continue;

				gridDx1.SetCell(row, 0, e.ID);
				gridDx1.SetCell(row, 1, e.GetInfoStr("TITLE"));
				int f = e.GetInfoInt("JORYU_FLG");
				// A stored flag of 1 or less shows checked; Update writes 1 for checked and 2 for
				// unchecked, so a stored 2 reloads as unchecked.
				gridDx1.SetCell(row, 2, (f <= 1));
				// GeoValues 0, 1 and 3 hold X, Y and radius; Update always writes 0 into index 2.
				gridDx1.SetCell(row, 3, e.GeoValues[0]);
				gridDx1.SetCell(row, 4, e.GeoValues[1]);
				gridDx1.SetCell(row, 5, e.GeoValues[3]);
				// SLINFO 0 shows checked; Update writes 0 for checked and 1 for unchecked.
				gridDx1.SetCell(row, 6, (e.GetInfoInt("SLINFO") == 0));


				row++;
			}
			// Editable mode keeps one extra blank row for a new entry; for example, 5 elements of
			// which 3 are arcs give RowCount 5, then 4.
			if (stDll.GridMode == 0)
			{
				gridDx1.RowCount = row + 1;
			}
			else
			{
				gridDx1.RowCount = row;
			}
			gridDx1.Visible = true;

			if (stDll.GridMode == 0)
			{
				// The blank row's upstream default is written with AutoRowAdd switched off, and
				// the previous setting is restored afterwards.
				bool prev = gridDx1.AutoRowAdd; gridDx1.AutoRowAdd = false;
				gridDx1.Rows[row].Cells[2].Value = true;
				gridDx1.AutoRowAdd = prev;
			}
		}

		/// <summary>
		/// コントロールの内容をデータに反映する
		/// </summary>
		/// <returns></returns>
		public bool Update()
		{
			// Nothing loaded, or read-only mode: no data is touched.
			if (m_NorbetraBox == null) return false;
			if (stDll.GridMode == 1) return false;

			// eids holds the IDs of the layer's non-arc elements; rids first holds the row IDs and
			// is later reused for the existing arc IDs.
			List<int> eids = new List<int>();
			List<int> rids = new List<int>();

			foreach (KeyValuePair<int, Element> item in m_NorbetraBox.Data.Objects[stDll.EnkoLayer].Elements)
			{
				Element e = item.Value;
				if (e.Type != ElementType.GeoArc_2D) eids.Add(e.ID);
			}

			int max_row = gridDx1.RowCount;
			// Leaves out the trailing new-row placeholder.
			if (gridDx1.AllowUserToAddRows) max_row--;

			for (int r = 0; r < max_row; r++)
			{
				int id = gridDx1.GetCellInt(r, 0);
				// A blank ID gets the next free ID, written back into the grid so that both later
				// passes read the same value.
				if (id == 0) 
				{
					id = getMaxID();
					gridDx1.SetCell(r, 0, id);
				}

				rids.Add(id);
				// Zero still means no usable ID was assigned; negative IDs are rejected. Messages
				// report 1-based row numbers.
				if (id == 0)
				{
					MessageBox.Show(m_ParentForm, string.Format(stDll.gl("EnkoList_m_1"), r + 1), stDll.gl("EnkoList_m_1_tit"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				else if (id < 0)
				{
					MessageBox.Show(m_ParentForm, string.Format(stDll.gl("EnkoList_m_2"), r + 1), stDll.gl("EnkoList_m_1_tit"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
			}

			//IDの重複チェック
			for (int r = 0; r < rids.Count; r++)
			{
				for (int rr = 0; rr < rids.Count; rr++)
				{
					// Reports the partner row of the first duplicate found; for example, IDs
					// [5,7,5] give r=0 and rr=2, so row 3 is reported.
					if (r != rr && rids[r] == rids[rr])
					{
						MessageBox.Show(m_ParentForm, string.Format(stDll.gl("EnkoList_m_3"), rr + 1), stDll.gl("EnkoList_m_1_tit"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
				}
			}

			//他とのIDの重複チェック
			for (int r = 0; r < rids.Count; r++)
			{
				for (int e = 0; e < eids.Count; e++)
				{
					// A row ID may not equal the ID of a non-arc element in the same layer,
					// because the layer's elements are keyed by ID.
					if (rids[r] == eids[e])
					{
						MessageBox.Show(m_ParentForm, string.Format(stDll.gl("EnkoList_m_4"), r + 1), stDll.gl("EnkoList_m_1_tit"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
				}
			}
			// From here, rids holds the IDs of the arcs currently stored, which are removed once
			// every row has been built.
			rids.Clear();

			foreach (KeyValuePair<int, Element> item in m_NorbetraBox.Data.Objects[stDll.EnkoLayer].Elements)
			{
				Element e = item.Value;
				if (e.Type == ElementType.GeoArc_2D) rids.Add(e.ID);
			}

			
			// Trial pass: each row is built and checked, and none is stored; a failure returns
			// before any arc is removed from the layer.
			for (int r=0;r<max_row;r++)
			{
				m_NorbetraBox.PickObjectID = stDll.EnkoLayer;
				m_NorbetraBox.PickElement = null;
				// Clears the previous row's pick state before building a new element.
				m_NorbetraBox.PickElements = new Element[] { };

				m_NorbetraBox.PickElement = new Element();
				m_NorbetraBox.PickElement.ID = gridDx1.GetCellInt(r, 0);
				m_NorbetraBox.PickElement.Type = ElementType.GeoArc_2D;
				m_NorbetraBox.PickElement.Prop = Property.NullProperty;
				m_NorbetraBox.PickElement.LineColor = Color.Red;
				m_NorbetraBox.PickElement.UserType = 0;
				// The geo array is reset and then grown to at least four slots, so indexes 0 to 3
				// can be written.
				m_NorbetraBox.PickElement.InitGeoValue(0);
				m_NorbetraBox.PickElementBase = null;

				if (m_NorbetraBox.PickElement.GeoValues.Length < 4)
				{
					m_NorbetraBox.PickElement.InitGeoValue(4);
				}

				m_NorbetraBox.PickElement.GeoValues[0] = gridDx1.GetCellDouble(r, 3);
				m_NorbetraBox.PickElement.GeoValues[1] = gridDx1.GetCellDouble(r, 4);
				m_NorbetraBox.PickElement.GeoValues[2] = 0;
				m_NorbetraBox.PickElement.GeoValues[3] = gridDx1.GetCellDouble(r, 5);

				if(stcc.Bool(gridDx1.GetCell(r, 2)))
				{
					m_NorbetraBox.PickElement.SetInfoInt("JORYU_FLG", 1);
				}
				else
				{
					m_NorbetraBox.PickElement.SetInfoInt("JORYU_FLG", 2);
				}
				m_NorbetraBox.PickElement.SetInfoStr("TITLE", gridDx1.GetCellStr(r, 1));

				m_NorbetraBox.PickElement.SetInfoInt("SLINFO", 
					(stcc.Bool(gridDx1.GetCell(r, 6)) == true) ? 0 : 1);

				m_NorbetraBox.PickElemEdit();
				m_NorbetraBox.BuildEnko();

				m_NorbetraBox.PickState = PickStates.NONE;

				// Fewer than 12 geo values after BuildEnko counts as a failed row, and the update
				// stops.
				if (m_NorbetraBox.PickElement.GeoValues.Length < 12)
				{
					MessageBox.Show(this, string.Format(stDll.gl("EnkoList_m_5"), r+1), stDll.gl("EnkoList_m_1_tit"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}

			}


			// Removes only the old arcs; the layer's non-arc elements stay.
			for (int r = 0; r < rids.Count; r++)
			{
				if (m_NorbetraBox.Data.Objects[stDll.EnkoLayer].Elements.ContainsKey(rids[r]))
				{
					m_NorbetraBox.Data.Objects[stDll.EnkoLayer].Elements.Remove(rids[r]);
				}
			}
			// Commit pass: repeats the trial pass's construction and adds each built element to
			// the layer. Any change to how a row is built must be made in both passes.
			for (int r = 0; r < max_row; r++)
			{
				m_NorbetraBox.PickObjectID = stDll.EnkoLayer;
				m_NorbetraBox.PickElement = null;
				m_NorbetraBox.PickElements = new Element[] { };

				m_NorbetraBox.PickElement = new Element();
				m_NorbetraBox.PickElement.ID = gridDx1.GetCellInt(r, 0);
				m_NorbetraBox.PickElement.Type = ElementType.GeoArc_2D;
				m_NorbetraBox.PickElement.Prop = Property.NullProperty;
				m_NorbetraBox.PickElement.LineColor = Color.Red;
				m_NorbetraBox.PickElement.UserType = 0;
				m_NorbetraBox.PickElement.InitGeoValue(0);
				m_NorbetraBox.PickElementBase = null;

				if (m_NorbetraBox.PickElement.GeoValues.Length < 4)
				{
					m_NorbetraBox.PickElement.InitGeoValue(4);
				}

				m_NorbetraBox.PickElement.GeoValues[0] = gridDx1.GetCellDouble(r, 3);
				m_NorbetraBox.PickElement.GeoValues[1] = gridDx1.GetCellDouble(r, 4);
				m_NorbetraBox.PickElement.GeoValues[2] = 0;
				m_NorbetraBox.PickElement.GeoValues[3] = gridDx1.GetCellDouble(r, 5);
				m_NorbetraBox.PickElement.SetInfoInt("JORYU_FLG", (stcc.Bool(gridDx1.GetCell(r, 2)) == true) ? 1 : 2);


				m_NorbetraBox.PickElement.SetInfoStr("TITLE", gridDx1.GetCellStr(r, 1));
				m_NorbetraBox.PickElement.SetInfoInt("SLINFO",
					(stcc.Bool(gridDx1.GetCell(r, 6)) == true) ? 0 : 1);

				m_NorbetraBox.PickElemEdit();
				m_NorbetraBox.BuildEnko();
				m_NorbetraBox.PickState = PickStates.NONE;

				m_NorbetraBox.Data.Objects[stDll.EnkoLayer].AddElem(m_NorbetraBox.PickElement);
			}
			// Redraws the box with the new arcs.
			m_NorbetraBox.Invalidate();
			return true;

			 
		}

		/// <summary>
		/// Returns one more than the highest of the layer's ElementMaxID and every grid ID,
		/// including the blank row. For example, a layer maximum of 4 and grid IDs 2, 7 and 0 give
		/// 8; with no box and no rows it returns 1.
		/// </summary>
		private int getMaxID()
		{
			int ret = int.MinValue;
			if (m_NorbetraBox != null) ret = m_NorbetraBox.Data.Objects[stDll.EnkoLayer].ElementMaxID;

			for (int r = 0; r < gridDx1.RowCount; r++)
			{
				if (ret < gridDx1.GetCellInt(r, 0)) ret = gridDx1.GetCellInt(r, 0);
			}

			if (ret == int.MinValue) ret = 0;
			ret = ret + 1;
			return ret;
		}

		#endregion

		#region グリッドイベント

		/// <summary>
		/// Gives a user-added row an ID when a box is loaded and the ID is zero, and checks both
		/// flags.
		/// </summary>
		private void gridDx1_DefaultValuesNeeded(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
		{
			if (m_NorbetraBox != null && stcc.Int(e.Row.Cells["colId"].Value) == 0)
			{
				e.Row.Cells["colId"].Value = getMaxID();
			}
			e.Row.Cells["colJoryu"].Value = true;
			e.Row.Cells["colSlice"].Value = true;

			m_DefaultSet = true;
		}

		/// <summary>
		/// Fills the ID, upstream and slice defaults for the row at e.RowIndex, with AutoRowAdd
		/// suspended while the cells are written.
		/// </summary>
		private void gridDx1_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
		{
			bool prev = gridDx1.AutoRowAdd;
			gridDx1.AutoRowAdd = false;
			if (m_NorbetraBox != null && gridDx1.GetCellInt(e.RowIndex, 0) == 0)
			{
				gridDx1.Rows[e.RowIndex].Cells[0].Value = getMaxID();
			}
			gridDx1.Rows[e.RowIndex].Cells[2].Value = true;
			gridDx1.Rows[e.RowIndex].Cells[6].Value = true;
			gridDx1.AutoRowAdd = prev;
		}

		#endregion

		#region ツールボタン
		/// <summary>
		/// Paste works by focusing the grid and sending Ctrl+V, so the grid's own key handling,
		/// including the ID-column prompt in gridDx1_KeyDown, applies.
		/// </summary>
		private void toolStripButton6_Click(object sender, System.EventArgs e)
		{
			gridDx1.Focus();
			SendKeys.Send("^V");

		}

		/// <summary>
		/// Copy sends Ctrl+C to the focused grid in the same way.
		/// </summary>
		private void toolStripButton4_Click(object sender, System.EventArgs e)
		{
			gridDx1.Focus();
			SendKeys.Send("^C");
		}

		/// <summary>
		/// Collects the distinct rows of the selected cells; with no selection, it deletes the
		/// current row after confirmation.
		/// </summary>
		private void toolStripButton2_Click(object sender, System.EventArgs e)
		{
			List<int> rows = new List<int>();
			for (int i = 0; i < gridDx1.SelectedCells.Count; i++)
			{
				if (!rows.Contains(gridDx1.SelectedCells[i].RowIndex)) rows.Add(gridDx1.SelectedCells[i].RowIndex);
			}

			if (rows.Count == 0)
			{
				if (MessageBox.Show(this, string.Format(stDll.gl("EnkoList_m_6"), gridDx1.CurrentRowIndex), stDll.gl("EnkoList_m_6_tit"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) return;
				gridDx1.RemoveRow(gridDx1.CurrentRowIndex);
			}
			else
			{
				if (MessageBox.Show(this, string.Format(stDll.gl("EnkoList_m_7"), rows.Count), stDll.gl("EnkoList_m_6_tit"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) return;
				rows.Sort();
				// Removes rows from the highest index down, so earlier removals don't shift the
				// indexes still to be removed; rows [1,3] remove 3, then 1.
				for (int i = rows.Count - 1; i >= 0; i--)
				{
					gridDx1.RemoveRow(rows[i]);
				}
			}
		}

		private void toolStripButton3_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(this, string.Format(stDll.gl("EnkoList_m_9"), gridDx1.CurrentRowIndex), stDll.gl("cm_all_del"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) return;
			// Cuts the grid down to a single row after confirmation.
			gridDx1.RowCount = 1;
		}

		private void toolStripButton1_Click(object sender, System.EventArgs e)
		{
			// Inserts at the current row index.
			gridDx1.InsertRow(gridDx1.CurrentRowIndex);
		}
		#endregion


		private void gridDx1_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			m_DefaultSet = false;
		}

		private void gridDx1_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
		}

		private void gridDx1_CellMouseDown(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
		{
		}

		private void gridDx1_CurrentCellChanged(object sender, System.EventArgs e)
		{
			m_DefaultSet = false;
		}

		private void gridDx1_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+V in the ID column asks for confirmation; Cancel swallows the keystroke so the
			// grid never pastes.
			if (gridDx1.CurrentColumnIndex == gridDx1.GetColumnIndex("colId") && e.KeyCode == Keys.V && e.Control == true)
			{
				if (MessageBox.Show(this, stDll.gl("EnkoList_m_8"), stDll.gl("cm_paste"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
				{
					e.Handled = true;
					e.SuppressKeyPress = true;
					return;
				}
			}
		}

	}
}
