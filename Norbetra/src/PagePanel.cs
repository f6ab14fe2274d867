/*
 * Hosts a list of page controls as children of one panel and shows one page at a time. PageAdd
 * appends a page hidden and returns its index; PageActive switches which page is visible.
 * PageRemove disposes a page and, if it was current, first switches to its ActivePageOnClose or
 * OwnerPage. AllClose is raised when the list becomes empty. The panel also subscribes to its
 * parent's Resize event to keep the parent's minimum size and optional centring in step, and it
 * moves that subscription whenever the parent changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// ページ表示用のパネル。
/// </summary>
public class PagePanel : System.Windows.Forms.Panel
{
    /// <summary>
    /// 全てのページが削除されたときに発生します。
    /// </summary>
    public event System.EventHandler AllClose;
    /// <summary>
    /// When true, SetMinSize raises the parent's MinimumSize so the panel always fits inside it.
    /// </summary>
    private bool m_ParentMinSize = true;
    private bool m_FormClose = true;
    private bool m_CenterPosition = false;
    private ContentAlignment m_PageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
    /// <summary>
    /// Pages in the order they were added, which is the order of their indexes. PageDispose nulls
    /// an entry before it is removed or the list is cleared.
    /// </summary>
    private List<PageBase> m_Pages = new List<PageBase>();
    private object m_Result;
    /// <summary>
    /// Keeps the parent whose Resize event is currently subscribed, because by the time
    /// ParentChanged fires, this.Parent already refers to the new parent.
    /// </summary>
    private Control m_ResizeParent;

    /// <summary>
    /// 現在表示しているページ。
    /// </summary>
    public PageBase pageNow;
    /// <summary>
    /// 全てのページから共通して参照できる値が書き込まれるコレクション。
    /// </summary>
    /// <remarks> CommonValue[0]、CommonValue[1] で Base クラスのデータが利用されているため、2 番目以降を使用してください。 </remarks>
    public ArrayList CommonValue = new ArrayList();
    /// <summary>
    /// フォームが閉じている場合は、True。 
    /// </summary>
    private bool m_FlgClose = false;
    private IContainer components;
    /// <summary>
    /// リソースのクリーンアップを行います。
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        this.SuspendLayout();
        //
        // PagePanel
        //
        this.BackColor = System.Drawing.Color.Transparent;
        this.Margin = new System.Windows.Forms.Padding(0);
        this.Name = "PagePanel";
        this.Size = new System.Drawing.Size(1000, 700);
        this.Resize += new System.EventHandler(this.PagePanel_Resize);
        this.ParentChanged += new System.EventHandler(this.PagePanel_ParentChanged);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Pageが格納されるPanel
    /// </summary>
    public PagePanel()
    {
        InitializeComponent();
        // Only the parameterless constructor sets AutoSize, matching the DefaultValue of true
        // declared on the property.
        base.AutoSize = true;
        m_Pages.Clear();
        CommonValue.Clear();
    }

    public PagePanel(PageBase vRootPage)
    {
        InitializeComponent();
        m_Pages.Clear();
        // The root page gets index 0 and is shown at once.
        PageAdd(vRootPage);
        PageActive(vRootPage);
    }

    ~PagePanel()
    {
        // Disposes every page still held and empties the list.
        PageClear();
    }

    [System.ComponentModel.DefaultValue(typeof(bool), "true")]
    new public bool AutoSize {
        get { return base.AutoSize; }
        set {
            base.AutoSize = value;
            SetMinSize();
            SetCenter();
        }
    }

    private void PagePanel_ParentChanged(object sender, System.EventArgs e)
    {
        // Unhooks the old parent first so that a former parent's resizes stop moving this panel.
        if (m_ResizeParent != null)
            m_ResizeParent.Resize -= Parent_Resize;
        m_ResizeParent = this.Parent;
        if (this.Parent != null) {
            this.Parent.Resize += Parent_Resize;
            SetMinSize();
            SetCenter();
        }
    }

    private void PagePanel_Resize(object sender, EventArgs e)
    {
        SetMinSize();
        SetCenter();
    }

    private void Parent_Resize(object sender, EventArgs e)
    {
        SetMinSize();
        SetCenter();
    }

    /// <summary>
    /// パネルを親コントロールの中心位置に設定するかを示します。
    /// </summary>
    [Category("表示"), Browsable(true), Description("パネルを親コントロールの中心位置に設定するかを示します。")]
    public bool CenterPosition {
        get { return m_CenterPosition; }
        set { m_CenterPosition = value; }
    }
    /// <summary>
    /// 親コントロールがパネルのサイズより小さくならないようにします。
    /// </summary>
    [Category("動作"), Browsable(true), Description("親コントロールがパネルのサイズより小さくならないようにします。")]
    public bool ParentMinSize {
        get { return m_ParentMinSize; }
        set {
            m_ParentMinSize = value;
            SetMinSize();
        }
    }

    [Category("動作"), Browsable(true), Description("全ての子コントロールが閉じたら親フォームを閉じる。")]
    public bool FormClose {
        get { return m_FormClose; }
        set { m_FormClose = value; }
    }

    /// <summary>
    /// パネル内のページの位置を設定するかを示します。
    /// </summary>
    [Category("表示"), Browsable(true), Description("パネル内のページの位置を設定します。")]
    public ContentAlignment PageAlignment {
        get { return m_PageAlignment; }
        set {
            m_PageAlignment = value;
            SetPageAlignment();
        }
    }

    /// <summary>
    /// 指定したコントロールが所属しているページパネルをリターンします。
    /// </summary>
    public static PagePanel FindPagePanel(Control vCnt)
    {
        Control _Cnt = vCnt;
        PagePanel _PagePnl = null;

        while ((_Cnt != null)) {
            // Only parents are tested, starting from vCnt's parent. A PagePanel passed in is not
            // returned itself; the nearest enclosing one, or null, is.
            if ((_Cnt.Parent is PagePanel)) {
                _PagePnl = (PagePanel)_Cnt.Parent;
                return _PagePnl;
            }
            _Cnt = _Cnt.Parent;
        }
        return null;
    }

    private void pageNow_Disposed(object sender, System.EventArgs e)
    {
        m_Result = null;
        m_FlgClose = true;
    }

    private void PageSetNow(PageBase vPage)
    {
        // Re-activating the current page does nothing, so OnActive is not raised twice for the
        // same page.
        if ((vPage == null) || (vPage == pageNow))
            return;
        vPage.Visible = true;
        if ((pageNow != null))
            pageNow.Visible = false;
        pageNow = vPage;
        // Sizing and centring follow a page change only when AutoSize is on.
        if (AutoSize) {
            SetMinSize();
            SetCenter();
        }
        // Processes pending window messages so that the visibility change is painted before the
        // page's OnActive runs.
        Application.DoEvents();
        vPage.OnActive();
    }

    private void CntAddPage(PageBase vPage)
    {
        // FindForm is null when the panel is not yet on a form; in that case only the panel's own
        // layout is suspended.
        Form _Frm = vPage.FindForm();
        if ((_Frm != null))
            _Frm.SuspendLayout();
        this.SuspendLayout();
        SetPageAlignment(vPage);
        vPage.TabIndex = 0;
        // Added pages start hidden; PageSetNow is what makes a page visible.
        vPage.Visible = false;
        base.Controls.Add(vPage);
        this.ResumeLayout(false);
        this.PerformLayout();
        if ((_Frm != null)) {
            _Frm.ResumeLayout(false);
            _Frm.PerformLayout();
        }
        vPage.ParentPagePanel = this;
    }

    private void PageDispose(int vIndex)
    {
        // Out-of-range indexes and slots that are already disposed are ignored.
        if ((vIndex < 0) || (m_Pages.Count <= vIndex))
            return;
        if ((m_Pages[vIndex] == null))
            return;
        base.Controls.Remove(m_Pages[vIndex]);
        PageBase _Page = m_Pages[vIndex];
        if ((_Page != null))
            _Page.Dispose();
        // The slot is nulled rather than removed, so the indexes that PageClear's loop walks stay
        // valid.
        m_Pages[vIndex] = null;
    }

    private void SetCenter()
    {
        int _X, _Y;

        if (!CenterPosition)
            return;
        if (Parent == null)
            return;
        if (this.DesignMode)
            return;

        Control _Parent = Parent;
        // For example, a parent client area of 1200×800 and a panel of 1000×700 pass 200 and 100,
        // each with 2, to stcc.DevInt.
        _X = stcc.DevInt(_Parent.ClientSize.Width - Width, 2);
        _Y = stcc.DevInt(_Parent.ClientSize.Height - Height, 2);
        Location = new Point(stcc.AdjPlus(_X), stcc.AdjPlus(_Y));
    }

    private void SetMinSize()
    {
        int _xTL, _yTL;

        if ((ParentMinSize && (Parent != null))) {
            // Width minus ClientSize.Width is the parent's non-client part, such as borders. For
            // example, 1016 − 1000 = 16, so the minimum width becomes the panel width plus 16.
            _xTL = stcc.AdjPlus(Parent.Width - Parent.ClientSize.Width);
            _yTL = stcc.AdjPlus(Parent.Height - Parent.ClientSize.Height);

            Parent.MinimumSize = new Size(Size.Width + _xTL, Size.Height + _yTL);
        }
    }

    private void SetPageAlignment()
    {
        SetPageAlignment(pageNow);
    }

    private void SetPageAlignment(PageBase vPage)
    {
        int _X = 0;
        int _Y = 0;
        if ((vPage == null))
            return;
        // With AutoSize on, _X and _Y stay 0 and the page is placed at the panel's top-left
        // corner.
        if (!AutoSize) {
            // This value is always replaced, because the second switch covers all nine
            // ContentAlignment values; the left-aligned cases in the first switch leave _X at 0.
            _Y = stcc.DevInt(this.ClientSize.Height - vPage.Height, 2);
            switch (PageAlignment) {
                case System.Drawing.ContentAlignment.TopCenter:
                case System.Drawing.ContentAlignment.MiddleCenter:
                case System.Drawing.ContentAlignment.BottomCenter:
                    _X = stcc.AdjPlus(stcc.DevInt(this.ClientSize.Width - vPage.Width, 2));
                    break;
                case System.Drawing.ContentAlignment.TopRight:
                case System.Drawing.ContentAlignment.MiddleRight:
                case System.Drawing.ContentAlignment.BottomRight:
                    _X = stcc.AdjPlus(this.ClientSize.Width - vPage.Width);
                    break;
            }
            switch (PageAlignment) {
                case System.Drawing.ContentAlignment.TopLeft:
                case System.Drawing.ContentAlignment.TopCenter:
                case System.Drawing.ContentAlignment.TopRight:
                    _Y = 0;
                    break;
                case System.Drawing.ContentAlignment.MiddleLeft:
                case System.Drawing.ContentAlignment.MiddleCenter:
                case System.Drawing.ContentAlignment.MiddleRight:
                    _Y = stcc.AdjPlus(stcc.DevInt(this.ClientSize.Height - vPage.Height, 2));
                    break;
                case System.Drawing.ContentAlignment.BottomLeft:
                case System.Drawing.ContentAlignment.BottomCenter:
                case System.Drawing.ContentAlignment.BottomRight:
                    _Y = stcc.AdjPlus(this.ClientSize.Height - vPage.Height);
                    break;
            }
        }
        vPage.Location = new System.Drawing.Point(_X, _Y);
    }

    /// <summary>
    /// Pageを追加する
    /// </summary>
    public int PageAdd(PageBase vPage)
    {
        // The same page can be added twice; lookups then find only its first index.
        m_Pages.Add(vPage);
        CntAddPage(vPage);
        return (m_Pages.Count - 1);
    }

    /// <summary>
    /// Pageを削除する
    /// </summary>
    public bool PageRemove(int vIndex)
    {
        if ((vIndex < 0) || (m_Pages.Count <= vIndex))
            return false;
        // When the current page is removed, the page named in ActivePageOnClose is shown if set,
        // otherwise OwnerPage is shown.
        if ((m_Pages[vIndex] == pageNow)) {
            if (m_Pages[vIndex].ActivePageOnClose == null)
                PageSetNow(m_Pages[vIndex].OwnerPage);
            else
                PageSetNow(m_Pages[vIndex].ActivePageOnClose);
        }
        // If no switch happened, because the target was null or the page itself, pageNow is
        // cleared so it never refers to a disposed page.
        if ((m_Pages[vIndex] == pageNow))
            pageNow = null;
        PageDispose(vIndex);
        m_Pages.RemoveAt(vIndex);
        // Raised only when a removal leaves the list empty; PageClear empties the list without
        // raising it.
        if ((m_Pages.Count == 0)) {
            if (AllClose != null)
                AllClose(this, new EventArgs());
        }
        return true;
    }

    public bool PageRemove(PageBase vPage)
    {
        // An unknown page gives index −1, so false is returned.
        return PageRemove(GetPageIndex(vPage));
    }

    public bool PageRemove(string vPageName)
    {
        return PageRemove(GetPageIndex(vPageName));
    }

    public void PageClear()
    {
        // Cleared before disposal so that no removed page remains current.
        pageNow = null;
        for (int i = 0; (i < m_Pages.Count); i++) {
            PageDispose(i);
        }
        m_Pages.Clear();
    }

    public bool PageActive(int vIndex)
    {
        if ((vIndex < 0) || (m_Pages.Count <= vIndex))
            return false;
        PageSetNow(m_Pages[vIndex]);
        return true;
    }

    public bool PageActive(PageBase vPage)
    {
        return PageActive(GetPageIndex(vPage));
    }

    public bool PageActive(string vPageName)
    {
        return PageActive(GetPageIndex(vPageName));
    }

    /// <summary>
    /// Pageのインデックスを取得する
    /// </summary>
    public int GetPageIndex(PageBase vPage)
    {
        for (int i = 0; (i < m_Pages.Count); i++) {
            // Returns the first matching index, or −1 if the page is not held.
            if (m_Pages[i].Equals(vPage))
                return i;
        }
        return -1;
    }

    public int GetPageIndex(string vPageName)
    {
        for (int i = 0; (i < m_Pages.Count); i++) {
            // Compares names case-sensitively and returns the first page whose Name matches.
            if (m_Pages[i].Name == vPageName)
                return i;
        }
        return -1;
    }

    public PageBase GetPage(int vIndex)
    {
        if ((vIndex < 0) || (m_Pages.Count <= vIndex))
            return null;
        return m_Pages[vIndex];
    }

    public PageBase GetPage(string vPageName)
    {
        int _Idx = GetPageIndex(vPageName);
        if ((_Idx < 0) || (m_Pages.Count <= _Idx))
            return null;
        return m_Pages[_Idx];
    }
}
