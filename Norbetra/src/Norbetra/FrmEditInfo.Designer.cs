namespace Norbetra
{
    partial class FrmEditInfo
    {
        /// <summary>
        /// 必要なデザイン変数です。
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEditInfo));
            this.dgvMain = new Norbetra.GridBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditOK = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditOkEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCancelEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.pnlNode = new System.Windows.Forms.Panel();
            this.gridInfo = new Norbetra.GridBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.richLabel2 = new Norbetra.RichLabel();
            this.btnDel = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.pnlNode.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvMain
            // 
            this.dgvMain.AllowUserToAddRows = false;
            this.dgvMain.AllowUserToDeleteRows = false;
            this.dgvMain.AutoHeight = true;
            this.dgvMain.ColumnsNum = 2;
            this.dgvMain.ColumnsText = ":85:1/";
            this.dgvMain.CurrentCol = 0;
            this.dgvMain.CurrentRow = 0;
            this.dgvMain.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2;
            this.dgvMain.EditModeAlign = System.Windows.Forms.DataGridViewContentAlignment.NotSet;
            this.dgvMain.HeadersVisible = false;
            this.dgvMain.LastColumnAutoMaxSize = true;
            this.dgvMain.Location = new System.Drawing.Point(10, 10);
            this.dgvMain.Margin = new System.Windows.Forms.Padding(1);
            this.dgvMain.MoveToReadOnly = true;
            this.dgvMain.MultiSelect = false;
            this.dgvMain.Name = "dgvMain";
            this.dgvMain.RowHeadersVisible = false;
            this.dgvMain.RowsNum = 1;
            this.dgvMain.SelectedRowIndex = -1;
            this.dgvMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.RowHeaderSelect;
            this.dgvMain.Size = new System.Drawing.Size(212, 22);
            this.dgvMain.TabIndex = 5;
            this.dgvMain.EnterKeyDown += new System.ComponentModel.CancelEventHandler(this.dgvMain_EnterKeyDown);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1});
            this.statusStrip1.Location = new System.Drawing.Point(201, 38);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip1.Size = new System.Drawing.Size(126, 24);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 9;
            this.statusStrip1.Text = "メニュー";
            this.statusStrip1.Visible = false;
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDelete,
            this.mnuSep1,
            this.mnuEditOK,
            this.mnuEditCancel,
            this.toolStripSeparator1,
            this.mnuEditOkEnd,
            this.mnuEditCancelEnd});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(109, 22);
            this.toolStripDropDownButton1.Text = "処理メニュー";
            // 
            // mnuDelete
            // 
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Size = new System.Drawing.Size(220, 22);
            this.mnuDelete.Text = "要素を削除";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // mnuSep1
            // 
            this.mnuSep1.Name = "mnuSep1";
            this.mnuSep1.Size = new System.Drawing.Size(217, 6);
            // 
            // mnuEditOK
            // 
            this.mnuEditOK.Name = "mnuEditOK";
            this.mnuEditOK.Size = new System.Drawing.Size(220, 22);
            this.mnuEditOK.Text = "更新（編集を継続）";
            this.mnuEditOK.Click += new System.EventHandler(this.mnuEditOK_Click);
            // 
            // mnuEditCancel
            // 
            this.mnuEditCancel.Name = "mnuEditCancel";
            this.mnuEditCancel.Size = new System.Drawing.Size(220, 22);
            this.mnuEditCancel.Text = "キャンセル（編集を継続）";
            this.mnuEditCancel.Click += new System.EventHandler(this.mnuEditCancel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(217, 6);
            // 
            // mnuEditOkEnd
            // 
            this.mnuEditOkEnd.Name = "mnuEditOkEnd";
            this.mnuEditOkEnd.Size = new System.Drawing.Size(220, 22);
            this.mnuEditOkEnd.Text = "更新（編集を終了）";
            this.mnuEditOkEnd.Click += new System.EventHandler(this.mnuEditOkEnd_Click);
            // 
            // mnuEditCancelEnd
            // 
            this.mnuEditCancelEnd.Name = "mnuEditCancelEnd";
            this.mnuEditCancelEnd.Size = new System.Drawing.Size(220, 22);
            this.mnuEditCancelEnd.Text = "キャンセル（編集を終了）";
            this.mnuEditCancelEnd.Click += new System.EventHandler(this.mnuEditCancelEnd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(12, 330);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(62, 29);
            this.btnCancel.TabIndex = 36;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(318, 330);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(54, 29);
            this.btnOk.TabIndex = 35;
            this.btnOk.Text = "更新";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlNode
            // 
            this.pnlNode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlNode.Controls.Add(this.gridInfo);
            this.pnlNode.Controls.Add(this.toolStrip1);
            this.pnlNode.Controls.Add(this.richLabel2);
            this.pnlNode.Location = new System.Drawing.Point(10, 65);
            this.pnlNode.Name = "pnlNode";
            this.pnlNode.Size = new System.Drawing.Size(361, 256);
            this.pnlNode.TabIndex = 60;
            // 
            // gridInfo
            // 
            this.gridInfo.AllowUserToAddRows = true;
            this.gridInfo.AllowUserToDeleteRows = true;
            this.gridInfo.AutoHeight = false;
            this.gridInfo.ColumnsNum = 2;
            this.gridInfo.ColumnsText = "X座標:120/Y座標:120";
            this.gridInfo.CurrentCol = 0;
            this.gridInfo.CurrentRow = 0;
            this.gridInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridInfo.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2;
            this.gridInfo.EditModeAlign = System.Windows.Forms.DataGridViewContentAlignment.NotSet;
            this.gridInfo.HeadersVisible = true;
            this.gridInfo.LastColumnAutoMaxSize = false;
            this.gridInfo.Location = new System.Drawing.Point(0, 44);
            this.gridInfo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.gridInfo.MoveToReadOnly = true;
            this.gridInfo.MultiSelect = true;
            this.gridInfo.Name = "gridInfo";
            this.gridInfo.RowHeadersVisible = true;
            this.gridInfo.RowsNum = 2;
            this.gridInfo.SelectedRowIndex = -1;
            this.gridInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.RowHeaderSelect;
            this.gridInfo.Size = new System.Drawing.Size(361, 212);
            this.gridInfo.TabIndex = 70;
            this.gridInfo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridInfo_KeyDown);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripSeparator2,
            this.toolStripButton4,
            this.toolStripButton6});
            this.toolStrip1.Location = new System.Drawing.Point(0, 19);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(361, 25);
            this.toolStrip1.TabIndex = 69;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(48, 22);
            this.toolStripButton1.Text = "行挿入";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(48, 22);
            this.toolStripButton2.Text = "行削除";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(64, 22);
            this.toolStripButton4.Text = "コピー";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6.Image")));
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(76, 22);
            this.toolStripButton6.Text = "貼り付け";
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // richLabel2
            // 
            this.richLabel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.richLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.richLabel2.Location = new System.Drawing.Point(0, 0);
            this.richLabel2.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.richLabel2.Name = "richLabel2";
            this.richLabel2.Size = new System.Drawing.Size(361, 19);
            this.richLabel2.TabIndex = 68;
            this.richLabel2.Text = "座標列";
            this.richLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDel
            // 
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel.Location = new System.Drawing.Point(225, 330);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(87, 29);
            this.btnDel.TabIndex = 61;
            this.btnDel.Text = "要素削除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // FrmEditInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 371);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.pnlNode);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dgvMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEditInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "要素情報の編集";
            this.Load += new System.EventHandler(this.FrmEditInfo_Load);
            this.Shown += new System.EventHandler(this.FrmEditInfo_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmEditInfo_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnlNode.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private GridBox dgvMain;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem mnuEditOK;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCancel;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Panel pnlNode;
        private GridBox gridInfo;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private RichLabel richLabel2;
        private System.Windows.Forms.ToolStripMenuItem mnuDelete;
        private System.Windows.Forms.ToolStripSeparator mnuSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuEditOkEnd;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCancelEnd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.Button btnDel;
    }
}
