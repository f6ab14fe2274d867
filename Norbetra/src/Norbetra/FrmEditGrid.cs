/*
 * Modal dialog that edits the GeoDiaGrid element picked in a NorbetraBox and can generate
 * GeoArc_2D elements from it by running an external program. ShowEdit stores the box, and ReLoad
 * copies the picked element's first point, five geometry values and stored settings into the
 * two-column grid and text boxes before ShowDialog blocks. ProcUpdate writes the edits back to
 * PickElement and sets m_Update, which ShowEdit returns. btnMakeEnko_Click also exports the data,
 * runs the program and adds one arc per CSV output row to the EnkoLayer object, tagged with the
 * grid's ID. On closing, m_Update and m_ToEdit decide whether the box's pending edit is cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Norbetra
{
	public class FrmEditGrid:Form
	{
		private IContainer components;
		private GridBox dgvMain;
		private Button btnDel;
		private Button btnCancel;
		private Button btnOk;
		private GroupBox groupBox1;
		private CheckBox chkIR;
		private TextBox txtHI;
		private TextBox txtDR;
		private Label lblHI;
		private Label lblDR;
		private RadioButton rdoIU2;
		private RadioButton rdoIU1;
		private TextBox txtRMAXY;
		private Label lblRMAXY;
		private Button btnMakeEnko;
		private TextBox txtEnkoNum;
		private Label lblEnkoNum;
		private SaveFileDialog dlgSave;
		private Button btnEditCancel;
		private Button btnReView;
		private CheckBox checkBox_Arc;
		/// <summary>
		/// Box whose PickElement, PickElementBase and Data are read and changed throughout; null
		/// only before ShowEdit, which refuses a null box.
		/// </summary>
		private NorbetraBox m_NorbetraBox;
		/// <summary>
		/// Owner passed to ShowDialog; it is hidden in Shown when it is not the form that holds the
		/// box.
		/// </summary>
		private Form m_ParentForm;
		/// <summary>
		/// Result of ShowEdit: reset before the dialog opens and set true only by ProcUpdate.
		/// </summary>
		private bool m_Update;
		/// <summary>
		/// True when the dialog closes to return to on-screen editing or after a delete, so
		/// FormClosing does not call EditCancel.
		/// </summary>
		private bool m_ToEdit;
		/// <summary>
		/// True while the external program runs; the Exited handler or the polling loop clears it,
		/// so it stays true only after an abort.
		/// </summary>
		private bool m_PrgRun;
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Designer layout. The button texts are replaced from stDll.gl in text_set on Load, and
		/// the group box texts in ReLoad.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnDel = new Button();
			this.btnCancel = new Button();
			this.btnOk = new Button();
			this.groupBox1 = new GroupBox();
			this.txtEnkoNum = new TextBox();
			this.lblEnkoNum = new Label();
			this.rdoIU2 = new RadioButton();
			this.rdoIU1 = new RadioButton();
			this.txtRMAXY = new TextBox();
			this.lblRMAXY = new Label();
			this.chkIR = new CheckBox();
			this.txtHI = new TextBox();
			this.txtDR = new TextBox();
			this.lblHI = new Label();
			this.lblDR = new Label();
			this.btnMakeEnko = new Button();
			this.dlgSave = new SaveFileDialog();
			this.btnEditCancel = new Button();
			this.btnReView = new Button();
			this.dgvMain = new GridBox();
			this.checkBox_Arc = new CheckBox();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.btnDel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnDel.Location = new Point(300, 189);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new Size(74, 29);
			this.btnDel.TabIndex = 64;
			this.btnDel.Text = "要素削除";
			this.btnDel.UseVisualStyleBackColor = true;
			this.btnDel.Click += new EventHandler(this.btnDel_Click);
			this.btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnCancel.Location = new Point(106, 189);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(81, 29);
			this.btnCancel.TabIndex = 63;
			this.btnCancel.Text = "画面編集";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.btnOk.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnOk.Location = new Point(380, 189);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new Size(127, 29);
			this.btnOk.TabIndex = 62;
			this.btnOk.Text = "円弧を作成せずに更新";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			this.groupBox1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.groupBox1.Controls.Add(this.checkBox_Arc);
			this.groupBox1.Controls.Add(this.txtEnkoNum);
			this.groupBox1.Controls.Add(this.lblEnkoNum);
			this.groupBox1.Controls.Add(this.rdoIU2);
			this.groupBox1.Controls.Add(this.rdoIU1);
			this.groupBox1.Controls.Add(this.txtRMAXY);
			this.groupBox1.Controls.Add(this.lblRMAXY);
			this.groupBox1.Controls.Add(this.chkIR);
			this.groupBox1.Controls.Add(this.txtHI);
			this.groupBox1.Controls.Add(this.txtDR);
			this.groupBox1.Controls.Add(this.lblHI);
			this.groupBox1.Controls.Add(this.lblDR);
			this.groupBox1.Location = new Point(236, 2);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new Padding(3, 0, 3, 3);
			this.groupBox1.Size = new Size(352, 181);
			this.groupBox1.TabIndex = 65;
			this.groupBox1.TabStop = false;
			this.txtEnkoNum.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.txtEnkoNum.BackColor = Color.LightCyan;
			this.txtEnkoNum.Location = new Point(232, 150);
			this.txtEnkoNum.Name = "txtEnkoNum";
			this.txtEnkoNum.ReadOnly = true;
			this.txtEnkoNum.Size = new Size(100, 19);
			this.txtEnkoNum.TabIndex = 10;
			this.txtEnkoNum.TextAlign = HorizontalAlignment.Right;
			this.lblEnkoNum.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.lblEnkoNum.AutoSize = true;
			this.lblEnkoNum.Location = new Point(129, 153);
			this.lblEnkoNum.Name = "lblEnkoNum";
			this.lblEnkoNum.Size = new Size(98, 12);
			this.lblEnkoNum.TabIndex = 9;
			this.lblEnkoNum.Text = "作成済み円弧の数";
			this.rdoIU2.AutoSize = true;
			this.rdoIU2.Location = new Point(61, 149);
			this.rdoIU2.Name = "rdoIU2";
			this.rdoIU2.Size = new Size(47, 16);
			this.rdoIU2.TabIndex = 8;
			this.rdoIU2.Text = "下流";
			this.rdoIU2.UseVisualStyleBackColor = true;
			this.rdoIU1.AutoSize = true;
			this.rdoIU1.Checked = true;
			this.rdoIU1.Location = new Point(8, 149);
			this.rdoIU1.Name = "rdoIU1";
			this.rdoIU1.Size = new Size(47, 16);
			this.rdoIU1.TabIndex = 7;
			this.rdoIU1.TabStop = true;
			this.rdoIU1.Text = "上流";
			this.rdoIU1.UseVisualStyleBackColor = true;
			this.txtRMAXY.Location = new Point(109, 118);
			this.txtRMAXY.Name = "txtRMAXY";
			this.txtRMAXY.Size = new Size(100, 19);
			this.txtRMAXY.TabIndex = 6;
			this.lblRMAXY.AutoSize = true;
			this.lblRMAXY.Location = new Point(29, 121);
			this.lblRMAXY.Name = "lblRMAXY";
			this.lblRMAXY.Size = new Size(49, 12);
			this.lblRMAXY.TabIndex = 5;
			this.lblRMAXY.Text = "Ｙ座標値";
			this.chkIR.AutoSize = true;
			this.chkIR.Location = new Point(8, 96);
			this.chkIR.Name = "chkIR";
			this.chkIR.Size = new Size(241, 16);
			this.chkIR.TabIndex = 4;
			this.chkIR.Text = "最大半径を与えるＹ座標値の自動設定をする";
			this.chkIR.UseVisualStyleBackColor = true;
			this.chkIR.CheckedChanged += new EventHandler(this.chkIR_CheckedChanged);
			this.txtHI.Location = new Point(109, 40);
			this.txtHI.Name = "txtHI";
			this.txtHI.Size = new Size(100, 19);
			this.txtHI.TabIndex = 3;
			this.txtDR.Location = new Point(109, 15);
			this.txtDR.Name = "txtDR";
			this.txtDR.Size = new Size(100, 19);
			this.txtDR.TabIndex = 2;
			this.lblHI.AutoSize = true;
			this.lblHI.Location = new Point(6, 43);
			this.lblHI.Name = "lblHI";
			this.lblHI.Size = new Size(97, 12);
			this.lblHI.TabIndex = 1;
			this.lblHI.Text = "円弧最小土被り厚";
			this.lblDR.AutoSize = true;
			this.lblDR.Location = new Point(6, 18);
			this.lblDR.Name = "lblDR";
			this.lblDR.Size = new Size(52, 12);
			this.lblDR.TabIndex = 0;
			this.lblDR.Text = "円弧刻み";
			this.btnMakeEnko.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnMakeEnko.Location = new Point(513, 189);
			this.btnMakeEnko.Name = "btnMakeEnko";
			this.btnMakeEnko.Size = new Size(75, 29);
			this.btnMakeEnko.TabIndex = 66;
			this.btnMakeEnko.Text = "円弧作成";
			this.btnMakeEnko.UseVisualStyleBackColor = true;
			this.btnMakeEnko.Click += new EventHandler(this.btnMakeEnko_Click);
			this.btnEditCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnEditCancel.Location = new Point(12, 189);
			this.btnEditCancel.Name = "btnEditCancel";
			this.btnEditCancel.Size = new Size(88, 29);
			this.btnEditCancel.TabIndex = 67;
			this.btnEditCancel.Text = "編集ｷｬﾝｾﾙ";
			this.btnEditCancel.UseVisualStyleBackColor = true;
			this.btnEditCancel.Click += new EventHandler(this.btnEditCancel_Click);
			this.btnReView.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnReView.Location = new Point(213, 189);
			this.btnReView.Name = "btnReView";
			this.btnReView.Size = new Size(69, 29);
			this.btnReView.TabIndex = 68;
			this.btnReView.Text = "再描画";
			this.btnReView.UseVisualStyleBackColor = true;
			this.btnReView.Click += new EventHandler(this.btnReView_Click);
			this.dgvMain.AllowUserToAddRows = false;
			this.dgvMain.AllowUserToDeleteRows = false;
			this.dgvMain.AutoHeight = true;
			this.dgvMain.ColumnsNum = 2;
			this.dgvMain.ColumnsText = ":85:1/";
			this.dgvMain.CurrentCol = 0;
			this.dgvMain.CurrentRow = 0;
			this.dgvMain.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
			this.dgvMain.EditModeAlign = DataGridViewContentAlignment.NotSet;
			this.dgvMain.HeadersVisible = false;
			this.dgvMain.LastColumnAutoMaxSize = true;
			this.dgvMain.Location = new Point(12, 10);
			this.dgvMain.Margin = new Padding(1);
			this.dgvMain.MoveToReadOnly = true;
			this.dgvMain.MultiSelect = false;
			this.dgvMain.Name = "dgvMain";
			this.dgvMain.RowHeadersVisible = false;
			this.dgvMain.RowsNum = 8;
			this.dgvMain.SelectedRowIndex = -1;
			this.dgvMain.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
			this.dgvMain.Size = new Size(212, 169);
			this.dgvMain.TabIndex = 6;
			this.dgvMain.EnterKeyDown += new CancelEventHandler(this.dgvMain_EnterKeyDown);
			this.checkBox_Arc.AutoSize = true;
			this.checkBox_Arc.Location = new Point(8, 74);
			this.checkBox_Arc.Name = "checkBox_Arc";
			this.checkBox_Arc.Size = new Size(316, 16);
			this.checkBox_Arc.TabIndex = 4;
			this.checkBox_Arc.Text = "格子点ごとに最大半径から、最小半径の順で円弧を作成する";
			this.checkBox_Arc.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(600, 230);
			base.Controls.Add(this.btnReView);
			base.Controls.Add(this.btnEditCancel);
			base.Controls.Add(this.btnMakeEnko);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.btnDel);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnOk);
			base.Controls.Add(this.dgvMain);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "FrmEditGrid";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = SizeGripStyle.Hide;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "格子要素の編集";
			base.Load += new EventHandler(this.FrmEditGrid_Load);
			base.Shown += new EventHandler(this.FrmEditGrid_Shown);
			base.FormClosing += new FormClosingEventHandler(this.FrmEditGrid_FormClosing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
		}
		/// <summary>
		/// Column 0 holds row captions and is shaded; column 1 holds the values and is
		/// right-aligned. EditMode here overrides the designer's EditOnKeystrokeOrF2.
		/// </summary>
		public FrmEditGrid()
		{
			this.InitializeComponent();
			this.dgvMain.SetBackColorDefCol(0, SystemColors.ControlLight);
			this.dgvMain.EditMode = DataGridViewEditMode.EditOnEnter;
			this.dgvMain.SetAlignDefCol(1, DataGridViewContentAlignment.MiddleRight);
		}
		private void FrmEditGrid_Load(object sender, EventArgs e)
		{
			this.text_set();
		}
		private void FrmEditGrid_Shown(object sender, EventArgs e)
		{
			// Hides the caller's form only when it differs from the box's own form, as with an
			// explicit owner passed to the second ShowEdit overload.
			if (!this.m_ParentForm.Equals(this.m_NorbetraBox.FindForm()))
			{
				this.m_ParentForm.Hide();
			}
			// Starts editing in the value column of the ID row.
			this.dgvMain.SetCurrentCell(0, 1);
			this.dgvMain.Focus();
		}
		private void text_set()
		{
			this.Text = stDll.gl("FrmEditGrid_tit");
			this.btnMakeEnko.Text = stDll.gl("FrmEditGrid_btnMakeEnko");
			this.btnOk.Text = stDll.gl("FrmEditGrid_btnOk");
			this.btnDel.Text = stDll.gl("btn_del");
			this.btnCancel.Text = stDll.gl("FrmEditGrid_btnCancel");
			this.btnEditCancel.Text = stDll.gl("PageEditElem_btnCancel");
			this.btnReView.Text = stDll.gl("FrmEditGrid_btnReView");
		}
		/// <summary>
		/// Uses the box's own form as owner; a null box yields a null owner, and the overload then
		/// returns false without showing anything.
		/// </summary>
		public bool ShowEdit(NorbetraBox vNorbetraBox)
		{
			return this.ShowEdit(vNorbetraBox, (vNorbetraBox == null) ? null : vNorbetraBox.FindForm());
		}
		public bool ShowEdit(NorbetraBox vNorbetraBox, Form vOwnerForm)
		{
			this.m_NorbetraBox = vNorbetraBox;
			checked
			{
				if (this.m_NorbetraBox == null)
				{
					return false;
				}
				this.m_ParentForm = vOwnerForm;
				// ReLoad runs before positioning because it resizes the form through ReInfoNum,
				// and the centring below reads this.Width and this.Height.
				this.ReLoad();
				Form form = this.m_NorbetraBox.FindForm();
				// Centres this dialog over the box's form by offsetting half of each form's size.
				// For example, a form at Left 100 with Width 800 and a dialog 616 wide gives 100 +
				// 400 - 308 = 192.
				int x = form.Left + stcc.DevInt(form.Width, 2) - stcc.DevInt(this.Width, 2);
				int y = form.Top + stcc.DevInt(form.Height, 2) - stcc.DevInt(this.Height, 2);
				base.Location = new Point(x, y);
				this.m_Update = false;
				this.ShowDialog(this.m_ParentForm);
				return this.m_Update;
			}
		}
		/// <summary>
		/// Fits the window around the grid and the button row. With the designer sizes the grid
		/// bottom is 10 + 169 = 179, so the client height becomes 179 + 12 + 29 + 12 = 232. The
		/// client width becomes the group box right edge 588 + 10 = 598, and the border difference
		/// is added to both. The window is never narrower than 240.
		/// </summary>
		private void ReInfoNum()
		{
			checked
			{
				base.Height = this.dgvMain.Bottom + 12 + this.btnOk.Height + 12 + (base.Height - base.ClientSize.Height);
				base.Width = this.groupBox1.Right + 10 + (base.Width - base.ClientSize.Width);
				if (base.Width < 240)
				{
					base.Width = 240;
				}
			}
		}
		/// <summary>
		/// Only a picked GeoDiaGrid is loaded; any other element type leaves the controls as they
		/// are.
		/// </summary>
		private void ReLoad()
		{
			if (this.m_NorbetraBox.PickElement != null)
			{
				if (this.m_NorbetraBox.PickElement.Type == ElementType.GeoDiaGrid)
				{
					Point3d point3d = default(Point3d);
					double width = 0.0;
					double height = 0.0;
					double offset = 0.0;
					// Defaults used when the element has fewer than five GeoValues: zero width,
					// height and offset, and 2 divisions each way. ProcUpdate uses the same
					// defaults.
					int divX = 2;
					int divY = 2;
					// Rows 0 to 7 are ID, X, Y, GeoValues[0] to [2] and the two division counts;
					// ProcUpdate and btnOk_Click read them back by the same row numbers.
					this.dgvMain.RowsNum = 8;
					this.dgvMain.SetCell(0, 0, "ID");
					this.dgvMain.SetCell(1, 0, stDll.gl("FrmEditInfo_col_4"));
					this.dgvMain.SetCell(2, 0, stDll.gl("FrmEditInfo_col_5"));
					this.dgvMain.SetCell(3, 0, stDll.gl("FrmEditInfo_col_6"));
					this.dgvMain.SetCell(4, 0, stDll.gl("FrmEditInfo_col_7"));
					this.dgvMain.SetCell(5, 0, stDll.gl("FrmEditInfo_col_8"));
					this.dgvMain.SetCell(6, 0, stDll.gl("FrmEditInfo_col_9"));
					this.dgvMain.SetCell(7, 0, stDll.gl("FrmEditInfo_col_10"));
					this.lblDR.Text = stDll.gl("FrmEditGrid_lblDR");
					this.lblHI.Text = stDll.gl("FrmEditGrid_lblHI");
					this.chkIR.Text = stDll.gl("FrmEditGrid_chkIR");
					this.lblRMAXY.Text = stDll.gl("FrmEditGrid_lblRMAXY");
					this.rdoIU1.Text = stDll.gl("FrmEditGrid_rdoIU1");
					this.rdoIU2.Text = stDll.gl("FrmEditGrid_rdoIU2");
					this.lblEnkoNum.Text = stDll.gl("FrmEditGrid_lblEnkoNum");
					this.btnMakeEnko.Text = stDll.gl("FrmEditGrid_btnMakeEnko");
					this.checkBox_Arc.Text = stDll.gl("FrmEditGrid_checkBox_Arc");
					if (this.m_NorbetraBox.PickElement.GeoPoints.Length > 0)
					{
						point3d.X = this.m_NorbetraBox.PickElement.GeoPoints[0].X;
						point3d.Y = this.m_NorbetraBox.PickElement.GeoPoints[0].Y;
						point3d.Z = this.m_NorbetraBox.PickElement.GeoPoints[0].Z;
					}
					else
					{
						point3d.X = 0.0;
						point3d.Y = 0.0;
						point3d.Z = 0.0;
					}
					if (this.m_NorbetraBox.PickElement.GeoValues.Length >= 5)
					{
						width = this.m_NorbetraBox.PickElement.GeoValues[0];
						height = this.m_NorbetraBox.PickElement.GeoValues[1];
						offset = this.m_NorbetraBox.PickElement.GeoValues[2];
						divX = stcc.IntRound(this.m_NorbetraBox.PickElement.GeoValues[3]);
						divY = stcc.IntRound(this.m_NorbetraBox.PickElement.GeoValues[4]);
					}
					// The text boxes and options are restored only once ProcUpdate has stored them
					// with "set" = 1; otherwise the current control values stay. If IU is neither
					// 1 nor 2, both radio buttons end up unchecked.
					if (this.m_NorbetraBox.PickElement.GetInfoInt("set") == 1)
					{
						this.txtDR.Text = stcc.Str(this.m_NorbetraBox.PickElement.GetInfoDouble("DR"));
						this.txtHI.Text = stcc.Str(this.m_NorbetraBox.PickElement.GetInfoDouble("HI"));
						this.txtRMAXY.Text = stcc.Str(this.m_NorbetraBox.PickElement.GetInfoDouble("RMAXY"));
						this.chkIR.Checked = (this.m_NorbetraBox.PickElement.GetInfoInt("IR") == 1);
						this.rdoIU1.Checked = (this.m_NorbetraBox.PickElement.GetInfoInt("IU") == 1);
						this.rdoIU2.Checked = (this.m_NorbetraBox.PickElement.GetInfoInt("IU") == 2);
						this.checkBox_Arc.Checked = (this.m_NorbetraBox.PickElement.GetInfoInt("ARC") == 1);
					}
					this.dgvMain.SetCell(0, 1, this.m_NorbetraBox.PickElement.ID);
					this.dgvMain.SetCell(1, 1, stcc.StrNum(point3d.X, "0.00000"));
					this.dgvMain.SetCell(2, 1, stcc.StrNum(point3d.Y, "0.00000"));
					this.dgvMain.SetCell(3, 1, stcc.StrNum(width, "0.00000"));
					this.dgvMain.SetCell(4, 1, stcc.StrNum(height, "0.00000"));
					this.dgvMain.SetCell(5, 1, stcc.StrNum(offset, "0.00000"));
					this.dgvMain.SetCell(6, 1, stcc.StrNum((double)divX, "0"));
					this.dgvMain.SetCell(7, 1, stcc.StrNum((double)divY, "0"));
					// Counts the arcs already generated for this grid, meaning GeoArc_2D elements
					// on EnkoLayer whose GRID_ID equals the grid's ID, for the read-only count
					// box.
					int arcCount = 0;
					foreach (KeyValuePair<int, Element> keyValuePair in this.m_NorbetraBox.Data.Objects[stDll.EnkoLayer].Elements)
					{
						if (keyValuePair.Value.Type == ElementType.GeoArc_2D && keyValuePair.Value.GetInfoInt("GRID_ID") == this.m_NorbetraBox.PickElement.ID)
						{
							arcCount++;
						}
					}
					this.txtEnkoNum.Text = stcc.StrNum((double)arcCount, null);
					this.ReInfoNum();
					this.ReDisp();
				}
			}
		}
		/// <summary>
		/// Closes without updating but marks m_ToEdit, so FormClosing leaves the box's edit open
		/// for on-screen editing.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.m_Update = false;
			this.m_ToEdit = true;
			this.Close();
		}
		/// <summary>
		/// PickElementBase is the stored element, so comparing it with the edited fields detects
		/// any change to grid geometry or arc settings. Any difference warns the user and deletes
		/// this grid's generated arcs, because they no longer match the grid.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			Point3d point3d = default(Point3d);
			if (this.m_NorbetraBox.PickElementBase != null)
			{
				bool changed = false;
				point3d = this.m_NorbetraBox.PickElementBase.GeoPoints[0];
				if (!stcc.Compare(point3d.X, stcc.Double(this.dgvMain.GetCell(1, 1))))
				{
					changed = true;
				}
				if (!stcc.Compare(point3d.Y, stcc.Double(this.dgvMain.GetCell(2, 1))))
				{
					changed = true;
				}
				if (!stcc.Compare(this.m_NorbetraBox.PickElementBase.GeoValues[0], stcc.Double(this.dgvMain.GetCell(3, 1))))
				{
					changed = true;
				}
				if (!stcc.Compare(this.m_NorbetraBox.PickElementBase.GeoValues[1], stcc.Double(this.dgvMain.GetCell(4, 1))))
				{
					changed = true;
				}
				if (!stcc.Compare(this.m_NorbetraBox.PickElementBase.GeoValues[2], stcc.Double(this.dgvMain.GetCell(5, 1))))
				{
					changed = true;
				}
				if (!stcc.Compare(this.m_NorbetraBox.PickElementBase.GeoValues[3], stcc.Double(this.dgvMain.GetCell(6, 1))))
				{
					changed = true;
				}
				if (!stcc.Compare(this.m_NorbetraBox.PickElementBase.GeoValues[4], stcc.Double(this.dgvMain.GetCell(7, 1))))
				{
					changed = true;
				}
				if (!stcc.Compare(this.m_NorbetraBox.PickElementBase.GetInfoDouble("DR"), stcc.Double(this.txtDR.Text)))
				{
					changed = true;
				}
				if (!stcc.Compare(this.m_NorbetraBox.PickElementBase.GetInfoDouble("HI"), stcc.Double(this.txtHI.Text)))
				{
					changed = true;
				}
				if (!stcc.Compare(this.m_NorbetraBox.PickElementBase.GetInfoDouble("RMAXY"), stcc.Double(this.txtRMAXY.Text)))
				{
					changed = true;
				}
				if (this.m_NorbetraBox.PickElementBase.GetInfoInt("IR") != (this.chkIR.Checked ? 1 : 0))
				{
					changed = true;
				}
				if (this.m_NorbetraBox.PickElementBase.GetInfoInt("IU") != (this.rdoIU1.Checked ? 1 : 2))
				{
					changed = true;
				}
				if (this.m_NorbetraBox.PickElementBase.GetInfoInt("ARC") != (this.checkBox_Arc.Checked ? 1 : 0))
				{
					changed = true;
				}
				if (changed)
				{
					MessageBox.Show(this, stDll.gl("FrmEditGrid_m_7"), stDll.gl("FrmEditGrid_m_7_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.EnkoAllDelete();
				}
			}
			// The edits are applied whether or not anything changed; the dialog closes only when
			// EditUpdate(false, true) returns true.
			this.ProcUpdate();
			if (this.m_NorbetraBox.EditUpdate(false, true))
			{
				this.Close();
			}
		}
		/// <summary>
		/// Writes the grid and settings back into PickElement. The Y, width, height, offset and
		/// division values are parsed with stcc.Double, Z is forced to 0, and the ID is parsed with
		/// stcc.Int.
		/// </summary>
		private void ProcUpdate()
		{
			if (this.m_NorbetraBox.PickElement != null)
			{
				Point3d point = default(Point3d);
				if (this.m_NorbetraBox.PickElement.Type == ElementType.GeoDiaGrid)
				{
					point.X = stcc.Double(this.dgvMain.GetCell(1, 1));
					point.Y = stcc.Double(this.dgvMain.GetCell(2, 1));
					point.Z = 0.0;
					// An element with no points gets 4 points and 5 values first, so the indexed
					// writes below stay in range.
					if (this.m_NorbetraBox.PickElement.GeoPoints.Length <= 0)
					{
						this.m_NorbetraBox.PickElement.InitGeoPoint(4);
						this.m_NorbetraBox.PickElement.InitGeoValue(5);
						this.m_NorbetraBox.PickElement.GeoValues[0] = 0.0;
						this.m_NorbetraBox.PickElement.GeoValues[1] = 0.0;
						this.m_NorbetraBox.PickElement.GeoValues[2] = 0.0;
						this.m_NorbetraBox.PickElement.GeoValues[3] = 2.0;
						this.m_NorbetraBox.PickElement.GeoValues[4] = 2.0;
					}
					this.m_NorbetraBox.PickElement.ID = stcc.Int(this.dgvMain.GetCell(0, 1));
					this.m_NorbetraBox.PickElement.GeoPoints[0] = point;
					this.m_NorbetraBox.PickElement.GeoValues[0] = stcc.Double(this.dgvMain.GetCell(3, 1));
					this.m_NorbetraBox.PickElement.GeoValues[1] = stcc.Double(this.dgvMain.GetCell(4, 1));
					this.m_NorbetraBox.PickElement.GeoValues[2] = stcc.Double(this.dgvMain.GetCell(5, 1));
					this.m_NorbetraBox.PickElement.GeoValues[3] = stcc.Double(this.dgvMain.GetCell(6, 1));
					this.m_NorbetraBox.PickElement.GeoValues[4] = stcc.Double(this.dgvMain.GetCell(7, 1));
					// Called after GeoPoints[0] and all five values are written, so it works from
					// the edited values.
					this.m_NorbetraBox.SetDiaGridPoints(this.m_NorbetraBox.PickElement);
					// "set" = 1 is what makes ReLoad restore these settings next time. "IN" is
					// always stored as 1.
					this.m_NorbetraBox.PickElement.SetInfoInt("set", 1);
					this.m_NorbetraBox.PickElement.SetInfoDouble("DR", stcc.Double(this.txtDR.Text));
					this.m_NorbetraBox.PickElement.SetInfoDouble("HI", stcc.Double(this.txtHI.Text));
					this.m_NorbetraBox.PickElement.SetInfoDouble("RMAXY", stcc.Double(this.txtRMAXY.Text));
					this.m_NorbetraBox.PickElement.SetInfoInt("IR", this.chkIR.Checked ? 1 : 0);
					this.m_NorbetraBox.PickElement.SetInfoInt("IN", 1);
					this.m_NorbetraBox.PickElement.SetInfoInt("IU", this.rdoIU1.Checked ? 1 : 2);
					this.m_NorbetraBox.PickElement.SetInfoInt("ARC", this.checkBox_Arc.Checked ? 1 : 0);
					this.m_NorbetraBox.PickElemEdit();
					this.m_NorbetraBox.PickState = PickStates.NONE;
				}
				this.m_NorbetraBox.Invalidate();
				// Set even when the picked element is not a GeoDiaGrid, in which case only the
				// redraw happened.
				this.m_Update = true;
			}
		}
		private void dgvMain_EnterKeyDown(object sender, CancelEventArgs e)
		{
			// Enter on the last row (index 7, the second division count) acts like the update
			// button.
			if (this.dgvMain.CurrentRow == checked(this.dgvMain.RowsNum - 1))
			{
				this.btnOk_Click(sender, e);
			}
		}
		private void btnDel_Click(object sender, EventArgs e)
		{
			if (this.m_NorbetraBox != null)
			{
				// EditUpdate(true, false) is the delete path; the dialog closes only if it
				// succeeds, and m_ToEdit keeps FormClosing from cancelling.
				if (this.m_NorbetraBox.EditUpdate(true, false))
				{
					this.m_ToEdit = true;
					this.Close();
				}
			}
		}
		private void chkIR_CheckedChanged(object sender, EventArgs e)
		{
			this.ReDisp();
		}
		/// <summary>
		/// The Y value box is usable only while automatic Y setting is off. The validation in
		/// btnMakeEnko_Click requires a Y value in that case only.
		/// </summary>
		private void ReDisp()
		{
			this.txtRMAXY.Enabled = !this.chkIR.Checked;
			this.lblRMAXY.Enabled = !this.chkIR.Checked;
		}
		private void btnMakeEnko_Click(object sender, EventArgs e)
		{
			checked
			{
				// Rejects a blank HI, a blank RMAXY while chkIR is off, a DR that is not above 0,
				// or a negative HI.
				if (this.txtHI.Text.Trim().Length == 0 || (!this.chkIR.Checked && this.txtRMAXY.Text.Trim().Length == 0) || stcc.Double(this.txtDR.Text) <= 0.0 || stcc.Double(this.txtHI.Text) < 0.0)
				{
					MessageBox.Show(this, stDll.gl("FrmEditGrid_m_8"), stDll.gl("FrmEditGrid_m_8_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else
				{
					// Commits the edits, then replaces the stored element with the edited one and
					// makes it the new base. Later comparisons in btnOk_Click then see the
					// committed state.
					this.ProcUpdate();
					this.m_NorbetraBox.Data.Objects[this.m_NorbetraBox.PickObjectID].RemoveElem(this.m_NorbetraBox.PickElementBase);
					this.m_NorbetraBox.Data.Objects[this.m_NorbetraBox.PickObjectID].AddElem(this.m_NorbetraBox.PickElement);
					this.m_NorbetraBox.PickElementBase = this.m_NorbetraBox.PickElement;
					// An element without a set is attached to the first group whose linked IDs
					// include it. If none exists, a new group linking only this ID is added. The
					// element and the object's view then take that group's SetID.
					if (this.m_NorbetraBox.PickElement.SetID == 0)
					{
						Group group = null;
						foreach (KeyValuePair<int, Group> keyValuePair in this.m_NorbetraBox.Data.Objects[this.m_NorbetraBox.PickObjectID].Groups)
						{
							for (int i = 0; i < keyValuePair.Value.ListLinkElemID.Count; i++)
							{
								if (keyValuePair.Value.ListLinkElemID[i] == this.m_NorbetraBox.PickElement.ID)
								{
									group = keyValuePair.Value;
									break;
								}
							}
							if (group != null)
							{
								break;
							}
						}
						if (group == null)
						{
							group = new Group();
							group.SetID = 0;
							group.UserType = 101;
							group.Title = stDll.gl("frmmain_mn_7") + "(ID:" + this.m_NorbetraBox.PickElement.ID + ")";
							group.ListLinkElemID.Add(this.m_NorbetraBox.PickElement.ID);
							this.m_NorbetraBox.Data.Objects[this.m_NorbetraBox.PickObjectID].AddGroup(group);
						}
						this.m_NorbetraBox.PickElement.SetID = group.SetID;
						this.m_NorbetraBox.Data.Objects[this.m_NorbetraBox.PickObjectID].view_set_id = group.SetID;
					}
					string emdFile = this.m_NorbetraBox.Data.FileName;
					// Generation needs a data file on disk. An unsaved or missing file prompts for
					// a name, and cancelling ends the whole operation here. After saving, the data
					// is cleared and reopened from that file.
					if (emdFile == "" || !stFile.Exist(emdFile))
					{
						this.dlgSave.DefaultExt = "emd";
						this.dlgSave.Filter = stDll.gl("frmmain_openDlg_emd");
						if (this.dlgSave.ShowDialog(this) == DialogResult.Cancel)
						{
							return;
						}
						emdFile = this.dlgSave.FileName;
						this.m_NorbetraBox.Data.SaveFile(emdFile);
						this.m_NorbetraBox.Data.ClearData();
						if (this.m_NorbetraBox.Data.OpenFile(emdFile))
						{
							this.m_NorbetraBox.ViewModelAll();
							this.m_NorbetraBox.Refresh();
							this.m_NorbetraBox.Data.active_obj_id = 2;
						}
					}
					if (!stFile.Exist(stDll.EnkoMakeExeFile))
					{
						MessageBox.Show(this, "'EnkoMakeExeFile' Not Found.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else
					{
						// All exchange files are addressed inside the program's own folder.
						string folderName = stFile.GetFolderName(stDll.EnkoMakeExeFile);
						string datFile = "GeoPad.dat";
						string outFile = "GeoPad.out";
						string csvFile = "GeoPad.csv";
						// Old arcs for this grid are removed before exporting, so the export and
						// the new arcs do not mix with earlier results.
						int maxKey = this.EnkoAllDelete();
						if (!this.m_NorbetraBox.Data.Objects[2].ExportStable(folderName + "\\" + datFile, this.m_NorbetraBox.Data, this))
						{
							MessageBox.Show(this, stDll.gl("FrmEditGrid_m_1"), stDll.gl("FrmEditGrid_m_1_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
						else
						{
							WaitDialog waitDialog = new WaitDialog();
							waitDialog.MainMsg = "...";
							waitDialog.progBarMeter.Visible = false;
							waitDialog.Show(this);
							bool created = false;
							try
							{
								waitDialog.MainMsg = stDll.gl("FrmEditGrid_m_2");
								// File.Lst lists the input, output and CSV names relative to the
								// folder. The current directory is changed to that folder below so
								// these relative names resolve.
								using (StreamWriter streamWriter = stFile.CreateStreamWriterSJIS(folderName + "\\File.Lst"))
								{
									streamWriter.WriteLine(".\\" + datFile);
									streamWriter.WriteLine(".\\" + outFile);
									streamWriter.WriteLine(".\\" + csvFile);
								}
								Application.DoEvents();
								if (waitDialog.IsAborting)
								{
									return;
								}
								waitDialog.MainMsg = stDll.gl("FrmEditGrid_m_3");
								this.m_PrgRun = true;
								string fileName = stDll.EnkoMakeExeFile;
								// A leftover PlotView.Plt is deleted first, so its presence
								// afterwards shows that this run produced output.
								if (stFile.Exist(folderName + "\\PlotView.Plt"))
								{
									stFile.Delete(folderName + "\\PlotView.Plt");
								}
								Directory.SetCurrentDirectory(folderName + "\\");
								if (!stFile.Exist(fileName))
								{
									MessageBox.Show(this, stDll.gl("FrmEditGrid_m_4"), stDll.gl("FrmEditGrid_m_4_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
									return;
								}
								using (Process process = Process.Start(fileName))
								{
									process.EnableRaisingEvents = true;
									process.SynchronizingObject = this;
									process.Exited += new EventHandler(this.p_Exited);
									// Polls with DoEvents so the wait dialog stays responsive. An
									// abort kills a still-running process and leaves m_PrgRun
									// true, which makes the check after the loop return without
									// reading any output.
									do
									{
										Application.DoEvents();
										bool hasExited = process.HasExited;
										if (hasExited)
										{
											this.m_PrgRun = false;
										}
										if (waitDialog != null && waitDialog.IsAborting)
										{
											if (!hasExited) process.Kill();
											break;
										}
									}
									while (this.m_PrgRun);
									process.Exited -= new EventHandler(this.p_Exited);
								}
								if (this.m_PrgRun)
								{
									return;
								}
								if (!stFile.Exist(folderName + "\\PlotView.Plt"))
								{
									MessageBox.Show(this, stDll.gl("FrmEditGrid_m_5"), stDll.gl("FrmEditGrid_m_5_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
									return;
								}
								if (!stFile.Exist(folderName + "\\" + csvFile))
								{
									MessageBox.Show(this, stDll.gl("FrmEditGrid_m_5") + "(2)", stDll.gl("FrmEditGrid_m_5_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
									return;
								}
								// The grid's division count and IDs are captured before the loop,
								// because the loop reuses PickElement as scratch. The pick state
								// is saved here and restored after reading.
								int divY = stcc.IntRound(this.m_NorbetraBox.PickElement.GeoValues[4]);
								int gridID = this.m_NorbetraBox.PickElement.ID;
								int setID = this.m_NorbetraBox.PickElement.SetID;
								Element pickElementBase = this.m_NorbetraBox.PickElementBase;
								Element pickElement = this.m_NorbetraBox.PickElement;
								int pickState = this.m_NorbetraBox.PickState;
								int arcNo = 0;
								int prevArcID = 0;
								using (StreamReader streamReader = stFile.CreateStreamReaderSJIS(folderName + "\\" + csvFile))
								{
									int csvIndex = 0;
									// The first CSV line is skipped as a header, and only rows
									// with at least 10 fields become arcs. Field 1 is the arc
									// number, field 2 the JORYU_FLG value, fields 3 and 4
									// GeoValues[0] and [1], and field 5 GeoValues[3].
									while (streamReader.Peek() > -1)
									{
										string rowText = streamReader.ReadLine();
										csvIndex++;
										if (csvIndex != 1)
										{
											string[] splitedData = stStr.SplitCsv(rowText);
											if (splitedData.Length >= 10)
											{
												maxKey++;
												this.m_NorbetraBox.PickObjectID = stDll.EnkoLayer;
												this.m_NorbetraBox.PickElement = null;
												this.m_NorbetraBox.PickElements = new Element[0];
												this.m_NorbetraBox.PickElement = new Element();
												this.m_NorbetraBox.PickElement.ID = 0;
												this.m_NorbetraBox.PickElement.SetID = setID;
												this.m_NorbetraBox.PickElement.Type = ElementType.GeoArc_2D;
												this.m_NorbetraBox.PickElement.Prop = Property.NullProperty;
												this.m_NorbetraBox.PickElement.LineColor = Color.Red;
												this.m_NorbetraBox.PickElement.UserType = 101;
												this.m_NorbetraBox.PickElement.InitGeoValue(0);
												this.m_NorbetraBox.PickElementBase = null;
												int arcID = stcc.Int(splitedData[1]);
												// Splits the arc number over divY + 1 lattice
												// positions per column. With divY 4 and arc number
												// 7, 6 mod 5 gives ENKO_NO_Y 1 and 6 div 5 gives
												// ENKO_NO_X 1.
												int ensekiY = stcc.ModInt(arcID - 1, divY + 1);
												int ensekiX = stcc.DevInt(arcID - 1, divY + 1);
												// arcNo counts consecutive rows with the same arc
												// number. Rows numbered 3, 3, 4 give the titles
												// "No=3 - 1", "No=3 - 2" and "No=4 - 1".
												if (arcID != prevArcID)
												{
													arcNo = 0;
												}
												arcNo++;
												prevArcID = arcID;
												if (this.m_NorbetraBox.PickElement.GeoValues.Length < 4)
												{
													this.m_NorbetraBox.PickElement.InitGeoValue(4);
												}
												this.m_NorbetraBox.PickElement.GeoValues[0] = stcc.Double(splitedData[3]);
												this.m_NorbetraBox.PickElement.GeoValues[1] = stcc.Double(splitedData[4]);
												this.m_NorbetraBox.PickElement.GeoValues[2] = 0.0;
												this.m_NorbetraBox.PickElement.GeoValues[3] = stcc.Double(splitedData[5]);
												this.m_NorbetraBox.PickElement.SetInfoInt("JORYU_FLG", stcc.Int(splitedData[2]));
												this.m_NorbetraBox.PickElement.SetInfoStr("TITLE", "No=" + arcID.ToString() + " - " + stcc.Str(arcNo));
												this.m_NorbetraBox.PickElement.SetInfoInt("SLINFO", 0);
												this.m_NorbetraBox.PickElement.SetInfoInt("GRID_ID", gridID);
												this.m_NorbetraBox.PickElement.SetInfoInt("ENKO_NO", arcID);
												this.m_NorbetraBox.PickElement.SetInfoInt("ENKO_NO_X", ensekiX);
												this.m_NorbetraBox.PickElement.SetInfoInt("ENKO_NO_Y", ensekiY);
												// Each new arc goes through the box's pick-editing
												// path (PickElemEdit, BuildEnko) before it is added
												// to EnkoLayer. This is why PickElement is
												// overwritten per row.
												this.m_NorbetraBox.PickElemEdit();
												this.m_NorbetraBox.BuildEnko();
												this.m_NorbetraBox.PickState = PickStates.NONE;
												this.m_NorbetraBox.Data.Objects[stDll.EnkoLayer].AddElem(this.m_NorbetraBox.PickElement);
											}
										}
									}
									streamReader.Close();
								}
								this.m_NorbetraBox.PickElement = pickElement;
								this.m_NorbetraBox.PickElementBase = pickElementBase;
								this.m_NorbetraBox.PickState = pickState;
								// Marks success, so the finally block runs EditUpdate(false, true)
								// and closes the dialog if it returns true. Every early return
								// leaves the dialog open.
								created = true;
								waitDialog.Close();
								waitDialog.Dispose();
								waitDialog = null;
								MessageBox.Show(this, stDll.gl("FrmEditGrid_m_6"), stDll.gl("FrmEditGrid_m_6_tit"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							finally
							{
								// Closes the wait dialog on every early return or exception; on
								// success it was already closed and set to null.
								if (waitDialog != null)
								{
									waitDialog.Close();
									waitDialog.Dispose();
								}
								if (created)
								{
									if (this.m_NorbetraBox.EditUpdate(false, true))
									{
										this.Close();
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Removes every GeoArc_2D element on EnkoLayer whose GRID_ID is the picked grid's ID, and
		/// returns the largest remaining key, or 0 if none remain. For keys 1 (other), 3 (this
		/// grid) and 5 (other), key 3 is removed and 5 is returned. Keys are collected first and
		/// removed after the loop, because the collection is being enumerated.
		/// </summary>
		private int EnkoAllDelete()
		{
			int maxKey = 0;
			List<int> list = new List<int>();
			foreach (KeyValuePair<int, Element> keyValuePair in this.m_NorbetraBox.Data.Objects[stDll.EnkoLayer].Elements)
			{
				if (keyValuePair.Value.Type != ElementType.GeoArc_2D || keyValuePair.Value.GetInfoInt("GRID_ID") != this.m_NorbetraBox.PickElement.ID)
				{
					if (maxKey < keyValuePair.Key)
					{
						maxKey = keyValuePair.Key;
					}
				}
				else
				{
					list.Add(keyValuePair.Key);
				}
			}
			for (int i = 0; i < list.Count; i++)
			{
				if (this.m_NorbetraBox.Data.Objects[stDll.EnkoLayer].Elements.ContainsKey(list[i]))
				{
					this.m_NorbetraBox.Data.Objects[stDll.EnkoLayer].Elements.Remove(list[i]);
				}
			}
			foreach (KeyValuePair<int, Element> keyValuePair in this.m_NorbetraBox.Data.Objects[stDll.EnkoLayer].Elements)
			{
				if (maxKey < keyValuePair.Key)
				{
					maxKey = keyValuePair.Key;
				}
				list.Add(keyValuePair.Key);
			}
			return maxKey;
		}
		/// <summary>
		/// Raised on the form's thread because SynchronizingObject is this form; it ends the
		/// polling loop.
		/// </summary>
		private void p_Exited(object sender, EventArgs e)
		{
			this.m_PrgRun = false;
		}
		/// <summary>
		/// Closes with neither flag set, so FormClosing cancels the box's edit.
		/// </summary>
		private void btnEditCancel_Click(object sender, EventArgs e)
		{
			this.m_Update = false;
			this.m_ToEdit = false;
			this.Close();
		}
		private void FrmEditGrid_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Any close that neither updated nor asked to return to editing, including the
			// window's close box, cancels the edit in the box.
			if (!this.m_Update && !this.m_ToEdit)
			{
				this.m_NorbetraBox.EditCancel(true);
			}
		}
		/// <summary>
		/// Applies the edits and redraws without closing. It also sets m_Update, so a later close
		/// does not cancel.
		/// </summary>
		private void btnReView_Click(object sender, EventArgs e)
		{
			this.ProcUpdate();
		}
	}
}
