/*
 * Modal dialog for the stability calculation settings held directly on NorbetraData: title,
 * control flags, options and groundwater parameters. ShowEdit stores the box, copies the current
 * values into the controls with ReLoad, and shows the dialog over the box's form. OK writes every
 * control back to the data, sets the update flag and closes, which is the only way ShowEdit
 * returns true. Cancel or Esc closes without writing. Text fields are converted with stcc.Int or
 * stcc.Double, and Enter triggers OK through AcceptButton.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// 安定計算情報（TITLE/CONTROL/OPTION/WPRESS）の編集を行う
/// </summary>
namespace Norbetra
{
	public class FrmStableSetting : System.Windows.Forms.Form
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
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblIwc;
		private System.Windows.Forms.ComboBox cboIwc;
		private System.Windows.Forms.Label lblJmoment;
		private System.Windows.Forms.TextBox txtJmoment;
		private System.Windows.Forms.Label lblSFyg;
		private System.Windows.Forms.TextBox txtSFyg;
		private System.Windows.Forms.Label lblSSN;
		private System.Windows.Forms.TextBox txtSSN;
		private System.Windows.Forms.CheckBox chkCF;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lblNdn;
		private System.Windows.Forms.TextBox txtNdn;
		private System.Windows.Forms.Label lblWgam;
		private System.Windows.Forms.TextBox txtWgam;
		private System.Windows.Forms.Label lblD1;
		private System.Windows.Forms.TextBox txtD1;
		private System.Windows.Forms.Label lblD2;
		private System.Windows.Forms.TextBox txtD2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label lblIwh;
		private System.Windows.Forms.ComboBox cboIwh;
		private System.Windows.Forms.Label lblWp;
		private System.Windows.Forms.TextBox txtWp;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		//メモ: 以下のプロシージャは Windows フォーム デザイナで必要です。
		//Windows フォーム デザイナを使って変更できます。  
		//コード エディタを使って変更しないでください。
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblIwc = new System.Windows.Forms.Label();
			this.cboIwc = new System.Windows.Forms.ComboBox();
			this.lblJmoment = new System.Windows.Forms.Label();
			this.txtJmoment = new System.Windows.Forms.TextBox();
			this.lblSFyg = new System.Windows.Forms.Label();
			this.txtSFyg = new System.Windows.Forms.TextBox();
			this.lblSSN = new System.Windows.Forms.Label();
			this.txtSSN = new System.Windows.Forms.TextBox();
			this.chkCF = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lblNdn = new System.Windows.Forms.Label();
			this.txtNdn = new System.Windows.Forms.TextBox();
			this.lblWgam = new System.Windows.Forms.Label();
			this.txtWgam = new System.Windows.Forms.TextBox();
			this.lblD1 = new System.Windows.Forms.Label();
			this.txtD1 = new System.Windows.Forms.TextBox();
			this.lblD2 = new System.Windows.Forms.Label();
			this.txtD2 = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lblIwh = new System.Windows.Forms.Label();
			this.cboIwh = new System.Windows.Forms.ComboBox();
			this.lblWp = new System.Windows.Forms.Label();
			this.txtWp = new System.Windows.Forms.TextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Location = new System.Drawing.Point(12, 15);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "タイトル";
			// 
			// txtTitle
			// 
			this.txtTitle.Location = new System.Drawing.Point(100, 12);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(408, 19);
			this.txtTitle.TabIndex = 1;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblIwc);
			this.groupBox1.Controls.Add(this.cboIwc);
			this.groupBox1.Controls.Add(this.lblJmoment);
			this.groupBox1.Controls.Add(this.txtJmoment);
			this.groupBox1.Controls.Add(this.lblSFyg);
			this.groupBox1.Controls.Add(this.txtSFyg);
			this.groupBox1.Controls.Add(this.lblSSN);
			this.groupBox1.Controls.Add(this.txtSSN);
			this.groupBox1.Controls.Add(this.chkCF);
			this.groupBox1.Location = new System.Drawing.Point(12, 40);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(496, 100);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "計算制御 (CONTROL)";
			// 
			// lblIwc
			// 
			this.lblIwc.AutoSize = true;
			this.lblIwc.Location = new System.Drawing.Point(6, 21);
			this.lblIwc.Name = "lblIwc";
			this.lblIwc.TabIndex = 0;
			this.lblIwc.Text = "プログラム制御 (IWC)";
			// 
			// cboIwc
			// 
			this.cboIwc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboIwc.Location = new System.Drawing.Point(320, 18);
			this.cboIwc.Name = "cboIwc";
			this.cboIwc.Size = new System.Drawing.Size(170, 20);
			this.cboIwc.TabIndex = 1;
			// 
			// lblJmoment
			// 
			this.lblJmoment.AutoSize = true;
			this.lblJmoment.Location = new System.Drawing.Point(6, 48);
			this.lblJmoment.Name = "lblJmoment";
			this.lblJmoment.TabIndex = 2;
			this.lblJmoment.Text = "Jmoment";
			// 
			// txtJmoment
			// 
			this.txtJmoment.Location = new System.Drawing.Point(80, 45);
			this.txtJmoment.Name = "txtJmoment";
			this.txtJmoment.Size = new System.Drawing.Size(50, 19);
			this.txtJmoment.TabIndex = 3;
			this.txtJmoment.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblSFyg
			// 
			this.lblSFyg.AutoSize = true;
			this.lblSFyg.Location = new System.Drawing.Point(170, 48);
			this.lblSFyg.Name = "lblSFyg";
			this.lblSFyg.TabIndex = 4;
			this.lblSFyg.Text = "SFyg";
			// 
			// txtSFyg
			// 
			this.txtSFyg.Location = new System.Drawing.Point(240, 45);
			this.txtSFyg.Name = "txtSFyg";
			this.txtSFyg.Size = new System.Drawing.Size(50, 19);
			this.txtSFyg.TabIndex = 5;
			this.txtSFyg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblSSN
			// 
			this.lblSSN.AutoSize = true;
			this.lblSSN.Location = new System.Drawing.Point(330, 48);
			this.lblSSN.Name = "lblSSN";
			this.lblSSN.TabIndex = 6;
			this.lblSSN.Text = "SSN";
			// 
			// txtSSN
			// 
			this.txtSSN.Location = new System.Drawing.Point(400, 45);
			this.txtSSN.Name = "txtSSN";
			this.txtSSN.Size = new System.Drawing.Size(50, 19);
			this.txtSSN.TabIndex = 7;
			this.txtSSN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// chkCF
			// 
			this.chkCF.AutoSize = true;
			this.chkCF.Location = new System.Drawing.Point(8, 73);
			this.chkCF.Name = "chkCF";
			this.chkCF.TabIndex = 8;
			this.chkCF.Text = "沿岸法を実施する (CF)";
			this.chkCF.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.lblNdn);
			this.groupBox2.Controls.Add(this.txtNdn);
			this.groupBox2.Controls.Add(this.lblWgam);
			this.groupBox2.Controls.Add(this.txtWgam);
			this.groupBox2.Controls.Add(this.lblD1);
			this.groupBox2.Controls.Add(this.txtD1);
			this.groupBox2.Controls.Add(this.lblD2);
			this.groupBox2.Controls.Add(this.txtD2);
			this.groupBox2.Location = new System.Drawing.Point(12, 146);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(496, 125);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "オプション (OPTION)";
			// 
			// lblNdn
			// 
			this.lblNdn.AutoSize = true;
			this.lblNdn.Location = new System.Drawing.Point(6, 21);
			this.lblNdn.Name = "lblNdn";
			this.lblNdn.TabIndex = 0;
			this.lblNdn.Text = "作図ピッチ (NDN)";
			// 
			// txtNdn
			// 
			this.txtNdn.Location = new System.Drawing.Point(400, 18);
			this.txtNdn.Name = "txtNdn";
			this.txtNdn.Size = new System.Drawing.Size(90, 19);
			this.txtNdn.TabIndex = 1;
			this.txtNdn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblWgam
			// 
			this.lblWgam.AutoSize = true;
			this.lblWgam.Location = new System.Drawing.Point(6, 46);
			this.lblWgam.Name = "lblWgam";
			this.lblWgam.TabIndex = 2;
			this.lblWgam.Text = "水の単位体積重量 (WGAM)";
			// 
			// txtWgam
			// 
			this.txtWgam.Location = new System.Drawing.Point(400, 43);
			this.txtWgam.Name = "txtWgam";
			this.txtWgam.Size = new System.Drawing.Size(90, 19);
			this.txtWgam.TabIndex = 3;
			this.txtWgam.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblD1
			// 
			this.lblD1.AutoSize = true;
			this.lblD1.Location = new System.Drawing.Point(6, 71);
			this.lblD1.Name = "lblD1";
			this.lblD1.TabIndex = 4;
			this.lblD1.Text = "地盤と構造物の間の摩擦係数 (GAM1)";
			// 
			// txtD1
			// 
			this.txtD1.Location = new System.Drawing.Point(400, 68);
			this.txtD1.Name = "txtD1";
			this.txtD1.Size = new System.Drawing.Size(90, 19);
			this.txtD1.TabIndex = 5;
			this.txtD1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblD2
			// 
			this.lblD2.AutoSize = true;
			this.lblD2.Location = new System.Drawing.Point(6, 96);
			this.lblD2.Name = "lblD2";
			this.lblD2.TabIndex = 6;
			this.lblD2.Text = "滑り面と構造物の間の摩擦係数 (GAM2)";
			// 
			// txtD2
			// 
			this.txtD2.Location = new System.Drawing.Point(400, 93);
			this.txtD2.Name = "txtD2";
			this.txtD2.Size = new System.Drawing.Size(90, 19);
			this.txtD2.TabIndex = 7;
			this.txtD2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.lblIwh);
			this.groupBox3.Controls.Add(this.cboIwh);
			this.groupBox3.Controls.Add(this.lblWp);
			this.groupBox3.Controls.Add(this.txtWp);
			this.groupBox3.Location = new System.Drawing.Point(12, 277);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(496, 75);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "地下水 (WPRESS)";
			// 
			// lblIwh
			// 
			this.lblIwh.AutoSize = true;
			this.lblIwh.Location = new System.Drawing.Point(6, 21);
			this.lblIwh.Name = "lblIwh";
			this.lblIwh.TabIndex = 0;
			this.lblIwh.Text = "地下水考慮の有無";
			// 
			// cboIwh
			// 
			this.cboIwh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboIwh.Location = new System.Drawing.Point(320, 18);
			this.cboIwh.Name = "cboIwh";
			this.cboIwh.Size = new System.Drawing.Size(170, 20);
			this.cboIwh.TabIndex = 1;
			// 
			// lblWp
			// 
			this.lblWp.AutoSize = true;
			this.lblWp.Location = new System.Drawing.Point(6, 48);
			this.lblWp.Name = "lblWp";
			this.lblWp.TabIndex = 2;
			this.lblWp.Text = "等水圧線の間隔 (WP)";
			// 
			// txtWp
			// 
			this.txtWp.Location = new System.Drawing.Point(400, 45);
			this.txtWp.Name = "txtWp";
			this.txtWp.Size = new System.Drawing.Size(90, 19);
			this.txtWp.TabIndex = 3;
			this.txtWp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(12, 360);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(91, 29);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.Location = new System.Drawing.Point(417, 360);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(91, 29);
			this.btnOk.TabIndex = 5;
			this.btnOk.Text = "更新";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// FrmStableSetting
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(520, 401);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.txtTitle);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmStableSetting";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "STABLE設定";
			this.Load += new System.EventHandler(this.FrmStableSetting_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		public FrmStableSetting()
		{
			InitializeComponent();
		}
		private void FrmStableSetting_Load(object sender, System.EventArgs e)
		{
			text_set();
		}
		private void text_set()
		{
			this.Text = stDll.gl("FrmStableSetting_tit");
			lblTitle.Text = stDll.gl("lbl_title");
			groupBox1.Text = stDll.gl("FrmStableSetting_groupBox1");
			lblIwc.Text = stDll.gl("FrmStableSetting_lblIwc");
			lblJmoment.Text = stDll.gl("FrmStableSetting_lblJmoment");
			lblSFyg.Text = stDll.gl("FrmStableSetting_lblSFyg");
			lblSSN.Text = stDll.gl("FrmStableSetting_lblSSN");
			chkCF.Text = stDll.gl("FrmStableSetting_chkCF");
			groupBox2.Text = stDll.gl("FrmStableSetting_groupBox2");
			lblNdn.Text = stDll.gl("FrmStableSetting_lblNdn");
			lblWgam.Text = stDll.gl("FrmStableSetting_lblWgam");
			lblD1.Text = stDll.gl("FrmStableSetting_lblD1");
			lblD2.Text = stDll.gl("FrmStableSetting_lblD2");
			groupBox3.Text = stDll.gl("FrmStableSetting_groupBox3");
			lblIwh.Text = stDll.gl("FrmStableSetting_lblIwh");
			lblWp.Text = stDll.gl("FrmStableSetting_lblWp");
			btnOk.Text = stDll.gl("btn_kousin");
			btnCancel.Text = stDll.gl("btn_cancel");
		}

		private NorbetraBox m_NorbetraBox;
		/// <summary>
		/// Set to true only in btnOk_Click, and reset before each showing.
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
		/// 現在の安定計算情報を表示する
		/// </summary>
		private void ReLoad()
		{
			NorbetraData d = m_NorbetraBox.Data;
			txtTitle.Text = d.title;

			//[0]固定 [1]解析実行 [2]実行結果を表示 [3]スライス生成
			cboIwc.Items.Clear();
			// The items are cleared and rebuilt on each ReLoad, so the four entries never
			// duplicate. The list index is the stored code, so control_iwc must lie in -1..3, or
			// setting SelectedIndex throws.
			for (int i = 0; i <= 3; i++) cboIwc.Items.Add(stDll.gl("FrmStableSetting_cboIwc_" + i));
			cboIwc.SelectedIndex = d.control_iwc;
			txtJmoment.Text = d.isw_Jmoment.ToString();
			txtSFyg.Text = d.isw_SFyg.ToString();
			txtSSN.Text = d.isw_SSN.ToString();
			//沿岸法 実施する場合、2に
			chkCF.Checked = (d.isw_CF == 2);

			txtNdn.Text = d.option_ndn.ToString();
			txtWgam.Text = d.option_wgam.ToString();
			txtD1.Text = d.option_d1.ToString();
			txtD2.Text = d.option_d2.ToString();

			//[0] 地下水なし [1] 地下水考慮する
			cboIwh.Items.Clear();
			for (int i = 0; i <= 1; i++) cboIwh.Items.Add(stDll.gl("FrmStableSetting_cboIwh_" + i));
			// Same index-as-code mapping as cboIwc: water_iwh must lie in -1..1.
			cboIwh.SelectedIndex = d.water_iwh;
			txtWp.Text = d.wpress_wp.ToString();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			NorbetraData d = m_NorbetraBox.Data;
			d.title = txtTitle.Text;
			// The selected position is stored directly as the code, so the item order built in
			// ReLoad must match the code values.
			d.control_iwc = cboIwc.SelectedIndex;
			d.isw_Jmoment = stcc.Int(txtJmoment.Text);
			d.isw_SFyg = stcc.Int(txtSFyg.Text);
			d.isw_SSN = stcc.Int(txtSSN.Text);
			d.isw_CF = chkCF.Checked ? 2 : 0;
			d.option_ndn = stcc.Int(txtNdn.Text);
			d.option_wgam = stcc.Double(txtWgam.Text);
			d.option_d1 = stcc.Double(txtD1.Text);
			d.option_d2 = stcc.Double(txtD2.Text);
			d.water_iwh = cboIwh.SelectedIndex;
			d.wpress_wp = stcc.Double(txtWp.Text);
			m_Update = true;
			// ShowEdit reads m_Update, not the dialog result, to learn that values were written.
			this.Close();
		}
	}
}
