/*
 * Runs a modeless dialog that picks one element of a given object in a NorbetraBox and hands it to
 * FrmEditEnco. ShowSelect puts the box into element-selection mode, subscribes to its Pick and
 * PickEnter events, and shows itself docked to a corner of the box. Each Pick refills the list
 * from the box's PickElements. Choosing a row sets the box's PickElement. OK or PickEnter opens
 * the editor, and a successful edit closes this dialog. Cancel returns the box to NotEdit, and
 * FormClosing stores the corner in DlgPosition and unsubscribes the handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norbetra
{
	public partial class FrmSelectPick : System.Windows.Forms.Form
	{
		public FrmSelectPick()
		{
			InitializeComponent();
		}


		NorbetraBox m_NorbetraBox;
		int m_ObjID1;

		int m_PickState;

		/// <summary>
		/// Candidates from the last Pick; list row i is element i.
		/// </summary>
		Element[] m_Elems;



		/// <summary>
		/// 選択の表示
		/// </summary>
		/// <param name="vOwnBox"></param>
		/// <param name="vObjectID1"></param>
		public bool ShowSelect(
			NorbetraBox vOwnBox
			, int vObjectID1
		)
		{
			m_NorbetraBox = vOwnBox;
			m_ObjID1 = vObjectID1;
			m_Elems = null;
			// Returns false without showing when the box, its data or the object ID is missing, or
			// when the box is already in another edit mode.
			if (
				   ( m_NorbetraBox == null )
				|| (
					( m_NorbetraBox.Data == null )
					|| ( !m_NorbetraBox.Data.Objects.ContainsKey(m_ObjID1) )
				   )
			)
			{
				return false;
			}

			if ( m_NorbetraBox.EditMode != NorbetraEditMode.NotEdit )
			{
				return false;
			}

			m_NorbetraBox.MouseMode = NorbetraMouseMode.Free;
			m_NorbetraBox.PickState = 10;
			m_NorbetraBox.PickElements = null;
			m_NorbetraBox.PickElement = null;
			m_PickState = 1;
			m_NorbetraBox.EditMode = NorbetraEditMode.SelectElement;

			// These handlers are attached on each successful call and removed in FormClosing.
			m_NorbetraBox.Pick += new NorbetraBox.PickHandler(m_NorbetraBox_Pick);
			m_NorbetraBox.PickEnter += new NorbetraBox.PickEnterHandler(m_NorbetraBox_PickEnter);

			this.lstSelect.Items.Clear();

			// Positions by the current corner before showing; Show with the box's form as owner is
			// modeless, so the box keeps taking mouse picks.
			this.RePosition();

			this.Show(m_NorbetraBox.FindForm());
	
			return true;
		}

		void m_NorbetraBox_PickEnter(object sender, EventArgs e)
		{
			this.procUpdate();
		}


		void m_NorbetraBox_Pick(object sender, EventArgs e)
		{
			int vStateLast = m_NorbetraBox.PickStateLast;
			m_PickState = m_NorbetraBox.PickState;
			m_Elems = m_NorbetraBox.PickElements;

			lstSelect.Items.Clear();
			for (int i=0; i<m_Elems.Length; i++)
			{
				ElementType vEType = m_Elems[i].Type;
				if( vEType == ElementType.GeoArc_2D ){
					double vX, vY, vR;
					// Arc rows show the center from Data1 and Data2 and the radius from index 3,
					// each with three decimals.
					vX = m_Elems[i].GeoValues[(int)ElementDataKind.Data1];
					vY = m_Elems[i].GeoValues[(int)ElementDataKind.Data2];
					vR = m_Elems[i].GeoValues[3];
					this.lstSelect.Items.Add(
						string.Format("ID:{0} 中心:{1},{2} 半径{3}"
						, stcc.StrPadLeft(m_Elems[i].ID, 4)
						, stcc.StrNum(vX, "F03")
						, stcc.StrNum(vY, "F03")
						, stcc.StrNum(vR, "F03")
						)
					);
				}else{
					this.lstSelect.Items.Add(
						string.Format("ID:{0}"
						, stcc.StrPadLeft(m_Elems[i].ID, 4)
						)
					);
				}
			}

			// With a single candidate, selecting it raises SelectedIndexChanged, which sets the
			// box's PickElement.
			if ( m_Elems.Length == 1 )
			{
				this.lstSelect.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// 表示する位置:左右上下
		/// </summary>
		RectSidePosition m_RectSidePosition = RectSidePosition.RightBottom;


		/// <summary>
		/// 表示する位置:左右上下
		/// </summary>
		public RectSidePosition RectSidePosition
		{
			get { return m_RectSidePosition; }
			set
			{
				this.m_RectSidePosition = value;
				this.RePosition();
			}
		}


		public void SetPosition(Point vPoint, NorbetraBox vOwnBox)
		{
			// vPoint is in the box's client coordinates. Example: client 400 wide, dialog 200
			// wide, vPoint.X 250 gives 450 > 400, so the dialog falls back to the bottom-right
			// corner. Otherwise it is placed at the box's screen origin plus vPoint.
			Point vBoxPoint = vOwnBox.PointToScreen(new Point(0, 0));
			if (
					(vPoint.X < 0)
				 || (vPoint.Y < 0)
				 || (
						(vPoint.X + this.Width > vOwnBox.ClientSize.Width)
					|| (vPoint.Y + this.Height > vOwnBox.ClientSize.Height)
					)
			)
			{
				this.RectSidePosition = RectSidePosition.RightBottom;
				return;
			}
			// Setting Free calls RePosition, whose default branch returns, so the Location set
			// next is not overwritten.
			this.RectSidePosition = RectSidePosition.Free;
			this.Location = new Point(vBoxPoint.X + vPoint.X, vBoxPoint.Y + vPoint.Y);

		}

		public void RePosition()
		{
			if (this.m_NorbetraBox == null)
			{
				return;
			}
			// Starts from the box's client origin on screen and shifts right and/or down by the
			// leftover width or height, passed through stcc.AdjPlus.
			Point rPoint = m_NorbetraBox.PointToScreen(new Point(0, 0));
			int vBoxWidth, vBoxHeight;
			vBoxWidth = m_NorbetraBox.ClientSize.Width;
			vBoxHeight = m_NorbetraBox.ClientSize.Height;
			switch (m_RectSidePosition)
			{
				case RectSidePosition.RightTop:
					rPoint.X += stcc.AdjPlus(vBoxWidth - this.Width);
					break;
				case RectSidePosition.LeftBottom:
					rPoint.Y += stcc.AdjPlus(vBoxHeight - this.Height);

					break;
				case RectSidePosition.RightBottom:
					rPoint.X += stcc.AdjPlus(vBoxWidth - this.Width);
					rPoint.Y += stcc.AdjPlus(vBoxHeight - this.Height);
					break;
				case RectSidePosition.LeftTop:
					break;
				default:
					return;
			}
			this.Location = new Point(rPoint.X, rPoint.Y);
		}

		#region ツールボックス

		#region toolLeftTop
		void toolLeftTop_Click(object sender, EventArgs e)
		{
			this.RectSidePosition = RectSidePosition.LeftTop;
		}
		#endregion

		#region toolRightTop
		void toolRightTop_Click(object sender, EventArgs e)
		{
			this.RectSidePosition = RectSidePosition.RightTop;
		}
		#endregion

		#region toolLeftBottom
		void toolLeftBottom_Click(object sender, EventArgs e)
		{
			this.RectSidePosition = RectSidePosition.LeftBottom;
		}
		#endregion

		#region toolRightBottom
		void toolRightBottom_Click(object sender, EventArgs e)
		{
			this.RectSidePosition = RectSidePosition.RightBottom;
		}
		#endregion

		#endregion


		void FrmSelectPick_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.m_NorbetraBox.DlgPosition = this.RectSidePosition;
			// Removal with new delegate instances works because delegates compare equal by target
			// and method.
			m_NorbetraBox.Pick -= new NorbetraBox.PickHandler(m_NorbetraBox_Pick);
			m_NorbetraBox.PickEnter -= new NorbetraBox.PickEnterHandler(m_NorbetraBox_PickEnter);
		}




		#region 

		#region btnCancel
		void btnCancel_Click(object sender, EventArgs e)
		{
			// Leaves selection mode and clears both picks, then repaints the box without a
			// highlight.
			m_NorbetraBox.PickState = PickStates.NONE;
			m_NorbetraBox.EditMode = NorbetraEditMode.NotEdit;
			m_NorbetraBox.PickElement = null;
			m_NorbetraBox.PickElements = null;
			m_NorbetraBox.Invalidate();
			this.Close();
		}
		#endregion

		#region lstSelect
		private void lstSelect_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_NorbetraBox == null)
			{
				return;
			}
			// Ignores no selection and indexes outside m_Elems.
			if ((lstSelect.SelectedIndex < 0)
				|| (m_Elems.Length - 1 < lstSelect.SelectedIndex))
			{
				return;
			}
			m_NorbetraBox.PickElement = m_Elems[lstSelect.SelectedIndex];
			m_NorbetraBox.Invalidate();
		}
		#endregion



		#endregion

	
		void btnOk_Click(object sender, EventArgs e)
		{
			this.procUpdate();
		}


		void procUpdate()
		{
			FrmEditEnco vFrmEditEnco = new FrmEditEnco();
			vFrmEditEnco.RectSidePosition = this.RectSidePosition;
			// PickElement may still be null if no row was chosen. On false the dialog stays open
			// so another element can be picked.
			if (vFrmEditEnco.ShowEdit(m_NorbetraBox, m_ObjID1, m_NorbetraBox.PickElement))
			{
				m_NorbetraBox.Invalidate();
				this.m_NorbetraBox.ReStatus();
				Close();
			}
		}


		void FrmSelectPick_Load(object sender, EventArgs e)
		{
			text_set();
		}

		void text_set()
		{
			// Replaces the designer texts with strings looked up by key.
			Text = stDll.gl("FrmSelectPick_tit");
			btnOk.Text = stDll.gl("btn_kousin");
			btnCancel.Text = stDll.gl("btn_cancel");

			toolLeftTop.ToolTipText = stDll.gl("toolLeftTop");
			toolRightTop.ToolTipText = stDll.gl("toolRightTop");
			toolLeftBottom.ToolTipText = stDll.gl("toolLeftBottom");
			toolRightBottom.ToolTipText = stDll.gl("toolRightBottom");

		}
	}
}
