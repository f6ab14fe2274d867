/*
 * Modal dialog wrapped around an EnkoList control. ShowEdit stores the NorbetraBox, has the
 * control load it, shows the form and returns whether the OK button committed the edit. OK closes
 * the form only after the control's Update returns true; Cancel closes through its DialogResult
 * and leaves m_Update false.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// 円弧情報の編集及び表示を行う
/// </summary>
namespace Norbetra
{
	public class FrmEnkoList : System.Windows.Forms.Form
	{
		//フォームがコンポーネントの一覧をクリーンアップするために dispose をオーバーライドします。
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private System.ComponentModel.IContainer components;
		private EnkoList enkoList1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		//メモ: 以下のプロシージャは Windows フォーム デザイナで必要です。
		//Windows フォーム デザイナを使って変更できます。  
		//コード エディタを使って変更しないでください。
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.enkoList1 = new Norbetra.EnkoList();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(12, 455);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 29);
            this.btnCancel.TabIndex = 38;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(651, 455);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(66, 29);
            this.btnOk.TabIndex = 37;
            this.btnOk.Text = "更新";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // enkoList1
            // 
            this.enkoList1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.enkoList1.Location = new System.Drawing.Point(0, 0);
            this.enkoList1.Margin = new System.Windows.Forms.Padding(0);
            this.enkoList1.Name = "enkoList1";
            this.enkoList1.Size = new System.Drawing.Size(729, 452);
            this.enkoList1.TabIndex = 0;
            this.enkoList1.Load += new System.EventHandler(this.enkoList1_Load);
            // 
            // FrmEnkoList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(729, 489);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.enkoList1);
            this.Name = "FrmEnkoList";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "円弧一覧編集";
            this.Load += new System.EventHandler(this.FrmEnkoList_Load);
            this.ResumeLayout(false);

		}
		public FrmEnkoList()
		{
			InitializeComponent();
		}
		private void FrmEnkoList_Load(object sender, System.EventArgs e)
		{
			text_set();
		}
		/// <summary>
		/// Runs from the form's Load event, so the captions set here replace the ones assigned in
		/// InitializeComponent.
		/// </summary>
		private void text_set()
		{
			this.Text = stDll.gl("FrmEnkoList_tit");
			btnOk.Text = stDll.gl("btn_kousin");
			btnCancel.Text = stDll.gl("btn_cancel");
		}

		private NorbetraBox m_NorbetraBox;
		private System.Windows.Forms.Form m_ParentForm;
		private bool m_Update = false;
		public bool ShowEdit(NorbetraBox vNorbetraBox)
		{
			return ShowEdit(vNorbetraBox, vNorbetraBox.FindForm());
		}
		/// <summary>
		/// A null box returns false without showing the form. m_Update is reset before ShowDialog
		/// so that an earlier run's result is not returned, and only btnOk_Click sets it to true.
		/// </summary>
		public bool ShowEdit(NorbetraBox vNorbetraBox, System.Windows.Forms.Form vOwnerForm)
		{
			m_NorbetraBox = vNorbetraBox;
			if (m_NorbetraBox == null) return false;
			this.m_ParentForm = vOwnerForm;
			ReLoad();
			m_Update = false;
			base.ShowDialog(m_ParentForm);
			return m_Update;
		}
		private void ReLoad()
		{
			// The OK button is enabled only when stDll.GridMode is 0; in any other mode the dialog
			// can only be cancelled.
			btnOk.Enabled = stDll.GridMode == 0;
			enkoList1.LoadData(m_NorbetraBox);
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// When Update reports failure, the dialog stays open and m_Update stays false.
			if (enkoList1.Update() == false) return;
			m_Update = true;
			this.Close();
		}

		private void enkoList1_Load(object sender, System.EventArgs e)
		{
		}
	}
}
