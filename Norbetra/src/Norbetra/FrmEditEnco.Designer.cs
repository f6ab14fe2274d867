namespace Norbetra
{
    partial class FrmEditEnco
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TextBox txtID;
        private System.Windows.Forms.TextBox txtCenterX;
        private System.Windows.Forms.TextBox txtRadius;
        private RichLabel lblCenterPoint;
        private RichLabel lblCenterX;
        private RichLabel lblCenterY;
        private System.Windows.Forms.TextBox txtCenterY;
        private RichLabel lblRadius;
        private RichLabel richLabel5;
        private RichLabel lblPickCenterPoint;
        private RichLabel lblPickRadius;
        private RichLabel richLabel8;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolLeftTop;
        private System.Windows.Forms.ToolStripButton toolRightTop;
        private System.Windows.Forms.ToolStripButton toolLeftBottom;
        private System.Windows.Forms.ToolStripButton toolRightBottom;
        private RichLabel richLabel1;
        private System.Windows.Forms.CheckBox chkArcX;
        private System.Windows.Forms.Button btnDelete;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEditEnco));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.txtID = new System.Windows.Forms.TextBox();
            this.txtCenterX = new System.Windows.Forms.TextBox();
            this.txtRadius = new System.Windows.Forms.TextBox();
            this.txtCenterY = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolLeftTop = new System.Windows.Forms.ToolStripButton();
            this.toolRightTop = new System.Windows.Forms.ToolStripButton();
            this.toolLeftBottom = new System.Windows.Forms.ToolStripButton();
            this.toolRightBottom = new System.Windows.Forms.ToolStripButton();
            this.chkArcX = new System.Windows.Forms.CheckBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.richLabel1 = new Norbetra.RichLabel();
            this.richLabel8 = new Norbetra.RichLabel();
            this.lblPickRadius = new Norbetra.RichLabel();
            this.lblPickCenterPoint = new Norbetra.RichLabel();
            this.richLabel5 = new Norbetra.RichLabel();
            this.lblRadius = new Norbetra.RichLabel();
            this.lblCenterY = new Norbetra.RichLabel();
            this.lblCenterX = new Norbetra.RichLabel();
            this.lblCenterPoint = new Norbetra.RichLabel();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(12, 190);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 29);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(188, 190);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(66, 29);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "確定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txtID
            // 
            this.txtID.Location = new System.Drawing.Point(132, 36);
            this.txtID.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(121, 19);
            this.txtID.TabIndex = 0;
            // 
            // txtCenterX
            // 
            this.txtCenterX.Location = new System.Drawing.Point(132, 61);
            this.txtCenterX.Margin = new System.Windows.Forms.Padding(1, 3, 3, 0);
            this.txtCenterX.Name = "txtCenterX";
            this.txtCenterX.Size = new System.Drawing.Size(121, 19);
            this.txtCenterX.TabIndex = 1;
            this.txtCenterX.Enter += new System.EventHandler(this.lblPickCenterPoint_Click);
            this.txtCenterX.Click += new System.EventHandler(this.lblPickCenterPoint_Click);
            this.txtCenterX.Validating += new System.ComponentModel.CancelEventHandler(this.txtRadius_Validating);
            this.txtCenterX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRadius_KeyDown);
            // 
            // txtRadius
            // 
            this.txtRadius.Location = new System.Drawing.Point(132, 106);
            this.txtRadius.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.txtRadius.Name = "txtRadius";
            this.txtRadius.Size = new System.Drawing.Size(121, 19);
            this.txtRadius.TabIndex = 3;
            this.txtRadius.Enter += new System.EventHandler(this.lblPickRadius_Click);
            this.txtRadius.Click += new System.EventHandler(this.lblPickRadius_Click);
            this.txtRadius.Validating += new System.ComponentModel.CancelEventHandler(this.txtRadius_Validating);
            this.txtRadius.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRadius_KeyDown);
            // 
            // txtCenterY
            // 
            this.txtCenterY.Location = new System.Drawing.Point(132, 81);
            this.txtCenterY.Margin = new System.Windows.Forms.Padding(1, 1, 3, 3);
            this.txtCenterY.Name = "txtCenterY";
            this.txtCenterY.Size = new System.Drawing.Size(121, 19);
            this.txtCenterY.TabIndex = 2;
            this.txtCenterY.Enter += new System.EventHandler(this.lblPickCenterPoint_Click);
            this.txtCenterY.Click += new System.EventHandler(this.lblPickCenterPoint_Click);
            this.txtCenterY.Validating += new System.ComponentModel.CancelEventHandler(this.txtRadius_Validating);
            this.txtCenterY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRadius_KeyDown);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(132, 156);
            this.textBox1.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(121, 19);
            this.textBox1.TabIndex = 4;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolLeftTop,
            this.toolRightTop,
            this.toolLeftBottom,
            this.toolRightBottom});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(266, 25);
            this.toolStrip1.TabIndex = 31;
            this.toolStrip1.Text = "toolStrip1";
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
            this.toolLeftTop.Click += new System.EventHandler(this.toolLeftTop_Click);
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
            this.toolRightTop.Click += new System.EventHandler(this.toolRightTop_Click);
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
            this.toolLeftBottom.Click += new System.EventHandler(this.toolLeftBottom_Click);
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
            this.toolRightBottom.Click += new System.EventHandler(this.toolRightBottom_Click);
            // 
            // chkArcX
            // 
            this.chkArcX.AutoSize = true;
            this.chkArcX.Checked = true;
            this.chkArcX.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkArcX.Location = new System.Drawing.Point(134, 134);
            this.chkArcX.Name = "chkArcX";
            this.chkArcX.Size = new System.Drawing.Size(79, 16);
            this.chkArcX.TabIndex = 33;
            this.chkArcX.Text = "X正値方向";
            this.chkArcX.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(117, 190);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(65, 29);
            this.btnDelete.TabIndex = 34;
            this.btnDelete.Text = "削除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // richLabel1
            // 
            this.richLabel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.richLabel1.Location = new System.Drawing.Point(34, 131);
            this.richLabel1.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.richLabel1.Name = "richLabel1";
            this.richLabel1.Size = new System.Drawing.Size(97, 19);
            this.richLabel1.TabIndex = 32;
            this.richLabel1.Text = "円弧方向";
            this.richLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // richLabel8
            // 
            this.richLabel8.BackColor = System.Drawing.SystemColors.ControlLight;
            this.richLabel8.Location = new System.Drawing.Point(34, 156);
            this.richLabel8.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.richLabel8.Name = "richLabel8";
            this.richLabel8.Size = new System.Drawing.Size(97, 19);
            this.richLabel8.TabIndex = 30;
            this.richLabel8.Text = "XXXX";
            this.richLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPickRadius
            // 
            this.lblPickRadius.BackColor = System.Drawing.SystemColors.Control;
            this.lblPickRadius.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPickRadius.Location = new System.Drawing.Point(9, 106);
            this.lblPickRadius.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.lblPickRadius.Name = "lblPickRadius";
            this.lblPickRadius.Size = new System.Drawing.Size(24, 19);
            this.lblPickRadius.TabIndex = 29;
            this.lblPickRadius.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPickRadius.Click += new System.EventHandler(this.lblPickRadius_Click);
            // 
            // lblPickCenterPoint
            // 
            this.lblPickCenterPoint.BackColor = System.Drawing.Color.LightCyan;
            this.lblPickCenterPoint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPickCenterPoint.Image = global::Norbetra.Properties.Resources.mouse;
            this.lblPickCenterPoint.Location = new System.Drawing.Point(9, 61);
            this.lblPickCenterPoint.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.lblPickCenterPoint.Name = "lblPickCenterPoint";
            this.lblPickCenterPoint.Size = new System.Drawing.Size(24, 39);
            this.lblPickCenterPoint.TabIndex = 28;
            this.lblPickCenterPoint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPickCenterPoint.Click += new System.EventHandler(this.lblPickCenterPoint_Click);
            // 
            // richLabel5
            // 
            this.richLabel5.BackColor = System.Drawing.SystemColors.ControlLight;
            this.richLabel5.Location = new System.Drawing.Point(34, 36);
            this.richLabel5.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.richLabel5.Name = "richLabel5";
            this.richLabel5.Size = new System.Drawing.Size(97, 19);
            this.richLabel5.TabIndex = 27;
            this.richLabel5.Text = "ID";
            this.richLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRadius
            // 
            this.lblRadius.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblRadius.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRadius.Location = new System.Drawing.Point(34, 106);
            this.lblRadius.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.lblRadius.Name = "lblRadius";
            this.lblRadius.Size = new System.Drawing.Size(97, 19);
            this.lblRadius.TabIndex = 26;
            this.lblRadius.Text = "半径";
            this.lblRadius.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblRadius.Click += new System.EventHandler(this.lblPickRadius_Click);
            // 
            // lblCenterY
            // 
            this.lblCenterY.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblCenterY.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCenterY.Location = new System.Drawing.Point(108, 81);
            this.lblCenterY.Margin = new System.Windows.Forms.Padding(1, 1, 0, 3);
            this.lblCenterY.Name = "lblCenterY";
            this.lblCenterY.Size = new System.Drawing.Size(23, 19);
            this.lblCenterY.TabIndex = 25;
            this.lblCenterY.Text = "Y";
            this.lblCenterY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCenterY.Click += new System.EventHandler(this.lblPickCenterPoint_Click);
            // 
            // lblCenterX
            // 
            this.lblCenterX.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblCenterX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCenterX.Location = new System.Drawing.Point(108, 61);
            this.lblCenterX.Margin = new System.Windows.Forms.Padding(1, 3, 0, 0);
            this.lblCenterX.Name = "lblCenterX";
            this.lblCenterX.Size = new System.Drawing.Size(23, 19);
            this.lblCenterX.TabIndex = 23;
            this.lblCenterX.Text = "X";
            this.lblCenterX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCenterX.Click += new System.EventHandler(this.lblPickCenterPoint_Click);
            // 
            // lblCenterPoint
            // 
            this.lblCenterPoint.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblCenterPoint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCenterPoint.Location = new System.Drawing.Point(34, 61);
            this.lblCenterPoint.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.lblCenterPoint.Name = "lblCenterPoint";
            this.lblCenterPoint.Size = new System.Drawing.Size(73, 39);
            this.lblCenterPoint.TabIndex = 22;
            this.lblCenterPoint.Text = "中心座標";
            this.lblCenterPoint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCenterPoint.Click += new System.EventHandler(this.lblPickCenterPoint_Click);
            // 
            // FrmEditEnco
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(266, 231);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.chkArcX);
            this.Controls.Add(this.richLabel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.richLabel8);
            this.Controls.Add(this.lblPickRadius);
            this.Controls.Add(this.lblPickCenterPoint);
            this.Controls.Add(this.richLabel5);
            this.Controls.Add(this.lblRadius);
            this.Controls.Add(this.lblCenterY);
            this.Controls.Add(this.txtCenterY);
            this.Controls.Add(this.lblCenterX);
            this.Controls.Add(this.lblCenterPoint);
            this.Controls.Add(this.txtRadius);
            this.Controls.Add(this.txtCenterX);
            this.Controls.Add(this.txtID);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEditEnco";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "円弧図形要素の編集";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmEditEnco_FormClosing);
            this.Load += new System.EventHandler(this.FrmEditEnco_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
