/*
 * Modal dialog that lists the groundwater lines on object 2 and lets the user edit their X/Y
 * coordinates or delete them. ReLoad collects the matching polylines, sorts them and keeps a
 * cloned point array per line. The grid edits that array, and switching lines first stores the
 * grid into the previous line through StorePoints. Deletions are only queued. OK stores the grid,
 * removes the queued elements and assigns the edited arrays back to the remaining elements.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// 地下水水位（等水圧線）の一覧編集を行う
/// </summary>
namespace Norbetra
{
	public class FrmWaterList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstWater;
		private GridDx gridDx1;
		private System.Windows.Forms.DataGridViewTextBoxColumn colX;
		private System.Windows.Forms.DataGridViewTextBoxColumn colY;
		private System.Windows.Forms.Button btnDel;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;

		private void InitializeComponent()
		{
			this.lstWater = new System.Windows.Forms.ListBox();
			this.gridDx1 = new Norbetra.GridDx();
			this.colX = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colY = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnDel = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.gridDx1)).BeginInit();
			this.SuspendLayout();
			// 
			// lstWater
			// 
			this.lstWater.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)));
			this.lstWater.IntegralHeight = false;
			this.lstWater.Location = new System.Drawing.Point(12, 12);
			this.lstWater.Name = "lstWater";
			this.lstWater.Size = new System.Drawing.Size(170, 300);
			this.lstWater.TabIndex = 0;
			this.lstWater.SelectedIndexChanged += new System.EventHandler(this.lstWater_SelectedIndexChanged);
			// 
			// gridDx1
			// 
			this.gridDx1.AllowUserToAddRows = false;
			this.gridDx1.AllowUserToDeleteRows = false;
			this.gridDx1.AllowUserToResizeRows = false;
			this.gridDx1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.gridDx1.AutoRowAdd = false;
			this.gridDx1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridDx1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colX,
            this.colY});
			this.gridDx1.Location = new System.Drawing.Point(190, 12);
			this.gridDx1.Name = "gridDx1";
			this.gridDx1.RowTemplate.Height = 21;
			this.gridDx1.Size = new System.Drawing.Size(262, 335);
			this.gridDx1.TabIndex = 2;
			// 
			// colX
			// 
			this.colX.HeaderText = "X";
			this.colX.Name = "colX";
			this.colX.Width = 100;
			// 
			// colY
			// 
			this.colY.HeaderText = "Y";
			this.colY.Name = "colY";
			this.colY.Width = 100;
			// 
			// btnDel
			// 
			this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDel.Location = new System.Drawing.Point(12, 318);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(170, 29);
			this.btnDel.TabIndex = 1;
			this.btnDel.Text = "削除";
			this.btnDel.UseVisualStyleBackColor = true;
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(12, 355);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(73, 29);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.Location = new System.Drawing.Point(386, 355);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(66, 29);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "更新";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// FrmWaterList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(464, 392);
			this.Controls.Add(this.lstWater);
			this.Controls.Add(this.btnDel);
			this.Controls.Add(this.gridDx1);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Name = "FrmWaterList";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "等水圧線の一覧編集";
			this.Load += new System.EventHandler(this.FrmWaterList_Load);
			((System.ComponentModel.ISupportInitialize)(this.gridDx1)).EndInit();
			this.ResumeLayout(false);

		}
		public FrmWaterList()
		{
			InitializeComponent();
		}
		private void FrmWaterList_Load(object sender, System.EventArgs e)
		{
			text_set();
		}
		private void text_set()
		{
			this.Text = stDll.gl("FrmWaterList_tit");
			btnDel.Text = stDll.gl("btn_del");
			btnOk.Text = stDll.gl("btn_kousin");
			btnCancel.Text = stDll.gl("btn_cancel");
			colX.HeaderText = stDll.gl("titles_X");
			colY.HeaderText = stDll.gl("titles_Y");
		}

		private const int WaterLayer = 2;	//等水圧線のオブジェクト（stApp.WaterLayer）

		private NorbetraBox m_NorbetraBox;
		private bool m_Update = false;
		private List<Element> m_Elems = new List<Element>();		//一覧の等水圧線
		private List<Point3d[]> m_Points = new List<Point3d[]>();	//編集中の座標（更新で要素に戻す）
		private List<Element> m_Dels = new List<Element>();			//削除した等水圧線
		private int m_Index = -1;									//グリッドに表示中の線

		public bool ShowEdit(NorbetraBox vNorbetraBox)
		{
			m_NorbetraBox = vNorbetraBox;
			if (m_NorbetraBox == null) return false;
			ReLoad();
			m_Update = false;
			base.ShowDialog(m_NorbetraBox.FindForm());
			return m_Update;
		}
		private void ReLoad()
		{
			foreach (KeyValuePair<int, Element> item in m_NorbetraBox.Data.Objects[WaterLayer].Elements)
			{
				Element e = item.Value;
				// Only GeoPolylines with UserType 110 and at least one point are listed. The point
				// check keeps the sort from indexing an empty array.
				if (e.Type == ElementType.GeoPolyline && e.UserType == 110 && e.GeoPoints.Length > 0) m_Elems.Add(e);
			}
			//安定計算データ（WATER）と同じく水位の高い順
			m_Elems.Sort((e1, e2) => e2.GeoPoints[0].Y.CompareTo(e1.GeoPoints[0].Y));
			// m_Elems, m_Points and the list items are filled in the same order, so an index i
			// names the same line in all three.
			foreach (Element e in m_Elems)
			{
				m_Points.Add((Point3d[])e.GeoPoints.Clone());
				lstWater.Items.Add(string.Format(stDll.gl("FrmWaterList_item"), e.ID));
			}
			// If this raises SelectedIndexChanged, StorePoints does nothing because m_Index is
			// still -1. The explicit ShowPoints covers both cases and clears the grid when no line
			// is listed.
			if (lstWater.Items.Count > 0) lstWater.SelectedIndex = 0;
			ShowPoints();
		}

		//グリッドの座標を編集中の線に戻す
		private void StorePoints()
		{
			// -1 means the grid shows no line, e.g. right after a delete, so nothing is copied.
			if (m_Index < 0) return;
			Point3d[] pts = m_Points[m_Index];
			// The row count matches the array length because ShowPoints sized the grid from this
			// same array. Z values are left unchanged.
			for (int r = 0; r < pts.Length; r++)
			{
				pts[r].X = gridDx1.GetCellDouble(r, 0);
				pts[r].Y = gridDx1.GetCellDouble(r, 1);
			}
		}
		//選択中の線の座標をグリッドに表示する
		private void ShowPoints()
		{
			// m_Index is taken from the list first, so it always names the line whose points the
			// grid holds.
			m_Index = lstWater.SelectedIndex;
			gridDx1.RowCount = 0;
			if (m_Index < 0) return;
			Point3d[] pts = m_Points[m_Index];
			gridDx1.RowCount = pts.Length;
			for (int r = 0; r < pts.Length; r++)
			{
				gridDx1.SetCell(r, 0, pts[r].X, "0.00000");
				gridDx1.SetCell(r, 1, pts[r].Y, "0.00000");
			}
		}

		private void lstWater_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			StorePoints();
			ShowPoints();
		}

		private void btnDel_Click(object sender, System.EventArgs e)
		{
			int i = lstWater.SelectedIndex;
			if (i < 0) return;
			// Clearing this first stops the SelectedIndexChanged events from the removal and
			// reselection from storing the grid into a shifted index. For example, deleting item 1
			// of 3 would otherwise write its rows into the old item 2.
			m_Index = -1;
			m_Dels.Add(m_Elems[i]);
			m_Elems.RemoveAt(i);
			m_Points.RemoveAt(i);
			lstWater.Items.RemoveAt(i);
			// Selects the item that moved into the deleted slot, or the new last item: deleting
			// index 2 of 3 selects index 1.
			if (lstWater.Items.Count > 0) lstWater.SelectedIndex = Math.Min(i, lstWater.Items.Count - 1);
			ShowPoints();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// Keeps the edits to the line currently shown in the grid.
			StorePoints();
			foreach (Element d in m_Dels)
			{
				m_NorbetraBox.Data.Objects[WaterLayer].RemoveElem(d);
			}
			for (int i = 0; i < m_Elems.Count; i++)
			{
				// The indices still line up, because btnDel_Click removes from m_Elems and
				// m_Points at the same position.
				m_Elems[i].GeoPoints = m_Points[i];
			}
			m_Update = true;
			this.Close();
		}
	}
}
