/*
 * Two-button toolbar page for figure selection. Confirm calls SelectUpdate and finish calls
 * SelectCancel on the NorbetraBox passed to SetNorbetraBox, so that must be set before either
 * button is clicked.
 */
using System;

namespace Norbetra
{
    /// <summary>
    /// 図形選択中のページ
    /// </summary>
    public partial class PageSelectElem : PageBase
    {
        private NorbetraBox m_NorbetraBox;

        public PageSelectElem()
        {
            InitializeComponent();
        }

        public void SetNorbetraBox(NorbetraBox vNorbetraBox)
        {
            m_NorbetraBox = vNorbetraBox;
        }

        private void PageSelectElem_Load(object sender, EventArgs e)
        {
            text_set();
        }

        /// <summary>
        /// テキスト設定
        /// </summary>
        private void text_set()
        {
            btnOk.Text = stDll.gl("btn_kakutei");
            // The finish caption reuses a NorbetraBox menu text key rather than a key of this
            // page.
            btnCancel.Text = stDll.gl("NorbetraBox_mnu_5");
        }

        // 選択した図形の編集へ
        private void btnOk_Click(object sender, EventArgs e)
        {
            m_NorbetraBox.SelectUpdate();
        }

        // 選択を終了
        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_NorbetraBox.SelectCancel();
        }
    }
}
