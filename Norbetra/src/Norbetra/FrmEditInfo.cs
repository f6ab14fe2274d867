/*
 * A modal dialog for editing the element picked in a NorbetraBox. ShowEdit stores the box and the
 * owner form, sets the localized texts, and has ReLoad fill dgvMain with one label/value row per
 * field. The fields depend on the element type: an arc, a dia grid, or a polygon/polyline whose
 * points go into gridInfo. ShowEdit then sizes the form, positions it and shows it. ProcUpdate
 * parses the grids back into PickElement, asks the box to apply the edit and redraw, sets m_Update
 * and closes, and ShowEdit returns that flag. The event handlers dereference m_NorbetraBox and
 * m_ParentForm, so ShowEdit must be the entry point.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Norbetra
{
	public partial class FrmEditInfo : Form
	{
		/// <summary>
		/// Box whose PickElement and PickElementBase are edited. It stays null until ShowEdit
		/// assigns it, which is why the menu handlers check it.
		/// </summary>
		private NorbetraBox m_NorbetraBox;
		/// <summary>
		/// Owner passed to ShowDialog. The Shown handler hides it when it is not the form that
		/// hosts the box.
		/// </summary>
		private Form m_ParentForm;
		/// <summary>
		/// Result flag for ShowEdit. It is cleared just before ShowDialog and set to true only by a
		/// ProcUpdate that reaches its end.
		/// </summary>
		private bool m_Update;

		//================================================//
		//　フォーム初期化
		//================================================//
		public FrmEditInfo()
		{
			// Column 0 of dgvMain holds the field labels and is shaded. EditOnEnter replaces the
			// designer's EditOnKeystrokeOrF2, so a value cell opens for editing as soon as it is
			// entered.
			InitializeComponent();

			dgvMain.SetBackColorDefCol(0,SystemColors.ControlLight);

			dgvMain.EditMode = DataGridViewEditMode.EditOnEnter;
			dgvMain.SetAlignDefCol(1, DataGridViewContentAlignment.MiddleRight);

			gridInfo.SetAlignDefCol(0, DataGridViewContentAlignment.MiddleRight);
			gridInfo.SetAlignDefCol(1, DataGridViewContentAlignment.MiddleRight);
		}

        //================================================//
        //　フォームのロード・表示
        //================================================//
        private void FrmEditInfo_Load(object sender, EventArgs e)
		{
			//ロード
			text_set();
		}

		//================================================//
		//　フォームのShown・表示
		//================================================//
		private void FrmEditInfo_Shown(object sender, EventArgs e)
		{
			// Only an owner different from the box's own form is hidden while the dialog is up.
			if (!m_ParentForm.Equals(m_NorbetraBox.FindForm()))
			{
				m_ParentForm.Hide();
			}
			// Starts both grids on the value column of the first row, using the same
			// row-then-column order as SetCell.
			dgvMain.SetCurrentCell(0, 1);
			gridInfo.SetCurrentCell(0, 1);
			// Focus goes to whichever grid ReLoad left in use: the coordinate grid for polylines,
			// otherwise the field grid.
			if (pnlNode.Visible)
			{
				gridInfo.Focus();
			}
			else
			{
				dgvMain.Focus();
			}

		}


		//================================================//
		//　フォームのクローズイベント
		//================================================//
		private void FrmEditInfo_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The size is remembered only in coordinate mode, and ReInfoNum reads it back as
			// EditInfoSize next time. The fixed-field layout is recomputed every time instead.
			if (m_NodeVisible && m_NorbetraBox != null)
			{
				m_NorbetraBox.EditInfoSize = new Size(this.Width, this.Height);
			}
		}



		//================================================//
		//　言語別対応テキスト
		//================================================//
		private void text_set()
		{
			// Runs from ShowEdit before ReLoad and again from Load during ShowDialog, so the texts
			// set here are reapplied on each display.
			this.Text = stDll.gl("FrmEditInfo_tit");
			statusStrip1.Text = stDll.gl("FrmEditInfo_statusStrip1");
			toolStripDropDownButton1.Text = stDll.gl("FrmEditInfo_toolStripDropDownButton1");
			mnuDelete.Text = stDll.gl("FrmEditInfo_mnuDelete");
			mnuEditOK.Text = stDll.gl("FrmEditInfo_mnuEditOK");
			mnuEditCancel.Text = stDll.gl("FrmEditInfo_mnuEditCancel");
			mnuEditOkEnd.Text = stDll.gl("FrmEditInfo_mnuEditOkEnd");
			mnuEditCancelEnd.Text = stDll.gl("FrmEditInfo_mnuEditCancelEnd");


			btnOk.Text = stDll.gl("btn_kousin");

			// Rebuilds the header definition in the designer's "name:width/name:width" form with
			// localized X and Y captions, keeping 120 for each column.
			gridInfo.ColumnsText = string.Format("{0}:120/{1}:120",stDll.gl("PageEditEnko_lbl_x") ,stDll.gl("PageEditEnko_lbl_y"));

			toolStripButton1.Text = stDll.gl("cm_line_add");
			toolStripButton2.Text = stDll.gl("cm_line_del");
			toolStripButton4.Text = stDll.gl("cm_copy");
			toolStripButton6.Text = stDll.gl("cm_paste");

			richLabel2.Text = stDll.gl("FrmEditInfo_richLabel2");

			btnDel.Text = stDll.gl("btn_del");
			btnCancel.Text = stDll.gl("btn_cancel");
		}







		//================================================//
		//　編集情報受け渡し
		//================================================//
		public bool ShowEdit(NorbetraBox vNorbetraBox)
		{
			// Without an explicit owner, the form hosting the box becomes the owner. A null box
			// gives a null owner and then a false result.
			return ShowEdit(vNorbetraBox, vNorbetraBox != null ? vNorbetraBox.FindForm() : null);
		}
		public bool ShowEdit(NorbetraBox vNorbetraBox,Form vOwnerForm)
		{
			//初期化
			m_NorbetraBox = vNorbetraBox;
			// With no box there is nothing to edit, so the method returns false without showing
			// the dialog.
			if (m_NorbetraBox == null)
			{
				return false;
			}
			m_ParentForm = vOwnerForm;

			text_set();
			// ReLoad ends in ReInfoNum, which sets Width and Height, so it has to run before the
			// location is computed from this.Width and this.Height.
			ReLoad();

			//ダイアログ表示
			Form tMainForm = m_NorbetraBox.FindForm();
            // The position comes from the box's form, not from m_ParentForm, so the dialog is
            // placed over the box's form even when a different owner is given.
            int tX = tMainForm.Left + stcc.DevInt(tMainForm.Width, 2) - stcc.DevInt(this.Width, 2);
            int tY = tMainForm.Top + stcc.DevInt(tMainForm.Height, 2) - stcc.DevInt(this.Height, 2);
            this.Location = new Point(tX, tY);
			// ShowDialog blocks until the form closes or hides. m_Update then tells whether
			// ProcUpdate committed anything.
			m_Update = false;
			ShowDialog(m_ParentForm);


			//真が返ったら採用する
			return m_Update;
		}
		//================================================//
		//　InfoNumの表示関係
		//================================================//
		private void ReInfoNum()
		{
			// In coordinate mode the panel sits 12 px below dgvMain and ends 6 px above the
			// buttons. With no box the size falls back to 340x500.
			if (m_NodeVisible)
			{
				pnlNode.Top = dgvMain.Bottom + 12;
				pnlNode.Height = stcc.AdjPlus(btnOk.Top - 6 - pnlNode.Top);
				if (m_NorbetraBox == null)
				{
					this.Width = 340;
					this.Height = 500;
				}
				else
				{
					this.Width = m_NorbetraBox.EditInfoSize.Width;
					this.Height = m_NorbetraBox.EditInfoSize.Height;
				}
			}
			else
			{
				//高さ調整
				this.Height = dgvMain.Bottom + 6 + btnOk.Height + 6 + statusStrip1.Height + (this.Height - this.ClientSize.Height);
				// The outer width is dgvMain.Right plus a 10 px margin plus the frame. With the
				// designer's dgvMain (Right = 222) the client width is 232, and the 240 floor
				// applies only if the frame adds less than 8 px. The height line above includes
				// statusStrip1.Height even though the designer sets that strip invisible.
				this.Width = dgvMain.Right + 10 + (this.Width - this.ClientSize.Width);
				if (this.Width < 240)
				{
					this.Width = 240;
				}

			}
		}



		//================================================//
		//　
		//　編集情報表示
		//　
		//================================================//
		private bool m_NodeVisible = true;
		/// <summary>
		/// With nothing picked the method returns early, and the designer layout stays with
		/// m_NodeVisible at its initial true. An element type matching no case also keeps the
		/// current rows and visibility, but still updates the menus and the size.
		/// </summary>
		private void ReLoad()
		{
			if (m_NorbetraBox.PickElement == null)
			{
				return;
			}

			Point3d tCen = new Point3d();
			double tRadius = 0;
			switch (m_NorbetraBox.PickElement.Type)
			{
				// Arc layout, seven rows: ID, center X, center Y, radius, SLINFO, title and
				// JORYU_FLG.
				case ElementType.GeoArc_2D:
					dgvMain.RowsNum = 7;
					dgvMain.SetCell(0, 0, "ID");
					dgvMain.SetCell(1, 0, stDll.gl("FrmEditInfo_col_11"));
					dgvMain.SetCell(2, 0, stDll.gl("FrmEditInfo_col_12"));
					dgvMain.SetCell(3, 0, stDll.gl("FrmEditInfo_col_1"));
					dgvMain.SetCell(4, 0, stDll.gl("FrmEditInfo_col_2"));
					dgvMain.SetCell(5, 0, stDll.gl("lbl_title"));
					dgvMain.SetCell(6, 0, stDll.gl("FrmEditInfo_col_3"));
					// The title value is text, so it is left-aligned unlike the right-aligned
					// numeric column.
					dgvMain.SetAlignCell(5, 1, DataGridViewContentAlignment.MiddleLeft);

					// GeoValues holds center X, Y, Z and radius. With fewer than four values the
					// center shows as zero and the radius keeps its initial 0. Z is read but not
					// displayed.
					if (m_NorbetraBox.PickElement.GeoValues.Length >= 4)
					{
						tCen.X = m_NorbetraBox.PickElement.GeoValues[0];
						tCen.Y = m_NorbetraBox.PickElement.GeoValues[1];
						tCen.Z = m_NorbetraBox.PickElement.GeoValues[2];
						tRadius = m_NorbetraBox.PickElement.GeoValues[3];
					}
					else
					{
						tCen.X = 0;
						tCen.Y = 0;
						tCen.Z = 0;
					}

					dgvMain.SetCell(0, 1, m_NorbetraBox.PickElement.ID);
					dgvMain.SetCell(1, 1, stcc.StrNum(tCen.X, "0.00000"));
					dgvMain.SetCell(2, 1, stcc.StrNum(tCen.Y, "0.00000"));
					dgvMain.SetCell(3, 1, stcc.StrNum(tRadius, "0.00000"));
					dgvMain.SetCell(4, 1, stcc.StrNum(m_NorbetraBox.PickElement.GetInfoInt("SLINFO"), "0"));
					dgvMain.SetCell(5, 1, m_NorbetraBox.PickElement.GetInfoStr("TITLE"));
					// JORYU_FLG is shown one lower than stored, so a stored 1 appears as 0.
					// ProcUpdate adds the 1 back.
					dgvMain.SetCell(6, 1, stcc.StrNum(m_NorbetraBox.PickElement.GetInfoInt("JORYU_FLG") - 1, "0"));
					pnlNode.Visible = false;
					m_NodeVisible = false;
					break;
				// Dia grid layout, eight rows: ID, center X and Y from GeoPoints[0], then width,
				// height, offset, side count and center count from GeoValues[0..4].
				case ElementType.GeoDiaGrid:
					double tWidth=0;
					double tHeight=0;
					double tOffset=0;
					int tCountSide = 2;
					int tCountCenter = 2;
					dgvMain.RowsNum = 8;
					dgvMain.SetCell(0, 0, "ID");
					dgvMain.SetCell(1, 0, stDll.gl("FrmEditInfo_col_4"));
					dgvMain.SetCell(2, 0, stDll.gl("FrmEditInfo_col_5"));
					dgvMain.SetCell(3, 0, stDll.gl("FrmEditInfo_col_6"));
					dgvMain.SetCell(4, 0, stDll.gl("FrmEditInfo_col_7"));
					dgvMain.SetCell(5, 0, stDll.gl("FrmEditInfo_col_8"));
					dgvMain.SetCell(6, 0, stDll.gl("FrmEditInfo_col_9"));
					dgvMain.SetCell(7, 0, stDll.gl("FrmEditInfo_col_10"));


					if (m_NorbetraBox.PickElement.GeoPoints.Length > 0)
					{
						tCen.X = m_NorbetraBox.PickElement.GeoPoints[0].X;
						tCen.Y = m_NorbetraBox.PickElement.GeoPoints[0].Y;
						tCen.Z = m_NorbetraBox.PickElement.GeoPoints[0].Z;
					}
					else
					{
						tCen.X = 0;
						tCen.Y = 0;
						tCen.Z = 0;
					}
					// With fewer than five values the defaults 0, 0, 0, 2 and 2 remain. These
					// match the values ProcUpdate writes when it initializes an empty dia grid.
					// The counts are shown rounded through IntRound.
					if (m_NorbetraBox.PickElement.GeoValues.Length >= 5)
					{
						tWidth = m_NorbetraBox.PickElement.GeoValues[0];
						tHeight = m_NorbetraBox.PickElement.GeoValues[1];
						tOffset = m_NorbetraBox.PickElement.GeoValues[2];
						tCountSide = stcc.IntRound(m_NorbetraBox.PickElement.GeoValues[3]);
						tCountCenter = stcc.IntRound(m_NorbetraBox.PickElement.GeoValues[4]);
					}

					dgvMain.SetCell(0, 1, m_NorbetraBox.PickElement.ID);
					dgvMain.SetCell(1, 1, stcc.StrNum(tCen.X, "0.00000"));
					dgvMain.SetCell(2, 1, stcc.StrNum(tCen.Y, "0.00000"));
					dgvMain.SetCell(3, 1, stcc.StrNum(tWidth, "0.00000"));
					dgvMain.SetCell(4, 1, stcc.StrNum(tHeight, "0.00000"));
					dgvMain.SetCell(5, 1, stcc.StrNum(tOffset, "0.00000"));
					dgvMain.SetCell(6, 1, stcc.StrNum(tCountSide, "0"));
					dgvMain.SetCell(7, 1, stcc.StrNum(tCountCenter, "0"));
					pnlNode.Visible = false;
					m_NodeVisible = false;
					break;
				case ElementType.GeoPolygon:
				case ElementType.GeoPolyline:
					// Polygons and polylines show only the ID in dgvMain. Their points go into
					// gridInfo with one extra trailing row, for example 3 points give 4 rows, and
					// ProcUpdate leaves that extra row out with RowsNum - 1.
					dgvMain.RowsNum = 1;
					dgvMain.SetCell(0, 0, "ID");
					dgvMain.SetCell(0, 1, m_NorbetraBox.PickElement.ID);
					gridInfo.RowsNum = m_NorbetraBox.PickElement.GeoPoints.Length + 1;
					for (int i = 0; i < m_NorbetraBox.PickElement.GeoPoints.Length; i++)
					{
						gridInfo.SetCell(i, 0, stcc.StrNum(m_NorbetraBox.PickElement.GeoPoints[i].X, "0.00000"));
						gridInfo.SetCell(i, 1, stcc.StrNum(m_NorbetraBox.PickElement.GeoPoints[i].Y, "0.00000"));
					}
					pnlNode.Visible = true;
					m_NodeVisible = true;
					break;
			}


			// With no PickElementBase the delete item, its separator and "cancel and end" are
			// hidden. With a base present all six items are shown.
			if (m_NorbetraBox.PickElementBase == null)
			{
				mnuDelete.Visible = false;
				mnuSep1.Visible = false;
				mnuEditOK.Visible = true;
				mnuEditOkEnd.Visible = true;
				mnuEditCancel.Visible = true;
				mnuEditCancelEnd.Visible = false;
			}
			else
			{
				mnuDelete.Visible = true;
				mnuSep1.Visible = true;
				mnuEditOK.Visible = true;
				mnuEditOkEnd.Visible = true;
				mnuEditCancel.Visible = true;
				mnuEditCancelEnd.Visible = true;
			}




			// Runs last because it depends on m_NodeVisible and on dgvMain.Bottom, both of which
			// the switch may have just changed through RowsNum.
			ReInfoNum();
		}
		//================================================//
		//　キャンセル
		//================================================//
		private void btnCancel_Click(object sender, EventArgs e)
		{
			//終了
			Close();
		}
		//================================================//
		//　OK
		//================================================//
		private void btnOk_Click(object sender, EventArgs e)
		{
			// An OK press commits through the same path that Enter on the last field row uses.
			ProcUpdate();
		}
		//================================================//
		//　更新処理
		//================================================//
		private void ProcUpdate()
		{
			// An early return leaves the dialog open with m_Update still false.
			if (m_NorbetraBox.PickElement == null)
			{
				return;
			}
			Point3d tCen = new Point3d();
			double tRadius = 0;
			switch (m_NorbetraBox.PickElement.Type)
			{
				case ElementType.GeoArc_2D:
					// The current values are loaded first, but X, Y and radius are then replaced
					// by the grid entries, and index 2 is forced to 0. Only the array length check
					// below is affected by this read.
					if (m_NorbetraBox.PickElement.GeoValues.Length >= 4)
					{
						tCen.X = m_NorbetraBox.PickElement.GeoValues[0];
						tCen.Y = m_NorbetraBox.PickElement.GeoValues[1];
						tCen.Z = m_NorbetraBox.PickElement.GeoValues[2];
                        tRadius = m_NorbetraBox.PickElement.GeoValues[3];
					}


					tCen.X = stcc.Double(dgvMain.GetCell(1, 1));
					tCen.Y = stcc.Double(dgvMain.GetCell(2, 1));
					tRadius = stcc.Double(dgvMain.GetCell(3, 1));
					if (m_NorbetraBox.PickElement.GeoValues.Length <4)
					{
						// Makes sure four value slots exist before they are written by index.
						m_NorbetraBox.PickElement.InitGeoValue(4);
					}
					m_NorbetraBox.PickElement.ID = stcc.Int(dgvMain.GetCell(0, 1));

					m_NorbetraBox.PickElement.GeoValues[0] = tCen.X;
					m_NorbetraBox.PickElement.GeoValues[1] = tCen.Y;
					m_NorbetraBox.PickElement.GeoValues[2] = 0;
					m_NorbetraBox.PickElement.GeoValues[3] = tRadius;

					m_NorbetraBox.PickElement.SetInfoInt("SLINFO", stcc.Int(dgvMain.GetCell(4, 1)));
					m_NorbetraBox.PickElement.SetInfoStr("TITLE", stcc.Str(dgvMain.GetCell(5, 1)));
					// Inverts the minus 1 applied in ReLoad, so an entered 0 is stored as 1.
					m_NorbetraBox.PickElement.SetInfoInt("JORYU_FLG", stcc.Int(dgvMain.GetCell(6, 1)) + 1);

					// The arc is committed by PickElemEdit and then BuildEnko; the other types
					// only call PickElemEdit.
					m_NorbetraBox.PickElemEdit();
					m_NorbetraBox.BuildEnko();

					m_NorbetraBox.PickState = PickStates.NONE;
					break;

				case ElementType.GeoDiaGrid:
					tCen.X = stcc.Double(dgvMain.GetCell(1, 1));
					tCen.Y = stcc.Double(dgvMain.GetCell(2, 1));
					tCen.Z = 0;
					// A dia grid with no points gets 4 points and 5 values with the default 0, 0,
					// 0, 2, 2 before index 0 is written.
					if (m_NorbetraBox.PickElement.GeoPoints.Length <= 0)
					{
						m_NorbetraBox.PickElement.InitGeoPoint(4);
						m_NorbetraBox.PickElement.InitGeoValue(5);
						m_NorbetraBox.PickElement.GeoValues[0] = 0;
						m_NorbetraBox.PickElement.GeoValues[1] = 0;
						m_NorbetraBox.PickElement.GeoValues[2] = 0;
						m_NorbetraBox.PickElement.GeoValues[3] = 2;
						m_NorbetraBox.PickElement.GeoValues[4] = 2;
					}

					m_NorbetraBox.PickElement.ID = stcc.Int(dgvMain.GetCell(0, 1));
					m_NorbetraBox.PickElement.GeoPoints[0] = tCen;

					m_NorbetraBox.PickElement.GeoValues[0] = stcc.Double(dgvMain.GetCell(3, 1));
					m_NorbetraBox.PickElement.GeoValues[1] = stcc.Double(dgvMain.GetCell(4, 1));
					m_NorbetraBox.PickElement.GeoValues[2] = stcc.Double(dgvMain.GetCell(5, 1));
					// The two counts are stored as entered, unrounded; ReLoad rounds them only for
					// display.
					m_NorbetraBox.PickElement.GeoValues[3] = stcc.Double(dgvMain.GetCell(6, 1));
					m_NorbetraBox.PickElement.GeoValues[4] = stcc.Double(dgvMain.GetCell(7, 1));
					// The points are derived from the new values through SetDiaGridPoints before
					// the edit is committed.
					m_NorbetraBox.SetDiaGridPoints(m_NorbetraBox.PickElement);
					m_NorbetraBox.PickElemEdit();
					m_NorbetraBox.PickState = PickStates.NONE;
					break;


				case ElementType.GeoPolygon:
				case ElementType.GeoPolyline:
					m_NorbetraBox.PickElement.ID = stcc.Int(dgvMain.GetCell(0, 1));
					// The point array is recreated with one entry per grid row except the last,
					// and every Z is set to 0.
					m_NorbetraBox.PickElement.InitGeoPoint(gridInfo.RowsNum - 1);
					for (int i = 0; i < m_NorbetraBox.PickElement.GeoPoints.Length; i++)
					{
						m_NorbetraBox.PickElement.GeoPoints[i].X = stcc.Double(gridInfo.GetCell(i, 0));
						m_NorbetraBox.PickElement.GeoPoints[i].Y = stcc.Double(gridInfo.GetCell(i, 1));
						m_NorbetraBox.PickElement.GeoPoints[i].Z = 0;
					}
					m_NorbetraBox.PickElemEdit();
					m_NorbetraBox.PickState = PickStates.NONE;

					break;
			}
			// Redraws the box, marks the result as accepted, and closes, which ends ShowDialog.
			m_NorbetraBox.Invalidate();
			m_Update = true;
			Close();

		}
		//================================================//
		//　エンターキーが押された
		//================================================//
		private void dgvMain_EnterKeyDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// In coordinate mode Enter is left to the grid. In field mode only Enter on the last
			// row commits, for example row 6 for an arc or row 7 for a dia grid.
			if (pnlNode.Visible)
			{
				return;
			}
			if (dgvMain.CurrentRow == (dgvMain.RowsNum - 1))
			{
				ProcUpdate();
			}

		}

		/// <summary>
		/// The menu items and btnDel hand the work to the box's EditUpdate with their own flag pair
		/// and close only when it returns true. m_Update stays false on this path.
		/// </summary>
		private void mnuEditOK_Click(object sender, EventArgs e)
		{
			if (m_NorbetraBox == null)
			{
				return;
			}
			if (m_NorbetraBox.EditUpdate(false,false))
			{
				Close();
			}
		}

		private void mnuEditCancel_Click(object sender, EventArgs e)
		{
			if (m_NorbetraBox == null)
			{
				return;
			}
			m_NorbetraBox.EditCancel(false);
            // Hiding a modal form also ends ShowDialog, so ShowEdit returns with m_Update false.
            this.Hide();
		}

		private void mnuDelete_Click(object sender, EventArgs e)
		{
			if (m_NorbetraBox == null)
			{
				return;
			}
			if (m_NorbetraBox.EditUpdate(true, false))
			{
				Close();
			}

		}

		private void mnuEditCancelEnd_Click(object sender, EventArgs e)
		{
			if (m_NorbetraBox == null)
			{
				return;
			}
			m_NorbetraBox.EditCancel(true);
			Close();
		}

		private void mnuEditOkEnd_Click(object sender, EventArgs e)
		{
			if (m_NorbetraBox == null)
			{
				return;
			}
			if (m_NorbetraBox.EditUpdate(false,true))
			{
				Close();
			}
		}

		/// <summary>
		/// Pastes tab-separated clipboard text starting at the current cell. Lines are split on
		/// CRLF or LF after trailing newlines are trimmed, and cells beyond ColumnsNum are dropped.
		/// Rows are added so the last written row is never the final row. For example, with 4 rows
		/// and the cursor at row 3, column 1, pasting "1\t2\n3\t4" writes "1" to row 3 and "3" to
		/// row 4, drops "2" and "4", and leaves 6 rows.
		/// </summary>
		private void InfoPaste()
		{
			//行列のコピー
			int ti = gridInfo.CurrentCol;
			int tj = gridInfo.CurrentRow;
			IDataObject tContentInfo = Clipboard.GetDataObject();
			if (!(tContentInfo.GetDataPresent(DataFormats.Text)))
			{
				return;
			}

			//クリップボードの取込。
			string tClipboardGetText = stcc.Str(tContentInfo.GetData(DataFormats.Text), false);
			// A row written at index RowsNum - 1 or later first grows the grid to that index + 2,
			// keeping one empty row after the pasted data.
			string[] tClipboardGetLineText = tClipboardGetText.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
			for (int i = 0; i < tClipboardGetLineText.Length; i++)
			{
				string[] tClipCells = tClipboardGetLineText[i].Split('\t');
				for (int ii = 0; ii < tClipCells.Length; ii++)
				{
					if ((ti + ii) < gridInfo.ColumnsNum)
					{
						if ((tj + i) >= (gridInfo.RowsNum - 1))
						{
							gridInfo.RowsNum = (tj + i) + 2;
						}
						gridInfo.SetCell(tj + i, ti + ii, tClipCells[ii]);
					}
				}
			}
		}

		/// <summary>
		/// Ctrl+V in the coordinate grid goes through InfoPaste rather than a per-cell paste.
		/// </summary>
		private void gridInfo_KeyDown(object sender, KeyEventArgs e) 
		{
			if ((e.KeyCode == Keys.V) && e.Control) 
			{
                InfoPaste();
			}
        }

        /// <summary>
        /// Copying is left to the grid's own Ctrl+C handling, which the grid needs focus to
        /// receive.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            gridInfo.Focus();
            SendKeys.Send("^C");
        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            InfoPaste();
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Inserts a row at the current row index.
            gridInfo.InsertRow(gridInfo.CurrentRow);
        }

        /// <summary>
        /// Selected cells are collapsed into distinct row indices. With none selected, only the
        /// current row is deleted after confirmation.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            List<int> tList = new List<int>();
            for (int i = 0; i < gridInfo.SelectedCells.Count; i++)
            {
                if (!(tList.Contains(gridInfo.SelectedCells[i].RowIndex)))
                {
                    tList.Add(gridInfo.SelectedCells[i].RowIndex);
                }
            }
            if (tList.Count == 0)
            {
                if (MessageBox.Show(this, string.Format(stDll.gl("EnkoList_m_6"), gridInfo.CurrentRow), stDll.gl("cm_line_del"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return;
                }
                gridInfo.RemoveRow(gridInfo.CurrentRow);

            }
            else
            {
                if (MessageBox.Show(this, string.Format(stDll.gl("EnkoList_m_7"), tList.Count), stDll.gl("cm_line_del"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return;
                }

                // Rows are removed from the highest index down, so earlier removals do not shift
                // later targets. Selecting rows 2 and 5 removes 5 and then 2.
                tList.Sort();
                for (int i = tList.Count - 1; i >= 0; i--)
                {
                    gridInfo.RemoveRow(tList[i]);
                }

            }
        }

		/// <summary>
		/// Same EditUpdate call as the delete menu item. The dialog closes only if the box reports
		/// success.
		/// </summary>
		private void btnDel_Click(object sender, EventArgs e)
		{

			if (m_NorbetraBox == null)
			{
				return;
			}
			if (m_NorbetraBox.EditUpdate(true, false))
			{
				Close();
			}

		}


	}
}
