/*
 * Sets the captions of the display-settings dialog from strings returned by stDll.gl, one key per
 * control, replacing the texts given in the designer layout. The constructor builds the controls,
 * and the Load handler then calls text_set once before the form is first shown.
 */
using System;
using System.Windows.Forms;

namespace Norbetra
{
	public partial class FrmViewSetting : System.Windows.Forms.Form
	{
		#region 構築
		/// <summary>
		/// InitializeComponent has to run here, because it creates every control that text_set
		/// writes to later.
		/// </summary>
		public FrmViewSetting()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// Wired to Load in InitializeComponent, so these captions replace the designer texts
		/// before the dialog appears.
		/// </summary>
		private void FrmViewSetting_Load(object sender, System.EventArgs e)
		{
			this.text_set();
		}

		private void text_set()
		{
			this.Text = stDll.gl( "FrmViewSetting_tit" );
			this.btnOk.Text = stDll.gl( "btn_kousin" );
			this.btnCancel.Text = stDll.gl( "btn_cance_b" );

			this.groupBox3.Text = stDll.gl( "FrmViewSetting_groupBox3" );
			this.rdoNodeLabelNode.Text = stDll.gl( "FrmViewSetting_rdoNodeLabelNode");
			this.rdoNodeLabelNothing.Text = stDll.gl( "FrmViewSetting_rdoNodeLabelNothing" );

			//ラベル
			this.groupBox2.Text = stDll.gl( "FrmViewSetting_groupBox2" );
			this.rdoElemLabelProp.Text = stDll.gl( "FrmViewSetting_rdoElemLabelProp" );
			this.rdoElemLabelElem.Text = stDll.gl( "FrmViewSetting_rdoElemLabelElem" );
			// This key and the one for rdoElemColNothing reuse the node-label key, so all three
			// "none" buttons show the same caption.
			this.rdoElemLabelNothing.Text = stDll.gl( "FrmViewSetting_rdoNodeLabelNothing" );

			this.groupBox1.Text = stDll.gl( "FrmViewSetting_groupBox1" );
			this.rdoElemColProp.Text = stDll.gl( "FrmViewSetting_rdoElemColProp" );
			this.rdoElemColNothing.Text = stDll.gl( "FrmViewSetting_rdoNodeLabelNothing" );
			this.chkView.Text = stDll.gl( "FrmViewSetting_chkView" );

			//構造線メニュー
			this.btnLineColor.Text = stDll.gl( "FrmViewSetting_btnLineColor" );
			this.groupBox4.Text = stDll.gl( "FrmViewSetting_groupBox4" );
			this.label1.Text = stDll.gl( "FrmViewSetting_label1" );
			this.chkLineVisible.Text = stDll.gl( "FrmViewSetting_chkLineVisible" );

			//節点メニュー
			this.groupBox5.Text = stDll.gl( "FrmViewSetting_groupBox5" );
			// label2 reuses label1's key, so both color labels read the same.
			this.label2.Text = stDll.gl( "FrmViewSetting_label1" );
			this.chkNodeVisible.Text = stDll.gl( "FrmViewSetting_chkNodeVisible" );
			this.btnNodeColor.Text = stDll.gl( "FrmViewSetting_btnNodeColor" );
			
			//円弧メニュー
			this.btnEnkoColor.Text = stDll.gl( "FrmViewSetting_btnEnkoColor" );
		}
	}
}
