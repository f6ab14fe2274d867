/*
 * Two status-bar pages built in code. PageStatus shows three labels side by side, for the
 * left-click hint, the right-click hint and a message. Each label is exposed as a string property,
 * and ClearStatus blanks all three together. PageRightStatus fills itself with one right-aligned
 * label, and setXY writes the mouse position into it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Norbetra
{
    /// <summary>
    /// ステータス表示ページ（マウス左・右クリックの操作説明とメッセージ）
    /// </summary>
    public class PageStatus : PageBase
    {
        private Label lblLeftClick;
        private Label lblRightClick;
        private Label lblMessage;

        public PageStatus()
        {
            lblLeftClick = new Label();
            lblRightClick = new Label();
            lblMessage = new Label();
            SuspendLayout();
            // The labels sit at x = 2, 84 and 166, each 80 wide, and the layout never moves them
            // to fit longer texts.
            lblLeftClick.Location = new Point(2, 0);
            lblLeftClick.Size = new Size(80, 28);
            lblLeftClick.TextAlign = ContentAlignment.MiddleLeft;
            lblRightClick.Location = new Point(84, 0);
            lblRightClick.Size = new Size(80, 28);
            lblRightClick.TextAlign = ContentAlignment.MiddleLeft;
            lblMessage.Location = new Point(166, 0);
            lblMessage.Size = new Size(80, 28);
            lblMessage.TextAlign = ContentAlignment.MiddleLeft;
            Controls.Add(lblLeftClick);
            Controls.Add(lblRightClick);
            Controls.Add(lblMessage);
            Name = "PageStatus";
            Size = new Size(250, 28);
            ResumeLayout(false);
        }

        /// <summary>
        /// マウス左クリックの説明
        /// </summary>
        public string StatusLeftClick
        {
            get { return lblLeftClick.Text; }
            set { lblLeftClick.Text = value; }
        }

        /// <summary>
        /// マウス右クリックの説明
        /// </summary>
        public string StatusRightClick
        {
            get { return lblRightClick.Text; }
            set { lblRightClick.Text = value; }
        }

        /// <summary>
        /// メッセージ
        /// </summary>
        public string StatusMessage
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        public void ClearStatus()
        {
            lblLeftClick.Text = "";
            lblRightClick.Text = "";
            lblMessage.Text = "";
        }
    }

    /// <summary>
    /// 右側のステータス表示ページ（マウス位置のモデル座標）
    /// </summary>
    public class PageRightStatus : PageBase
    {
        private NorbetraBox m_NorbetraBox;
        private Label lblXY;

        public PageRightStatus()
        {
            lblXY = new Label();
            SuspendLayout();
            // Fill docking makes the label follow the page's size, and right alignment keeps the
            // numbers at the right edge.
            lblXY.Dock = DockStyle.Fill;
            lblXY.TextAlign = ContentAlignment.MiddleRight;
            Controls.Add(lblXY);
            Name = "PageRightStatus";
            Size = new Size(220, 28);
            ResumeLayout(false);
        }

        public void SetNorbetraBox(NorbetraBox vNorbetraBox)
        {
            m_NorbetraBox = vNorbetraBox;
        }

        /// <summary>
        /// マウス位置の座標を表示する
        /// </summary>
        public void setXY(Point3d vPoint)
        {
            // Only X and Y are shown, with three decimals each: 12.5 and -3 give "X: 12.500  Y:
            // -3.000".
            lblXY.Text = string.Format("X: {0:0.000}  Y: {1:0.000}", vPoint.X, vPoint.Y);
        }
    }
}
