/*
 * Builds a fixed-size progress dialog in code, with a message label, a bar and a Cancel button.
 * Callers open it with Show(max, owner) and report progress through ProgressValue in their own
 * units. They then poll IsAborting, which only the Cancel button sets. The dialog never stops the
 * work itself; it only records the request.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norbetra
{
    /// <summary>
    /// 処理中の進捗を表示するダイアログ（キャンセルで中断）
    /// </summary>
    public class WaitDialog : System.Windows.Forms.Form
    {
        private Label lblMsg;
        public ProgressBar progBarMeter;
        private Button btnCancel;
        private long m_Maximum = 100;
        private bool m_Aborting = false;

        public WaitDialog()
        {
            lblMsg = new Label();
            progBarMeter = new ProgressBar();
            btnCancel = new Button();
            SuspendLayout();
            lblMsg.Location = new Point(12, 12);
            lblMsg.Size = new Size(316, 36);
            progBarMeter.Location = new Point(12, 52);
            progBarMeter.Size = new Size(316, 18);
            btnCancel.Location = new Point(253, 78);
            btnCancel.Size = new Size(75, 24);
            btnCancel.Text = stDll.gl("btn_cancel");
            btnCancel.Click += new EventHandler(btnCancel_Click);
            ClientSize = new Size(340, 112);
            Controls.Add(lblMsg);
            Controls.Add(progBarMeter);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        /// <summary>
        /// メッセージ
        /// </summary>
        public string MainMsg
        {
            // The message also becomes the window title. Refresh repaints the label at once, so
            // the text appears even while the caller keeps the UI thread busy.
            set { lblMsg.Text = value; Text = value; lblMsg.Refresh(); }
        }

        /// <summary>
        /// 中断が指示されたか
        /// </summary>
        public bool IsAborting
        {
            get { return m_Aborting; }
        }

        /// <summary>
        /// 進捗値（0～Show で指定した最大値）
        /// </summary>
        public long ProgressValue
        {
            set
            {
                // The value is clamped to 0..m_Maximum and scaled to the bar's range, which is
                // 1000 after Show. With a maximum of 250, a value of 100 gives 100*1000/250 = 400.
                // A zero maximum leaves the bar at 0 instead of dividing by zero.
                long v = Math.Max(0, Math.Min(value, m_Maximum));
                progBarMeter.Value = (m_Maximum == 0) ? 0 : (int)(v * progBarMeter.Maximum / m_Maximum);
            }
        }

        /// <summary>
        /// 最大値を指定して表示する
        /// </summary>
        public void Show(long vMaximum, Form vOwnerForm)
        {
            m_Maximum = vMaximum;
            // This gives the bar a fixed 1000 steps whatever maximum the caller counts in.
            progBarMeter.Maximum = 1000;
            Show(vOwnerForm);
        }

        /// <summary>
        /// 完了を表示する
        /// </summary>
        public void ShowSuccess(string vMsg)
        {
            MainMsg = vMsg;
            progBarMeter.Value = progBarMeter.Maximum;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The flag is only read back through IsAborting, so work continues until the caller
            // checks it.
            m_Aborting = true;
            DialogResult = DialogResult.Cancel;
        }
    }
}
