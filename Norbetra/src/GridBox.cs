/*
 * Wraps one grid control that fills this user control and gives callers a simpler interface for
 * row and column counts, cell values, per-cell lock and alignment, and selection. Columns are
 * built from a slash-separated text spec by ReColumn. ReRow raises a row-count event and can
 * resize the control to fit every row. ReColumnSize can stretch the last column to fill the
 * remaining width. Property setters and grid events call these three in different combinations,
 * and most grid events are re-raised as this control's own events with this control as sender.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Norbetra{
public class GridBox : System.Windows.Forms.UserControl {
	public struct GridCell{
		DataGridViewContentAlignment Align;
		String Text;
	}

	/// <summary>
	/// Column spec: entries separated by '/', each "Name:Width:Lock". A width above 0 is applied
	/// and a lock of 1 makes the column read-only. For example, "Code:60:1/Name" gives a 60 px
	/// read-only column and a default-width editable one.
	/// </summary>
	private string m_ColumnsText = "";
	private bool m_HeadersVisible = true;
	private bool m_RowHeadersVisible = true;
	private bool m_AutoHeight;
	private bool m_LastColumnAutoMaxSize;

	/// <summary>
	/// Column count. ReColumn raises it to the number of spec entries, and SetCell raises it when
	/// writing past the last column.
	/// </summary>
	private int m_ColumnsNum;
	/// <summary>
	/// Last requested row count; the RowsNum getter reports the grid's actual count instead.
	/// </summary>
	private int m_RowsNum;

	/// <summary>
	/// Holds the alignment a cell had before editing began so CellEndEdit can put it back. There is
	/// one slot, so it covers one edit at a time.
	/// </summary>
	private DataGridViewContentAlignment m_BackAlign = DataGridViewContentAlignment.MiddleLeft;
	private DataGridViewContentAlignment m_EditModeAlign = DataGridViewContentAlignment.MiddleLeft;


	/// <summary>
	/// Set while ReColumn rebuilds columns and while ReColumnSize writes the last column's width,
	/// so the ColumnWidthChanged handler's nested ReColumnSize call returns at once instead of
	/// recursing.
	/// </summary>
	private bool m_EventsStop;

	private bool m_MoveToReadOnly;
	private DataGridViewSelectionMode m_SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
	private bool m_MultiSelect;

	/// <summary>
	/// The grid is moved to the origin and sized to the client area, overriding the designer
	/// placement.
	/// </summary>
	public GridBox(){
		InitializeComponent();

		dgView.Location = new Point(0, 0);
		dgView.Size = this.ClientSize;

		MultiSelect = false;


		ReRow();
	}

	/// <summary>
	/// Kept in a field as well because dgView_CellEnter checks it for FullRowSelect.
	/// </summary>
	public DataGridViewSelectionMode SelectionMode{
		get{ return m_SelectionMode; }
		set{ m_SelectionMode = value; dgView.SelectionMode = m_SelectionMode; }
	}

	public bool AllowUserToAddRows{
		get{ return dgView.AllowUserToAddRows; }
		set{ dgView.AllowUserToAddRows = value; }
	}	
	public bool AllowUserToDeleteRows{
		get{ return dgView.AllowUserToDeleteRows; }
		set{ dgView.AllowUserToDeleteRows = value; }
	}

	/// <summary>
	/// When true, focusing a read-only cell sends a Tab so the caret skips past it (see
	/// dgView_CellEnter).
	/// </summary>
	public bool MoveToReadOnly{
		get{ return m_MoveToReadOnly; }
		set{ m_MoveToReadOnly = value; }
	}

	public bool MultiSelect{
		get{ return m_MultiSelect; }
		set{ m_MultiSelect = value; dgView.MultiSelect = m_MultiSelect; }
	}

	/// <summary>
	/// Alignment applied to a cell only while it is being edited; NotSet turns the swap off.
	/// </summary>
	public DataGridViewContentAlignment EditModeAlign{
		get{ return m_EditModeAlign; }
		set{ m_EditModeAlign = value; }
	}


	public DataGridViewEditMode EditMode{
		get{ return dgView.EditMode; }
		set{ dgView.EditMode = value; }
	}

	/// <summary>
	/// Visible headers change the AutoHeight total, so heights are recomputed. ReColumn then
	/// recreates every column, so per-column settings made earlier are not kept.
	/// </summary>
	public bool HeadersVisible{
		get{ return m_HeadersVisible; }
		set{
			if(m_HeadersVisible == value){ return; }
			m_HeadersVisible = value;
			dgView.ColumnHeadersVisible = m_HeadersVisible;

			ReRow();
			ReColumn();
		}
	}
	public bool RowHeadersVisible{
		get{ return m_RowHeadersVisible; }
		set{
			if(m_RowHeadersVisible == value){ return; }
			m_RowHeadersVisible = value;
			dgView.RowHeadersVisible = m_RowHeadersVisible;

			ReRow();
			ReColumn();
		}
	}

	/// <summary>
	/// When true, ReRow sets the control's height to fit all rows.
	/// </summary>
	public bool AutoHeight{
		get{ return m_AutoHeight; }
		set{
			if(m_AutoHeight == value){ return; }
			m_AutoHeight = value;
			ReRow();

		}
	}

	/// <summary>
	/// The horizontal scrollbar is dropped because the last column is stretched to the visible
	/// width instead.
	/// </summary>
	public bool LastColumnAutoMaxSize{
		get{ return m_LastColumnAutoMaxSize; }
		set{
			if(m_LastColumnAutoMaxSize == value){ return; }
			m_LastColumnAutoMaxSize = value;

			if(value){
				dgView.ScrollBars = ScrollBars.Vertical;
			}else{
				dgView.ScrollBars = ScrollBars.Both;
			}
			ReColumn();

		}
	}

	public string ColumnsText{
		get{ return m_ColumnsText; }
		set{
			if(m_ColumnsText == value){ return; }
			m_ColumnsText = value;

			ReColumn();
		}
	}

	/// <summary>
	/// ReColumn never keeps fewer columns than spec entries. With ColumnsText "A/B/C", setting 2
	/// still yields 3 columns and this field becomes 3.
	/// </summary>
	public int ColumnsNum{
		get{ return m_ColumnsNum; }
		set{
			if(m_ColumnsNum == value){ return; }
			m_ColumnsNum = value;

			ReColumn();
		}
	}
	/// <summary>
	/// Values of 0 or less are stored as 1. The early return compares against the last requested
	/// value, not the grid's count. The setter is also called from RowsAdded and RowsRemoved to
	/// keep m_RowsNum in step with the grid.
	/// </summary>
	public int RowsNum{
		get{ return dgView.RowCount; }
		set{
			if(m_RowsNum == value){ return; }
			m_RowsNum = value;

			if(m_RowsNum <= 0){ m_RowsNum = 1; }

			dgView.RowCount = m_RowsNum;
			ReRow();
			ReColumnSize();
		}
	}
	/// <summary>
	/// Returns -1 when there is no current cell. The setter keeps the current column. If there is
	/// none, SetCurrentCell receives column -1 and clears the current cell instead of moving.
	/// </summary>
	public int CurrentRow{
		get{
			if(dgView.CurrentCell == null) return -1;
			return dgView.CurrentCell.RowIndex;
		}
		set{
			int Col = CurrentCol;
			SetCurrentCell(value, Col);
		}

	}
	public int CurrentCol{
		get{
			if(dgView.CurrentCell == null) return -1;
			return dgView.CurrentCell.ColumnIndex;
		}
		set{
			int Row = CurrentRow;
			SetCurrentCell(Row, value);
		}
	}

	public void SetSelectRow(int vRow){ SetSelectRow(vRow, true); }
	/// <summary>
	/// A negative row clears every selection, and a row at or past the count is ignored.
	/// </summary>
	public void SetSelectRow(int vRow, bool vSelect){
		if(vRow < 0){
			ClearSelect();
			return;
		}
		if(dgView.Rows.Count <= vRow){ return; }

		dgView.Rows[vRow].Selected = vSelect;
	}

	public bool GetSelectRow(int vRow){
		if(vRow < 0){
			return false;
		}
		if(dgView.Rows.Count <= vRow){ return false; }

		return dgView.Rows[vRow].Selected;
	}

	/// <summary>
	/// Returns the first entry of the grid's SelectedRows, or -1 when it is empty.
	/// </summary>
	public int SelectedRowIndex{
		get{
			if(dgView.SelectedRows.Count <= 0){ return -1; }

			return dgView.SelectedRows[0].Index;
		}

		set{
			SetSelectRow(value);
		}
	}

	public DataGridViewSelectedRowCollection SelectedRows{
		get{ return dgView.SelectedRows; }

	}
	public DataGridViewSelectedCellCollection SelectedCells{
		get{ return dgView.SelectedCells; }

	}

	public void ClearSelect(){
		dgView.ClearSelection();
	}


	/// <summary>
	/// A negative index clears the current cell, an index past the counts is ignored, and the same
	/// cell is a no-op. SendKeys.Flush processes queued messages, such as a Tab queued by
	/// dgView_CellEnter, before the move so they do not land after it.
	/// </summary>
	public void SetCurrentCell(int vRow, int vCol){
		if(vRow < 0 || vCol < 0){
			dgView.CurrentCell = null;
			return;
		}

		if(vRow < 0 || dgView.RowCount <= vRow){ return; }
		if(vCol < 0 || ColumnsNum <= vCol){ return; }

		if(vRow == CurrentRow && vCol == CurrentCol){ return; }

		SendKeys.Flush();
		dgView.CurrentCell = dgView.Rows[vRow].Cells[vCol];

		ReRow();
		ReColumnSize();
	}


	/// <summary>
	/// The grid follows the client size, then height and last-column width are recomputed for the
	/// new size.
	/// </summary>
	private void GridBox_Resize(object sender, EventArgs e) {
		dgView.Size = this.ClientSize;

		ReRow();
		ReColumnSize();
	}
	private void GridBox_Load(object sender, EventArgs e) {
		
	}
	/// <summary>
	/// Forwarded with the grid as sender, unlike the other forwarded events, which use this
	/// control.
	/// </summary>
	private void dgView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
		if(this.CellValidating != null){
			this.CellValidating(sender, e);
		}
	}
	private void dgView_ColumnMinimumWidthChanged(object sender, DataGridViewColumnEventArgs e) {
		
	}
	/// <summary>
	/// When ReColumnSize itself changes the width, m_EventsStop makes this nested call return
	/// without work.
	/// </summary>
	private void dgView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
		ReColumnSize();
	}

	/// <summary>
	/// Column-wide defaults stored on the column objects, so a later ReColumn discards them.
	/// Indexes at or past ColumnsNum are ignored.
	/// </summary>
	public void SetBackColorDefCol(int vCol, Color vColor){
		if(ColumnsNum <= vCol) return;
		dgView.Columns[vCol].DefaultCellStyle.BackColor = vColor;
	}
	public void SetForeColorDefCol(int vCol, Color vColor){
		if(ColumnsNum <= vCol) return;
		dgView.Columns[vCol].DefaultCellStyle.ForeColor = vColor;
	}
	public void SetLockDefCol(int vCol, bool vLock){
		if(ColumnsNum <= vCol) return;
		dgView.Columns[vCol].ReadOnly = vLock;
	}
	public void SetAlignDefCol(int vCol, DataGridViewContentAlignment vAlign){
		if(ColumnsNum <= vCol) return;
		dgView.Columns[vCol].DefaultCellStyle.Alignment = vAlign;
	}
	
	
	/// <summary>
	/// Row and column helpers expand to inclusive ranges over all columns or all rows. For example,
	/// SetLockCol(2, true) with 5 rows locks cells (0..4, 2).
	/// </summary>
	public void SetLockRow(int vRow, bool vLock) {
		SetLockCells(vRow, vRow, 0, ColumnsNum-1, vLock);
	}
	public void SetLockRows(int vRow1, int vRow2, bool vLock) {
		SetLockCells(vRow1, vRow2, 0, ColumnsNum-1, vLock);
	}
	
	public void SetLockCol(int vCol, bool vLock) {
		SetLockCells(0, RowsNum-1, vCol, vCol, vLock);
	}
	public void SetLockCols(int vCol1, int vCol2, bool vLock) {
		SetLockCells(0, RowsNum-1, vCol1, vCol2, vLock);
	}
	
	/// <summary>
	/// Both ranges are inclusive, a start above the end locks nothing, and indexes past the counts
	/// are skipped cell by cell in SetLockCell.
	/// </summary>
	public void SetLockCells(int vRow1, int vRow2, int vCol1, int vCol2, bool vLock) {
		for(int r=vRow1;r<=vRow2;r++){
			for(int c=vCol1;c<=vCol2;c++){
				SetLockCell(r,c,vLock);
			}
		}
	}
	public void SetLockCell(int vRow, int vCol, bool vLock) {
		if(dgView.RowCount <= vRow){ return; }
		if(ColumnsNum <= vCol){ return; }

		dgView.Rows[vRow].Cells[vCol].ReadOnly = vLock;
	}

	public void SetAlignRow(int vRow, DataGridViewContentAlignment vAlign) {
		SetAlignCells(vRow, vRow, 0, ColumnsNum-1, vAlign);
	}
	public void SetAlignRows(int vRow1, int vRow2, DataGridViewContentAlignment vAlign) {
		SetAlignCells(vRow1, vRow2, 0, ColumnsNum-1, vAlign);
	}
	
	public void SetAlignCol(int vCol, DataGridViewContentAlignment vAlign) {
		SetAlignCells(0, RowsNum-1, vCol, vCol, vAlign);
	}
	public void SetAlignCols(int vCol1, int vCol2, DataGridViewContentAlignment vAlign) {
		SetAlignCells(0, RowsNum-1, vCol1, vCol2, vAlign);
	}
	
	public void SetAlignCells(int vRow1, int vRow2, int vCol1, int vCol2, DataGridViewContentAlignment vAlign) {
		for(int r=vRow1;r<=vRow2;r++){
			for(int c=vCol1;c<=vCol2;c++){
				SetAlignCell(r,c,vAlign);
			}
		}
	}
	public void SetAlignCell(int vRow, int vCol, DataGridViewContentAlignment vAlign) {
		if(dgView.RowCount <= vRow){ return; }
		if(ColumnsNum <= vCol){ return; }

		dgView.Rows[vRow].Cells[vCol].Style.Alignment = vAlign;
	}
	/// <summary>
	/// Returns NotSet for out-of-range indexes and for a cell with no alignment of its own.
	/// Restoring NotSet in CellEndEdit therefore returns the cell to its inherited alignment.
	/// </summary>
	public DataGridViewContentAlignment GetAlignCell(int vRow, int vCol) {
		if(dgView.RowCount <= vRow){ return DataGridViewContentAlignment.NotSet; }
		if(ColumnsNum <= vCol){ return DataGridViewContentAlignment.NotSet; }

		return dgView.Rows[vRow].Cells[vCol].Style.Alignment;
	}


	public void RemoveRow(int vRow) {
		dgView.RemoveRow(vRow);
	}
	
	/// <summary>
	/// Inserts one row before vRow; dgView_RowsAdded then syncs RowsNum.
	/// </summary>
	public void InsertRow(int vRow) {
		dgView.Rows.Insert(vRow, 1);
	}
	
	public void SetCell(int vRow, int vCol, object vData) {
		SetCell(vRow, vCol, vData, string.Empty);
	}
	/// <summary>
	/// Writing past the grid grows it. A row past the count raises RowCount to vRow+1. Missing
	/// columns are appended as non-sortable Col{i} with empty headers, and m_ColumnsNum is set
	/// directly, skipping the ColumnsNum setter's full rebuild. For example, with 3 columns,
	/// SetCell(0,5,x) adds Col3 through Col5 and makes ColumnsNum 6.
	/// </summary>
	public void SetCell(int vRow, int vCol, object vData, string vFormat) {

		if(vRow >= dgView.RowCount){
			dgView.RowCount = vRow+1;

			ReRow();
		}
		if(vCol >= ColumnsNum){
			for(int i=ColumnsNum;i<=vCol;i++){
				dgView.Columns[dgView.Columns.Add(string.Format("Col{0}", i), "")].SortMode = DataGridViewColumnSortMode.NotSortable;
			}
			m_ColumnsNum = vCol+1;
			if(this.ChangeColumnCount != null){ this.ChangeColumnCount(this, new EventArgs()); }

			ReColumnSize();
		}

		// The current cell is detached so the grid leaves it, ending any edit in progress, before
		// the write; the previous current cell is then restored.
		DataGridViewCell Cell = dgView.CurrentCell;

		dgView.CurrentCell = null;
		dgView.Rows[vRow].Cells[vCol].Value = vData;
		dgView.Rows[vRow].Cells[vCol].Style.Format = vFormat;

		dgView.CurrentCell = Cell;
	}

	/// <summary>
	/// Reads FormattedValue, so a format set through SetCell is applied. Returns null when out of
	/// range.
	/// </summary>
	public string GetCellText(int vRow, int vCol) {
		if(dgView.RowCount <= vRow){ return null; }
		if(ColumnsNum <= vCol){ return null; }

		DataGridViewCell Cell = dgView.CurrentCell;

		dgView.CurrentCell = null;

		object Data = dgView.Rows[vRow].Cells[vCol].FormattedValue;

		dgView.CurrentCell = Cell;

		return stcc.Str(Data);
	}
	/// <summary>
	/// Returns the raw Value. The typed getters below pass this result, including null for
	/// out-of-range indexes, to stcc.
	/// </summary>
	public object GetCell(int vRow, int vCol) {
		if(dgView.RowCount <= vRow){ return null; }
		if(ColumnsNum <= vCol){ return null; }

		DataGridViewCell Cell = dgView.CurrentCell;

		dgView.CurrentCell = null;

		object Data = dgView.Rows[vRow].Cells[vCol].Value;

		dgView.CurrentCell = Cell;

		return Data;
	}
	public string GetCellStr(int vRow, int vCol) {
		return stcc.Str(GetCell(vRow, vCol));
	}
	public int GetCellInt(int vRow, int vCol) {
		return stcc.Int(GetCell(vRow, vCol));
	}
	public long GetCellLong(int vRow, int vCol) {
		return stcc.Long(GetCell(vRow, vCol));
	}
	public float GetCellFloat(int vRow, int vCol) {
		return stcc.Float(GetCell(vRow, vCol));
	}
	public double GetCellDouble(int vRow, int vCol) {
		return stcc.Double(GetCell(vRow, vCol));
	}



	/// <summary>
	/// "".Split('/') yields one empty entry, so at least one column is always built. Extra columns
	/// beyond the spec, when m_ColumnsNum is larger, get empty headers and default widths.
	/// </summary>
	private void ReColumn(){
		string[] Ca = m_ColumnsText.Split('/');
		m_EventsStop = true;

		dgView.Columns.Clear();

		int ColNum = m_ColumnsNum;
		if(ColNum < Ca.Length){
			m_ColumnsNum = Ca.Length;
			ColNum = Ca.Length;
		}

		for(int i=0;i<ColNum;i++){
			string Name = "";
			int Width = 0;
			int Lock = 0;
			if(i < Ca.Length){
				string[] CaSub = Ca[i].Split(':');
				if(CaSub.Length>0){ Name = CaSub[0]; }
				if(CaSub.Length>1){ Width = stcc.Int(CaSub[1]); }
				if(CaSub.Length>2){ Lock = stcc.Int(CaSub[2]); }
			}

			dgView.Columns.Add(string.Format("Col{0}", i), Name);
		
			if(Width > 0){
				dgView.Columns[i].Width = Width;
			}

			if(Lock == 1){
				dgView.Columns[i].ReadOnly = true;
			}

			dgView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
		}
		// Zero rows are kept unless the grid lets users add rows, in which case one row is
		// created.
		if(m_RowsNum <= 0 && dgView.AllowUserToAddRows){ m_RowsNum = 1; }
		dgView.RowCount = m_RowsNum;

		m_EventsStop = false;

		if(this.ChangeColumnCount != null){ this.ChangeColumnCount(this, new EventArgs()); }

		ReColumnSize();
	}

	/// <summary>
	/// The last column gets the client width minus the row headers (when shown), the other columns
	/// and 1, passed through stcc.AdjPlus, less the scrollbar width when a vertical bar shows. For
	/// example, a client width of 400, headers of 41 and columns of 100 and 80 give 178 before the
	/// scrollbar.
	/// </summary>
	private void ReColumnSize(){
		if(!m_LastColumnAutoMaxSize){ return; }
		if(m_EventsStop){ return; }
		m_EventsStop = true;

		int Index = dgView.Columns.Count-1;
		if(Index < 0){ return; }

		int Width = 0;

		if(dgView.RowHeadersVisible){
			Width = dgView.RowHeadersWidth;
		}
		for(int i=0;i<Index;i++){
			Width += dgView.Columns[i].Width;
		}

		dgView.Columns[Index].Width = stcc.AdjPlus(dgView.ClientSize.Width - Width - 1);
		if(dgView.VerticalScrollBarVisible){
			dgView.Columns[Index].Width -= SystemInformation.VerticalScrollBarWidth;
		}
		m_EventsStop = false;
	}

	/// <summary>
	/// Raises ChangeRowCount on every call, even when the count has not changed, as from Resize or
	/// SetCurrentCell.
	/// </summary>
	private void ReRow(){
		if(this.ChangeRowCount != null){ this.ChangeRowCount(this, new EventArgs()); }

		if(!m_AutoHeight){ return; }

		int Height = 0;
		for(int i=0;i<dgView.Rows.Count;i++){
			Height += dgView.Rows[i].Height;
		}

		// Height is the sum of row heights plus the header height, or plus 1 when headers are
		// hidden. For example, three rows at the template height of 21 with headers hidden give
		// 64.
		if(HeadersVisible){
			dgView.Height = Height + dgView.ColumnHeadersHeight;
			this.Height = dgView.Height;
			return;
		}

		dgView.Height = Height + 1;
		this.Height = dgView.Height;
	}


	/// <summary>
	/// Subscribers see the event first. The cell's own alignment is then saved and EditModeAlign is
	/// applied for the duration of the edit.
	/// </summary>
	private void dgView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
		if(this.CellBeginEdit != null){
			this.CellBeginEdit(this, e);
		}

		if(m_EditModeAlign == DataGridViewContentAlignment.NotSet){ return; }

		m_BackAlign = GetAlignCell(e.RowIndex, e.ColumnIndex);
		SetAlignCell(e.RowIndex, e.ColumnIndex, m_EditModeAlign);
	}

	private void dgView_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
		if(this.CellEndEdit != null){
			this.CellEndEdit(this, e);
		}

		if(m_EditModeAlign == DataGridViewContentAlignment.NotSet){ return; }

		SetAlignCell(e.RowIndex, e.ColumnIndex, m_BackAlign);
	}

	/// <summary>
	/// Copies Cancel into fresh arguments sent with this control as sender, then copies the
	/// subscribers' decision back so the grid acts on it.
	/// </summary>
	private void dgView_EnterKeyDown(object sender, CancelEventArgs e) {
		if(this.EnterKeyDown != null){
			CancelEventArgs ev = new CancelEventArgs(e.Cancel);

			this.EnterKeyDown(this, ev);

			e.Cancel = ev.Cancel;
		}
	}
	private void dgView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
		
	}
	/// <summary>
	/// The Tab moves to the next cell, which raises CellEnter again, so a run of read-only cells is
	/// skipped one by one. It fires only when the grid has focus, so programmatic moves without
	/// focus stay put.
	/// </summary>
	private void dgView_CellEnter(object sender, DataGridViewCellEventArgs e) {
		if(this.DesignMode){ return; }

		if(!this.Visible || !dgView.Focused){ return; }

		
		if(!m_MoveToReadOnly){ return; }
		if(!dgView.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly){ return; }
		if(m_SelectionMode == DataGridViewSelectionMode.FullRowSelect){ return; }
		
		SendKeys.Send("{TAB}");
	}
	private void dgView_SelectionChanged(object sender, EventArgs e) {
		if(this.SelectionChanged != null){ this.SelectionChanged(this, new EventArgs()); }
	}
	/// <summary>
	/// BeginEdit(true) opens the editor with its contents selected.
	/// </summary>
	private void dgView_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
		dgView.BeginEdit(true);
	}
	private void GridBox_VisibleChanged(object sender, EventArgs e) {
		
	}
	private void dgView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
		RowsNum = dgView.Rows.Count;
	}

	/// <summary>
	/// ReColumn's Columns.Clear leaves no columns, and this check keeps that step from writing
	/// RowsNum.
	/// </summary>
	private void dgView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) {
		if(dgView.ColumnCount == 0){ return; }
		RowsNum = dgView.Rows.Count;
	}

	/// <summary>
	/// Key events are passed to this control's OnKeyDown, OnKeyPress and OnKeyUp, so handlers
	/// attached to GridBox see keys typed into the grid.
	/// </summary>
	private void dgView_KeyDown(object sender, KeyEventArgs e) {
		this.OnKeyDown(e);
	}

	private void dgView_KeyPress(object sender, KeyPressEventArgs e) {
		this.OnKeyPress(e);
	}

	private void dgView_KeyUp(object sender, KeyEventArgs e) {
		this.OnKeyUp(e);
	}

	public event DataGridViewCellValidatingEventHandler CellValidating;
	public event DataGridViewCellCancelEventHandler CellBeginEdit;
	public event DataGridViewCellEventHandler CellEndEdit;
	public event CancelEventHandler EnterKeyDown;

	/// <summary>
	/// ChangeRowCount comes from each ReRow call; ChangeColumnCount comes after ReColumn and after
	/// SetCell appends columns.
	/// </summary>
	public event EventHandler ChangeRowCount;
	public event EventHandler ChangeColumnCount;

	public event EventHandler SelectionChanged;
	



	#region Component Designer generated code
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
		this.dgView = new Norbetra.GridDx();
		((System.ComponentModel.ISupportInitialize)(this.dgView)).BeginInit();
		this.SuspendLayout();
		// 
		// dgView
		// 
		this.dgView.AllowUserToAddRows = false;
		this.dgView.AllowUserToDeleteRows = false;
		this.dgView.AllowUserToResizeRows = false;
		this.dgView.BorderStyle = System.Windows.Forms.BorderStyle.None;
		dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
		dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
		dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
		this.dgView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
		this.dgView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
		dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
		dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
		this.dgView.DefaultCellStyle = dataGridViewCellStyle2;
		this.dgView.Location = new System.Drawing.Point(42, 31);
		this.dgView.Name = "dgView";
		dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
		dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
		dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
		this.dgView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
		this.dgView.RowTemplate.Height = 21;
		this.dgView.Size = new System.Drawing.Size(387, 84);
		this.dgView.TabIndex = 1;
		this.dgView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgView_CellBeginEdit);
		this.dgView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgView_CellDoubleClick);
		this.dgView.EnterKeyDown += new System.ComponentModel.CancelEventHandler(this.dgView_EnterKeyDown);
		this.dgView.ColumnMinimumWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgView_ColumnMinimumWidthChanged);
		this.dgView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgView_CellValidating);
		this.dgView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgView_RowsAdded);
		this.dgView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgView_CellEndEdit);
		this.dgView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgView_CellPainting);
		this.dgView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgView_KeyDown);
		this.dgView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgView_CellEnter);
		this.dgView.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgView_RowsRemoved);
		this.dgView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgView_KeyPress);
		this.dgView.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgView_ColumnWidthChanged);
		this.dgView.SelectionChanged += new System.EventHandler(this.dgView_SelectionChanged);
		this.dgView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgView_KeyUp);
		// 
		// GridBox
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.dgView);
		this.Name = "GridBox";
		this.Size = new System.Drawing.Size(474, 268);
		this.Load += new System.EventHandler(this.GridBox_Load);
		this.VisibleChanged += new System.EventHandler(this.GridBox_VisibleChanged);
		this.Resize += new System.EventHandler(this.GridBox_Resize);
		((System.ComponentModel.ISupportInitialize)(this.dgView)).EndInit();
		this.ResumeLayout(false);

	}


	protected override void Dispose(bool disposing) {
		if(disposing && components != null){
			components.Dispose();
		}

		base.Dispose(disposing);
	}
	
	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components;
	private Norbetra.GridDx dgView;
	#endregion
}
}
