using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Norbetra {
    /// <summary>
    /// Enterキー押下でイベント発生が追加されたGridViewの拡張実装
    /// </summary>
    public class GridDx : DataGridView {
        #region コンポーネント デザイナで生成された部分
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region コンポーネント デザイナで生成されたコード 

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion

        private bool m_AutoRowAdd = true;
        /// <summary>
        /// 現在の行数以上の行に値を設定した場合、自動的に行を増やす
        /// </summary>
        [Description("現在の行数以上の行に値を設定した場合、自動的に行を増やす"), Category("動作")]
        public bool AutoRowAdd {
            get { return m_AutoRowAdd; }
            set { m_AutoRowAdd = value; }
        }


        private bool m_MoveToReadOnly;
        /// <summary>
        /// ReadOnly(=true)のセルにフォーカスを移動するか指定します
        /// </summary>
        [Description("ReadOnly(=true)のセルにフォーカスを移動するか指定します"), Category("動作")]
        public bool MoveToReadOnly {
            get { return m_MoveToReadOnly; }
            set { m_MoveToReadOnly = value; }
        }


        private bool m_SendTab;

        private bool m_CellEdit;

        private System.ComponentModel.CancelEventHandler m_EnterKeyDown;

        private DataGridViewContentAlignment m_BackAlign = DataGridViewContentAlignment.MiddleLeft;
        private DataGridViewContentAlignment m_EditModeAlign = DataGridViewContentAlignment.MiddleLeft;
        /// <summary>
        /// 編集時の配置を設定
        /// </summary>
        [Description("編集時の配置を設定"), Category("動作")]
        public DataGridViewContentAlignment EditModeAlign {
            get { return m_EditModeAlign; }
            set { m_EditModeAlign = value; }
        }


        /// <summary>
        /// 垂直方向のスクロールバーの表示を設定
        /// </summary>
        [Description("垂直方向のスクロールバーの表示を設定"), Category("表示")]
        public bool VerticalScrollBarVisible {
            get { return this.VerticalScrollBar.Visible; }
        }

        /// <summary>
        /// 水平方向のスクロールバーの表示を設定
        /// </summary>
        [Description("水平方向のスクロールバーの表示を設定"), Category("表示")]
        public bool HorizontalScrollBarVisible {
            get { return this.HorizontalScrollBar.Visible; }
        }


        private DataGridViewRowEventHandler m_AutoNewRowMade;
        /// <summary>
        /// 自動行追加機能で行が追加された後に発生します。
        /// </summary>
        [Description("自動行追加機能で行が追加された後に発生します。"), Category("動作"), Browsable(true)]
        public event DataGridViewRowEventHandler AutoNewRowMade {
            add { this.m_AutoNewRowMade += value; }
            remove { this.m_AutoNewRowMade -= value; }
        }

        /// <summary>
        /// Enterキーが押された場合に発生します。
        /// </summary>
        [Description("Enterキーが押された場合に発生します。"), Category("動作"), Browsable(true)]
        public event System.ComponentModel.CancelEventHandler EnterKeyDown {
            add { this.m_EnterKeyDown += value; }
            remove { this.m_EnterKeyDown -= value; }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GridDx() {
            InitializeComponent();
        }



        /// <summary>
        /// Enterキー対応
        /// </summary>
        protected override bool ProcessDialogKey( Keys keyData )
        {
            bool result = base.ProcessDialogKey(keyData);
            if ((keyData & Keys.KeyCode) == Keys.Return) {
                if (m_EnterKeyDown != null) {
                    CancelEventArgs cancelEventArgs = new CancelEventArgs(false);
                    m_EnterKeyDown(this, cancelEventArgs);
                    if (cancelEventArgs.Cancel) {
                        return true;
                    }

                }
            }
            return result;
        }


        /// <summary>
        /// Enterキー対応
        /// </summary>
        protected override bool ProcessDataGridViewKey( KeyEventArgs e )
        {
            bool result = base.ProcessDataGridViewKey(e);
            if (e.KeyCode == Keys.Return) {
                if (this.m_EnterKeyDown != null) {
                    CancelEventArgs cancelEventArgs = new CancelEventArgs(false);
                    m_EnterKeyDown(this, cancelEventArgs);
                    if (cancelEventArgs.Cancel) {
                        return true;
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// 貼り付け対応。
        /// </summary>
        protected override void OnKeyDown( KeyEventArgs e )
        {
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.V && e.Control && !e.Handled) {
                this.DataPaste();
            }

            if (e.KeyCode == Keys.C && e.Control && !e.Handled) {
                this.DataCopy();
            }

        }


        /// <summary>
        /// 編集処理対応。
        /// </summary>
        protected override void OnCellDoubleClick( DataGridViewCellEventArgs e )
        {
            base.OnCellDoubleClick(e);

            this.BeginEdit(true);
        }


        /// <summary>
        /// MoveToReadOnly対応
        /// </summary>
        protected override void OnCellEnter( DataGridViewCellEventArgs e )
        {
            base.OnCellEnter(e);
            
            if (this.DesignMode)
                return;

            if (this.Visible == false || this.Focused == false)
                return;

            if (this.m_MoveToReadOnly == false)
                return;

            if (this.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly == false)
                return;

            if (this.SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                return;

            this.m_SendTab = false;

            if (this.m_CellEdit) {
                this.m_SendTab = true;
            } else {
                SendKeys.Send("{TAB}");
            }

        }


        /// <summary>
        /// EntAlignEdit機能
        /// </summary>
        protected override void OnCellBeginEdit( DataGridViewCellCancelEventArgs e )
        {
            this.m_SendTab = false;
            this.m_CellEdit = true;
            base.OnCellBeginEdit(e);

            if (this.m_EditModeAlign == DataGridViewContentAlignment.NotSet)
                return;

            if ((this.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewTextBoxCell) == false)
                return;

            this.m_BackAlign = this.GetAlignCell(e.RowIndex, e.ColumnIndex);
            this.SetAlignCell(e.RowIndex, e.ColumnIndex, m_EditModeAlign);

        }

        /// <summary>
        /// EntAlignEdit機能
        /// </summary>
        protected override void OnCellEndEdit( DataGridViewCellEventArgs e )
        {
            this.m_CellEdit = false;
            base.OnCellEndEdit(e);

            if (this.m_SendTab) {
                this.m_SendTab = false;
                SendKeys.Send("{TAB}");
            }

            if (this.m_EditModeAlign == DataGridViewContentAlignment.NotSet)
                return;

            if ((this.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewTextBoxCell) == false)
                return;

            this.SetAlignCell(e.RowIndex, e.ColumnIndex, m_BackAlign);

        }

        /// <summary>
        /// 貼り付け処理を行います。
        /// </summary>
        private void DataPaste()
        {
            int X = Math.Max(this.CurrentColumnIndex, 0);
            int Y = Math.Max(this.CurrentRowIndex, 0);
            this.Visible = false;

            //現在のClipboardの文字列を取得 
            IDataObject D = Clipboard.GetDataObject();
            if (D.GetDataPresent(DataFormats.Text)) {
                System.String S = stcc.Str(D.GetData(DataFormats.Text), false);

                string[] vRow = S.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');

                for (int jj = 0; jj < vRow.Length; jj++) {
                    string[] vCol = vRow[jj].Split('\t');

                    for (int ii = 0; ii < vCol.Length; ii++) {
                        if (X + ii < this.ColumnCount) {
                            this.SetCell(Y + jj, X + ii, vCol[ii]);
                        }
                    }
                }

            }
            this.Visible = true;
        }

        /// <summary>
        /// エクスポート文字列としてコピー
        /// </summary>
        private void DataCopy()
        {
            //現在のClipboardの文字列を取得 
            IDataObject D = Clipboard.GetDataObject();
            if (D.GetDataPresent(DataFormats.Text)) {

                // FALSEやTRUEをそのままBoolクラスを文字列にしてエクスポートしたくないと
                // 返し値が"False","True"になる。意味合いが曲がってExcelにそのまま入れたくない
                string S = stcc.Str(D.GetData(DataFormats.Text));
                S = System.Text.RegularExpressions.Regex.Replace(S, @"(?<![^\t\r\n])False(?![^\t\r\n])", "0");
                S = System.Text.RegularExpressions.Regex.Replace(S, @"(?<![^\t\r\n])True(?![^\t\r\n])", "1");
                Clipboard.SetDataObject(S, true);
            }
        }

        /// <summary>
        /// セルに値をセットする
        /// </summary>
        public void SetCell( int vRow, int vCol, object vData )
        {
            this.SetCell(vRow, vCol, vData, string.Empty);
        }

        /// <summary>
        /// セルに値をセットする
        /// </summary>
        public void SetCell( int vRow, int vCol, object vData, string vFormat )
        {

            if (this.m_AutoRowAdd) {

                if (this.AllowUserToAddRows) {
                    if (vRow + 1 >= this.RowCount) {
                        for (int ii = this.RowCount - 1; ii < vRow + 1; ii++) {
                            this.RowCount += 1;
                            if (m_AutoNewRowMade != null) {
                                DataGridViewRowEventArgs e = new DataGridViewRowEventArgs(this.Rows[ii]);
                                m_AutoNewRowMade(this, e);
                            }
                        }
                    }
                } else {
                    if (vRow >= this.RowCount) {
                        for (int ii = this.RowCount; ii < vRow + 1; ii++) {
                            this.RowCount += 1;
                            if (m_AutoNewRowMade != null) {
                                DataGridViewRowEventArgs e = new DataGridViewRowEventArgs(this.Rows[ii]);
                                m_AutoNewRowMade(this, e);
                            }
                        }
                    }
                }

            } else {

                if (vRow >= this.RowCount) {
                    return;
                }

            }
            if (vCol >= this.ColumnCount) {
                return;
            }

            DataGridViewCell vMove = this.CurrentCell;
            this.CurrentCell = null;

            if (this.Columns[vCol] is DataGridViewCheckBoxColumn) {
                this.Rows[vRow].Cells[vCol].Value = stcc.Bool(vData);
            } else {
                this.Rows[vRow].Cells[vCol].Value = vData;
                this.Rows[vRow].Cells[vCol].Style.Format = vFormat;
            }
            this.CurrentCell = vMove;
        }


        /// <summary>
        /// セルから値を取得する
        /// </summary>
        public string GetCellText( int vRow, int vCol ) {

            if (this.RowCount <= vRow)
                return null;
            if (this.ColumnCount <= vCol)
                return null;

            this.CommitEdit(DataGridViewDataErrorContexts.Commit);

            object data;
            if (this.Columns[vCol] is DataGridViewCheckBoxColumn) {
                object v = this.Rows[vRow].Cells[vCol].Value;
                if (v is bool) {
                    data = (this.Rows[vRow].Cells[vCol].Value);
                } else {
                    DataGridViewCheckBoxColumn ColCheck = this.Columns[vCol] as DataGridViewCheckBoxColumn;
                    data = object.Equals(ColCheck.TrueValue, v);
                }
                data = data.ToString();
            } else {
                data = (this.Rows[vRow].Cells[vCol].FormattedValue);
            }
            return stcc.Str(data);
        }


        /// <summary>
        /// セルから値を取得する
        /// </summary>
        public object GetCell( int vRow, int vCol )
        {

            if (this.RowCount <= vRow)
                return null;
            if (this.ColumnCount <= vCol)
                return null;

            this.CommitEdit(DataGridViewDataErrorContexts.Commit);

            object data;
            if (this.Columns[vCol] is DataGridViewCheckBoxColumn) {
                object v = this.Rows[vRow].Cells[vCol].Value;
                if (v is bool) {
                    data = (this.Rows[vRow].Cells[vCol].Value);
                } else {
                    DataGridViewCheckBoxColumn ColCheck = this.Columns[vCol] as DataGridViewCheckBoxColumn;
                    data = object.Equals(ColCheck.TrueValue, v);
                }
            } else {
                data = (this.Rows[vRow].Cells[vCol].Value);
            }
            return data;
        }

        /// <summary>
        /// セルから値を取得する
        /// </summary>
        public string GetCellStr( int vRow, int vCol )
        {
            return stcc.Str(this.GetCell(vRow, vCol));
        }

        /// <summary>
        /// セルから値を取得する
        /// </summary>
        public int GetCellInt( int vRow, int vCol )
        {
            return stcc.Int(this.GetCell(vRow, vCol));
        }

        /// <summary>
        /// セルから値を取得する
        /// </summary>
        public long GetCellLong( int vRow, int vCol )
        {
            return stcc.Long(this.GetCell(vRow, vCol));
        }

        /// <summary>
        /// セルから値を取得する
        /// </summary>
        public float GetCellFloat( int vRow, int vCol )
        {
            return stcc.Float(this.GetCell(vRow, vCol));
        }

        /// <summary>
        /// セルから値を取得する
        /// </summary>
        public double GetCellDouble( int vRow, int vCol )
        {
            return stcc.Double(this.GetCell(vRow, vCol));
        }

        /// <summary>
        /// カレントセルを設定する
        /// </summary>
        public void SetCurrentCell( int vRow, int vCol ) {

            if (vRow < 0 || vCol < 0) {
                this.CurrentCell = null;
                return;
            }

            if (vRow < 0 || this.RowCount <= vRow)
                return;

            if (vCol < 0 || this.ColumnCount <= vCol)
                return;

            if (vRow == this.CurrentRowIndex && vCol == this.CurrentColumnIndex)
                return;

            SendKeys.Flush();
            this.CurrentCell = this.Rows[vRow].Cells[vCol];
        }


        /// <summary>
        /// カレント行を取得
        /// </summary>
        public int CurrentRowIndex {
            set {
                int vCol = this.CurrentColumnIndex;
                this.SetCurrentCell(value, vCol);
            }
            get {
                if (this.CurrentCell == null) return -1;
                return this.CurrentCell.RowIndex;
            }
        }


        /// <summary>
        /// カレント列を取得
        /// </summary>
        public int CurrentColumnIndex {
            set {
                int vRow = this.CurrentRowIndex;
                this.SetCurrentCell(vRow, value);
            }
            get {
                if (this.CurrentCell == null) return -1;
                return this.CurrentCell.ColumnIndex;
            }
        }

        /// <summary>
        /// 選択行を設定する
        /// </summary>
        public void SetSelectedRow( int vRow )
        {
            this.SetSelectedRow(vRow, true);
        }

        /// <summary>
        /// 選択行を設定する
        /// </summary>
        public void SetSelectedRow( int vRow, bool vSelected )
        {
            if (vRow < 0) {
                this.ClearSelection();
                return;
            }
            if (this.Rows.Count <= vRow)
                return;
            this.Rows[vRow].Selected = vSelected;
        }

        /// <summary>
        /// 選択行を取得する
        /// </summary>
        public bool GetSelectedRowSelected( int vRow )
        {
            if (vRow < 0)
                return false;
            if (this.Rows.Count <= vRow)
                return false;
            return this.Rows[vRow].Selected;
        }

        /// <summary>
        /// 選択行を取得する
        /// </summary>
        public int GetSelectedRow()
        {
            if (this.SelectedRows.Count <= 0) return -1;
            return this.SelectedRows[0].Index;
        }


        /// <summary>
        /// すべての行列をReadOnly化する
        /// </summary>
        public void SetReadOnlyAll( bool vReadOnly )
        {
            this.SetReadOnlyCells(0, this.RowCount - 1, 0, this.ColumnCount - 1, vReadOnly);
        }

        /// <summary>
        /// 対象の行をReadOnly化する
        /// </summary>
        public void SetReadOnlyRow( int vRow, bool vReadOnly )
        {
            this.SetReadOnlyCells(vRow, vRow, 0, this.ColumnCount - 1, vReadOnly);
        }

        /// <summary>
        /// 対象の行をReadOnly化する
        /// </summary>
        public void SetReadOnlyRows( int vRow1, int vRow2, bool vReadOnly )
        {
            this.SetReadOnlyCells(vRow1, vRow2, 0, this.ColumnCount - 1, vReadOnly);
        }

        /// <summary>
        /// 対象の列をReadOnly化する
        /// </summary>
        public void SetReadOnlyCol( int vCol, bool vReadOnly )
        {
            this.SetReadOnlyCells(0, this.RowCount - 1, vCol, vCol, vReadOnly);
        }

        /// <summary>
        /// 対象の列をReadOnly化する
        /// </summary>
        public void SetReadOnlyCols( int vCol1, int vCol2, bool vReadOnly )
        {
            this.SetReadOnlyCells(0, this.RowCount - 1, vCol1, vCol2, vReadOnly);
        }

        /// <summary>
        /// 対象の範囲をReadOnly化する
        /// </summary>
        public void SetReadOnlyCells( int vRow1, int vRow2, int vCol1, int vCol2, bool vReadOnly )
        {
            for (int ii = vRow1; ii <= vRow2; ii++) {
                for (int vj = vCol1; vj <= vCol2; vj++) {
                    this.SetReadOnlyCell(ii, vj, vReadOnly);
                }
            }
        }

        /// <summary>
        /// 対象の範囲をReadOnly化する
        /// </summary>
        public void SetReadOnlyCell( int vRow , int vCol , bool vReadOnly )
        {
            if (this.RowCount <= vRow)
                return;
            if (this.ColumnCount <= vCol)
                return;
            this.Rows[vRow].Cells[vCol].ReadOnly = vReadOnly;
        }

        /// <summary>
        /// 対象の行の整列を変更する
        /// </summary>
        public void SetAlignRow( int vRow, DataGridViewContentAlignment vAlign ) {
            this.SetAlignCells(vRow, vRow, 0, this.ColumnCount - 1, vAlign);
        }

        /// <summary>
        /// 対象の行の整列を変更する
        /// </summary>
        public void SetAlignRows( int vRow1, int vRow2, DataGridViewContentAlignment vAlign )
        {
            this.SetAlignCells(vRow1, vRow2, 0, this.ColumnCount - 1, vAlign);
        }

        /// <summary>
        /// 対象の列の整列を変更する
        /// </summary>
        public void SetAlignCol( int vCol, DataGridViewContentAlignment vAlign )
        {
            this.SetAlignCells(0, this.RowCount - 1, vCol, vCol, vAlign);
        }

        /// <summary>
        /// 対象の列の整列を変更する
        /// </summary>
        public void SetAlignCols( int vCol1, int vCol2, DataGridViewContentAlignment vAlign )
        {
            this.SetAlignCells(0, this.RowCount - 1, vCol1, vCol2, vAlign);
        }

        /// <summary>
        /// 対象のブロックの整列を変更する
        /// </summary>
        public void SetAlignCells( int vRow1, int vRow2, int vCol1, int vCol2, DataGridViewContentAlignment vAlign )
        {
            for (int ii = vRow1; ii <= vRow2; ii++) {
                for (int vj = vCol1; vj <= vCol2; vj++) {
                    this.SetAlignCell(ii, vj, vAlign);
                }
            }
        }

        /// <summary>
        /// 対象のセルの整列を変更する
        /// </summary>
        public void SetAlignCell( int vRow, int vCol, DataGridViewContentAlignment vAlign )
        {
            if (this.RowCount <= vRow)
                return;
            if (this.ColumnCount <= vCol)
                return;
            this.Rows[vRow].Cells[vCol].Style.Alignment = vAlign;
        }

        /// <summary>
        /// 対象のセルの整列情報を取得する
        /// </summary>
        public DataGridViewContentAlignment GetAlignCell( int vRow, int vCol )
        {
            if (this.RowCount <= vRow)
                return DataGridViewContentAlignment.NotSet;
            if (this.ColumnCount <= vCol)
                return DataGridViewContentAlignment.NotSet;

            return this.Rows[vRow].Cells[vCol].Style.Alignment;
        }


        /// <summary>
        /// 指定行を削除する
        /// </summary>
        public void RemoveRow( int vRow )
        {
            if (this.Rows.Count - (this.AllowUserToAddRows ? 1 : 0) <= vRow)
                return;
            this.Rows.RemoveAt(vRow);
        }

        /// <summary>
        /// 指定行にリストを挿入する
        /// </summary>
        public void InsertRow( int vRow ) {
            this.Rows.Insert(vRow, 1);
        }

        /// <summary>
        /// 列のバックカラーを設定します
        /// </summary>
        public void SetColumnDefaultBackColor( int vCol, Color vColor )
        {
            if (this.ColumnCount <= vCol)
                return;
            this.Columns[vCol].DefaultCellStyle.BackColor = vColor;
        }

        /// <summary>
        /// 列のフォアカラーを設定します
        /// </summary>
        public void SetColumnDefaultForeColor( int vCol, Color vColor )
        {
            if (this.ColumnCount <= vCol)
                return;
            this.Columns[vCol].DefaultCellStyle.ForeColor = vColor;
        }

        /// <summary>
        /// 列のReadOnly属性を設定します
        /// </summary>
        public void SetColumnDefaultReadOnly( int vCol, bool vReadOnly )
        {
            if (this.ColumnCount <= vCol)
                return;
            this.Columns[vCol].ReadOnly = vReadOnly;
        }

        /// <summary>
        /// 列の配置を設定します
        /// </summary>
        public void SetColumnDefaultAlignment( int vCol, DataGridViewContentAlignment vAlign ) {
            if (this.ColumnCount <= vCol)
                return;
            this.Columns[vCol].DefaultCellStyle.Alignment = vAlign;
        }

        /// <summary>
        /// 列名から列のインデックスを取得します（無い場合は -1）
        /// </summary>
        public int GetColumnIndex( string vColumnName ) {
            return this.Columns.Contains( vColumnName ) ? this.Columns[vColumnName].Index : -1;
        }

    }

}
