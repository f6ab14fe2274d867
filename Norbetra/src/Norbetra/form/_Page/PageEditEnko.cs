/*
 * A page, derived from PageBase, for editing one element: an ID, a center X/Y, a radius, an
 * arc-direction check box and a two-column grid of X/Y coordinate rows. The constructor builds the
 * controls, Load replaces the designer captions with strings looked up through stDll.gl, showing
 * or hiding the page puts the cursor in the grid, and Cancel closes the page through ClosePage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norbetra
{
    public partial class PageEditEnko : PageBase
    {

        #region 宣言

        #endregion

        #region　コントロールイベント

        #region　基本コントロールイベント

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PageEditEnko()
        {
            // InitializeComponent must run first, because it creates gridInfo; the next line would
            // fail on a null grid without it.
            InitializeComponent();

            // Column 0, the X column according to ColumnsText, gets ControlLight, the same
            // background as the caption labels.
            gridInfo.SetBackColorDefCol(0, SystemColors.ControlLight);
        }

        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // ページを閉じる 
            ClosePage();
        }

        #endregion

        private void PageEditEnko_PageActive(object sender, EventArgs e)
        {

        }

        // 表示イベント
        private void PageEditEnko_VisibleChanged(object sender, EventArgs e)
        {
            // グリッドにカーソル
            gridInfo.SetCurrentCell(0, 1);
            // VisibleChanged fires both when the page is shown and when it is hidden, so this runs
            // in both cases.
            gridInfo.Focus();
        }

        private void pnlNodes_Paint(object sender, PaintEventArgs e)
        {

        }

        private void pnlTop_Paint(object sender, PaintEventArgs e)
        {
        }

        private void pnlNode_Paint(object sender, PaintEventArgs e)
        {
            // The panel is filled with its own back color, then outlined in a color derived from
            // it by AdjColorHsb.
            Graphics g = e.Graphics;

            // 邪魔くさい
            using (SolidBrush vBrush = new SolidBrush(pnlNode.BackColor))
                g.FillRectangle(vBrush, pnlNode.ClientRectangle);


            // 枠線
            using (Pen vPen = new Pen(stDraw.AdjColorHsb(pnlNode.BackColor, 0, 0, -0.1f)))
                g.DrawRectangle(vPen,
                new Rectangle(pnlNode.ClientRectangle.X, pnlNode.ClientRectangle.Y,
                pnlNode.ClientRectangle.Width - 1, pnlNode.ClientRectangle.Height - 1));
        }

        /// <summary>
        /// Runs text_set here, so the designer's literal captions are replaced before the page
        /// first appears.
        /// </summary>
        private void PageEditEnko_Load(object sender, EventArgs e)
        {
            // テキスト設定
            text_set();
        }

        /// <summary>
        /// テキスト設定
        /// </summary>
        private void text_set()
        {
            // 削除
            btnDelete.Text = stDll.gl("btn_del");

            // X正方向
            chkArcX.Text = stDll.gl("PageEditEnko_chkArcX");

            // 円弧方向
            richLabel1.Text = stDll.gl("PageEditEnko_richLabel1");

            // 半径
            lblRadius.Text = stDll.gl("PageEditEnko_lblRadius");

            // 中心
            lblCenterPoint.Text = stDll.gl("PageEditEnko_lblCenterPoint");

            // キャンセル
            btnCancel.Text = stDll.gl("btn_cancel");

            // 確定
            btnOk.Text = stDll.gl("btn_kakutei");

            // ツールチップ
            toolLeftTop.ToolTipText = stDll.gl("toolLeftTop");
            toolRightTop.ToolTipText = stDll.gl("toolRightTop");
            toolLeftBottom.ToolTipText = stDll.gl("toolLeftBottom");
            // The tooltip keys are the bare button names, unlike the PageEditEnko_-prefixed keys
            // used for the labels.
            toolRightBottom.ToolTipText = stDll.gl("toolRightBottom");

            // 要素編集
            label1.Text = stDll.gl("PageEditEnko_label1");

            // X・Y列
            gridInfo.ColumnsText = stDll.gl("PageEditEnko_lbl_x") + ":80" + "/" +
                                   stDll.gl("PageEditEnko_lbl_y") + ":80";

            // 行挿入
            toolStripButton1.Text = stDll.gl("cm_line_add");

            // 行削除
            toolStripButton2.Text = stDll.gl("cm_line_del");

            // 座標列
            richLabel2.Text = stDll.gl("PageEditEnko_richLabel2");
        }
    }
}
