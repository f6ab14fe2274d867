/*
 * Defines the base class for pages shown in a PagePanel, and the event arguments for closing one.
 * ShowPage records the panel's current page as the owner, then adds the page to the panel and
 * activates it. ClosePage removes the page through ParentPagePanel, if one is set. ClosePageArgs
 * carries a success flag and a return value of any type.
 */
using System;
using System.Windows.Forms;

public class ClosePageArgs : EventArgs {

    private bool m_Result;
    private object m_ReturnVal;

    public ClosePageArgs(bool vResult, object v_ReturnVal) {
        m_Result = vResult;
        m_ReturnVal = v_ReturnVal;
    }

    public bool Result { get { return m_Result; } }
    public object ReturnVal { get { return m_ReturnVal; } }
}

/// <summary>
/// ページパネルに表示するページの基本クラス
/// </summary>
public class PageBase : UserControl {

    private PagePanel m_ParentPagePanel;
    private PageBase m_OwnerPage;

    /// <summary>
    /// ページが表示中になったときに発生します。
    /// </summary>
    public event EventHandler PageActive;

    /// <summary>
    /// 所属しているページパネル
    /// </summary>
    public PagePanel ParentPagePanel {
        get { return m_ParentPagePanel; }
        set { m_ParentPagePanel = value; }
    }

    /// <summary>
    /// このページを表示したときに表示中だったページ
    /// </summary>
    public PageBase OwnerPage { get { return m_OwnerPage; } }

    /// <summary>
    /// 閉じたときに表示するページ（null ならば OwnerPage）
    /// </summary>
    public PageBase ActivePageOnClose { get; set; }

    public void OnActive() {
        if (PageActive != null) PageActive(this, EventArgs.Empty);
    }

    /// <summary>
    /// ページパネルに追加して表示する
    /// </summary>
    public void ShowPage(PagePanel vPagePanel) {
        // Read before PageAdd and PageActive are called, so it holds the panel's page at the
        // moment this one is shown.
        m_OwnerPage = vPagePanel.pageNow;
        vPagePanel.PageAdd(this);
        vPagePanel.PageActive(this);
    }

    /// <summary>
    /// ページを閉じる
    /// </summary>
    public void ClosePage() {
        // Does nothing when no parent panel is set.
        if (m_ParentPagePanel != null) m_ParentPagePanel.PageRemove(this);
    }
}
