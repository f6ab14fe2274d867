namespace Norbetra
{
    partial class PageEditEnko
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageEditEnko));
            this.btnDelete = new System.Windows.Forms.Button();
            this.chkArcX = new System.Windows.Forms.CheckBox();
            this.richLabel1 = new Norbetra.RichLabel();
            this.lblPickRadius = new Norbetra.RichLabel();
            this.lblPickCenterPoint = new Norbetra.RichLabel();
            this.richLabel5 = new Norbetra.RichLabel();
            this.lblRadius = new Norbetra.RichLabel();
            this.lblCenterY = new Norbetra.RichLabel();
            this.txtCenterY = new System.Windows.Forms.TextBox();
            this.lblCenterX = new Norbetra.RichLabel();
            this.lblCenterPoint = new Norbetra.RichLabel();
            this.txtRadius = new System.Windows.Forms.TextBox();
            this.txtCenterX = new System.Windows.Forms.TextBox();
            this.txtID = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolLeftTop = new System.Windows.Forms.ToolStripButton();
            this.toolRightTop = new System.Windows.Forms.ToolStripButton();
            this.toolLeftBottom = new System.Windows.Forms.ToolStripButton();
            this.toolRightBottom = new System.Windows.Forms.ToolStripButton();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlNode = new System.Windows.Forms.Panel();
            this.gridInfo = new Norbetra.GridBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.richLabel2 = new Norbetra.RichLabel();
            this.pnlTop.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlNode.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(93, 9);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(65, 29);
            this.btnDelete.TabIndex = 52;
            this.btnDelete.Text = "削除";
            this.btnDelete.UseVisualStyleBackColor = true;
            // 
            // chkArcX
            // 
            this.chkArcX.AutoSize = true;
            this.chkArcX.Checked = true;
            this.chkArcX.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkArcX.Location = new System.Drawing.Point(128, 154);
            this.chkArcX.Name = "chkArcX";
            this.chkArcX.Size = new System.Drawing.Size(79, 16);
            this.chkArcX.TabIndex = 51;
            this.chkArcX.Text = "X正値方向";
            this.chkArcX.UseVisualStyleBackColor = true;
            // 
            // richLabel1
            // 
            this.richLabel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.richLabel1.Location = new System.Drawing.Point(28, 151);
            this.richLabel1.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.richLabel1.Name = "richLabel1";
            this.richLabel1.Size = new System.Drawing.Size(97, 19);
            this.richLabel1.TabIndex = 50;
            this.richLabel1.Text = "円弧方向";
            this.richLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPickRadius
            // 
            this.lblPickRadius.BackColor = System.Drawing.SystemColors.Control;
            this.lblPickRadius.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPickRadius.Location = new System.Drawing.Point(3, 126);
            this.lblPickRadius.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.lblPickRadius.Name = "lblPickRadius";
            this.lblPickRadius.Size = new System.Drawing.Size(24, 19);
            this.lblPickRadius.TabIndex = 48;
            this.lblPickRadius.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPickCenterPoint
            // 
            this.lblPickCenterPoint.BackColor = System.Drawing.Color.LightCyan;
            this.lblPickCenterPoint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPickCenterPoint.Image = global::Norbetra.Properties.Resources.mouse;
            this.lblPickCenterPoint.Location = new System.Drawing.Point(3, 81);
            this.lblPickCenterPoint.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.lblPickCenterPoint.Name = "lblPickCenterPoint";
            this.lblPickCenterPoint.Size = new System.Drawing.Size(24, 39);
            this.lblPickCenterPoint.TabIndex = 47;
            this.lblPickCenterPoint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // richLabel5
            // 
            this.richLabel5.BackColor = System.Drawing.SystemColors.ControlLight;
            this.richLabel5.Location = new System.Drawing.Point(28, 56);
            this.richLabel5.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.richLabel5.Name = "richLabel5";
            this.richLabel5.Size = new System.Drawing.Size(97, 19);
            this.richLabel5.TabIndex = 46;
            this.richLabel5.Text = "ID";
            this.richLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRadius
            // 
            this.lblRadius.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblRadius.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRadius.Location = new System.Drawing.Point(28, 126);
            this.lblRadius.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.lblRadius.Name = "lblRadius";
            this.lblRadius.Size = new System.Drawing.Size(97, 19);
            this.lblRadius.TabIndex = 45;
            this.lblRadius.Text = "半径";
            this.lblRadius.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCenterY
            // 
            this.lblCenterY.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblCenterY.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCenterY.Location = new System.Drawing.Point(102, 101);
            this.lblCenterY.Margin = new System.Windows.Forms.Padding(1, 1, 0, 3);
            this.lblCenterY.Name = "lblCenterY";
            this.lblCenterY.Size = new System.Drawing.Size(23, 19);
            this.lblCenterY.TabIndex = 44;
            this.lblCenterY.Text = "Y";
            this.lblCenterY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCenterY
            // 
            this.txtCenterY.Location = new System.Drawing.Point(126, 101);
            this.txtCenterY.Margin = new System.Windows.Forms.Padding(1, 1, 3, 3);
            this.txtCenterY.Name = "txtCenterY";
            this.txtCenterY.Size = new System.Drawing.Size(121, 19);
            this.txtCenterY.TabIndex = 37;
            // 
            // lblCenterX
            // 
            this.lblCenterX.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblCenterX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCenterX.Location = new System.Drawing.Point(102, 81);
            this.lblCenterX.Margin = new System.Windows.Forms.Padding(1, 3, 0, 0);
            this.lblCenterX.Name = "lblCenterX";
            this.lblCenterX.Size = new System.Drawing.Size(23, 19);
            this.lblCenterX.TabIndex = 43;
            this.lblCenterX.Text = "X";
            this.lblCenterX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCenterPoint
            // 
            this.lblCenterPoint.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblCenterPoint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCenterPoint.Location = new System.Drawing.Point(28, 81);
            this.lblCenterPoint.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.lblCenterPoint.Name = "lblCenterPoint";
            this.lblCenterPoint.Size = new System.Drawing.Size(73, 39);
            this.lblCenterPoint.TabIndex = 42;
            this.lblCenterPoint.Text = "中心座標";
            this.lblCenterPoint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtRadius
            // 
            this.txtRadius.Location = new System.Drawing.Point(126, 126);
            this.txtRadius.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.txtRadius.Name = "txtRadius";
            this.txtRadius.Size = new System.Drawing.Size(121, 19);
            this.txtRadius.TabIndex = 38;
            // 
            // txtCenterX
            // 
            this.txtCenterX.Location = new System.Drawing.Point(126, 81);
            this.txtCenterX.Margin = new System.Windows.Forms.Padding(1, 3, 3, 0);
            this.txtCenterX.Name = "txtCenterX";
            this.txtCenterX.Size = new System.Drawing.Size(121, 19);
            this.txtCenterX.TabIndex = 36;
            // 
            // txtID
            // 
            this.txtID.Location = new System.Drawing.Point(126, 56);
            this.txtID.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(121, 19);
            this.txtID.TabIndex = 35;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(16, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 29);
            this.btnCancel.TabIndex = 41;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(173, 9);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(66, 29);
            this.btnOk.TabIndex = 40;
            this.btnOk.Text = "確定";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.toolStrip2);
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Controls.Add(this.richLabel5);
            this.pnlTop.Controls.Add(this.chkArcX);
            this.pnlTop.Controls.Add(this.txtID);
            this.pnlTop.Controls.Add(this.richLabel1);
            this.pnlTop.Controls.Add(this.txtCenterX);
            this.pnlTop.Controls.Add(this.lblPickRadius);
            this.pnlTop.Controls.Add(this.txtRadius);
            this.pnlTop.Controls.Add(this.lblPickCenterPoint);
            this.pnlTop.Controls.Add(this.lblCenterPoint);
            this.pnlTop.Controls.Add(this.lblCenterX);
            this.pnlTop.Controls.Add(this.lblRadius);
            this.pnlTop.Controls.Add(this.txtCenterY);
            this.pnlTop.Controls.Add(this.lblCenterY);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(255, 178);
            this.pnlTop.TabIndex = 57;
            this.pnlTop.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTop_Paint);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolLeftTop,
            this.toolRightTop,
            this.toolLeftBottom,
            this.toolRightBottom});
            this.toolStrip2.Location = new System.Drawing.Point(0, 23);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(255, 25);
            this.toolStrip2.TabIndex = 57;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolLeftTop
            // 
            this.toolLeftTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLeftTop.Image = ((System.Drawing.Image)(resources.GetObject("toolLeftTop.Image")));
            this.toolLeftTop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolLeftTop.Name = "toolLeftTop";
            this.toolLeftTop.Size = new System.Drawing.Size(23, 22);
            this.toolLeftTop.Text = "toolStripButton1";
            this.toolLeftTop.ToolTipText = "ツールボックスを左上に移動";
            // 
            // toolRightTop
            // 
            this.toolRightTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolRightTop.Image = ((System.Drawing.Image)(resources.GetObject("toolRightTop.Image")));
            this.toolRightTop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRightTop.Name = "toolRightTop";
            this.toolRightTop.Size = new System.Drawing.Size(23, 22);
            this.toolRightTop.Text = "toolStripButton2";
            this.toolRightTop.ToolTipText = "ツールボックスを右上に移動";
            // 
            // toolLeftBottom
            // 
            this.toolLeftBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLeftBottom.Image = ((System.Drawing.Image)(resources.GetObject("toolLeftBottom.Image")));
            this.toolLeftBottom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolLeftBottom.Name = "toolLeftBottom";
            this.toolLeftBottom.Size = new System.Drawing.Size(23, 22);
            this.toolLeftBottom.Text = "toolStripButton3";
            this.toolLeftBottom.ToolTipText = "ツールボックスを左下に移動";
            // 
            // toolRightBottom
            // 
            this.toolRightBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolRightBottom.Image = ((System.Drawing.Image)(resources.GetObject("toolRightBottom.Image")));
            this.toolRightBottom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRightBottom.Name = "toolRightBottom";
            this.toolRightBottom.Size = new System.Drawing.Size(23, 22);
            this.toolRightBottom.Text = "toolStripButton4";
            this.toolRightBottom.ToolTipText = "ツールボックスを右下に移動";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(183)))));
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(255, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "要素の編集";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Controls.Add(this.btnDelete);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 376);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(255, 50);
            this.pnlBottom.TabIndex = 58;
            // 
            // pnlNode
            // 
            this.pnlNode.Controls.Add(this.gridInfo);
            this.pnlNode.Controls.Add(this.toolStrip1);
            this.pnlNode.Controls.Add(this.richLabel2);
            this.pnlNode.Location = new System.Drawing.Point(7, 184);
            this.pnlNode.Name = "pnlNode";
            this.pnlNode.Size = new System.Drawing.Size(240, 186);
            this.pnlNode.TabIndex = 59;
            this.pnlNode.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlNode_Paint);
            // 
            // gridInfo
            // 
            this.gridInfo.AllowUserToAddRows = false;
            this.gridInfo.AllowUserToDeleteRows = false;
            this.gridInfo.AutoHeight = false;
            this.gridInfo.ColumnsNum = 2;
            this.gridInfo.ColumnsText = "X座標:80/Y座標:80";
            this.gridInfo.CurrentCol = 0;
            this.gridInfo.CurrentRow = 0;
            this.gridInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridInfo.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2;
            this.gridInfo.EditModeAlign = System.Windows.Forms.DataGridViewContentAlignment.NotSet;
            this.gridInfo.HeadersVisible = true;
            this.gridInfo.LastColumnAutoMaxSize = false;
            this.gridInfo.Location = new System.Drawing.Point(0, 44);
            this.gridInfo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.gridInfo.MoveToReadOnly = false;
            this.gridInfo.MultiSelect = false;
            this.gridInfo.Name = "gridInfo";
            this.gridInfo.RowHeadersVisible = true;
            this.gridInfo.RowsNum = 2;
            this.gridInfo.SelectedRowIndex = -1;
            this.gridInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.RowHeaderSelect;
            this.gridInfo.Size = new System.Drawing.Size(240, 142);
            this.gridInfo.TabIndex = 70;
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 19);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(240, 25);
            this.toolStrip1.TabIndex = 69;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(45, 22);
            this.toolStripButton1.Text = "行挿入";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(45, 22);
            this.toolStripButton2.Text = "行削除";
            // 
            // richLabel2
            // 
            this.richLabel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.richLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.richLabel2.Location = new System.Drawing.Point(0, 0);
            this.richLabel2.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.richLabel2.Name = "richLabel2";
            this.richLabel2.Size = new System.Drawing.Size(240, 19);
            this.richLabel2.TabIndex = 68;
            this.richLabel2.Text = "座標列";
            this.richLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PageEditEnko
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.pnlNode);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Name = "PageEditEnko";
            this.Size = new System.Drawing.Size(255, 426);
            this.Load += new System.EventHandler(this.PageEditEnko_Load);
            this.VisibleChanged += new System.EventHandler(this.PageEditEnko_VisibleChanged);
            this.PageActive += new System.EventHandler(this.PageEditEnko_PageActive);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlNode.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.CheckBox chkArcX;
        private RichLabel richLabel1;
        private RichLabel lblPickRadius;
        private RichLabel lblPickCenterPoint;
        private RichLabel richLabel5;
        private RichLabel lblRadius;
        private RichLabel lblCenterY;
        private System.Windows.Forms.TextBox txtCenterY;
        private RichLabel lblCenterX;
        private RichLabel lblCenterPoint;
        private System.Windows.Forms.TextBox txtRadius;
        private System.Windows.Forms.TextBox txtCenterX;
        private System.Windows.Forms.TextBox txtID;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolLeftTop;
        private System.Windows.Forms.ToolStripButton toolRightTop;
        private System.Windows.Forms.ToolStripButton toolLeftBottom;
        private System.Windows.Forms.ToolStripButton toolRightBottom;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlNode;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private RichLabel richLabel2;
        private GridBox gridInfo;
    }
}
