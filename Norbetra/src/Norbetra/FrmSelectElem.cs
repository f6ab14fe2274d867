/*
 * Lets the user choose one of the elements a NorbetraBox has picked and then commits that choice.
 * ShowSelect lists every entry of PickElements in the grid. With exactly one entry it commits at
 * once; otherwise it opens a modal dialog where moving the grid selection swaps the box's
 * PickElement and redraws it live. A commit goes through procUpdate, which sets m_Update, and
 * closing without that flag clears all picks, so ShowSelect returns true only after SelectUpdate
 * succeeds.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Norbetra
{
	public partial class FrmSelectElem : Form
	{
		private NorbetraBox m_NorbetraBox = null;
		private Form m_ParentForm = null;

		private Point m_MousePoint = Point.Empty;
		/// <summary>
		/// Set only by procUpdate after SelectUpdate succeeds; it is ShowSelect's return value and
		/// the flag FormClosing checks before clearing the picks.
		/// </summary>
		private Boolean m_Update = false;

		public FrmSelectElem()
		{
			InitializeComponent();

			dgvMain.SetAlignDefCol(0, DataGridViewContentAlignment.MiddleRight);
		}

		private void FrmSelectElem_Load(object sender, EventArgs e)
		{
			text_set();
		}

		private void text_set()
		{
			btnOk.Text = stDll.gl("btn_kousin");
			btnCancel.Text = stDll.gl("btn_cancel");

			statusStrip1.Text= stDll.gl("FrmSelectElem_statusStrip1");
			toolStripDropDownButton1.Text= stDll.gl("FrmSelectElem_toolStripDropDownButton1");
			mnuEditCancel.Text= stDll.gl("FrmSelectElem_mnuEditCancel");
			lblTitle.Text= stDll.gl("FrmSelectElem_lblTitle");
			dgvMain.ColumnsText = "ID:50:1/" + stDll.gl("lbl_title") + ":100:1";
		}

		public Boolean ShowSelect(NorbetraBox vNorbetraBox)
		{
			m_NorbetraBox = vNorbetraBox;
			if (m_NorbetraBox == null)
			{
				return false;
			}
			m_ParentForm = m_NorbetraBox.FindForm();

			text_set();
			//データ再読み込み
			if (!ReLoad())
			{
				return false;
			}
			//対象要素が１つの場合は、画面を表示せずに直接更新
			if (m_NorbetraBox.PickElements.Length == 1)
			{
				// If this single-element update fails, control falls through and the dialog still
				// opens with that one row.
				if (procUpdate(0))
				{
					return true;
				}
			}
			//複数のピック要素がある場合は、要素選択用の画面を表示して、
			//選択した要素にピック要素を入れ替えて更新
			m_Update = false;
			// Blocks until closed; m_Update was reset just before, so only a commit made in this
			// dialog counts.
			ShowDialog(m_ParentForm);

			//単数選択時のみ更新成功、それ以外は、更新失敗（キャンセル時もfalse）
			return m_Update;
		}

		private Boolean ReLoad()
		{
			dgvMain.Visible = false;
			// With no picks there is nothing to list, and ShowSelect returns false without showing
			// the dialog.
			if (m_NorbetraBox.PickElements.Length == 0)
			{
				return false;
			}
			//ピック要素
			int pNdx = -1;
			//一覧への反映
			for (int i = 0; i < m_NorbetraBox.PickElements.Length; i++)
			{
				Element oElem = m_NorbetraBox.PickElements[i];
				dgvMain.SetCell(i, 0, oElem.ID);

				ElementType oType = oElem.Type;
				// Only GeoArc_2D elements get a title cell; other types show just their ID.
				if (oType == ElementType.GeoArc_2D)
				{
					dgvMain.SetCell(i, 1, oElem.GetInfoStr("TITLE"));
				}
				//ピック要素
				if (oElem == m_NorbetraBox.PickElement)
				{
					// If PickElement is not among PickElements, pNdx stays -1 and is still passed
					// to SetSelectRow.
					pNdx = i;
				}
			}
			dgvMain.Visible = true;
			//現在行を全無しにして、
			dgvMain.CurrentRow = -1;
			//ピック要素が合った行を選択にして、
			dgvMain.SetSelectRow(pNdx, true);
			dgvMain.Focus();
			return true;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void FrmSelectElem_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Runs on every close path, including OK after a failed procUpdate and the menu cancel
			// after SelectCancel.
			if (!m_Update)
			{
				//更新キャンセル②→全ての選択要素を解除
				m_NorbetraBox.PickElements = new Element[] { };
				m_NorbetraBox.PickElement = null;
			}
		}

		private void btnClose_MouseDown(object sender, MouseEventArgs e)
		{
			Close();
		}

		private void lblTitle_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Remembers the press point inside the label so MouseMove can move the form by the
				// drag delta: pressing at (10,5) and moving to (15,8) shifts the form by (5,3).
				m_MousePoint = new Point(e.X, e.Y);
			}
		}

		private void lblTitle_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Location = new Point(
					Location.X + e.X - m_MousePoint.X,
					Location.Y + e.Y - m_MousePoint.Y);
			}
		}

		private void mnuEditCancel_Click(object sender, EventArgs e)
		{
			if (m_NorbetraBox == null)
			{
				return;
			}
			//更新キャンセル①→全ての選択要素を解除
			m_NorbetraBox.SelectCancel();
			Close();
		}

		private void dgvMain_SelectionChanged(object sender, EventArgs e)
		{
			if (m_NorbetraBox == null)
			{
				return;
			}
			//現在行の番号
			int pNdx = dgvMain.SelectedRowIndex;
			if (pNdx < 0 || m_NorbetraBox.PickElements.Length <= pNdx)
			{
				return;
			}
			//ピック要素の変更
			m_NorbetraBox.PickElement = m_NorbetraBox.PickElements[pNdx];
			//画面の更新
			m_NorbetraBox.Invalidate();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			//現在行に入れ替え
			int pNdx = dgvMain.SelectedRowIndex;
			// The result is not checked here; a failed update leaves m_Update false, so
			// FormClosing then clears the picks.
			procUpdate(pNdx);
			Close();
		}

		private bool procUpdate(int vNdx)
		{
			if (m_NorbetraBox == null)
			{
				return false;
			}
			//ピック要素がそもそも無い場合
			if (vNdx < 0 || m_NorbetraBox.PickElements.Length <= vNdx)
			{
				return false;
			}
			//ピック要素の設定
			m_NorbetraBox.PickElement = m_NorbetraBox.PickElements[vNdx];
			//更新
			if (!m_NorbetraBox.SelectUpdate())
			{
				return false;
			}

			//更新フラグをONにして
			m_Update = true;
			return true;
		}
	}
}
