using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Norbetra {
    public partial class FrmViewSetting : Form {
        private NorbetraObject m_NorbetraObj;
        private bool m_Update;

        /// <summary>Required designer variable.</summary>
        private IContainer components = null;

        private GroupBox groupBox3;
        private RadioButton rdoNodeLabelNode;
        private RadioButton rdoNodeLabelNothing;
        private GroupBox groupBox2;
        private RadioButton rdoElemLabelProp;
        private RadioButton rdoElemLabelElem;
        private RadioButton rdoElemLabelNothing;
        private GroupBox groupBox1;
        private RadioButton rdoElemColProp;
        private RadioButton rdoElemColNothing;
        private CheckBox chkView;
        private Button btnOk;
        private Button btnCancel;
        private ColorDialog colorDlg;
        private Button btnLineColor;
        private GroupBox groupBox4;
        private CheckBox chkLineVisible;
        private PictureBox picLineColor;
        private Label label1;
        private GroupBox groupBox5;
        private Label label2;
        private CheckBox chkNodeVisible;
        private PictureBox picNodeColor;
        private Button btnNodeColor;
        private GroupBox groupBox6;
        private Label label3;
        private PictureBox picEnkoColor;
        private Button btnEnkoColor;

        public bool ShowSetting(NorbetraObject vNorbetraObject, Form vOwnerForm) {
            m_NorbetraObj = vNorbetraObject;
            m_Update = false;

            chkView.Checked = m_NorbetraObj.Visible;
            chkLineVisible.Checked = m_NorbetraObj.LineVisible;
            picLineColor.BackColor = m_NorbetraObj.LineColor;
            chkNodeVisible.Checked = m_NorbetraObj.NodeVisible;
            picNodeColor.BackColor = m_NorbetraObj.NodeColor;
            picEnkoColor.BackColor = m_NorbetraObj.EnkoColor;

            NorbetraBrushStyle vBrushStyle = m_NorbetraObj.BrushStyle;
            switch ( vBrushStyle ) {
            case NorbetraBrushStyle.PropertyColor:
                rdoElemColProp.Checked = true;
                break;
            default:
                rdoElemColNothing.Checked = true;
                break;
            }

            NorbetraElementLabelStyle vElemLabelStyle = m_NorbetraObj.ElementLabelStyle;
            switch ( vElemLabelStyle ) {
            case NorbetraElementLabelStyle.ElemID:
                rdoElemLabelElem.Checked = true;
                break;
            case NorbetraElementLabelStyle.PropID:
                rdoElemLabelProp.Checked = true;
                break;
            default:
                rdoElemLabelNothing.Checked = true;
                break;
            }

            NorbetraNodeLabelStyle vNodeLabelStyle = m_NorbetraObj.NodeLabelStyle;
            switch ( vNodeLabelStyle ) {
            case NorbetraNodeLabelStyle.NodeID:
                rdoNodeLabelNode.Checked = true;
                break;
            default:
                rdoNodeLabelNothing.Checked = true;
                break;
            }

            ShowDialog(vOwnerForm);

            return m_Update;
        }

        private void btnOk_Click(object sender, System.EventArgs e) {
            m_NorbetraObj.Visible = chkView.Checked;
            m_NorbetraObj.LineVisible = chkLineVisible.Checked;
            m_NorbetraObj.LineColor = picLineColor.BackColor;
            m_NorbetraObj.NodeVisible = chkNodeVisible.Checked;
            m_NorbetraObj.NodeColor = picNodeColor.BackColor;
            m_NorbetraObj.EnkoColor = picEnkoColor.BackColor;

            if ( rdoElemColNothing.Checked ) {
                m_NorbetraObj.BrushStyle = NorbetraBrushStyle.NormalBlack;
            }
            else {
                m_NorbetraObj.BrushStyle = NorbetraBrushStyle.PropertyColor;
            }

            if ( rdoElemLabelNothing.Checked ) {
                m_NorbetraObj.ElementLabelStyle = NorbetraElementLabelStyle.Nothing;
            }
            else if ( rdoElemLabelElem.Checked ) {
                m_NorbetraObj.ElementLabelStyle = NorbetraElementLabelStyle.ElemID;
            }
            else {
                m_NorbetraObj.ElementLabelStyle = NorbetraElementLabelStyle.PropID;
            }

            if ( rdoNodeLabelNothing.Checked ) {
                m_NorbetraObj.NodeLabelStyle = NorbetraNodeLabelStyle.Nothing;
            }
            else {
                m_NorbetraObj.NodeLabelStyle = NorbetraNodeLabelStyle.NodeID;
            }

            m_Update = true;
            Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e) {
            m_Update = false;
            Close();
        }

        private void btnLineColor_Click(object sender, System.EventArgs e) {
            colorDlg.SolidColorOnly = true;
            colorDlg.Color = picLineColor.BackColor;
            if ( colorDlg.ShowDialog(this) == DialogResult.Cancel ) {
                return;
            }

            picLineColor.BackColor = colorDlg.Color;
        }

        private void btnNodeColor_Click(object sender, System.EventArgs e) {
            colorDlg.SolidColorOnly = true;
            colorDlg.Color = picNodeColor.BackColor;
            if ( colorDlg.ShowDialog(this) == DialogResult.Cancel ) {
                return;
            }

            picNodeColor.BackColor = colorDlg.Color;
        }

        private void btnEnkoColor_Click(object sender, System.EventArgs e) {
            colorDlg.SolidColorOnly = true;
            colorDlg.Color = picEnkoColor.BackColor;
            if ( colorDlg.ShowDialog(this) == DialogResult.Cancel ) {
                return;
            }

            picEnkoColor.BackColor = colorDlg.Color;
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
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rdoNodeLabelNode = new System.Windows.Forms.RadioButton();
            this.rdoNodeLabelNothing = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdoElemLabelProp = new System.Windows.Forms.RadioButton();
            this.rdoElemLabelElem = new System.Windows.Forms.RadioButton();
            this.rdoElemLabelNothing = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdoElemColProp = new System.Windows.Forms.RadioButton();
            this.rdoElemColNothing = new System.Windows.Forms.RadioButton();
            this.chkView = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.colorDlg = new System.Windows.Forms.ColorDialog();
            this.btnLineColor = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkLineVisible = new System.Windows.Forms.CheckBox();
            this.picLineColor = new System.Windows.Forms.PictureBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkNodeVisible = new System.Windows.Forms.CheckBox();
            this.picNodeColor = new System.Windows.Forms.PictureBox();
            this.btnNodeColor = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.picEnkoColor = new System.Windows.Forms.PictureBox();
            this.btnEnkoColor = new System.Windows.Forms.Button();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLineColor)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNodeColor)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEnkoColor)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rdoNodeLabelNode);
            this.groupBox3.Controls.Add(this.rdoNodeLabelNothing);
            this.groupBox3.Location = new System.Drawing.Point(298, 110);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(137, 89);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "節点ラベル";
            // 
            // rdoNodeLabelNode
            // 
            this.rdoNodeLabelNode.AutoSize = true;
            this.rdoNodeLabelNode.Location = new System.Drawing.Point(6, 40);
            this.rdoNodeLabelNode.Name = "rdoNodeLabelNode";
            this.rdoNodeLabelNode.Size = new System.Drawing.Size(58, 16);
            this.rdoNodeLabelNode.TabIndex = 1;
            this.rdoNodeLabelNode.Text = "節点ID";
            this.rdoNodeLabelNode.UseVisualStyleBackColor = true;
            // 
            // rdoNodeLabelNothing
            // 
            this.rdoNodeLabelNothing.AutoSize = true;
            this.rdoNodeLabelNothing.Checked = true;
            this.rdoNodeLabelNothing.Location = new System.Drawing.Point(6, 18);
            this.rdoNodeLabelNothing.Name = "rdoNodeLabelNothing";
            this.rdoNodeLabelNothing.Size = new System.Drawing.Size(42, 16);
            this.rdoNodeLabelNothing.TabIndex = 0;
            this.rdoNodeLabelNothing.TabStop = true;
            this.rdoNodeLabelNothing.Text = "なし";
            this.rdoNodeLabelNothing.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdoElemLabelProp);
            this.groupBox2.Controls.Add(this.rdoElemLabelElem);
            this.groupBox2.Controls.Add(this.rdoElemLabelNothing);
            this.groupBox2.Location = new System.Drawing.Point(155, 110);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(137, 89);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "要素ラベル";
            // 
            // rdoElemLabelProp
            // 
            this.rdoElemLabelProp.AutoSize = true;
            this.rdoElemLabelProp.Location = new System.Drawing.Point(6, 62);
            this.rdoElemLabelProp.Name = "rdoElemLabelProp";
            this.rdoElemLabelProp.Size = new System.Drawing.Size(78, 16);
            this.rdoElemLabelProp.TabIndex = 2;
            this.rdoElemLabelProp.Text = "プロパティID";
            this.rdoElemLabelProp.UseVisualStyleBackColor = true;
            // 
            // rdoElemLabelElem
            // 
            this.rdoElemLabelElem.AutoSize = true;
            this.rdoElemLabelElem.Location = new System.Drawing.Point(6, 40);
            this.rdoElemLabelElem.Name = "rdoElemLabelElem";
            this.rdoElemLabelElem.Size = new System.Drawing.Size(58, 16);
            this.rdoElemLabelElem.TabIndex = 1;
            this.rdoElemLabelElem.Text = "要素ID";
            this.rdoElemLabelElem.UseVisualStyleBackColor = true;
            // 
            // rdoElemLabelNothing
            // 
            this.rdoElemLabelNothing.AutoSize = true;
            this.rdoElemLabelNothing.Checked = true;
            this.rdoElemLabelNothing.Location = new System.Drawing.Point(6, 18);
            this.rdoElemLabelNothing.Name = "rdoElemLabelNothing";
            this.rdoElemLabelNothing.Size = new System.Drawing.Size(42, 16);
            this.rdoElemLabelNothing.TabIndex = 0;
            this.rdoElemLabelNothing.TabStop = true;
            this.rdoElemLabelNothing.Text = "なし";
            this.rdoElemLabelNothing.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdoElemColProp);
            this.groupBox1.Controls.Add(this.rdoElemColNothing);
            this.groupBox1.Location = new System.Drawing.Point(155, 34);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(137, 70);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "要素色";
            // 
            // rdoElemColProp
            // 
            this.rdoElemColProp.AutoSize = true;
            this.rdoElemColProp.Location = new System.Drawing.Point(6, 40);
            this.rdoElemColProp.Name = "rdoElemColProp";
            this.rdoElemColProp.Size = new System.Drawing.Size(79, 16);
            this.rdoElemColProp.TabIndex = 1;
            this.rdoElemColProp.Text = "プロパティ別";
            this.rdoElemColProp.UseVisualStyleBackColor = true;
            // 
            // rdoElemColNothing
            // 
            this.rdoElemColNothing.AutoSize = true;
            this.rdoElemColNothing.Checked = true;
            this.rdoElemColNothing.Location = new System.Drawing.Point(6, 18);
            this.rdoElemColNothing.Name = "rdoElemColNothing";
            this.rdoElemColNothing.Size = new System.Drawing.Size(42, 16);
            this.rdoElemColNothing.TabIndex = 0;
            this.rdoElemColNothing.TabStop = true;
            this.rdoElemColNothing.Text = "なし";
            this.rdoElemColNothing.UseVisualStyleBackColor = true;
            // 
            // chkView
            // 
            this.chkView.AutoSize = true;
            this.chkView.Checked = true;
            this.chkView.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkView.Location = new System.Drawing.Point(12, 12);
            this.chkView.Name = "chkView";
            this.chkView.Size = new System.Drawing.Size(72, 16);
            this.chkView.TabIndex = 6;
            this.chkView.Text = "構造表示";
            this.chkView.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(340, 207);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(91, 29);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "確定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(12, 207);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(91, 29);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnLineColor
            // 
            this.btnLineColor.Location = new System.Drawing.Point(79, 40);
            this.btnLineColor.Name = "btnLineColor";
            this.btnLineColor.Size = new System.Drawing.Size(52, 23);
            this.btnLineColor.TabIndex = 9;
            this.btnLineColor.Text = "選択...";
            this.btnLineColor.UseVisualStyleBackColor = true;
            this.btnLineColor.Click += new System.EventHandler(this.btnLineColor_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.chkLineVisible);
            this.groupBox4.Controls.Add(this.picLineColor);
            this.groupBox4.Controls.Add(this.btnLineColor);
            this.groupBox4.Location = new System.Drawing.Point(12, 34);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(137, 70);
            this.groupBox4.TabIndex = 10;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "構造線";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "色";
            // 
            // chkLineVisible
            // 
            this.chkLineVisible.AutoSize = true;
            this.chkLineVisible.Location = new System.Drawing.Point(8, 18);
            this.chkLineVisible.Name = "chkLineVisible";
            this.chkLineVisible.Size = new System.Drawing.Size(60, 16);
            this.chkLineVisible.TabIndex = 12;
            this.chkLineVisible.Text = "線表示";
            this.chkLineVisible.UseVisualStyleBackColor = true;
            // 
            // picLineColor
            // 
            this.picLineColor.BackColor = System.Drawing.Color.White;
            this.picLineColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picLineColor.Location = new System.Drawing.Point(49, 40);
            this.picLineColor.Name = "picLineColor";
            this.picLineColor.Size = new System.Drawing.Size(24, 23);
            this.picLineColor.TabIndex = 11;
            this.picLineColor.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Controls.Add(this.chkNodeVisible);
            this.groupBox5.Controls.Add(this.picNodeColor);
            this.groupBox5.Controls.Add(this.btnNodeColor);
            this.groupBox5.Location = new System.Drawing.Point(298, 34);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(137, 70);
            this.groupBox5.TabIndex = 11;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "節点";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "色";
            // 
            // chkNodeVisible
            // 
            this.chkNodeVisible.AutoSize = true;
            this.chkNodeVisible.Location = new System.Drawing.Point(8, 18);
            this.chkNodeVisible.Name = "chkNodeVisible";
            this.chkNodeVisible.Size = new System.Drawing.Size(72, 16);
            this.chkNodeVisible.TabIndex = 12;
            this.chkNodeVisible.Text = "節点表示";
            this.chkNodeVisible.UseVisualStyleBackColor = true;
            // 
            // picNodeColor
            // 
            this.picNodeColor.BackColor = System.Drawing.Color.White;
            this.picNodeColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picNodeColor.Location = new System.Drawing.Point(49, 40);
            this.picNodeColor.Name = "picNodeColor";
            this.picNodeColor.Size = new System.Drawing.Size(24, 23);
            this.picNodeColor.TabIndex = 11;
            this.picNodeColor.TabStop = false;
            // 
            // btnNodeColor
            // 
            this.btnNodeColor.Location = new System.Drawing.Point(79, 40);
            this.btnNodeColor.Name = "btnNodeColor";
            this.btnNodeColor.Size = new System.Drawing.Size(52, 23);
            this.btnNodeColor.TabIndex = 9;
            this.btnNodeColor.Text = "選択...";
            this.btnNodeColor.UseVisualStyleBackColor = true;
            this.btnNodeColor.Click += new System.EventHandler(this.btnNodeColor_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.picEnkoColor);
            this.groupBox6.Controls.Add(this.btnEnkoColor);
            this.groupBox6.Location = new System.Drawing.Point(12, 110);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(137, 46);
            this.groupBox6.TabIndex = 10;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "円弧";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 11;
            this.label3.Text = "色";
            // 
            // picEnkoColor
            // 
            this.picEnkoColor.BackColor = System.Drawing.Color.White;
            this.picEnkoColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picEnkoColor.Location = new System.Drawing.Point(49, 18);
            this.picEnkoColor.Name = "picEnkoColor";
            this.picEnkoColor.Size = new System.Drawing.Size(24, 23);
            this.picEnkoColor.TabIndex = 11;
            this.picEnkoColor.TabStop = false;
            // 
            // btnEnkoColor
            // 
            this.btnEnkoColor.Location = new System.Drawing.Point(79, 18);
            this.btnEnkoColor.Name = "btnEnkoColor";
            this.btnEnkoColor.Size = new System.Drawing.Size(52, 23);
            this.btnEnkoColor.TabIndex = 9;
            this.btnEnkoColor.Text = "選択...";
            this.btnEnkoColor.UseVisualStyleBackColor = true;
            this.btnEnkoColor.Click += new System.EventHandler(this.btnEnkoColor_Click);
            // 
            // FrmViewSetting
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(445, 248);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.chkView);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmViewSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "表示設定";
            this.Load += new System.EventHandler(this.FrmViewSetting_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLineColor)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNodeColor)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEnkoColor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
