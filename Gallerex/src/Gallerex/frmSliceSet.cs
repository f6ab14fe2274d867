/*
 * Modal dialog for editing four file paths, which returns them to the caller only when the user
 * confirms. ShowSet copies the caller's ref strings into the four text boxes, blocks in
 * ShowDialog, and afterwards copies the m_ fields back only if btnOk_Click has set m_Update. Each
 * browse button reuses the single save dialog, seeds it with its own box's current text, and
 * writes the chosen path back into that box. btnClose carries DialogResult.Cancel, so it closes
 * the modal form without running btnOk_Click, and the caller's values stay unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Gallerex
{
    public class FrmSliceSet : Form
    {
        #region "Fields"

        /// <summary>
        /// These hold a snapshot of the four text boxes taken in btnOk_Click; ShowSet hands these
        /// fields back through its ref parameters, not the control texts.
        /// </summary>
        private string m_stable = "";
        private string m_out = "";
        private string m_dat = "";
        private string m_plt = "";
        /// <summary>
        /// True only after OK was pressed during the current ShowSet call.
        /// </summary>
        private bool m_Update;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_stable;
        private System.Windows.Forms.Button btn_stable;
        private System.Windows.Forms.Button btn_out;
        private System.Windows.Forms.TextBox txt_out;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btn_dat;
        private System.Windows.Forms.TextBox txt_dat;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btn_plt;
        private System.Windows.Forms.TextBox txt_plt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        #endregion

        #region "コンストラクタとデストラクタ"

        public FrmSliceSet()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region "公開メソッド"

        /// <summary>
        /// Returns true and overwrites all four ref arguments when the user pressed OK. On Cancel
        /// or when the window is closed, it returns false and leaves every argument as passed in.
        /// vOwnerForm becomes the dialog's owner, which the CenterParent start position centres
        /// against.
        /// </summary>
        public bool ShowSet(
            ref string r_stable, ref string r_out, ref string r_dat, ref string r_plt,
            Form vOwnerForm)
        {
            // Reset first so that a confirmed earlier run on the same form instance cannot make a
            // later cancelled run report an update.
            m_Update = false;
            
            txt_stable.Text = r_stable;
            txt_out.Text = r_out;
            txt_dat.Text = r_dat;
            txt_plt.Text = r_plt;

            // Blocks until the form closes, so the m_Update check below reflects only this dialog
            // session.
            ShowDialog(vOwnerForm);

            if (m_Update)
            {
                r_stable = m_stable;
                r_out = m_out;
                r_dat = m_dat;
                r_plt = m_plt;
            }

            return m_Update;
        }

        #endregion

        #region "イベント処理"

        private void FrmSliceSet_Load(object sender, EventArgs e)
        {
            // Runs before the form is first shown, replacing the designer's fixed captions with
            // values from stApp.gl.
            text_set();
        }

        private void text_set()
        {
            btnClose.Text = stApp.gl("btn_cancel");
            btnOk.Text = stApp.gl("FrmSliceSet_btnOk");
            label1.Text = stApp.gl("FrmSliceSet_label1");
            btn_stable.Text = stApp.gl("btn_sansyou");
            btn_out.Text = stApp.gl("btn_sansyou");
            label2.Text = stApp.gl("FrmSliceSet_label2");
            btn_dat.Text = stApp.gl("btn_sansyou");
            label3.Text = stApp.gl("FrmSliceSet_label3");
            btn_plt.Text = stApp.gl("btn_sansyou");
            label4.Text = stApp.gl("FrmSliceSet_label4");

            Text = stApp.gl("FrmSliceSet_tit");
        }

        private void btn_stable_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Title = stApp.gl("");
            saveFileDialog1.FileName = txt_stable.Text;
            saveFileDialog1.Filter = stApp.gl("");

            // Cancel leaves the box unchanged; any other result takes the selected path.
            if (saveFileDialog1.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }

            txt_stable.Text = saveFileDialog1.FileName;
        }

        private void btn_out_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Title = stApp.gl("");
            saveFileDialog1.FileName = txt_out.Text;
            saveFileDialog1.Filter = stApp.gl("");

            if (saveFileDialog1.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }

            txt_out.Text = saveFileDialog1.FileName;
        }

        private void btn_dat_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Title = stApp.gl("");
            saveFileDialog1.FileName = txt_dat.Text;
            saveFileDialog1.Filter = stApp.gl("");

            if (saveFileDialog1.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }

            txt_dat.Text = saveFileDialog1.FileName;
        }

        private void btn_plt_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Title = stApp.gl("");
            saveFileDialog1.FileName = txt_plt.Text;
            saveFileDialog1.Filter = stApp.gl("");

            if (saveFileDialog1.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }

            txt_plt.Text = saveFileDialog1.FileName;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The fields are filled before Close because ShowSet reads them after ShowDialog
            // returns.
            m_stable = txt_stable.Text;
            m_out = txt_out.Text;
            m_dat = txt_dat.Text;
            m_plt = txt_plt.Text;

            m_Update = true;
            Close();
        }

        #endregion

        #region "Windows Form Designer generated code"

        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_stable = new System.Windows.Forms.TextBox();
            this.btn_stable = new System.Windows.Forms.Button();
            this.btn_out = new System.Windows.Forms.Button();
            this.txt_out = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_dat = new System.Windows.Forms.Button();
            this.txt_dat = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_plt = new System.Windows.Forms.Button();
            this.txt_plt = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(12, 205);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(73, 29);
            this.btnClose.TabIndex = 42;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(302, 205);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(84, 29);
            this.btnOk.TabIndex = 43;
            this.btnOk.Text = "データ変換";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 12);
            this.label1.TabIndex = 44;
            this.label1.Text = "コマンドデータ(*.dat)：";
            // 
            // txt_stable
            // 
            this.txt_stable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_stable.Location = new System.Drawing.Point(14, 24);
            this.txt_stable.Name = "txt_stable";
            this.txt_stable.Size = new System.Drawing.Size(311, 19);
            this.txt_stable.TabIndex = 45;
            // 
            // btn_stable
            // 
            this.btn_stable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_stable.Location = new System.Drawing.Point(331, 22);
            this.btn_stable.Name = "btn_stable";
            this.btn_stable.Size = new System.Drawing.Size(55, 23);
            this.btn_stable.TabIndex = 46;
            this.btn_stable.Text = "参照";
            this.btn_stable.UseVisualStyleBackColor = true;
            this.btn_stable.Click += new System.EventHandler(this.btn_stable_Click);
            // 
            // btn_out
            // 
            this.btn_out.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_out.Location = new System.Drawing.Point(331, 68);
            this.btn_out.Name = "btn_out";
            this.btn_out.Size = new System.Drawing.Size(55, 23);
            this.btn_out.TabIndex = 49;
            this.btn_out.Text = "参照";
            this.btn_out.UseVisualStyleBackColor = true;
            this.btn_out.Click += new System.EventHandler(this.btn_out_Click);
            // 
            // txt_out
            // 
            this.txt_out.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_out.Location = new System.Drawing.Point(14, 70);
            this.txt_out.Name = "txt_out";
            this.txt_out.Size = new System.Drawing.Size(311, 19);
            this.txt_out.TabIndex = 48;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 12);
            this.label2.TabIndex = 47;
            this.label2.Text = "結果データ(*.out)：";
            // 
            // btn_dat
            // 
            this.btn_dat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_dat.Location = new System.Drawing.Point(331, 114);
            this.btn_dat.Name = "btn_dat";
            this.btn_dat.Size = new System.Drawing.Size(55, 23);
            this.btn_dat.TabIndex = 52;
            this.btn_dat.Text = "参照";
            this.btn_dat.UseVisualStyleBackColor = true;
            this.btn_dat.Click += new System.EventHandler(this.btn_dat_Click);
            // 
            // txt_dat
            // 
            this.txt_dat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_dat.Location = new System.Drawing.Point(14, 116);
            this.txt_dat.Name = "txt_dat";
            this.txt_dat.Size = new System.Drawing.Size(311, 19);
            this.txt_dat.TabIndex = 51;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 12);
            this.label3.TabIndex = 50;
            this.label3.Text = "スライス情報データ(*.dat)：";
            // 
            // btn_plt
            // 
            this.btn_plt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_plt.Location = new System.Drawing.Point(331, 160);
            this.btn_plt.Name = "btn_plt";
            this.btn_plt.Size = new System.Drawing.Size(55, 23);
            this.btn_plt.TabIndex = 55;
            this.btn_plt.Text = "参照";
            this.btn_plt.UseVisualStyleBackColor = true;
            this.btn_plt.Click += new System.EventHandler(this.btn_plt_Click);
            // 
            // txt_plt
            // 
            this.txt_plt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_plt.Location = new System.Drawing.Point(14, 162);
            this.txt_plt.Name = "txt_plt";
            this.txt_plt.Size = new System.Drawing.Size(311, 19);
            this.txt_plt.TabIndex = 54;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 147);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 12);
            this.label4.TabIndex = 53;
            this.label4.Text = "描画データ(*.plt)：";
            // 
            // FrmSliceSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(398, 246);
            this.Controls.Add(this.btn_plt);
            this.Controls.Add(this.txt_plt);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btn_dat);
            this.Controls.Add(this.txt_dat);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btn_out);
            this.Controls.Add(this.txt_out);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_stable);
            this.Controls.Add(this.txt_stable);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnClose);
            this.Name = "FrmSliceSet";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "スライス情報作成";
            this.Load += new System.EventHandler(this.FrmSliceSet_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
