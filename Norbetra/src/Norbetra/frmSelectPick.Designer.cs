namespace Norbetra
{
	partial class FrmSelectPick
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectPick));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolLeftTop = new System.Windows.Forms.ToolStripButton();
			this.toolRightTop = new System.Windows.Forms.ToolStripButton();
			this.toolLeftBottom = new System.Windows.Forms.ToolStripButton();
			this.toolRightBottom = new System.Windows.Forms.ToolStripButton();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.lstSelect = new System.Windows.Forms.ListBox();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolLeftTop,
			this.toolRightTop,
			this.toolLeftBottom,
			this.toolRightBottom});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(399, 25);
			this.toolStrip1.TabIndex = 34;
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
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(12, 149);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(91, 29);
			this.btnCancel.TabIndex = 33;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.Location = new System.Drawing.Point(296, 149);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(91, 29);
			this.btnOk.TabIndex = 32;
			this.btnOk.Text = "確定";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// lstSelect
			// 
			this.lstSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lstSelect.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lstSelect.FormattingEnabled = true;
			this.lstSelect.ItemHeight = 12;
			this.lstSelect.Location = new System.Drawing.Point(11, 36);
			this.lstSelect.Name = "lstSelect";
			this.lstSelect.Size = new System.Drawing.Size(375, 100);
			this.lstSelect.TabIndex = 35;
			this.lstSelect.SelectedIndexChanged += new System.EventHandler(this.lstSelect_SelectedIndexChanged);
			// 
			// FrmSelectPick
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(399, 190);
			this.Controls.Add(this.lstSelect);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmSelectPick";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "要素選択";
			this.Load += new System.EventHandler(this.FrmSelectPick_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSelectPick_FormClosing);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolLeftTop;
		private System.Windows.Forms.ToolStripButton toolRightTop;
		private System.Windows.Forms.ToolStripButton toolLeftBottom;
		private System.Windows.Forms.ToolStripButton toolRightBottom;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.ListBox lstSelect;
	}
}
