/*
 * Toolbar page shown while a figure is edited. It keeps the edited figure's ID in a text box and
 * turns each button into a call on the NorbetraBox given by SetNorbetraBox. That call must come
 * first, because every click handler uses m_NorbetraBox. The confirm, confirm-and-finish and
 * delete buttons all go through EditUpdate with different flags, and both cancel buttons go
 * through EditCancel.
 */
using System;

namespace Norbetra
{
    /// <summary>
    /// 図形編集中のページ
    /// </summary>
    public partial class PageEditElem : PageBase
    {
        private NorbetraBox m_NorbetraBox;

        public PageEditElem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 編集中の図形のＩＤ
        /// </summary>
        public int ID
        {
            // The typed text is converted through stcc.Int on every read, so the value always
            // follows what is currently in the box.
            get { return stcc.Int(txtID.Text); }
            set { txtID.Text = stcc.Str(value); }
        }

        public void SetNorbetraBox(NorbetraBox vNorbetraBox)
        {
            m_NorbetraBox = vNorbetraBox;

            // 削除は既存図形の編集中のみ
            btnDelete.Enabled = (m_NorbetraBox.PickElementBase != null);
        }

        private void PageEditElem_Load(object sender, EventArgs e)
        {
            // Captions are replaced from the language table on load; a key missing from the table
            // leaves an empty caption.
            text_set();
        }

        /// <summary>
        /// テキスト設定
        /// </summary>
        private void text_set()
        {
            btnOk.Text = stDll.gl("btn_kakutei");
            btnOkEnd.Text = stDll.gl("PageEditElem_btnOkEnd");
            btnDelete.Text = stDll.gl("btn_del");
            btnCancel.Text = stDll.gl("PageEditElem_btnCancel");
            btnCancelEnd.Text = stDll.gl("PageEditElem_btnCancelEnd");
            btnInfo.Text = stDll.gl("titles_yousoujyouhou");
        }

        // 確定（編集を継続）
        private void btnOk_Click(object sender, EventArgs e)
        {
            m_NorbetraBox.EditUpdate(false, false);
        }

        // 確定（編集を終了）
        private void btnOkEnd_Click(object sender, EventArgs e)
        {
            // Only the second argument differs from btnOk, and only the first differs for
            // btnDelete.
            m_NorbetraBox.EditUpdate(false, true);
        }

        // 削除
        private void btnDelete_Click(object sender, EventArgs e)
        {
            m_NorbetraBox.EditUpdate(true, false);
        }

        // 編集キャンセル
        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_NorbetraBox.EditCancel();
        }

        // キャンセル（編集を終了）
        private void btnCancelEnd_Click(object sender, EventArgs e)
        {
            // Unlike btnCancel, this passes true, which matches the button that cancels and
            // finishes editing.
            m_NorbetraBox.EditCancel(true);
        }

        // 要素情報
        private void btnInfo_Click(object sender, EventArgs e)
        {
            m_NorbetraBox.ShowEditInfo();
        }
    }
}
