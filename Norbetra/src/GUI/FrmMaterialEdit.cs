/*
 * Modal dialog for editing the physical-property values of every material on object 2 of a
 * NorbetraBox's data. ShowEdit stores the box, fills the grid through ReLoad, then shows the
 * dialog owned by the box's form. The OK handler writes each grid row back into the matching
 * Property, sets the update flag and closes, so ShowEdit returns true only after OK. Cancel closes
 * through the form's CancelButton without writing anything. Caption and header texts are replaced
 * at load with stDll.gl lookups.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// 材料（プロパティ）の物性値の編集を行う
/// </summary>
namespace Norbetra
{
	public class FrmMaterialEdit : System.Windows.Forms.Form
	{
		//フォームがコンポーネントの一覧をクリーンアップするために dispose をオーバーライドします。
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private System.ComponentModel.IContainer components = null;
		private GridDx gridDx1;
		private System.Windows.Forms.DataGridViewTextBoxColumn colId;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTitle;
		private System.Windows.Forms.DataGridViewTextBoxColumn colICP;
		private System.Windows.Forms.DataGridViewTextBoxColumn colGW;
		private System.Windows.Forms.DataGridViewTextBoxColumn colGS;
		private System.Windows.Forms.DataGridViewTextBoxColumn colC;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTG;
		private System.Windows.Forms.DataGridViewTextBoxColumn colA;
		private System.Windows.Forms.DataGridViewTextBoxColumn colB;
		private System.Windows.Forms.DataGridViewTextBoxColumn colC2;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTG2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		//メモ: 以下のプロシージャは Windows フォーム デザイナで必要です。
		//Windows フォーム デザイナを使って変更できます。  
		//コード エディタを使って変更しないでください。
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.gridDx1 = new Norbetra.GridDx();
			this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colICP = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colGW = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colGS = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colC = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTG = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colA = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colB = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colC2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTG2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.gridDx1)).BeginInit();
			this.SuspendLayout();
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
            this.colId,
            this.colTitle,
            this.colICP,
            this.colGW,
            this.colGS,
            this.colC,
            this.colTG,
            this.colA,
            this.colB,
            this.colC2,
            this.colTG2});
			this.gridDx1.EditModeAlign = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.gridDx1.Location = new System.Drawing.Point(3, 3);
			this.gridDx1.MoveToReadOnly = false;
			this.gridDx1.Name = "gridDx1";
			this.gridDx1.RowTemplate.Height = 21;
			this.gridDx1.Size = new System.Drawing.Size(723, 314);
			this.gridDx1.TabIndex = 0;
			// 
			// colId
			// 
			this.colId.HeaderText = "ID";
			this.colId.Name = "colId";
			this.colId.ReadOnly = true;
			this.colId.Width = 40;
			// 
			// colTitle
			// 
			this.colTitle.HeaderText = "タイトル";
			this.colTitle.Name = "colTitle";
			this.colTitle.ReadOnly = true;
			// 
			// colICP
			// 
			this.colICP.HeaderText = "ICP";
			this.colICP.Name = "colICP";
			this.colICP.Width = 50;
			// 
			// colGW
			// 
			this.colGW.HeaderText = "GW";
			this.colGW.Name = "colGW";
			this.colGW.Width = 60;
			// 
			// colGS
			// 
			this.colGS.HeaderText = "GS";
			this.colGS.Name = "colGS";
			this.colGS.Width = 60;
			// 
			// colC
			// 
			this.colC.HeaderText = "C";
			this.colC.Name = "colC";
			this.colC.Width = 60;
			// 
			// colTG
			// 
			this.colTG.HeaderText = "TG";
			this.colTG.Name = "colTG";
			this.colTG.Width = 60;
			// 
			// colA
			// 
			this.colA.HeaderText = "A";
			this.colA.Name = "colA";
			this.colA.Width = 60;
			// 
			// colB
			// 
			this.colB.HeaderText = "B";
			this.colB.Name = "colB";
			this.colB.Width = 60;
			// 
			// colC2
			// 
			this.colC2.HeaderText = "C2";
			this.colC2.Name = "colC2";
			this.colC2.Width = 60;
			// 
			// colTG2
			// 
			this.colTG2.HeaderText = "TG2";
			this.colTG2.Name = "colTG2";
			this.colTG2.Width = 60;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(12, 323);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(73, 29);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.Location = new System.Drawing.Point(651, 323);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(66, 29);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "更新";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// FrmMaterialEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(729, 357);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.gridDx1);
			this.Name = "FrmMaterialEdit";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "物性値の設定";
			this.Load += new System.EventHandler(this.FrmMaterialEdit_Load);
			((System.ComponentModel.ISupportInitialize)(this.gridDx1)).EndInit();
			this.ResumeLayout(false);

		}
		public FrmMaterialEdit()
		{
			InitializeComponent();
		}
		private void FrmMaterialEdit_Load(object sender, System.EventArgs e)
		{
			text_set();
		}
		private void text_set()
		{
			this.Text = stDll.gl("FrmMaterialEdit_tit");
			colTitle.HeaderText = stDll.gl("lbl_title");
			btnOk.Text = stDll.gl("btn_kousin");
			btnCancel.Text = stDll.gl("btn_cancel");
		}

		private NorbetraBox m_NorbetraBox;
		/// <summary>
		/// Only the OK handler sets this to true, and it is reset before each showing, so a
		/// cancelled dialog reports false.
		/// </summary>
		private bool m_Update = false;
		public bool ShowEdit(NorbetraBox vNorbetraBox)
		{
			m_NorbetraBox = vNorbetraBox;
			// A null box returns false without showing the dialog.
			if (m_NorbetraBox == null) return false;
			ReLoad();
			m_Update = false;
			base.ShowDialog(m_NorbetraBox.FindForm());
			return m_Update;
		}

		/// <summary>
		/// ブロックモデル（オブジェクト2）の材料を一覧に表示する
		/// </summary>
		private void ReLoad()
		{
			int row = 0;
			// The grid is sized to the property count first, then filled in enumeration order.
			// Column 0 holds the property ID that btnOk_Click uses to find the Property again.
			gridDx1.RowCount = m_NorbetraBox.Data.Objects[2].Propertys.Count;
			foreach (KeyValuePair<int, Property> item in m_NorbetraBox.Data.Objects[2].Propertys)
			{
				Property p = item.Value;
				gridDx1.SetCell(row, 0, p.ID);
				gridDx1.SetCell(row, 1, p.title);
				// ICP is shown as 2 only when it is stored as 2. Any other stored value, e.g. 0,
				// is shown as 1.
				gridDx1.SetCell(row, 2, (p.getInt("ICP") == 2) ? 2 : 1);
				gridDx1.SetCell(row, 3, p.getDouble("GW"));
				gridDx1.SetCell(row, 4, p.getDouble("GS"));
				gridDx1.SetCell(row, 5, p.getDouble("C"));
				gridDx1.SetCell(row, 6, p.getDouble("TG"));
				gridDx1.SetCell(row, 7, p.getDouble("A"));
				gridDx1.SetCell(row, 8, p.getDouble("B"));
				gridDx1.SetCell(row, 9, p.getDouble("C2"));
				gridDx1.SetCell(row, 10, p.getDouble("TG2"));
				row++;
			}
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			for (int r = 0; r < gridDx1.RowCount; r++)
			{
				// The Property is found by the ID in read-only column 0, not by row position, so
				// each row updates the same property that ReLoad read it from.
				Property p = m_NorbetraBox.Data.Objects[2].Propertys[gridDx1.GetCellInt(r, 0)];
				// ICP is written back as shown, so a property whose stored ICP was 0 holds 1 after
				// OK.
				p.setInt("ICP", gridDx1.GetCellInt(r, 2));
				p.setDouble("GW", gridDx1.GetCellDouble(r, 3));
				p.setDouble("GS", gridDx1.GetCellDouble(r, 4));
				p.setDouble("C", gridDx1.GetCellDouble(r, 5));
				p.setDouble("TG", gridDx1.GetCellDouble(r, 6));
				p.setDouble("A", gridDx1.GetCellDouble(r, 7));
				p.setDouble("B", gridDx1.GetCellDouble(r, 8));
				p.setDouble("C2", gridDx1.GetCellDouble(r, 9));
				p.setDouble("TG2", gridDx1.GetCellDouble(r, 10));
			}
			m_Update = true;
			// ShowEdit ignores the dialog result and reports the edit through m_Update alone.
			this.Close();
		}
	}
}
