namespace Norbetra
{
    partial class PageEditElem
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblID = new System.Windows.Forms.Label();
            this.txtID = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnOkEnd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCancelEnd = new System.Windows.Forms.Button();
            this.btnInfo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblID
            // 
            this.lblID.Location = new System.Drawing.Point(4, 2);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(20, 24);
            this.lblID.TabIndex = 0;
            this.lblID.Text = "ID";
            this.lblID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtID
            // 
            this.txtID.Location = new System.Drawing.Point(26, 4);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(44, 19);
            this.txtID.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(74, 2);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(48, 24);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "確定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnOkEnd
            // 
            this.btnOkEnd.Location = new System.Drawing.Point(124, 2);
            this.btnOkEnd.Name = "btnOkEnd";
            this.btnOkEnd.Size = new System.Drawing.Size(90, 24);
            this.btnOkEnd.TabIndex = 3;
            this.btnOkEnd.Text = "確定して終了";
            this.btnOkEnd.UseVisualStyleBackColor = true;
            this.btnOkEnd.Click += new System.EventHandler(this.btnOkEnd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(216, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(48, 24);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "削除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(266, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "編集キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCancelEnd
            // 
            this.btnCancelEnd.Location = new System.Drawing.Point(352, 2);
            this.btnCancelEnd.Name = "btnCancelEnd";
            this.btnCancelEnd.Size = new System.Drawing.Size(100, 24);
            this.btnCancelEnd.TabIndex = 6;
            this.btnCancelEnd.Text = "中止して終了";
            this.btnCancelEnd.UseVisualStyleBackColor = true;
            this.btnCancelEnd.Click += new System.EventHandler(this.btnCancelEnd_Click);
            // 
            // btnInfo
            // 
            this.btnInfo.Location = new System.Drawing.Point(454, 2);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(76, 24);
            this.btnInfo.TabIndex = 7;
            this.btnInfo.Text = "要素情報...";
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // PageEditElem
            // 
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.txtID);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnOkEnd);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCancelEnd);
            this.Controls.Add(this.btnInfo);
            this.Name = "PageEditElem";
            this.Size = new System.Drawing.Size(534, 28);
            this.Load += new System.EventHandler(this.PageEditElem_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.TextBox txtID;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnOkEnd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnCancelEnd;
        private System.Windows.Forms.Button btnInfo;
    }
}
