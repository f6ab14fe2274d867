/*
 * Construction and load of the model-visibility dialog. On load it localizes the texts, then adds
 * one checked item per data object in enumeration order, ticked when the object is visible. The OK
 * handler maps the checks back by that same order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norbetra
{
	public partial class FrmViewSelect : System.Windows.Forms.Form
	{
		#region 構築
		public FrmViewSelect()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
		#endregion

		private void FrmViewSelect_Load(object sender, System.EventArgs e)
		{
			this.text_set();

			// m_Data is set by ShowSetting before ShowDialog raises Load.
			foreach ( KeyValuePair<int, NorbetraObject> item in m_Data.Objects ) {
				this.lstModel.Items.Add( item.Value.Name, item.Value.Visible );
			}
		}

		private void text_set()
		{
			this.Text = stDll.gl( "FrmViewSelect_tit" );
			this.btnOk.Text = stDll.gl( "btn_kousin" );
			this.btnCancel.Text = stDll.gl( "btn_cance_b" );
		}
	}
}
