using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Norbetra {
    public partial class FrmViewSelect : Form {
        private NorbetraData m_Data;
        private bool m_Update;

        /// <summary>Required designer variable.</summary>
        private IContainer components = null;

        private CheckedListBox lstModel;
        private Button btnOk;
        private Button btnCancel;

        public bool ShowSetting(NorbetraData vData, Form vOwnerForm) {
            m_Data = vData;
            m_Update = false;

            ShowDialog(vOwnerForm);

            return m_Update;
        }

        private void btnOk_Click(object sender, System.EventArgs e) {
            int i = 0;
            foreach ( KeyValuePair<int, NorbetraObject> item in m_Data.Objects ) {
                item.Value.Visible = lstModel.GetItemChecked(i);
                i++;
            }

            m_Update = true;
            Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e) {
            m_Update = false;
            Close();
        }

        protected override void Dispose(bool disposing) {
            if ( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.lstModel = new System.Windows.Forms.CheckedListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstModel
            // 
            this.lstModel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstModel.CheckOnClick = true;
            this.lstModel.FormattingEnabled = true;
            this.lstModel.Location = new System.Drawing.Point(12, 12);
            this.lstModel.Name = "lstModel";
            this.lstModel.Size = new System.Drawing.Size(260, 88);
            this.lstModel.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(181, 110);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(91, 29);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "確定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(12, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(91, 29);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmViewSelect
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 151);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lstModel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmViewSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "表示モデル選択";
            this.Load += new System.EventHandler(this.FrmViewSelect_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
