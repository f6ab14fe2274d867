/*
 * Main window that hosts a NorbetraBox drawing control holding two data objects, Model1 and
 * Model2, and drives every model operation from menus, a context menu and two tool strips.
 * Importing a file into Model1 triggers MakeBlockModel, which traces the outlines of Model1's
 * elements and adds them to Model2 as face elements. ImportToMakeWater reads a grid/plane/pload
 * file, interpolates its values over Model1's triangles and writes polylines at twelve evenly
 * spaced levels. The slice command exports Model2 through ExportStable, runs an external program
 * and reads its log. stApp.GridMode switches between two menu sets through ChangeSetting, which
 * rebuilds the grid combo and then calls ReGrp and ReGridNo in that order. Window geometry and
 * dialog settings are read from stApp on load and written back on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace Gallerex
{
    using Norbetra;

    /// <summary>
    /// The fields below are shared by the handlers. m_list_grid_grp and cboGrid are kept in step by
    /// ChangeSetting, and m_PrgRun links mnuSliceMake_Click to p_Exited while the external program
    /// runs.
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>
        /// Context menu that is handed to norbetraMain.FreeMenu. ChangeSetting shows or hides its
        /// entries by index 0 to 3, so the order of the Add calls in the constructor must stay as
        /// it is.
        /// </summary>
        System.Windows.Forms.ContextMenu m_OpeMenu;

        /// <summary>
        /// Groups listed in cboGrid. Entry i matches combo item i + 1, because item 0 is the
        /// placeholder that ChangeSetting always adds first; ReGrp, ReGridNo, ReInfo and
        /// cboGrid_SelectedIndexChanged all rely on this offset of one.
        /// </summary>
        List<Group> m_list_grid_grp = new List<Group>();
        /// <summary>
        /// True while mnuSliceMake_Click waits for the external program. It is set just before the
        /// launch and cleared either by p_Exited or by the polling loop when HasExited becomes
        /// true.
        /// </summary>
        bool m_PrgRun;
        /// <summary>
        /// Number of elements of type stApp.EnkoType whose GRID_ID matches the selected group's
        /// first linked element. ReGrp computes it and ReGridNo displays it in lblEnkoNum.
        /// </summary>
        int m_EnkoNum;

        /// <summary>
        /// Container for components that need disposal; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripContainer toolContainer;
        private System.Windows.Forms.OpenFileDialog openDlg;
        private System.Windows.Forms.ToolStripMenuItem mnuImport;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuProccess;
        private System.Windows.Forms.ToolStripMenuItem mnuView;
        private System.Windows.Forms.ToolStripMenuItem mnuModelViewSetting;
        private System.Windows.Forms.ToolStripMenuItem mnuEnkoModelViewSetting;
        private System.Windows.Forms.ToolStripMenuItem toolSelectViewModel;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem tooAddEnco;
        private System.Windows.Forms.ToolStripMenuItem toolEditEnco;
        /// <summary>
        /// The drawing control. All model data is reached through norbetraMain.Data.Objects,
        /// indexed by the DataObjectKind values registered in the constructor.
        /// </summary>
        private Norbetra.NorbetraBox norbetraMain;
        private System.Windows.Forms.ToolStrip toolGraph;
        private System.Windows.Forms.ToolStripButton toolFreeMode;
        private System.Windows.Forms.ToolStripButton toolMoveMode;
        private System.Windows.Forms.ToolStripButton toolZoomMode;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolZoomUp;
        private System.Windows.Forms.ToolStripButton toolZoomDown;
        private System.Windows.Forms.ToolStripButton toolModelAllView;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuAddWater;
        private System.Windows.Forms.ToolStripMenuItem mnuEditWater;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.SaveFileDialog dlgSave;
        private System.Windows.Forms.ToolStripMenuItem mnuNew;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveAs;
        private System.Windows.Forms.ToolStripMenuItem mnuImpNeu;
        private System.Windows.Forms.ToolStripMenuItem mnuListEnko;
        private System.Windows.Forms.ToolStripMenuItem mnuSetting;
        private System.Windows.Forms.ToolStripMenuItem toolStripMaterialEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuWaterListEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuOption;
        private System.Windows.Forms.ToolStripMenuItem toolStripStableSetting;
        private System.Windows.Forms.ToolStripMenuItem mnuSlice;
        private System.Windows.Forms.ToolStripMenuItem mnuSliceMake;
        private System.Windows.Forms.ToolStripMenuItem mnuSliceDraw;
        private System.Windows.Forms.ToolStripMenuItem mnuImpSpg;
        private System.Windows.Forms.ToolStripMenuItem mnuAddDiaGrid;
        private System.Windows.Forms.ToolStripMenuItem mnuEditDiaGrid;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Menu item with CheckOnClick set. Its checked state mirrors stApp.GridMode (1 when
        /// checked, 0 otherwise) and is re-synchronised by ChangeSetting and FrmMain_Load.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuGridMode;
        private System.Windows.Forms.ToolStrip stripGrid;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        /// <summary>
        /// Combo of grid groups, with the placeholder at index 0. Changing its selection updates
        /// Model2's view_set_id and calls ReGrp.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox cboGrid;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        /// <summary>
        /// Column selector: the item at index i holds the text of i, so SelectedIndex is the column
        /// number that ReGridNo uses.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox cboGridNoX;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        /// <summary>
        /// Row selector, filled like cboGridNoX. Its item count is the row stride in ReGridNo's
        /// cell-number formula.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox cboGridNoY;
        private System.Windows.Forms.ToolStripLabel lblGridNo;
        private System.Windows.Forms.ToolStripLabel lblEnkoNum;
        /// <summary>
        /// Second result-file import entry. It is hidden in InitializeComponent and differs from
        /// mnuImpSpg only in the value it gives stApp.flg_x_adj.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuImpSpg2;

        /// <summary>
        /// InitializeComponent must run first so that norbetraMain exists. Both data objects are
        /// then registered before any handler can index Data.Objects with DataObjectKind.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
            
            // Double-buffered user painting reduces flicker on the form itself; the drawing
            // control handles its own painting.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // Registers Model1 and Model2 under their enum values as ids. Every later lookup such
            // as Objects[(int)DataObjectKind.Model2] depends on these two registrations.
            norbetraMain.Data.AddNewObject((int)DataObjectKind.Model1, stApp.gl( "DataObjectModel1" ) );
            norbetraMain.Data.AddNewObject((int)DataObjectKind.Model2, stApp.gl( "DataObjectModel2" ) );
            // Display style for Model2 only: yellow lines, a vertical brush, centred element
            // labels, no node labels, and visible cyan nodes.
            norbetraMain.Data.Objects[(int)DataObjectKind.Model2].LineColor = Color.Yellow;
            norbetraMain.Data.Objects[(int)DataObjectKind.Model2].BrushStyle = NorbetraBrushStyle.Vertical;
            norbetraMain.Data.Objects[(int)DataObjectKind.Model2].ElementLabelStyle = NorbetraElementLabelStyle.Center;
            norbetraMain.Data.Objects[(int)DataObjectKind.Model2].NodeLabelStyle = NorbetraNodeLabelStyle.Nothing;
            norbetraMain.Data.Objects[ (int)DataObjectKind.Model2 ].NodeVisible = true;
            norbetraMain.Data.Objects[ (int)DataObjectKind.Model2 ].NodeColor = Color.Cyan;

            // Entry order is 0 AddEnko, 1 EditEnko, 2 AddDiaGrid, 3 EditDiaGrid, 4 separator, 5
            // AddWater, 6 EditWater. ChangeSetting toggles entries 0 to 3 by these indices.
            m_OpeMenu = new ContextMenu();
            m_OpeMenu.MenuItems.Add( new MenuItem( stApp.gl( "frmmain_ContextMenu_1" ), new EventHandler(m_OpeMenu_AddEnko)));
            m_OpeMenu.MenuItems.Add( new MenuItem( stApp.gl( "frmmain_ContextMenu_2" ), new EventHandler(m_OpeMenu_EditEnko)));
            m_OpeMenu.MenuItems.Add( new MenuItem( stApp.gl( "frmmain_ContextMenu_5" ), new EventHandler(m_OpeMenu_AddDiaGrid)));
            m_OpeMenu.MenuItems.Add( new MenuItem( stApp.gl( "frmmain_ContextMenu_6" ), new EventHandler(m_OpeMenu_EditDiaGrid)));
            m_OpeMenu.MenuItems.Add("-");
            m_OpeMenu.MenuItems.Add( new MenuItem( stApp.gl( "frmmain_ContextMenu_3" ), new EventHandler(m_OpeMenu_AddWater)));
            m_OpeMenu.MenuItems.Add( new MenuItem( stApp.gl( "frmmain_ContextMenu_4" ), new EventHandler(m_OpeMenu_EditWater)));

            // The control shows this menu itself, under the localized title set on the next line.
            norbetraMain.FreeMenu = m_OpeMenu;
            norbetraMain.FreeMenuText = stApp.gl("frmmain_ContextMenu_title");
        }
        /// <summary>
        /// The finalizer releases the context menu, which is not in the components container that
        /// Dispose frees.
        /// </summary>
        ~FrmMain()
        {
            if (m_OpeMenu != null)
            {
                m_OpeMenu.Dispose();
            }
        }

        private void m_OpeMenu_AddEnko(object sender, EventArgs e)
        {
            norbetraMain.AddEnko();
            return;
        }
        private void m_OpeMenu_EditEnko(object sender, EventArgs e)
        {
            norbetraMain.EditEnko();
            return;
        }
        private void m_OpeMenu_AddWater(object sender, EventArgs e)
        {
            // Adds a cyan polyline to Model2 with user type 110. ImportToMakeWater deletes every
            // Model2 polyline with that user type, so lines added here are replaced by the next
            // import.
            norbetraMain.AddElem( (int)DataObjectKind.Model2, (ElementType)ModelElemType.Polyline, Color.Cyan , 110 );
            return;
        }
        private void m_OpeMenu_EditWater(object sender, EventArgs e)
        {
            // Edits polylines in Model2 that have user type 110, the same value used when adding
            // them.
            norbetraMain.EditElem( (int)DataObjectKind.Model2, (ElementType)ModelElemType.Polyline, 110 );
            return;
        }
        private void m_OpeMenu_AddDiaGrid(object sender, EventArgs e)
        {
            // Adds a DiaGrid element to Model2 in green. This overload is called without a user
            // type, unlike the polyline calls.
            norbetraMain.AddElem((int)DataObjectKind.Model2, (ElementType)ModelElemType.DiaGrid, Color.Green );
            return;
        }
        private void m_OpeMenu_EditDiaGrid(object sender, EventArgs e)
        {
            norbetraMain.EditElem((int)DataObjectKind.Model2, (ElementType)ModelElemType.DiaGrid);
            return;
        }


        /// <summary>
        /// Replaces design-time texts with strings that stApp.gl looks up by key. Top-level menus
        /// and their sub-items are found by Name, so every name used here must match a Name set in
        /// InitializeComponent; an unknown name yields null, and the following .Text assignment
        /// throws. FrmMain_Load calls this before ChangeSetting, which then overrides the texts of
        /// mnuListEnko, mnuSlice and mnuSliceMake depending on the mode.
        /// </summary>
        private void text_set()
        {
            ToolStripMenuItem menuFile = menuStrip1.Items["mnuFile"] as ToolStripMenuItem;
            menuFile.Text = stApp.gl("d_frmmain_mnufile") ;
            mnuNew.Text = stApp.gl("mnuNew" ) ;
            mnuOpen.Text = stApp.gl("mnuOpen" );
            mnuImport.Text = stApp.gl("mnuImport" );
            mnuImpNeu.Text = stApp.gl("mnuImpNeu" );
            mnuImpSpg.Text = stApp.gl("mnuImpSpg" );
            mnuSave.Text = stApp.gl("mnuSave" );
            mnuSaveAs.Text = stApp.gl("mnuSaveAs" );
            mnuExit.Text = stApp.gl("d_frmmain_mnuexit") ;

            ToolStripMenuItem menuView = menuStrip1.Items["mnuView"] as ToolStripMenuItem;
            menuView.Text = stApp.gl("mnuView");
            menuView.DropDownItems["toolSelectViewModel"].Text = stApp.gl("toolSelectViewModel");
            menuView.DropDownItems["mnuModelViewSetting"].Text = stApp.gl("mnuModelViewSetting");
            menuView.DropDownItems["mnuEnkoModelViewSetting"].Text = stApp.gl("mnuEnkoModelViewSetting");

            ToolStripMenuItem menuProccess = menuStrip1.Items["mnuProccess"] as ToolStripMenuItem;
            menuProccess.Text = stApp.gl("mnuProccess");
            menuProccess.DropDownItems["tooAddEnco"].Text = stApp.gl("tooAddEnco");
            menuProccess.DropDownItems["toolEditEnco"].Text = stApp.gl("toolEditEnco");
            menuProccess.DropDownItems["mnuListEnko"].Text = stApp.gl("mnuListEnko");
            menuProccess.DropDownItems["mnuAddWater"].Text = stApp.gl("mnuAddWater");
            menuProccess.DropDownItems["mnuEditWater"].Text = stApp.gl("mnuEditWater");
            menuProccess.DropDownItems["mnuWaterListEdit"].Text = stApp.gl("mnuWaterListEdit");
            menuProccess.DropDownItems["mnuAddDiaGrid"].Text = stApp.gl("mnuAddDiaGrid");
            menuProccess.DropDownItems["mnuEditDiaGrid"].Text = stApp.gl("mnuEditDiaGrid");

            ToolStripMenuItem menuOption = menuStrip1.Items["mnuOption"] as ToolStripMenuItem;
            menuOption.Text = stApp.gl("mnuOption");
            menuOption.DropDownItems["toolStripStableSetting"].Text = stApp.gl("toolStripStableSetting");

            ToolStripMenuItem menuSetting = menuStrip1.Items["mnuSetting"] as ToolStripMenuItem;
            menuSetting.Text = stApp.gl("mnuSetting");
            menuSetting.DropDownItems["toolStripMaterialEdit"].Text = stApp.gl("toolStripMaterialEdit");

            ToolStripMenuItem menuSlice = menuStrip1.Items["mnuSlice"] as ToolStripMenuItem;
            menuSlice.Text = stApp.gl("mnuSlice");
            menuSlice.DropDownItems["mnuSliceMake"].Text = stApp.gl("mnuSliceMake");
            menuSlice.DropDownItems["mnuSliceDraw"].Text = stApp.gl("mnuSliceDraw");


            toolFreeMode.Text = stApp.gl("toolFreeMode");
            toolMoveMode.Text = stApp.gl("toolMoveMode");
            toolMoveMode.ToolTipText = stApp.gl("toolMoveMode.ToolTipText");
            toolZoomMode.Text = stApp.gl("toolZoomMode");
            toolZoomMode.ToolTipText = stApp.gl("toolZoomMode.ToolTipText");
            toolZoomUp.Text = stApp.gl("toolZoomUp");
            toolZoomDown.Text = stApp.gl("toolZoomDown");

            toolModelAllView.Text = stApp.gl("toolModelAllView");
            toolModelAllView.ToolTipText = stApp.gl("toolModelAllView.ToolTipText");

            // These label texts are placeholders; ReGridNo rewrites both labels with the selected
            // cell number and the counts.
            this.lblGridNo.Text = stApp.gl("frmmain_mn_3") + ": ";
            this.lblEnkoNum.Text = " " + stApp.gl("frmmain_mn_6") + ": ";
            
            // Passes the label lookup stApp.glbl to the drawing control so its own texts come from
            // the same source.
            norbetraMain.setGLbl( stApp.glbl );

        }




        //--------------------------------------------------v•á
        private void FrmMain_Load(object sender, EventArgs e)
        {
            // Restores the saved window state and then clamps the saved normal bounds to the
            // primary screen's working area. Example on a working area 1024 wide: a saved width of
            // 1200 becomes 1024, and a saved left of 300 then fails 300 + 1024 <= 1024, so left
            // becomes 1024 - 1024 = 0. A saved width of 900 with left 500 gives left 124.
            if (stApp.MainFrmState == (int)WinState.Maximized)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                // Any saved state other than Maximized is normalized to Normal, so the value
                // written back on close is always one of the two.
                stApp.MainFrmState = (int)WinState.Normal;
                this.WindowState = FormWindowState.Normal;
                // A width of zero or less means no usable saved value, so the default of 800 is
                // used; the height below uses 600 in the same way.
                if (stApp.MainFrmWidth <= 0)
                {
                    //‰Šú’l
                    stApp.MainFrmWidth = 800;
                }
                if (stApp.MainFrmWidth > Screen.PrimaryScreen.WorkingArea.Width)
                {
                    stApp.MainFrmWidth = Screen.PrimaryScreen.WorkingArea.Width;
                }
                this.Width = stApp.MainFrmWidth;

                if (stApp.MainFrmHeight <= 0)
                {
                    //‰Šú’l
                    stApp.MainFrmHeight = 600;
                }
                if (stApp.MainFrmHeight > Screen.PrimaryScreen.WorkingArea.Height)
                {
                    stApp.MainFrmHeight = Screen.PrimaryScreen.WorkingArea.Height;
                }
                this.Height = stApp.MainFrmHeight;

                // If the right edge would fall off screen, the window is shifted left. If that
                // shift makes left negative, left is pinned to 0 and the width is set to the full
                // working-area width.
                if (stApp.MainFrmLeft + stApp.MainFrmWidth > Screen.PrimaryScreen.WorkingArea.Width)
                {
                    stApp.MainFrmLeft = Screen.PrimaryScreen.WorkingArea.Width - stApp.MainFrmWidth;
                    if (stApp.MainFrmLeft < 0)
                    {
                        //ŒX——‰»‚Ü‚Ü‚È‚ç‚È‚¢‚Æİ’è‚Å‚«‚È‚¢
                        stApp.MainFrmLeft = 0;
                        stApp.MainFrmWidth = Screen.PrimaryScreen.WorkingArea.Width;
                        this.Width = stApp.MainFrmWidth;
                    }
                }
                // A negative saved left, which is possible when the window was on another monitor,
                // is pulled to 0.
                if (stApp.MainFrmLeft < 0)
                {
                    stApp.MainFrmLeft = 0;
                }
                this.Left = stApp.MainFrmLeft;

                // Same rule vertically: shift up to fit, and if top goes negative, pin it to 0 and
                // use the full working-area height.
                if (stApp.MainFrmTop + stApp.MainFrmHeight > Screen.PrimaryScreen.WorkingArea.Height)
                {
                    stApp.MainFrmTop = Screen.PrimaryScreen.WorkingArea.Height - stApp.MainFrmHeight;
                    if (stApp.MainFrmTop < 0)
                    {
                        //ŒX——‰»‚Ü‚Ü‚È‚ç‚È‚¢‚Æİ’è‚Å‚«‚È‚¢
                        stApp.MainFrmTop = 0;
                        stApp.MainFrmHeight = Screen.PrimaryScreen.WorkingArea.Height;
                        this.Height = stApp.MainFrmHeight;
                    }
                }
                if (stApp.MainFrmTop < 0)
                {
                    stApp.MainFrmTop = 0;
                }
                this.Top = stApp.MainFrmTop;
            }

            // Maps the stored integer to the enum. A value that matches no case leaves the control
            // at its initial RightBottom.
            switch (stApp.DlgPosition)
            {
                case (int)RectSidePosition.LeftTop:
                    norbetraMain.DlgPosition = RectSidePosition.LeftTop;
                    break;
                case (int)RectSidePosition.RightTop:
                    norbetraMain.DlgPosition = RectSidePosition.RightTop;
                    break;
                case (int)RectSidePosition.LeftBottom:
                    norbetraMain.DlgPosition = RectSidePosition.LeftBottom;
                    break;
                case (int)RectSidePosition.RightBottom:
                    norbetraMain.DlgPosition = RectSidePosition.RightBottom;
                    break;
            }
            // Restores the size of the control's edit info panel from stApp.
            norbetraMain.EditInfoSize = new System.Drawing.Size(stApp.EditInfoWidth, stApp.EditInfoHeight);
            mnuGridMode.Checked = (stApp.GridMode == 1);
            // text_set runs before ChangeSetting so that the mode-specific texts set by
            // ChangeSetting take precedence.
            text_set();

            // Builds the mode-dependent menus, the grid combo and the stDll settings for the first
            // time.
            this.ChangeSetting();
        }
        private void FrmMain_Shown(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Saves the window and control settings back into stApp. When the window is maximized,
        /// only the state is saved, and the last normal bounds in stApp are kept.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                stApp.MainFrmState = (int)WinState.Maximized;
            }
            else
            {
                stApp.MainFrmState = (int)WinState.Normal;
                stApp.MainFrmLeft = this.Left;
                stApp.MainFrmTop = this.Top;
                stApp.MainFrmWidth = this.Width;
                stApp.MainFrmHeight = this.Height;
            }
            // Reverse of the mapping in FrmMain_Load, storing the enum as its integer value.
            switch (norbetraMain.DlgPosition)
            {
                case RectSidePosition.LeftTop:
                    stApp.DlgPosition = (int)RectSidePosition.LeftTop;
                    break;
                case RectSidePosition.RightTop:
                    stApp.DlgPosition = (int)RectSidePosition.RightTop;
                    break;
                case RectSidePosition.LeftBottom:
                    stApp.DlgPosition = (int)RectSidePosition.LeftBottom;
                    break;
                case RectSidePosition.RightBottom:
                    stApp.DlgPosition = (int)RectSidePosition.RightBottom;
                    break;
            }
            stApp.EditInfoWidth = norbetraMain.EditInfoSize.Width;
            stApp.EditInfoHeight = norbetraMain.EditInfoSize.Height;
            // Stores the grid mode as 1 or 0 from the menu check state.
            stApp.GridMode=(mnuGridMode.Checked)?1:0;
        }


        /// <summary>
        /// Shared Click handler for the free, move and zoom buttons. The loop checks the clicked
        /// button and unchecks every other ToolStripButton in toolGraph, including the zoom and fit
        /// buttons, which are not CheckOnClick. Because the sender is set by comparison and not
        /// toggled, a second click on an already active button leaves it checked, whatever state
        /// CheckOnClick left it in.
        /// </summary>
        private void toolMouseMode_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < toolGraph.Items.Count; i++)
            {
                if (toolGraph.Items[i] is ToolStripButton)
                {
                    ToolStripButton tool = (ToolStripButton)toolGraph.Items[i];
                    tool.Checked = sender.Equals(tool);
                }
            }
            // Only the three mode buttons change the mouse mode; any other sender changes just the
            // check marks.
            if (sender.Equals(toolFreeMode))
            {
                norbetraMain.MouseMode = NorbetraMouseMode.Free;
                toolFreeMode.Checked = true;
            }
            else if (sender.Equals(toolMoveMode))
            {
                norbetraMain.MouseMode = NorbetraMouseMode.Grab;
            }
            else if (sender.Equals(toolZoomMode))
            {
                norbetraMain.MouseMode = NorbetraMouseMode.Zoom;
            }
        }

        private void toolZoomUp_Click(object sender, EventArgs e)
        {
            norbetraMain.ZoomUp();
        }
        private void toolZoomDown_Click(object sender, EventArgs e)
        {
            norbetraMain.ZoomDown();
        }
        private void toolModelAllView_Click(object sender, EventArgs e)
        {
            norbetraMain.ViewModelAll();
        }

        /// <summary>
        /// Wired to the New menu item. After confirmation it empties the model and the group list,
        /// and ChangeSetting then rebuilds the combo, which now holds only the placeholder.
        /// </summary>
        private void mnuClose_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this,  stApp.gl("frmmain_m_8") , stApp.gl("frmmain_m_8_tit"), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
            {
                return;
            }
            this.norbetraMain.Data.ClearData();
            this.m_list_grid_grp.Clear();
            ChangeSetting();
        }

        /// <summary>
        /// Opens a saved model file. On success it fits the view and takes the grid mode stored in
        /// the file. It makes Model2 the active object so edits go there, and then rebuilds the
        /// mode-dependent UI.
        /// </summary>
        private void mnuOpen_Click(object sender, EventArgs e)
        {
            //ƒtƒ@ƒCƒ‹‚ğŠJ‚­
            openDlg.DefaultExt = "emd";
            openDlg.Filter = stApp.gl( "frmmain_openDlg_emd" ) ;
            if (openDlg.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }

            if (norbetraMain.Data.OpenFile(openDlg.FileName))
            {
                norbetraMain.ViewModelAll();
                norbetraMain.Refresh();
                // The mode comes from the file, so ChangeSetting applies the file's mode instead
                // of the previous session's mode.
                stApp.GridMode = norbetraMain.Data.grid_mode;
                norbetraMain.Data.active_obj_id = (int)DataObjectKind.Model2;
                ChangeSetting();
            }
            else
            {
                MessageBox.Show(this, stApp.gl("frmmain_m_7"), stApp.gl("frmmain_m_7_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Imports a file into Model1, replacing current data after confirmation, then derives
        /// Model2's outline elements from it and hides Model1.
        /// </summary>
        private void mnuImpNeu_Click(object sender, EventArgs e)
        {
            //ƒtƒ@ƒCƒ‹‚ğŠJ‚­
            openDlg.DefaultExt = "neu";
            openDlg.Filter = stApp.gl( "frmmain_openDlg_neu" ) ;

            if (openDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Confirmation is asked only when data exists; cancelling keeps the current model
            // untouched.
            if (!this.norbetraMain.Data.IsNothing())
            {
                if (MessageBox.Show(this, stApp.gl("frmmain_m_10"), stApp.gl("frmmain_m_10_tit"), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                {
                    return;
                }
                this.norbetraMain.Data.ClearData();
            }
            this.norbetraMain.Data.Objects[(int)DataObjectKind.Model1].Import(openDlg.FileName, this, false );
            // When the model has no file name yet, one is derived from the import path through
            // stFile.ReplaceExtension with ".emd", so a later Save goes to that name.
            if (this.norbetraMain.Data.FileName == "")
            {
                this.norbetraMain.Data.FileName = stFile.ReplaceExtension(openDlg.FileName, ".emd");
            }
            // MakeBlockModel reads Model1's elements and writes into Model2. It can still stop at
            // its own confirmation if Model2 already has elements.
            MakeBlockModel();
            this.norbetraMain.Data.Objects[(int)DataObjectKind.Model1].Visible = false;
            this.norbetraMain.ViewModelAll();
            this.norbetraMain.Refresh();
        }
        /// <summary>
        /// Sets stApp.flg_x_adj to true before any check, so the X-adjustment pass in
        /// ImportToMakeWater runs. Model2 must already contain elements, otherwise a message is
        /// shown and nothing is read.
        /// </summary>
        private void mnuImpSpg_Click(object sender, EventArgs e)
        {
            stApp.flg_x_adj = true;

            if (this.norbetraMain.Data.IsNothing() || this.norbetraMain.Data.Objects[(int)DataObjectKind.Model2].Elements.Count == 0)
            {
                MessageBox.Show(this, stApp.gl("frmmain_m_11"), stApp.gl("frmmain_m_11_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //ƒtƒ@ƒCƒ‹‚ğŠJ‚­
            openDlg.DefaultExt = "dat";
            openDlg.Filter = stApp.gl("frmmain_openDlg_water");

            if (openDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Passing true lets ImportToMakeWater recompute wpress_wp from the largest pload value
            // in the file.
            ImportToMakeWater(openDlg.FileName, true );
            // Stores the path as chosen. mnuSave_Click and mnuSaveAs_Click convert it with
            // stFile.GetRefFilePath against the save folder when writing to a new file.
            this.norbetraMain.Data.spg_file = openDlg.FileName;
            this.norbetraMain.ReDraw();
        }

        /// <summary>
        /// Same flow as mnuImpSpg_Click but with stApp.flg_x_adj set to false, so ImportToMakeWater
        /// leaves out the X-adjustment pass.
        /// </summary>
        private void mnuImpSpg2_Click(object sender, EventArgs e)
        {
            stApp.flg_x_adj = false;

            if (this.norbetraMain.Data.IsNothing() || this.norbetraMain.Data.Objects[(int)DataObjectKind.Model2].Elements.Count == 0)
            {
                MessageBox.Show(this, stApp.gl("frmmain_m_11"), stApp.gl("frmmain_m_11_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //ƒtƒ@ƒCƒ‹‚ğŠJ‚­
            openDlg.DefaultExt = "dat";
            openDlg.Filter = stApp.gl("frmmain_openDlg_water");

            if (openDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            ImportToMakeWater(openDlg.FileName, true );
            this.norbetraMain.Data.spg_file = openDlg.FileName;
            this.norbetraMain.ReDraw();
        }



        /// <summary>
        /// Imports a data file into Model1 after confirmation, without building Model2 outlines and
        /// without hiding Model1.
        /// </summary>
        private void mnuNorbetraDat_Click(object sender, EventArgs e)
        {
            //ƒtƒ@ƒCƒ‹‚ğŠJ‚­
            openDlg.DefaultExt = "dat";
            openDlg.Filter = stApp.gl("frmmain_openDlg_emxdat");

            if (openDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (!this.norbetraMain.Data.IsNothing() )
            {
                if (MessageBox.Show(this, stApp.gl("frmmain_m_1"), stApp.gl("frmmain_m_1_tit"), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                {
                    return;
                }
                this.norbetraMain.Data.ClearData();
            }
            this.norbetraMain.Data.Objects[(int)DataObjectKind.Model1].Import(openDlg.FileName, this, false );
            if (this.norbetraMain.Data.FileName == "")
            {
                this.norbetraMain.Data.FileName = stFile.ReplaceExtension(openDlg.FileName, ".emd");
            }
            this.norbetraMain.ViewModelAll();
            this.norbetraMain.Refresh();

        }

        /// <summary>
        /// Saves to the current file name. When there is no name, or no file at that path, it asks
        /// for one; if a result file is recorded, its path is converted against the new file's
        /// folder first.
        /// </summary>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            string file = this.norbetraMain.Data.FileName;
            string waterfile = this.norbetraMain.Data.spg_file;
            // stFile.Exist is checked too, so a model whose file was removed from disk also goes
            // through the dialog.
            if (file == "" || !stFile.Exist(file))
            {
                //‚È‚©‚Á‚½‚çƒtƒ@ƒCƒ‹ƒ_ƒCƒAƒƒO‚ğ
                dlgSave.DefaultExt = "emd";
                dlgSave.Filter = stApp.gl("frmmain_openDlg_emd" ) ;
                if (dlgSave.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                file = dlgSave.FileName;
                if (dlgSave.FileName != "" && waterfile != "")
                {
                    waterfile = stFile.GetRefFilePath(stFile.GetFolderName(dlgSave.FileName), waterfile);
                    this.norbetraMain.Data.spg_file = waterfile;
                }
            }
            // SaveFile reports success as true; only a failure shows the message.
            if (this.norbetraMain.Data.SaveFile(file))
            {
                return;
            }
            MessageBox.Show(this, stApp.gl("frmmain_m_6"), stApp.gl("frmmain_m_6_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Save-as: the recorded result-file path is first resolved against the current file's
        /// folder. After a new location is chosen it is converted back against the new folder, so
        /// the stored path is expressed relative to wherever the model is saved.
        /// </summary>
        private void mnuSaveAs_Click(object sender, EventArgs e)
        {
            string waterfile = this.norbetraMain.Data.spg_file;
            if (this.norbetraMain.Data.FileName != "" && waterfile != "")
            {
                waterfile = stFile.GetAbsFilePath(stFile.GetFolderName(this.norbetraMain.Data.FileName), waterfile);
            }
            //‚È‚©‚Á‚½‚çƒtƒ@ƒCƒ‹ƒ_ƒCƒAƒƒO‚ğ
            dlgSave.DefaultExt = "emd";
            dlgSave.Filter = stApp.gl("frmmain_openDlg_emd" ) ;
            // Preselects the current folder and file name in the dialog.
            dlgSave.InitialDirectory = stFile.GetFolderName(this.norbetraMain.Data.FileName);
            dlgSave.FileName = stFile.GetName(this.norbetraMain.Data.FileName);
            if (dlgSave.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }
            if (dlgSave.FileName != "" && waterfile != "")
            {
                waterfile = stFile.GetRefFilePath(stFile.GetFolderName(dlgSave.FileName), waterfile);
                this.norbetraMain.Data.spg_file = waterfile;
            }
            if (this.norbetraMain.Data.SaveFile(dlgSave.FileName))
            {
                return;
            }
            MessageBox.Show(this, stApp.gl("frmmain_m_6"), stApp.gl("frmmain_m_6_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Exports Model2 through ExportStable to a chosen file and shows a message only when the
        /// export reports failure.
        /// </summary>
        private void mnuExpStable_Click(object sender, EventArgs e)
        {
            //ƒtƒ@ƒCƒ‹‚ğ•Û‘¶
            dlgSave.DefaultExt = "dat";
            dlgSave.Filter = stApp.gl("frmmain_openDlg_stable" ) ;
            if (dlgSave.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }
            if (this.norbetraMain.Data.Objects[(int)DataObjectKind.Model2].ExportStable(dlgSave.FileName, this.norbetraMain.Data, this))
            {
                return;
            }
            MessageBox.Show(this, stApp.gl("frmmain_m_9"), stApp.gl("frmmain_m_9_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void tooAddEnco_Click(object sender, EventArgs e)
        {
            norbetraMain.AddEnko();
        }

        private void toolEditEnco_Click(object sender, EventArgs e)
        {
            norbetraMain.EditEnko();
        }
        /// <summary>
        /// Redraws after the list dialog because elements may have changed while it was open.
        /// </summary>
        private void mnuListEnko_Click(object sender, EventArgs e)
        {
            norbetraMain.ShowEnkoList(this);
            norbetraMain.ReDraw();
        }

        private void mnuAddDiaGrid_Click(object sender, EventArgs e)
        {
            norbetraMain.AddElem((int)DataObjectKind.Model2, (ElementType)ModelElemType.DiaGrid, Color.Green );
        }
        private void mnuEditDiaGrid_Click(object sender, EventArgs e)
        {
            norbetraMain.EditElem((int)DataObjectKind.Model2, (ElementType)ModelElemType.DiaGrid);
        }
        /// <summary>
        /// Uses stApp.WaterLayer as the object index for the new cyan polyline with user type 110,
        /// the same object ImportToMakeWater writes its generated polylines into.
        /// </summary>
        private void mnuAddWater_Click(object sender, EventArgs e)
        {
            norbetraMain.AddElem(stApp.WaterLayer, (ElementType)ModelElemType.Polyline, Color.Cyan, 110 );
        }
        private void mnuEditWater_Click(object sender, EventArgs e)
        {
            norbetraMain.EditElem(stApp.WaterLayer, (ElementType)ModelElemType.Polyline, 110 );
        }
        private void mnuWaterListEdit_Click(object sender, EventArgs e)
        {
            norbetraMain.ShowWaterListEdit();
        }
        private void toolStripMaterialEdit_Click(object sender, EventArgs e)
        {
            norbetraMain.ShowMaterialEdit();
        }
        /// <summary>
        /// Shows the settings dialog. If wpress_wp changed (stcc.Compare with "=" is false) and a
        /// result file is recorded, it offers to regenerate the polylines from that file with the
        /// new value.
        /// </summary>
        private void toolStripStableSetting_Click(object sender, EventArgs e)
        {
            double wp_old = norbetraMain.Data.wpress_wp;
            norbetraMain.ShowStableSetting();
            if (!stcc.Compare(norbetraMain.Data.wpress_wp, "=", wp_old) && norbetraMain.Data.spg_file != "")
            {
                if (MessageBox.Show(this, stApp.gl("frmmain_m_16"), stApp.gl("frmmain_m_16_tit"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return;
                }
                string file = norbetraMain.Data.spg_file;
                // spg_file may hold a path relative to the model file, so it is resolved against
                // the model's folder before the existence check.
                if (norbetraMain.Data.FileName != "")
                {
                    file = stFile.GetAbsFilePath(stFile.GetFolderName(norbetraMain.Data.FileName), file);
                }
                // When the resolved file is missing, the user picks it again, with the dialog
                // prefilled with the expected path.
                if (!stFile.Exist(file))
                {
                    //ƒtƒ@ƒCƒ‹‚ğŠJ‚­
                    openDlg.DefaultExt = "dat";
                    openDlg.Filter = stApp.gl("frmmain_openDlg_water");
                    openDlg.FileName = file;
                    if (openDlg.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    file = openDlg.FileName;
                }
                // false keeps the value just set in the dialog; ImportToMakeWater then does not
                // overwrite wpress_wp from the file's maximum.
                ImportToMakeWater(file, false );
                // The path is stored back as a reference path against the model's folder, matching
                // what the save handlers store.
                if (norbetraMain.Data.FileName != "")
                {
                    file = stFile.GetRefFilePath(stFile.GetFolderName(norbetraMain.Data.FileName), file);
                }
                this.norbetraMain.Data.spg_file = file;
                this.norbetraMain.ReDraw();
            }
        }
        /// <summary>
        /// Produces the slice input. The model must exist on disk first, so an unsaved model is
        /// saved, cleared and reopened from the saved file. Grid mode 1 only writes the
        /// ExportStable file; mode 0 also runs the external program and reports problems found in
        /// its log.
        /// </summary>
        private void mnuSliceMake_Click(object sender, EventArgs e)
        {
            string data_file = norbetraMain.Data.FileName;
            if (data_file == "" || !stFile.Exist(data_file))
            {
                //ƒtƒ@ƒCƒ‹‚ğ•Û‘¶
                dlgSave.DefaultExt = "emd";
                dlgSave.Filter = stApp.gl("frmmain_openDlg_emd" ) ;
                if (dlgSave.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                data_file = dlgSave.FileName;
                // A failed save aborts the whole command, because later steps derive file names
                // from Data.FileName.
                if (!this.norbetraMain.Data.SaveFile(data_file))
                {
                    MessageBox.Show(this, stApp.gl("frmmain_m_6"), stApp.gl("frmmain_m_6_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The data is reloaded from the file just written, so memory holds what was saved.
                // If OpenFile returns false, the command continues without reapplying settings.
                this.norbetraMain.Data.ClearData();
                if (norbetraMain.Data.OpenFile(data_file))
                {
                    norbetraMain.ViewModelAll();
                    norbetraMain.Refresh();
                    stApp.GridMode = norbetraMain.Data.grid_mode;
                    norbetraMain.Data.active_obj_id = (int)DataObjectKind.Model2;
                    ChangeSetting();
                }
            }
            // Grid mode 1: reset isw_SSN to 0, pick a file name defaulting from the model name
            // with "_cmd.dat", and write only the ExportStable output.
            if (stApp.GridMode == 1)
            {
                //ƒtƒ@ƒCƒ‹ ‚à‚µ‚­‚Í ƒtƒ@ƒCƒ‹‚ª‚È‚¢ê‡
                string file = norbetraMain.Data.slice_stable_file;
                if (stApp.GridMode == 1)
                {
                    norbetraMain.Data.isw_SSN = 0;
                }
                if (file == "")
                {
                    file = stFile.ReplaceExtension(norbetraMain.Data.FileName, "_cmd.dat");
                }
                dlgSave.DefaultExt = "dat";
                dlgSave.Filter = stApp.gl("frmmain_saveDlg_stable" ) ;
                dlgSave.InitialDirectory = stFile.GetFolderName(file);
                dlgSave.FileName = stFile.GetName(file);
                if (dlgSave.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }

                file = dlgSave.FileName;
                // The chosen name is stored before exporting, so it is kept for next time even
                // when the export fails.
                norbetraMain.Data.slice_stable_file = file;
                if (norbetraMain.Data.Objects[(int)DataObjectKind.Model2].ExportStable(file, norbetraMain.Data, this))
                {
                    MessageBox.Show(this, stApp.gl("frmmain_mn_2"), stApp.gl("frmmain_mn_2_tit"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(this, stApp.gl("frmmain_mn_1"), stApp.gl("frmmain_mn_1_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                // Grid mode 0: four of the five output paths are confirmed in FrmSliceSet. Each
                // empty path defaults to the model file name with a fixed suffix through
                // stFile.ReplaceExtension.
                using (FrmSliceSet frmSliceSet = new FrmSliceSet())
                {
                    string stable_file = norbetraMain.Data.slice_stable_file;
                    string out_file = norbetraMain.Data.slice_out_file;
                    string dat_file = norbetraMain.Data.slice_dat_file;
                    string plt_file = norbetraMain.Data.slice_plt_file;
                    // log_file is not passed to ShowSet and not stored back, so it is either the
                    // stored value or the "_slice.log" default.
                    string log_file = norbetraMain.Data.slice_log_file;

                    //ƒtƒ@ƒCƒ‹ ‚à‚µ‚­‚Í ƒtƒ@ƒCƒ‹‚ª‚È‚¢ê‡
                    if (stable_file == "")
                    {
                        stable_file = stFile.ReplaceExtension(norbetraMain.Data.FileName, "_cmd.dat");
                    }
                    if (out_file == "")
                    {
                        out_file = stFile.ReplaceExtension(norbetraMain.Data.FileName, "_slice.out");
                    }
                    if (dat_file == "")
                    {
                        dat_file = stFile.ReplaceExtension(norbetraMain.Data.FileName, "_slice.dat");
                    }
                    if (plt_file == "")
                    {
                        plt_file = stFile.ReplaceExtension(norbetraMain.Data.FileName, "_slice.plt");
                    }
                    if (log_file == "")
                    {
                        log_file = stFile.ReplaceExtension(norbetraMain.Data.FileName, "_slice.log");
                    }
                    // ShowSet returns false on cancel. The paths are passed by ref, so the values
                    // the user edited come back in the same variables.
                    if (!frmSliceSet.ShowSet(ref stable_file, ref out_file, ref dat_file, ref plt_file, this))
                    {
                        return;
                    }
                    norbetraMain.Data.slice_stable_file = stable_file;
                    norbetraMain.Data.slice_out_file = out_file;
                    norbetraMain.Data.slice_dat_file = dat_file;
                    norbetraMain.Data.slice_plt_file = plt_file;
                    //ƒtƒ@ƒCƒ‹‚ğ•Û‘¶
                    if (!norbetraMain.Data.Objects[(int)DataObjectKind.Model2].ExportStable(stable_file, norbetraMain.Data, this))
                    {
                        MessageBox.Show(this, stApp.gl("frmmain_m_12"), stApp.gl("frmmain_m_12_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    if (!stFile.Exist(stApp.SliceExeFile))
                    {
                        MessageBox.Show(this, "'SliceExeFile' Not Found.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // Modeless progress window with the bar hidden. The finally block closes it on
                    // every early return; the success path closes it itself and sets it to null so
                    // finally skips it.
                    WaitDialog waitDlg = new WaitDialog();
                    waitDlg.MainMsg = "...";
                    waitDlg.progBarMeter.Visible = false;
                    waitDlg.Show(this);
                    try
                    {
                        string dir = stFile.GetFolderName(stApp.SliceExeFile);

                        waitDlg.MainMsg = stApp.gl("frmmain_pm_8");
                        //ŒÅ’èƒtƒ@ƒCƒ‹‚ğ‚Â‚­‚é
                        using (StreamWriter sw = stFile.CreateStreamWriterSJIS(dir + @"\File.Lst"))
                        {
                            sw.WriteLine(stable_file);
                            sw.WriteLine(out_file);
                            sw.WriteLine(dat_file);
                            sw.WriteLine(log_file);
                        }
                        // Pumps messages so the wait dialog's abort can be seen before the program
                        // starts.
                        Application.DoEvents();
                        if (waitDlg.IsAborting)
                        {
                            return;
                        }
                        //ŠOŒÄ‚Ño‚µˆ—
                        waitDlg.MainMsg = stApp.gl("frmmain_pm_9");
                        m_PrgRun = true;
                        string Prog = stApp.SliceExeFile;
                        // An old PlotView.Plt is deleted first, so a PlotView.Plt found after the
                        // run can only have come from this run.
                        if (stFile.Exist(dir + @"\PlotView.Plt"))
                        {
                            stFile.Delete(dir + @"\PlotView.Plt");
                        }
                        // Process.Start is given no working directory, so the program starts with
                        // the current directory set here, which is the executable's folder.
                        System.IO.Directory.SetCurrentDirectory(dir + @"\");
                        if (!stFile.Exist(Prog))
                        {
                            MessageBox.Show(this, stApp.gl("frmmain_m_17"), stApp.gl("frmmain_m_17_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        // Exited is raised on the UI thread through SynchronizingObject. The loop
                        // also polls HasExited, so m_PrgRun is cleared whichever comes first.
                        // Aborting breaks out with m_PrgRun still true.
                        using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(Prog))
                        {
                            p.EnableRaisingEvents = true;
                            p.SynchronizingObject = this;
                            p.Exited += new System.EventHandler(p_Exited);
                            do
                            {
                                Application.DoEvents();
                                if (p.HasExited)
                                {
                                    m_PrgRun = false;
                                }
                                if (waitDlg != null && waitDlg.IsAborting)
                                {
                                    break;
                                }
                            } while (m_PrgRun);
                            // Removing a newly created delegate works because delegates compare
                            // equal by target and method.
                            p.Exited -= new System.EventHandler(p_Exited);
                        }
                        // Still true only after an abort. The handler then returns without reading
                        // any output.
                        if (m_PrgRun)
                        {
                            return;
                        }
                        if (!stFile.Exist(dir + @"\PlotView.Plt"))
                        {
                            MessageBox.Show(this, stApp.gl("frmmain_m_13"), stApp.gl("frmmain_m_13_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        // Copies the program's plot output to the user's chosen plt_file.
                        stFile.Copy(dir + @"\PlotView.Plt", plt_file);
                        if (stFile.Exist(log_file))
                        {
                            System.IO.StreamReader tr = new System.IO.StreamReader(log_file, Encoding.GetEncoding("Shift_JIS"));
                            string line;
                            string msg = "";
                            int line_no = 0;
                            while ((line = tr.ReadLine()) != null)
                            {
                                line_no++;
                                string[] sp = line.Split(',');
                                if (sp.Length > 4)
                                {
                                    string st = sp[0].Trim().ToLower();
                                    string ed = sp[1].Trim().ToLower();
                                    string id = sp[4].Trim();
                                    if (!(st != "" && st.Substring(0, 1) == "*"))
                                    {
                                        int error = stcc.Int(st);
                                        int cnt = stcc.Int(ed);
                                        if (line_no >= 1 && line_no <= 12 && error != 0)
                                        {
                                            //˜AŠÛ(01)‰ö‹Ë(01)F”z—ñŠO‚Åƒf[ƒ^‚ğ“Ç‚İž‚ñ‚Å‚é
                                            msg += string.Format("円弧（{0}）：", id);
                                            if (error == 1)
                                            {
                                                msg += "静的安全率がゼロ以下です。物性値を確認して下さい。\r\n";
                                            }
                                            else if (error == 2)
                                            {
                                                msg += "滑動モーメントがマイナスです。物性値を確認して下さい。\r\n";
                                            }
                                            else if (error == 3)
                                            {
                                                msg += "円弧データが適切でありません。\r\n";
                                            }
                                        }
                                    }
                                }
                            }
                            tr.Close();
                            // Problems are collected into one message and shown only if any line
                            // added text.
                            if (msg != "")
                            {
                                MessageBox.Show(this, msg, "スライス情報作成", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                        // The dialog is closed before the final message box, and the variable is
                        // set to null so the finally block does not close it a second time.
                        waitDlg.Close();
                        waitDlg.Dispose();
                        waitDlg = null;

                        //Š®—¹
                        MessageBox.Show(this, stApp.gl("frmmain_m_14"), stApp.gl("frmmain_m_14_tit"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    finally
                    {
                        if (waitDlg != null)
                        {
                            waitDlg.Close();
                            waitDlg.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raised on the UI thread because of SynchronizingObject; it ends the wait loop in
        /// mnuSliceMake_Click.
        /// </summary>
        void p_Exited(object sender, EventArgs e)
        {
            m_PrgRun = false;
        }

        /// <summary>
        /// Copies PlotView.Plt from the slice executable's folder to the plot executable's folder
        /// and starts the plot program. This item is hidden in InitializeComponent.
        /// </summary>
        private void mnuSliceDraw_Click(object sender, EventArgs e)
        {
            string dir = stFile.GetFolderName(stApp.SliceExeFile);
            if (!stFile.Exist(dir + @"\PlotView.Plt"))
            {
                MessageBox.Show(this, stApp.gl("frmmain_m_15"), stApp.gl("frmmain_m_15_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string exdir = stFile.GetFolderName(stApp.PlotExeFile);
            stFile.Copy(dir + @"\PlotView.Plt", exdir + @"\PlotView.Plt");
            Process.Start(stApp.PlotExeFile);
        }

        /// <summary>
        /// Modal view-selection dialog over the whole data set, disposed right after it closes.
        /// </summary>
        private void toolSelectViewModel_Click(object sender, EventArgs e)
        {
            //•\Ž¦ƒ‚ƒfƒ‹‘I‘ðƒ_ƒCƒAƒƒO
            FrmViewSelect frm = new FrmViewSelect();
            frm.ShowSetting(norbetraMain.Data, this);
            frm.Dispose();
            return;
        }

        /// <summary>
        /// The same settings dialog is used for Model1 here and for Model2 in the next handler;
        /// only the title and the object passed differ.
        /// </summary>
        private void mnuModelViewSetting_Click(object sender, EventArgs e)
        {
            FrmViewSetting frm = new FrmViewSetting();
            frm.Text = stApp.gl("FrmViewSetting_1_title");
            frm.ShowSetting(norbetraMain.Data.Objects[(int)DataObjectKind.Model1], this);
            frm.Dispose();
            return;
        }
        private void mnuEnkoModelViewSetting_Click(object sender, EventArgs e)
        {
            FrmViewSetting frm = new FrmViewSetting();
            frm.Text = stApp.gl("FrmViewSetting_2_title");
            frm.ShowSetting(norbetraMain.Data.Objects[(int)DataObjectKind.Model2], this);
            frm.Dispose();
            return;
        }






        /// <summary>
        /// Central refresh after a mode or data change, called from load, open, clear, the mode
        /// toggle, the control's StatusChange, and ReGrp after it removes a group. It syncs the
        /// grid mode into the data, switches menu texts and visibility, refills cboGrid with the
        /// groups of user type 101, calls ReGrp, and pushes settings into stDll.
        /// </summary>
        private void ChangeSetting()
        {
            //ƒ‚[ƒhGridMode
            mnuGridMode.Checked = (stApp.GridMode == 1);
            norbetraMain.Data.grid_mode = stApp.GridMode;
            // In mode 0, Model2's view_set_id is reset to 0, so no group is preselected later in
            // this method.
            if (stApp.GridMode == 0)
            {
                mnuListEnko.Text = stApp.gl("mnuListEnko");
                mnuSlice.Text = stApp.gl("mnuSlice");
                mnuSliceMake.Text = stApp.gl("mnuSliceMake");
                norbetraMain.Data.Objects[(int)DataObjectKind.Model2].view_set_id = 0;
            }
            else
            {
                mnuListEnko.Text = stApp.gl("mnuListEnko2");
                mnuSlice.Text = stApp.gl("mnuSlice2");
                mnuSliceMake.Text = stApp.gl("mnuSliceMake2");
            }

            // The arc items (AddEnko and EditEnko) show only in mode 0 and the DiaGrid items only
            // in mode 1, both in the menu bar and in the context menu by index.
            tooAddEnco.Visible = (stApp.GridMode == 0);
            toolEditEnco.Visible = (stApp.GridMode == 0);
            mnuEditDiaGrid.Visible = (stApp.GridMode == 1);
            mnuAddDiaGrid.Visible = (stApp.GridMode == 1);
            m_OpeMenu.MenuItems[0].Visible = (stApp.GridMode == 0);
            m_OpeMenu.MenuItems[1].Visible = (stApp.GridMode == 0);
            m_OpeMenu.MenuItems[2].Visible = (stApp.GridMode == 1);
            m_OpeMenu.MenuItems[3].Visible = (stApp.GridMode == 1);
            stripGrid.Visible = (stApp.GridMode == 1);

            // Clearing both lists and adding the placeholder first keeps the rule that combo item
            // i + 1 matches m_list_grid_grp[i].
            cboGrid.Items.Clear();
            m_list_grid_grp.Clear();
            cboGrid.Items.Add("(" + stApp.gl("frmmain_mn_8") + ")");
            int sel_index = 0;
            // Only Model2 groups with user type 101 are listed. The label is the group key as text
            // unless the group title is non-blank.
            foreach( KeyValuePair<int, Group> pair in norbetraMain.Data.Objects[(int)DataObjectKind.Model2].Groups )
            {
                if( pair.Value.UserType == 101 ) //Œ`ó100:¼–³â(˜AŠÛŽÀŒ±ŒvŽZ—p) 101:¼–³â(Sliceà—pŒvŽZ—p) 
                {
                    //”z—ñ’Ç‰Á
                    string title = stcc.Str(pair.Key);
                    if (pair.Value.Title.Trim().Length != 0)
                    {
                        title = pair.Value.Title.Trim();
                    }
                    m_list_grid_grp.Add(pair.Value);
                    cboGrid.Items.Add(title);
                    // The group whose key equals view_set_id is preselected; with no match, the
                    // placeholder at index 0 stays selected.
                    if( pair.Key == norbetraMain.Data.Objects[(int)DataObjectKind.Model2].view_set_id )
                    {
                        sel_index = cboGrid.Items.Count-1;
                    }
                }
            }
            // Setting SelectedIndex raises SelectedIndexChanged when the index changes, which also
            // runs ReGrp; the explicit call below makes sure ReGrp runs even when the index is
            // unchanged.
            cboGrid.SelectedIndex = sel_index;
            ReGrp();

            // stDll receives copies of these stApp settings, so they must be pushed again whenever
            // they change.
            stDll.EnkoMakeExeFile = stApp.EnkoMakeExeFile;
            stDll.disp_len = stApp.DispLen;
            stDll.GridMode = stApp.GridMode;
        }
        /// <summary>
        /// Resolves the selected group's first linked element id. A group with no link, or with a
        /// link to a missing element, is reported and removed from Model2, and ChangeSetting
        /// rebuilds everything. It then fills the column and row combos from that element's
        /// geometry values, counts matching elements into m_EnkoNum, and calls ReGridNo.
        /// </summary>
        private void ReGrp()
        {
            //“ü—Íƒoƒbƒtƒ@
            int inp_id = 0;
            Group g = null;
            // Index 0 is the placeholder, so g stays null and inp_id stays 0.
            if (cboGrid.SelectedIndex > 0)
            {
                g = m_list_grid_grp[cboGrid.SelectedIndex - 1];
                if (m_list_grid_grp[cboGrid.SelectedIndex - 1].ListLinkElemID.Count > 0)
                {
                    inp_id = m_list_grid_grp[cboGrid.SelectedIndex - 1].ListLinkElemID[0];
                }
            }

            if (g != null)
            {
                if (inp_id == 0 || (inp_id > 0 && !norbetraMain.Data.Objects[(int)DataObjectKind.Model2].Elements.ContainsKey(inp_id)))
                {
                    MessageBox.Show(this, stApp.gl("frmmain_mn_9"), stApp.gl("frmmain_mn_9_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // ChangeSetting refills the combo without the removed group and calls ReGrp
                    // again; the group is gone, so that call cannot remove it a second time.
                    norbetraMain.Data.Objects[(int)DataObjectKind.Model2].RemoveGroup(g);
                    ChangeSetting();
                    return;
                }
            }

            // Clearing and refilling the combos can raise their SelectedIndexChanged and run
            // ReGridNo early; the final ReGridNo call below runs after m_EnkoNum is updated.
            cboGridNoX.Items.Clear();
            cboGridNoY.Items.Clear();
            if (inp_id > 0 && norbetraMain.Data.Objects[(int)DataObjectKind.Model2].Elements.ContainsKey(inp_id))
            {
                Element inp_elem = norbetraMain.Data.Objects[(int)DataObjectKind.Model2].Elements[inp_id];
                // GeoValues[3] and GeoValues[4] are rounded to the highest column and row numbers.
                // Example: 2.0 and 3.0 give X items 0 to 2 and Y items 0 to 3, that is 3 and 4
                // items. With fewer than five values both combos stay empty.
                if (inp_elem.GeoValues.Length >= 5)
                {
                    int ix = stcc.IntRound(inp_elem.GeoValues[3]);
                    int iy = stcc.IntRound(inp_elem.GeoValues[4]);
                    for (int i = 0; i <= ix; i++)
                    {
                        cboGridNoX.Items.Add(stcc.Str(i));
                    }
                    for (int i = 0; i <= iy; i++)
                    {
                        cboGridNoY.Items.Add(stcc.Str(i));
                    }
                }
            }
            if (cboGridNoX.Items.Count > 0)
            {
                cboGridNoX.SelectedIndex = 0;
            }
            if (cboGridNoY.Items.Count > 0)
            {
                cboGridNoY.SelectedIndex = 0;
            }
            // Counts elements of stApp.EnkoType whose GRID_ID equals inp_id; with the placeholder
            // selected, inp_id is 0.
            m_EnkoNum = 0;
            foreach (KeyValuePair<int, Element> pair in this.norbetraMain.Data.Objects[(int)DataObjectKind.Model2].Elements)
            {
                if (pair.Value.Type == (ElementType)stApp.EnkoType && pair.Value.GetInfoInt("GRID_ID") == inp_id)
                {
                    m_EnkoNum++;
                }
            }
            ReGridNo();
        }
        /// <summary>
        /// Selects the combo entry whose group SetID equals Model2's view_set_id, leaving the
        /// selection as it is when none matches, and then refreshes through ReGrp.
        /// </summary>
        private void ReInfo()
        {
            for (int i = 0; i < m_list_grid_grp.Count; i++)
            {
                if (m_list_grid_grp[i].SetID == this.norbetraMain.Data.Objects[(int)DataObjectKind.Model2].view_set_id)
                {
                    cboGrid.SelectedIndex = i + 1;
                    break;
                }
            }
            ReGrp();
        }

        /// <summary>
        /// Turns the selected column and row into a cell number, counts elements of stApp.EnkoType
        /// with matching GRID_ID and ENKO_NO, and updates both labels and Model2's view_grid_x and
        /// view_grid_y before redrawing.
        /// </summary>
        private void ReGridNo()
        {
            int inp_id = 0;
            if (cboGrid.SelectedIndex > 0 && m_list_grid_grp[cboGrid.SelectedIndex - 1].ListLinkElemID.Count > 0)
            {
                inp_id = m_list_grid_grp[cboGrid.SelectedIndex - 1].ListLinkElemID[0];
            }
            int ix = this.cboGridNoX.SelectedIndex;
            int iy = this.cboGridNoY.SelectedIndex;
            // Cells are numbered from 1, row by row within each column. Example: column 1 and row
            // 2 with 4 row items give 2 + 1 * 4 + 1 = 7.
            int cnt = iy + ix * cboGridNoY.Items.Count + 1;
            int no_num = 0;
            // With nothing selected in either combo, the view cell is stored as -1, -1 and the
            // label shows the "none" text instead of a number.
            if (ix < 0 || iy < 0)
            {
                this.lblGridNo.Text = stApp.gl("frmmain_mn_3") + ": " + stApp.gl("frmmain_mn_5");
                this.norbetraMain.Data.Objects[(int)DataObjectKind.Model2].view_grid_x = -1;
                this.norbetraMain.Data.Objects[(int)DataObjectKind.Model2].view_grid_y = -1;
            }
            else
            {
                foreach (KeyValuePair<int, Element> pair in this.norbetraMain.Data.Objects[(int)DataObjectKind.Model2].Elements)
                {
                    if (pair.Value.Type == (ElementType)stApp.EnkoType && pair.Value.GetInfoInt("GRID_ID") == inp_id && pair.Value.GetInfoInt("ENKO_NO") == cnt)
                    {
                        no_num++;
                    }
                }
                // The label shows the cell number and how many elements carry that ENKO_NO for the
                // current grid.
                this.lblGridNo.Text = stApp.gl("frmmain_mn_3") + ": " + string.Format("{0} (" + stApp.gl("frmmain_mn_4") + "={1})", cnt, stcc.StrNum(no_num));
                this.norbetraMain.Data.Objects[(int)DataObjectKind.Model2].view_grid_x = ix;
                this.norbetraMain.Data.Objects[(int)DataObjectKind.Model2].view_grid_y = iy;
            }
            this.lblEnkoNum.Text = " " + stApp.gl("frmmain_mn_6") + ": " + string.Format("{0}", stcc.StrNum(m_EnkoNum));
            // Redraws so the view reflects the new view_grid_x and view_grid_y.
            this.norbetraMain.ReDraw();
        }
        /// <summary>
        /// Outline without simplification: empty node lists and flg_smooth false.
        /// </summary>
        List<Node[]> getOutLine(Element[] v_ar_elem)
        {
            List<int> list_ng_node = new List<int>();
            List<int> list_del_node = new List<int>();
            return getOutLine(v_ar_elem, list_ng_node, list_del_node, false);
        }

        /// <summary>
        /// Splits the elements into connected clusters, then returns one node array per cluster,
        /// built from the edges that no other element of the same cluster shares. Example: two
        /// quads sharing one edge give 8 edges; the shared edge is found in both and dropped,
        /// leaving 6 boundary edges. With flg_smooth set, each array also passes through
        /// Line.CreateSimplifyNodeList with the two node lists.
        /// </summary>
        List<Node[]> getOutLine(Element[] v_ar_elem, List<int> list_ng_node, List<int> list_del_node, bool flg_smooth)
        {
            List<Node[]> ret = new List<Node[]>();
            Element elem1, elem2;
            //—ÖŠsŒÅ€ˆø‚«—p‚ÌƒŠƒXƒg
            List<Element> list_elem = new List<Element>();
            list_elem.AddRange(v_ar_elem);
            // Each pass takes the first remaining element as the seed of a new cluster, so every
            // element ends up in exactly one cluster.
            while (list_elem.Count > 0)
            {
                //—ÖŠsŒÅ€
                List<Element> list_corner = new List<Element>();
                //ŒÅ€‚É‚µ‚½—Ö—v‘f‚É—×Ú‚·‚é—v‘f‚ğ‚µ‚ç‚×‚éB
                int list_index = 0;
                //ƒŠƒXƒg‚É’Ç‰Á
                list_corner.Add(list_elem[0]);
                list_elem.RemoveAt(0);
                // list_corner acts as a queue: list_index walks it while joined neighbours are
                // appended, so the walk reaches everything connected to the seed through IsJoint.
                while (list_corner.Count > list_index)
                {
                    elem1 = list_corner[list_index];
                    int ii = 0;
                    while (ii < list_elem.Count)
                    {
                        if (elem1.IsJoint(list_elem[ii]))
                        {
                            list_corner.Add(list_elem[ii]);
                            // After a removal the next candidate shifts into position ii, so ii
                            // advances only when nothing is removed.
                            list_elem.Remove(list_elem[ii]);
                        }
                        else
                        {
                            ii++;
                        }
                    }
                    list_index++;
                }
                //—ÖŠsŒÅ€ˆø‚«ŠJŽn
                //–¼ºğŒ‹‡—pƒ‰ƒCƒ“—ñ
                List<Line> med_lines = new List<Line>();
                for (int i = 0; i < list_corner.Count; i++)
                {
                    elem1 = list_corner[i];
                    for (int j = 0; j < elem1.NodesCount(); j++)
                    {
                        Node n1, n2;
                        // Edges wrap around: for j = 0 the edge runs from the last node to the
                        // first.
                        if (j == 0)
                        {
                            n1 = elem1.Nodes[elem1.NodesCount() - 1];
                        }
                        else
                        {
                            n1 = elem1.Nodes[j - 1];
                        }
                        n2 = elem1.Nodes[j];
                        //“à•”Ú‘±•”•ª‚Å‚ ‚é‚©”»’èA‚»‚¤‚Å‚È‚¢‚È‚çƒ‰ƒCƒ“—ñ‚É‰Á‚¦‚é
                        bool bInner = false;
                        for (int k = 0; k < list_corner.Count; k++)
                        {
                            elem2 = list_corner[k];
                            if (elem1.ID != elem2.ID)
                            {
                                Node tn1, tn2;
                                for (int l = 0; l < elem2.NodesCount(); l++)
                                {
                                    if (l == 0)
                                    {
                                        tn1 = elem2.Nodes[elem2.NodesCount() - 1];
                                    }
                                    else
                                    {
                                        tn1 = elem2.Nodes[l - 1];
                                    }
                                    tn2 = elem2.Nodes[l];
                                    // Edges are matched by node ID in either direction, so an edge
                                    // shared by two elements is found whichever way each element
                                    // lists it.
                                    if ((n1.ID == tn1.ID && n2.ID == tn2.ID) || (n1.ID == tn2.ID && n2.ID == tn1.ID))
                                    {
                                        bInner = true;
                                        break;
                                    }
                                }
                            }
                            if (bInner)
                            {
                                break;
                            }
                        }
                        if (!bInner)
                        {
                            med_lines.Add(new Line(n1, n2));
                        }
                    }
                }
                // The boundary edges collected for the cluster become one node array through
                // Line.ConvertToNodes.
                Node[] nodes = Line.ConvertToNodes(med_lines);
                if (flg_smooth)
                {
                    nodes = Line.CreateSimplifyNodeList(nodes, list_ng_node, list_del_node);
                }
                ret.Add(nodes);
            }
            return ret;
        }
        //Â‘g‚İƒ‚ƒfƒ‹Ì‚¢ŽæÝ
        private void MakeBlockModel()
        {
            // Builds Model2 from Model1. It clears Model2 after confirmation, marks nodes where
            // property regions meet, traces each property's region outline with simplification
            // into a Face4 element of user type 900 carrying a copy of the property, adds the
            // outer outline of all of Model1 as a red element of user type 990, and finally
            // renumbers the nodes.
            NorbetraObject norbetraNormal = norbetraMain.Data.Objects[(int)DataObjectKind.Model2];

            // Declining the confirmation leaves Model2 untouched and builds nothing.
            if (norbetraNormal.Elements.Count != 0)
            {
                if (MessageBox.Show(this, stApp.gl("frmmain_m_2"), stApp.gl("frmmain_m_2_tit"), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                {
                    return;
                }
                norbetraNormal.ClearObject();
            }            

            List<Element> list_elem = new List<Element>();
            //—ÖŠsŒÅ€ˆø‚«—
            //CCyan—ÖŠs‚ÌŒÅ€
            List<Node[]> listArNode;
            Node[] ar_node;
            Node n1;
            Element element1;
            Property prop;
            //ƒŠƒXƒg
            SortedList<int, List<int>> list_p_nl = new SortedList<int, List<int>>();
            foreach (KeyValuePair<int, Element> pair in norbetraMain.Data.Objects[(int)DataObjectKind.Model1].Elements)
            {
                Element elem = pair.Value;
                List<int> list_pe;
                for (int k = 0; k < elem.NodesCount(); k++)
                {
                    Node cn = elem.Nodes[k];
                    if (list_p_nl.ContainsKey(cn.ID))
                    {
                        list_pe = list_p_nl[cn.ID];
                        if (!list_pe.Contains(elem.Prop.ID))
                        {
                            list_pe.Add(elem.Prop.ID);
                            list_p_nl[cn.ID] = list_pe;
                        }
                    }
                    else
                    {
                        list_pe = new List<int>();
                        list_pe.Add(elem.Prop.ID);
                        list_p_nl.Add(cn.ID, list_pe);
                    }
                }
            }
            Element[] ar_elem_nm = new Element[this.norbetraMain.Data.Objects[(int)DataObjectKind.Model1].Elements.Count];
            int idx = 0;
            foreach (KeyValuePair<int, Element> pair in norbetraMain.Data.Objects[(int)DataObjectKind.Model1].Elements)
            {
                ar_elem_nm[idx] = pair.Value;
                idx++;
            }
            // This first outline is unsimplified and serves only to collect the IDs of nodes on
            // the outer boundary.
            listArNode = this.getOutLine(ar_elem_nm);
            List<int> list_ng_node = new List<int>();
            List<int> list_del_node = new List<int>();
            List<int> list_tmp_node = new List<int>();
            for (int i = 0; i < listArNode.Count; i++)
            {
                ar_node = listArNode[i];
                for (int j = 0; j < ar_node.Length; j++)
                {
                    list_tmp_node.Add(ar_node[j].ID);
                }
            }
            // A node joins list_ng_node when at least 3 properties meet there, or at least 2 if it
            // lies on the outer boundary. Example: an interior node shared by properties A and B
            // stays out (2 < 3), while a boundary node shared by A and B is added (2 >= 2).
            for (int i = 0; i < list_p_nl.Count; i++)
            {
                int ng_prop_cnt = 3;
                int nl_id = list_p_nl.Keys[i];
                if (list_tmp_node.Contains(nl_id))
                {
                    ng_prop_cnt = 2;
                }
                List<int> list_pe = list_p_nl.Values[i];
                if (list_pe.Count >= ng_prop_cnt)
                {
                    list_ng_node.Add(nl_id);
                }
            }
            //”Âİ‚Ì‘dŽ€‚ğæ‚è‚Ü
            foreach (KeyValuePair<int, Property> pairP in norbetraMain.Data.Objects[(int)DataObjectKind.Model1].Propertys)
            {
                Property target_prp = pairP.Value;
                // Collects the Model1 elements of one property and traces their outlines. A
                // property split into separate areas yields one array per area.
                list_elem.Clear();
                foreach (KeyValuePair<int, Element> pair in norbetraMain.Data.Objects[(int)DataObjectKind.Model1].Elements)
                {
                    Element elem = pair.Value;
                    if (elem.Prop.ID == target_prp.ID)
                    {
                        list_elem.Add(elem);
                    }
                }
                // The same list_del_node object is passed to every call, so anything added to it
                // in one call is present in later calls.
                listArNode = this.getOutLine(list_elem.ToArray(), list_ng_node, list_del_node, true);
                //¼–³àÀ•W”z—ñì¬
                for (int ii = 0; ii < listArNode.Count; ii++)
                {
                    ar_node = listArNode[ii];
                    if (ar_node.Length > 0)
                    {
                        element1 = new Element();
                        element1.ID = 0;
                        element1.NodesInit(ar_node.Length);
                        for (int j = 0; j < ar_node.Length; j++)
                        {
                            // Nodes are looked up by ID in Model2 before cloning, so outlines that
                            // share a node ID share one node object.
                            if (norbetraNormal.Nodes.ContainsKey(ar_node[j].ID))
                            {
                                n1 = norbetraNormal.Nodes[ar_node[j].ID];
                            }
                            else
                            {
                                n1 = ar_node[j].Clone();
                                norbetraNormal.AddNode(n1);
                            }
                            element1.Nodes[j] = n1;
                        }
                        // The Model2 property is created once per ID. Its values are copied from
                        // the Model1 property on every outline, writing the same values again.
                        if (norbetraNormal.Propertys.ContainsKey(target_prp.ID))
                        {
                            prop = norbetraNormal.Propertys[target_prp.ID];
                        }
                        else
                        {
                            prop = new Property();
                            prop.ID = target_prp.ID;
                            prop.title = target_prp.title;
                            norbetraNormal.AddProp(prop);
                        }
                        //µ‚Ì•¨«’l‚ğƒRƒs[
                        foreach (KeyValuePair<string, double> item in target_prp.InfoDouble)
                        {
                            prop.setDouble(item.Key, item.Value);
                        }
                        foreach (KeyValuePair<string, int> item in target_prp.InfoInt)
                        {
                            prop.setInt(item.Key, item.Value);
                        }
                        foreach (KeyValuePair<string, string> item in target_prp.InfoStr)
                        {
                            prop.setStr(item.Key, item.Value);
                        }
                        element1.Prop = prop;
                        // Every outline becomes a Face4 element, whatever its node count.
                        element1.Type = (ElementType)FaceElemType.Face4;
                        element1.UserType = 900; //1=—ÖŠsŒvŽZ2=ƒuƒƒbƒNŒvŽZ
                        norbetraNormal.AddElem(element1);
                    }
                }
            }
            idx = 0;
            // The array is rebuilt from Model1, which is unchanged, to trace the outer outline
            // with simplification and the accumulated node lists.
            ar_elem_nm = new Element[this.norbetraMain.Data.Objects[(int)DataObjectKind.Model1].Elements.Count];
            foreach (KeyValuePair<int, Element> pair in norbetraMain.Data.Objects[(int)DataObjectKind.Model1].Elements)
            {
                ar_elem_nm[idx] = pair.Value;
                idx++;
            }
            listArNode = this.getOutLine(ar_elem_nm, list_ng_node, list_del_node, true);
            for (int ii = 0; ii < listArNode.Count; ii++)
            {
                ar_node = listArNode[ii];
                if (ar_node.Length > 0)
                {
                    element1 = new Element();
                    element1.ID = 0;
                    element1.NodesInit(ar_node.Length);
                    for (int j = 0; j < ar_node.Length; j++)
                    {
                        if (norbetraNormal.Nodes.ContainsKey(ar_node[j].ID))
                        {
                            n1 = norbetraNormal.Nodes[ar_node[j].ID];
                        }
                        else
                        {
                            n1 = ar_node[j].Clone();
                            norbetraNormal.AddNode(n1);
                        }
                        element1.Nodes[j] = n1;
                    }
                    // The outer outline has no property; it gets user type 990 and a red line.
                    element1.Prop = Property.NullProperty;
                    element1.Type = (ElementType)FaceElemType.Face4;
                    element1.UserType = 990;
                    element1.LineColor = Color.Red;
                    element1.Visible = true;
                    norbetraNormal.AddElem(element1);
                }
            }

            // Renumbering runs only after all outlines are added, because node reuse above depends
            // on the original IDs.
            norbetraNormal.ReNumberNodes();
        }

        /// <summary>
        /// Reads grid, plane and pload sections from the file. It turns each plane into one or two
        /// triangles with a linear fit of the pload values, and splits Model1's TriType elements
        /// into small triangles whose corner values come from those fits. It then deletes Model2's
        /// polylines of user type 110 and writes one polyline per level for twelve levels into the
        /// stApp.WaterLayer object. Every stage pumps messages and returns when the wait dialog is
        /// aborted.
        /// </summary>
        private void ImportToMakeWater(string v_file, bool flg_wp_auto )
        {
            // A missing file shows a message and changes nothing.
            if (!stFile.Exist(v_file))
            {
                MessageBox.Show(this, stApp.gl("frmmain_m_3"), stApp.gl("frmmain_m_3_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            WaitDialog waitDlg = new WaitDialog();
            waitDlg.MainMsg = "...";
            waitDlg.progBarMeter.Visible = false;
            waitDlg.Show(this);
            try
            {
                // The level step. It stays as stored unless flg_wp_auto is true and the file has
                // pload values.
                double wp_pitch = norbetraMain.Data.wpress_wp;


                bool flg_msg = true;
                string flow_flg = "";
                SortedList<int, ElGrid> grid_list = new SortedList<int, ElGrid>();
                SortedList<int, ElPlane> tri_list = new SortedList<int, ElPlane>();
                //Œ³ƒf[ƒ^“Ç‚İž‚Ý
                bool flg_minus_wp = true;
                // The X and Y ranges start from Model1's bounds; grid points only widen the X
                // range.
                double min_x = norbetraMain.Data.Objects[(int)DataObjectKind.Model1].PointMin.X;
                double max_x = norbetraMain.Data.Objects[(int)DataObjectKind.Model1].PointMax.X;
                double min_y = norbetraMain.Data.Objects[(int)DataObjectKind.Model1].PointMin.Y;
                double max_y = norbetraMain.Data.Objects[(int)DataObjectKind.Model1].PointMax.Y;
                double max_press = double.NaN;

                waitDlg.MainMsg = stApp.gl("frmmain_pm_1");
                using (System.IO.StreamReader sr = stFile.CreateStreamReaderSJIS(v_file))
                {
                    // Commas become spaces, the line is trimmed, lines starting with "*" are
                    // skipped, and runs of spaces collapse to one. Example: "10,  0, 2.5, 3.0"
                    // becomes "10 0 2.5 3.0", four tokens.
                    while (sr.Peek() > -1)
                    {
                        string line = sr.ReadLine().Replace(",", " ").Trim();
                        if (stStr.Left(line, 1) == "*")
                        {
                            continue;
                        }
                        while (line.IndexOf("  ") >= 0)
                        {
                            line = line.Replace("  ", " ");
                        }
                        string[] sp = line.Split(' ');
                        if (sp.Length == 0)
                        {
                            continue;
                        }
                        // Simple state machine: a grid, plane or pload keyword opens a section,
                        // rows are read by that section's rules, and end closes it. Rows outside a
                        // section are ignored.
                        if (flow_flg == "")
                        {
                            if (sp[0].ToLower() == "grid" || sp[0].ToLower() == "plane" || sp[0].ToLower() == "pload")
                            {
                                flow_flg = sp[0].ToLower();
                            }
                        }
                        else if (flow_flg != "")
                        {
                            if (sp[0].ToLower() == "end")
                            {
                                flow_flg = "";
                            }
                            else if (flow_flg == "grid")
                            {
                                //500000         500000                   2320.1                  534.33
                                if (sp.Length < 4)
                                {
                                    continue;
                                }
                                ElGrid g = new ElGrid();
                                g.id = stcc.Int(sp[0]);
                                g.x = stcc.Double(sp[2]);
                                g.y = stcc.Double(sp[3]);
                                g.flg_ast_val = false;
                                g.ast_val = 0;
                                grid_list.Add(g.id, g);
                                if (min_x > g.x)
                                {
                                    min_x = g.x;
                                }
                                if (max_x < g.x)
                                {
                                    max_x = g.x;
                                }
                            }
                            else if (flow_flg == "plane")
                            {
                                //200633     3        720475       720478       720477       720476             0             0             0             0                       .103
                                if (sp.Length < 6)
                                {
                                    continue;
                                }
                                ElPlane ol = new ElPlane();
                                ol.id = stcc.Int(sp[0]);
                                ol.grid_id = new int[4];
                                ol.grid_id[0] = stcc.Int(sp[2]);
                                ol.grid_id[1] = stcc.Int(sp[3]);
                                ol.grid_id[2] = stcc.Int(sp[4]);
                                ol.grid_id[3] = stcc.Int(sp[5]);
                                tri_list.Add(ol.id, ol);
                            }
                            else if (flow_flg == "pload")
                            {
                                // Pload rows need at least three tokens: grid id in token 0 and
                                // value in token 2. Ids not seen in the grid section are skipped,
                                // and max_press keeps the largest value.
                                if (sp.Length < 3)
                                {
                                    continue;
                                }
                                int key = stcc.Int(sp[0]);
                                if (!grid_list.ContainsKey(key))
                                {
                                    continue;
                                }
                                ElGrid tmp_g = grid_list[key];
                                tmp_g.flg_ast_val = true;
                                tmp_g.ast_val = stcc.Double(sp[2]);
                                if (double.IsNaN(max_press) || max_press < tmp_g.ast_val)
                                {
                                    max_press = tmp_g.ast_val;
                                    //“g…‰·¯—Zo
                                }
                                grid_list[key] = tmp_g;
                            }
                        }
                        Application.DoEvents();
                        if (waitDlg.IsAborting)
                        {
                            return;
                        }
                    }
                }
                //“g…‰·—Zoˆ—
                if (flg_wp_auto && !double.IsNaN( max_press ))
                {
                    wp_pitch = stcc.Dev(max_press, 10);
                    norbetraMain.Data.wpress_wp = wp_pitch;
                }
                // The X range is widened on both sides by stcc.Dev of its width and 10. The
                // horizontal lead-in points later start at min_x.
                double o = stcc.Dev((max_x - min_x), 10);
                min_x = min_x - o;
                max_x = max_x + o;

                List<ElTri> med_tri_list = new List<ElTri>();
                waitDlg.MainMsg = stApp.gl("frmmain_pm_2");
                // Each plane gives a triangle from grid ids 0, 1 and 2. A non-zero fourth id adds
                // a second triangle from ids 2, 3 and 0 (j = i + 2 wrapped at 4). A triangle with
                // a corner missing from grid_list, or without a pload value, is dropped.
                for (int k = 0; k < tri_list.Count; k++)
                {
                    Application.DoEvents();
                    if (waitDlg.IsAborting)
                    {
                        return;
                    }
                    ElPlane ol = tri_list.Values[k];
                    bool flg_err = false;
                    ElTri m_t = new ElTri();
                    m_t.ar_pnt = new Point2d[3];
                    m_t.ar_ast_val = new double[3];

                    for (int i = 0; i < 3; i++)
                    {
                        if (!grid_list.ContainsKey(ol.grid_id[i]) || !grid_list[ol.grid_id[i]].flg_ast_val)
                        {
                            flg_err = true;
                            break;
                        }
                        ElGrid g = grid_list[ol.grid_id[i]];
                        m_t.ar_pnt[i].X = g.x;
                        m_t.ar_pnt[i].Y = g.y;
                        m_t.ar_ast_val[i] = g.ast_val;
                    }
                    if (!flg_err)
                    {
                        med_tri_list.Add(m_t);
                        if (ol.grid_id[3] != 0)
                        {
                            m_t = new ElTri();
                            m_t.ar_pnt = new Point2d[3];
                            m_t.ar_ast_val = new double[3];
                            for (int i = 0; i < 3; i++)
                            {
                                int j = i + 2;//ô2‚©‚ç‚Ì‚Å2“ü‚ê‚é
                                if (j >= 4)
                                {
                                    j = j - 4;
                                }
                                if (!grid_list.ContainsKey(ol.grid_id[j]) || !grid_list[ol.grid_id[j]].flg_ast_val)
                                {
                                    flg_err = true;
                                    break;
                                }
                                ElGrid g = grid_list[ol.grid_id[j]];
                                m_t.ar_pnt[i].X = g.x;
                                m_t.ar_pnt[i].Y = g.y;
                                m_t.ar_ast_val[i] = g.ast_val;
                            }
                            if (!flg_err)
                            {
                                med_tri_list.Add(m_t);
                            }
                        }
                    }
                }
                //Œë·‰ü—ÇB–³ŒÀ‰·ü‚ðw’èB
                //ƒƒ{
                waitDlg.MainMsg = stApp.gl("frmmain_pm_3");
                // Fits v = a + b*x + c*y on each triangle. The rows [1, x, y] of the three corners
                // are inverted in place, and the coefficients are the inverse times the corner
                // values. Example: corners (0,0), (1,0), (0,1) with values 2, 5, 4 give a = 2, b =
                // 3, c = 2.
                for (int k = 0; k < med_tri_list.Count; k++)
                {
                    Application.DoEvents();
                    if (waitDlg.IsAborting)
                    {
                        return;
                    }
                    ElTri m_t = med_tri_list[k];
                    double[,] Y = new double[4, 4];
                    for (int i = 1; i <= 3; i++)
                    {
                        Y[i, 1] = 1;
                        Y[i, 2] = m_t.ar_pnt[i - 1].X;
                        Y[i, 3] = m_t.ar_pnt[i - 1].Y;
                    }
                    inver3(ref Y);
                    m_t.aspg = Y[1, 1] * m_t.ar_ast_val[0] + Y[1, 2] * m_t.ar_ast_val[1] + Y[1, 3] * m_t.ar_ast_val[2];
                    m_t.bspg = Y[2, 1] * m_t.ar_ast_val[0] + Y[2, 2] * m_t.ar_ast_val[1] + Y[2, 3] * m_t.ar_ast_val[2];
                    m_t.cspg = Y[3, 1] * m_t.ar_ast_val[0] + Y[3, 2] * m_t.ar_ast_val[1] + Y[3, 3] * m_t.ar_ast_val[2];
                    med_tri_list[k] = m_t;
                }
                //—LŒøÐ²Ú°ÄÞ‚P‚ÂŽæ‚èo‚·B
                List<ElTri> med_tri_list2 = new List<ElTri>();
                waitDlg.MainMsg = stApp.gl("frmmain_pm_4");
                // Ids for the centroid points start after Model1's NodeMaxID and grow by one per
                // element, so all the triangles of one element share one centroid id.
                int new_node_id = norbetraMain.Data.Objects[(int)DataObjectKind.Model1].NodeMaxID;
                foreach (KeyValuePair<int, Element> pair in norbetraMain.Data.Objects[(int)DataObjectKind.Model1].Elements)
                {
                    Application.DoEvents();
                    if (waitDlg.IsAborting)
                    {
                        return;
                    }
                    Element element = pair.Value;
                    // Only elements of stApp.TriType are split. Each edge from the previous node
                    // to the current node forms a triangle with the element's centroid. Example:
                    // nodes 1, 2, 3, 4 give triangles (4,1,c), (1,2,c), (2,3,c), (3,4,c).
                    if (element.Type == (ElementType)stApp.TriType)
                    {
                        double n_ave = 0;
                        double e_ave = 0;
                        for (int j = 0; j < element.NodesCount(); j++)
                        {
                            Node n = element.Nodes[j];
                            n_ave += n.X;
                            e_ave += n.Y;
                        }
                        n_ave = stcc.Dev(n_ave, element.NodesCount());
                        e_ave = stcc.Dev(e_ave, element.NodesCount());
                        new_node_id = new_node_id + 1;
                        for (int j = 0; j < element.NodesCount(); j++)
                        {
                            Node cn1 = element.Nodes[j];
                            Node cn2;
                            if (j == 0)
                            {
                                cn2 = element.Nodes[element.NodesCount() - 1];
                            }
                            else
                            {
                                cn2 = element.Nodes[j - 1];
                            }
                            ElTri m_t = new ElTri();
                            m_t.ar_pnt = new Point2d[3];
                            m_t.ar_ast_val = new double[3];
                            m_t.ar_id = new int[3];
                            m_t.ar_pnt[0].X = cn2.X;
                            m_t.ar_pnt[0].Y = cn2.Y;
                            m_t.ar_id[0] = cn2.ID;
                            m_t.ar_pnt[1].X = cn1.X;
                            m_t.ar_pnt[1].Y = cn1.Y;
                            m_t.ar_id[1] = cn1.ID;
                            m_t.ar_pnt[2].X = n_ave;
                            m_t.ar_pnt[2].Y = e_ave;
                            m_t.ar_id[2] = new_node_id;
                            for (int ii = 0; ii < 3; ii++)
                            {
                                m_t.ar_ast_val[ii] = 0;
                            }
                            med_tri_list2.Add(m_t);
                        }
                    }
                }
                //Ž÷‹rxyÀ•WŒvŽZ‚³‚Ù—pÐ²Ú°ÄÞì¬
                List<ElTri> list_tri = new List<ElTri>();
                waitDlg.MainMsg = stApp.gl("frmmain_pm_5");
                for (int k = 0; k < med_tri_list2.Count; k++)
                {
                    Application.DoEvents();
                    if (waitDlg.IsAborting)
                    {
                        return;
                    }
                    ElTri m_t = med_tri_list2[k];
                    m_t.ar_ndx = new int[3];
                    bool flg_false_in = false;
                    for (int i = 0; i < 3; i++)
                    {
                        // inout returns the index of a source triangle containing the point. If
                        // any corner lies outside all of them, the small triangle is dropped.
                        if ((m_t.ar_ndx[i] = inout(med_tri_list, m_t.ar_pnt[i].X, m_t.ar_pnt[i].Y)) < 0)
                        {
                            flg_false_in = true;
                        }
                    }
                    if (!flg_false_in)
                    {
                        // Each corner value comes from the plane of the source triangle that holds
                        // that corner.
                        for (int i = 0; i < 3; i++)
                        {
                            ElTri be_m_t = med_tri_list[m_t.ar_ndx[i]];
                            m_t.ar_ast_val[i] =
                                be_m_t.aspg +
                                be_m_t.bspg * m_t.ar_pnt[i].X +
                                be_m_t.cspg * m_t.ar_pnt[i].Y;
                        }
                        list_tri.Add(m_t);
                    }
                }
                //ú°©Ù¶ÞÝÏ‚ÌÐ²Ú°ÄÞÁŠÌß.
                waitDlg.MainMsg = stApp.gl("frmmain_pm_6");

                List<Element> del_list = new List<Element>();
                // Old polylines of user type 110 are collected first and removed after the loop,
                // so the collection being enumerated does not change during enumeration.
                foreach (KeyValuePair<int, Element> pair in norbetraMain.Data.Objects[(int)DataObjectKind.Model2].Elements)
                {
                    Application.DoEvents();
                    if (waitDlg.IsAborting)
                    {
                        return;
                    }
                    Element element = pair.Value;
                    //Cyan—L’èˆÈŠO‚Í‚·‚×‚ÄÁ‚·B
                    if (element.Type == (ElementType)ModelElemType.Polyline && element.UserType == 110)
                    {
                        del_list.Add(element);
                    }
                }
                for (int i = 0; i < del_list.Count; i++)
                {
                    norbetraMain.Data.Objects[(int)DataObjectKind.Model2].RemoveElem(del_list[i]);
                }
                waitDlg.MainMsg = stApp.gl("frmmain_pm_7");
                int wl_id_cnt = 0;
                //“g…‰·‰ñÚ°¸ò‚Æ‚è
                for (int pic_num = 0; pic_num <= 11; pic_num++)
                {
                    double wp_val = pic_num * wp_pitch;
                    Point2d p2d = new Point2d();
                    bool flg_first_is_s1 = false;
                    SortedList<string, ElLine> list_c_line = new SortedList<string, ElLine>();
                    for (int k = 0; k < list_tri.Count; k++)
                    {
                        Application.DoEvents();
                        if (waitDlg.IsAborting)
                        {
                            return;
                        }
                        ElTri m_t = list_tri[k];
                        Point2d p2d_1 = new Point2d();
                        Point2d p2d_2 = new Point2d();
                        string s1 = "";
                        string s2 = "";
                        int find_cnt = 0;
                        if (find_cnt < 2)
                        {
                            //“á‚¢‰¡¼‘®‚¾‚©‚ç‚»‚±‚àó‚¯‚Á—pˆÓB
                            find_cnt = 0;
                            int i, j;
                            double be_value;
                            double af_value;
                            Point2d p2d_is;
                            Point2d p2d_ie;
                            int lie_is;
                            int lie_ie;
                            int lie_iss;
                            int lie_iee;
                            // Edges run 2 to 0, 0 to 1, 1 to 2. The ends are swapped so that
                            // be_value <= af_value, with points and lie_iss/lie_iee swapped
                            // together. lie_is/lie_ie are sorted by id on their own, so an edge
                            // gets the same key from both triangles that share it, which lets the
                            // chaining below join segments.
                            for (i = 0; i < 3; i++)
                            {
                                j = i - 1;
                                if (i == 0) { j = 2; }
                                be_value = m_t.ar_ast_val[j];
                                af_value = m_t.ar_ast_val[i];
                                p2d_is = m_t.ar_pnt[j];
                                p2d_ie = m_t.ar_pnt[i];
                                lie_is = m_t.ar_id[j];
                                lie_ie = m_t.ar_id[i];
                                lie_iss = m_t.ar_id[j];
                                lie_iee = m_t.ar_id[i];
                                if (be_value > af_value)
                                {
                                    double d_tmp = be_value;
                                    be_value = af_value;
                                    af_value = d_tmp;
                                    Point2d p_tmp = p2d_is;
                                    p2d_is = p2d_ie;
                                    p2d_ie = p_tmp;
                                    int i_tmp = lie_iss;
                                    lie_iss = lie_iee;
                                    lie_iee = i_tmp;
                                }
                                if (lie_is > lie_ie)
                                {
                                    int tmp = lie_is;
                                    lie_is = lie_ie;
                                    lie_ie = tmp;
                                }
                                // Both ends lie on the level within stApp.j_value: the whole edge
                                // is taken as the segment, keyed by the two vertex ids.
                                if (Math.Abs(be_value - wp_val) < stApp.j_value && Math.Abs(af_value - wp_val) < stApp.j_value)
                                {
                                    p2d_1.X = p2d_is.X;
                                    p2d_1.Y = p2d_is.Y;
                                    s1 = stcc.Str(lie_iss).Trim();
                                    find_cnt += 1;
                                    p2d_2.X = p2d_ie.X;
                                    p2d_2.Y = p2d_ie.Y;
                                    s2 = stcc.Str(lie_iee).Trim();
                                    find_cnt += 1;
                                    continue;
                                }
                                else if (Math.Abs(be_value - wp_val) < stApp.j_value)
                                {
                                    if (find_cnt == 0)
                                    {
                                        p2d_1.X = p2d_is.X;
                                        p2d_1.Y = p2d_is.Y;
                                        s1 = stcc.Str(lie_iss).Trim();
                                        find_cnt += 1;
                                        flg_first_is_s1 = true;
                                        // p2d keeps the latest single-vertex hit, and
                                        // flg_first_is_s1 records that one occurred at this level;
                                        // both are used when no polyline forms.
                                        p2d = p2d_1;
                                        continue;
                                    }
                                    else if (find_cnt == 1 && s1 != stcc.Str(lie_iss).Trim())
                                    {
                                        p2d_2.X = p2d_is.X;
                                        p2d_2.Y = p2d_is.Y;
                                        s2 = stcc.Str(lie_iss).Trim();
                                        find_cnt += 1;
                                        continue;
                                    }
                                }
                                else if (Math.Abs(af_value - wp_val) < stApp.j_value)
                                {
                                    if (find_cnt == 0)
                                    {
                                        p2d_1.X = p2d_ie.X;
                                        p2d_1.Y = p2d_ie.Y;
                                        s1 = stcc.Str(lie_iee).Trim();
                                        find_cnt += 1;
                                        flg_first_is_s1 = true;
                                        p2d = p2d_1;
                                        continue;
                                    }
                                    else if (find_cnt == 1 && s1 != stcc.Str(lie_iee).Trim())
                                    {
                                        p2d_2.X = p2d_ie.X;
                                        p2d_2.Y = p2d_ie.Y;
                                        s2 = stcc.Str(lie_iee).Trim();
                                        find_cnt += 1;
                                        continue;
                                    }
                                }
                                else if (be_value <= wp_val && wp_val <= af_value)
                                {
                                    double denom = af_value - be_value;
                                    double st_val = wp_val - be_value;
                                    double kiritu = stcc.Dev(st_val, denom);
                                    double kiritu_x = p2d_ie.X - p2d_is.X;
                                    double kiritu_y = p2d_ie.Y - p2d_is.Y;
                                    if (find_cnt == 0)
                                    {
                                        p2d_1.X = p2d_is.X + kiritu_x * kiritu;
                                        p2d_1.Y = p2d_is.Y + kiritu_y * kiritu;
                                        s1 = stcc.Str(lie_is).Trim() + "-" + stcc.Str(lie_ie).Trim();
                                        find_cnt += 1;
                                    }
                                    else if (find_cnt == 1)
                                    {
                                        p2d_2.X = p2d_is.X + kiritu_x * kiritu;
                                        p2d_2.Y = p2d_is.Y + kiritu_y * kiritu;
                                        s2 = stcc.Str(lie_is).Trim() + "-" + stcc.Str(lie_ie).Trim();
                                        find_cnt += 1;
                                    }
                                }
                            }
                            // A segment is kept once two hits are found. A segment whose Key is
                            // already in list_c_line is not added again.
                            if (find_cnt >= 2)
                            {
                                ElLine cln = new ElLine();
                                wl_id_cnt++;
                                cln.id = wl_id_cnt;

                                cln.key1 = s1;
                                cln.pnt1 = p2d_1;

                                cln.key2 = s2;
                                cln.pnt2 = p2d_2;
                                if (!list_c_line.ContainsKey(cln.Key))
                                {
                                    list_c_line.Add(cln.Key, cln);
                                }
                            }
                        }
                    }
                    List<ElPolyline> list_polyline = new List<ElPolyline>();
                    // Chains segments into polylines. It starts from the first remaining segment
                    // and grows the front while a segment's key1 or key2 equals the front key1,
                    // then the back while one equals the back key2; irekae is called on the
                    // matched segment where its other end meets. Each chain ends when no key
                    // matches.
                    while (true)
                    {
                        Application.DoEvents();
                        if (waitDlg.IsAborting)
                        {
                            return;
                        }
                        if (list_c_line.Count == 0)
                        {
                            break;
                        }
                        ElPolyline pl = new ElPolyline();
                        ElLine cln = list_c_line.Values[0];
                        pl.list_line = new List<ElLine>();
                        pl.list_line.Add(cln);
                        //ˆêŽž“o˜^‚µB
                        list_c_line.Remove(cln.Key);
                        bool flg_set_L;
                        do
                        {
                            cln = pl.list_line[0];
                            flg_set_L = false;
                            for (int k = 0; k < list_c_line.Count; k++)
                            {
                                ElLine cl2 = list_c_line.Values[k];
                                if (cln.key1 == cl2.key1)
                                {
                                    cl2.irekae();
                                    pl.list_line.Insert(0, cl2);
                                    list_c_line.Remove(cl2.Key);
                                    flg_set_L = true;
                                    break;
                                }
                                else if (cln.key1 == cl2.key2)
                                {
                                    pl.list_line.Insert(0, cl2);
                                    list_c_line.Remove(cl2.Key);
                                    flg_set_L = true;
                                    break;
                                }
                            }
                        } while (flg_set_L);
                        bool flg_set_R;
                        do
                        {
                            cln = pl.list_line[pl.list_line.Count - 1];
                            flg_set_R = false;
                            for (int k = 0; k < list_c_line.Count; k++)
                            {
                                ElLine cl2 = list_c_line.Values[k];
                                if (cln.key2 == cl2.key1)
                                {
                                    pl.list_line.Add(cl2);
                                    list_c_line.Remove(cl2.Key);
                                    flg_set_R = true;
                                    break;
                                }
                                else if (cln.key2 == cl2.key2)
                                {
                                    cl2.irekae();
                                    pl.list_line.Add(cl2);
                                    list_c_line.Remove(cl2.Key);
                                    flg_set_R = true;
                                    break;
                                }
                            }
                        } while (flg_set_R);
                        list_polyline.Add(pl);
                    }
                    // No segment at this level: if a single vertex touched it, a two-point line is
                    // written from min_x (flg_minus_wp is true here) to that vertex at the
                    // vertex's height.
                    if (list_polyline.Count == 0)
                    {
                        if (flg_first_is_s1)
                        {
                            Element elem = new Element();
                            elem.ID = 0;
                            elem.Prop = Property.NullProperty;
                            elem.Type = (ElementType)ModelElemType.Polyline;
                            elem.Visible = true;
                            elem.UserType = 110;
                            elem.LineColor = Color.Cyan;
                            elem.InitGeoValue(0);
                            elem.InitGeoPoint(2);
                            elem.GeoPoints[0].X = flg_minus_wp ? min_x : max_x;
                            elem.GeoPoints[0].Y = p2d.Y;
                            elem.GeoPoints[0].Z = 0;
                            elem.GeoPoints[1].X = p2d.X;
                            elem.GeoPoints[1].Y = p2d.Y;
                            elem.GeoPoints[1].Z = 0;
                            norbetraMain.Data.Objects[stApp.WaterLayer].AddElem(elem);
                        }
                        continue;

                    }
                    // Picks the polyline whose higher end has the largest Y. Example: ends at Y
                    // (3, 8) and (10, 2) pick the second, since 10 > 8.
                    int max_i = 0;
                    double top_y = double.MinValue;
                    for (int i = 0; i < list_polyline.Count; i++)
                    {
                        List<ElLine> list_l = list_polyline[i].list_line;
                        if (list_l.Count == 0)
                        {
                            continue;
                        }
                        Point2d p1 = list_l[0].pnt1;
                        Point2d p2 = list_l[list_l.Count - 1].pnt2;
                        if (p1.Y > p2.Y)
                        {
                            if (top_y < p1.Y)
                            {
                                top_y = p1.Y;
                                max_i = i;
                            }
                        }
                        else
                        {
                            if (top_y < p2.Y)
                            {
                                top_y = p2.Y;
                                max_i = i;
                            }
                        }
                    }
                    List<ElLine> list_line = list_polyline[max_i].list_line;
                    if (list_line.Count == 0)
                    {
                        continue;
                    }
                    Point2d sp = list_line[0].pnt1;
                    Point2d ep = list_line[list_line.Count - 1].pnt2;
                    List<Point2d> list_pnt = new List<Point2d>();
                    // The points start with a lead-in at min_x at the higher end's Y, then the
                    // higher end, then the chain walked toward the other end. Walking forward uses
                    // pnt2; walking backward uses pnt1.
                    if (sp.Y > ep.Y)
                    {
                        Point2d n_p = new Point2d();
                        n_p.X = flg_minus_wp ? min_x : max_x;
                        n_p.Y = sp.Y;
                        list_pnt.Add(n_p);
                        list_pnt.Add(sp);
                        for (int i = 0; i < list_line.Count; i++)
                        {
                            list_pnt.Add(list_line[i].pnt2);
                        }
                    }
                    else
                    {
                        Point2d n_p = new Point2d();
                        n_p.X = flg_minus_wp ? min_x : max_x;
                        n_p.Y = ep.Y;
                        list_pnt.Add(n_p);
                        list_pnt.Add(ep);
                        for (int i = list_line.Count - 1; i >= 0; i--)
                        {
                            list_pnt.Add(list_line[i].pnt1);
                        }
                    }
                    //‰— lÀ•WÓ‚¢‚àÉ‚·”»’è‚·‚é(2011/06/16) 
                    #region ‰— lÀ•W‚ÌÓ‚¢‚àÉ
                    if (stApp.flg_x_adj)
                    {
                        if (list_pnt.Count == 0)
                        {
                            continue;
                        }
                        // X-adjustment pass: a point whose X is not greater than the last kept X
                        // (or within j_value of it) is removed and remembered in cur_p. At the
                        // next point with a larger X, the segment from cur_p to it is crossed with
                        // the vertical line at the last kept X between min_y and max_y. The
                        // crossing is moved right by stApp.w_adj_value and inserted before that
                        // point if it is still left of it. Example X values 0, 5, 4, 3, 7: 4 and 3
                        // are removed, and a crossing near x = 5 goes before 7.
                        double wkx1 = list_pnt[0].X;
                        Point2d cur_p = new Point2d();
                        Point2d cross_p = new Point2d();
                        bool btirami = false;
                        Point2d[] ar_list_pnt=list_pnt.ToArray();
                        for (int ii = 1; ii < ar_list_pnt.Length; ii++)
                        {
                            if (wkx1 > ar_list_pnt[ii].X || Math.Abs(wkx1 - ar_list_pnt[ii].X) < stApp.j_value)
                            {
                                btirami = true;
                                cur_p = ar_list_pnt[ii];
                                list_pnt.Remove(ar_list_pnt[ii]);
                                continue;
                            }
                            if (btirami)
                            {
                                Point2d p1 = new Point2d(); Point2d p2 = new Point2d();
                                p1.X = wkx1; p1.Y = min_y;
                                p2.X = wkx1; p2.Y = max_y;
                                Point2d p4 = ar_list_pnt[ii];
                                if (stDraw.LineCrossCheck(p1, p2, cur_p, p4, out cross_p) != 0)
                                {
                                    cross_p.X = cross_p.X + stApp.w_adj_value;
                                    if (cross_p.X < ar_list_pnt[ii].X)
                                    {
                                        int ins_index = list_pnt.IndexOf(ar_list_pnt[ii]);
                                        if (ins_index >= 0)
                                        {
                                            list_pnt.Insert(ins_index, cross_p);
                                        }
                                    }
                                }
                            }
                            wkx1 = ar_list_pnt[ii].X;
                            btirami = false;
                        }
                        // The line ended while points were being removed: an end point is added at
                        // the last kept X plus w_adj_value, at cur_p's height, if it lies in a
                        // source triangle. flg_msg switches the final message.
                        if (btirami)
                        {
                            flg_msg = false;
                            Point2d end_p = new Point2d();
                            end_p.X = wkx1 + stApp.w_adj_value;
                            end_p.Y = cur_p.Y;
                            if (inout(med_tri_list, end_p.X, end_p.Y) >= 0)
                            {
                                list_pnt.Add(end_p);
                            }
                        }
                    }
                    #endregion

                    // The polyline is stored as a cyan element of user type 110 in the
                    // stApp.WaterLayer object, with Z set to 0.
                    Element elem1 = new Element();
                    elem1.ID = 0;
                    elem1.Prop = Property.NullProperty;
                    elem1.Type = (ElementType)ModelElemType.Polyline;
                    elem1.Visible = true;
                    elem1.UserType = 110;
                    elem1.LineColor = Color.Cyan;
                    elem1.InitGeoValue(0);
                    elem1.InitGeoPoint(list_pnt.Count);
                    for (int j = 0; j < list_pnt.Count; j++)
                    {
                        elem1.GeoPoints[j].X = list_pnt[j].X;
                        elem1.GeoPoints[j].Y = list_pnt[j].Y;
                        elem1.GeoPoints[j].Z = 0;
                    }
                    norbetraMain.Data.Objects[stApp.WaterLayer].AddElem(elem1);
                }
                // The dialog is closed and set to null before the message box, so the finally
                // block skips it.
                this.norbetraMain.ReDraw();
                waitDlg.Close();
                waitDlg.Dispose();
                waitDlg = null;
                // The second message is shown when the X-adjustment pass had to add an end point
                // on any level.
                if (flg_msg)
                {
                    MessageBox.Show(this, stApp.gl("frmmain_m_5"), stApp.gl("frmmain_m_5_tit"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(this, stApp.gl("frmmain_m_5b"), stApp.gl("frmmain_m_5_tit"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            finally
            {
                if (waitDlg != null)
                {
                    waitDlg.Close();
                    waitDlg.Dispose();
                }
            }
        }
        /// <summary>
        /// Inverts in place a 3x3 matrix stored at indices 1 to 3 of a 4x4 array; row and column 0
        /// are not used. It divides the adjugate by the determinant, and a determinant whose
        /// magnitude is below stApp.j_value is replaced by 1. Example: diagonal 2, 4, 5 has
        /// determinant 40, and Y[1,1] = 4*5/40 = 0.5.
        /// </summary>
        void inver3(ref double[,] A)
        {
            double det = A[1, 1] * A[2, 2] * A[3, 3] + A[2, 1] * A[3, 2] * A[1, 3] + A[3, 1] * A[1, 2] * A[2, 3]
                 - A[1, 1] * A[2, 3] * A[3, 2] - A[1, 2] * A[2, 1] * A[3, 3] - A[1, 3] * A[2, 2] * A[3, 1];
            if (Math.Abs(det) < stApp.j_value)
            {
                det = 1;
            }
            double det_inv = 1 / det;
            double[,] Y = new double[4, 4];
            Y[1, 1] = (A[2, 2] * A[3, 3] - A[2, 3] * A[3, 2]) * det_inv;
            Y[1, 2] = -(A[1, 2] * A[3, 3] - A[1, 3] * A[3, 2]) * det_inv;
            Y[1, 3] = (A[1, 2] * A[2, 3] - A[1, 3] * A[2, 2]) * det_inv;
            Y[2, 1] = -(A[2, 1] * A[3, 3] - A[2, 3] * A[3, 1]) * det_inv;
            Y[2, 2] = (A[1, 1] * A[3, 3] - A[1, 3] * A[3, 1]) * det_inv;
            Y[2, 3] = -(A[1, 1] * A[2, 3] - A[1, 3] * A[2, 1]) * det_inv;
            Y[3, 1] = (A[2, 1] * A[3, 2] - A[2, 2] * A[3, 1]) * det_inv;
            Y[3, 2] = -(A[1, 1] * A[3, 2] - A[1, 2] * A[3, 1]) * det_inv;
            Y[3, 3] = (A[1, 1] * A[2, 2] - A[1, 2] * A[2, 1]) * det_inv;
            // All of Y is computed from the untouched A before copying, because overwriting A
            // entry by entry would corrupt the remaining cofactors.
            for (int i = 1; i <= 3; i++)
            {
                for (int j = 1; j <= 3; j++)
                {
                    A[i, j] = Y[i, j];
                }
            }
        }
        //—Ö“—•ªŠ„—pˆ—
        //—Ö“—‚Ì‚«‚Á‚ÆŠÜ‚Ü‚ê‚È‚¢‚â‚Â‚Íl¶‚·‚éB
        int inout(List<ElTri> list_tri_src, double xx, double yy)
        {
            // Returns the index of the first triangle whose interior holds the point, whose edge
            // holds it, or whose corner lies within stApp.j_value in both X and Y; -1 when none
            // does. Overlapping triangles resolve to the one earliest in the list.
            Point2d pp = new Point2d();
            pp.X = xx;
            pp.Y = yy;
            for (int i = 0; i < list_tri_src.Count; i++)
            {
                if (stDraw.IsPointInPolygon(pp, list_tri_src[i].ar_pnt))
                {
                    return i;
                }
                else if (stDraw.OnLine(list_tri_src[i].ar_pnt[0], list_tri_src[i].ar_pnt[1], pp))
                {
                    return i;
                }
                else if (stDraw.OnLine(list_tri_src[i].ar_pnt[1], list_tri_src[i].ar_pnt[2], pp))
                {
                    return i;
                }
                else if (stDraw.OnLine(list_tri_src[i].ar_pnt[2], list_tri_src[i].ar_pnt[0], pp))
                {
                    return i;
                }
                if (Math.Abs(list_tri_src[i].ar_pnt[0].X - pp.X) < stApp.j_value &&
                    Math.Abs(list_tri_src[i].ar_pnt[0].Y - pp.Y) < stApp.j_value)
                {
                    return i;
                }
                if (Math.Abs(list_tri_src[i].ar_pnt[1].X - pp.X) < stApp.j_value &&
                    Math.Abs(list_tri_src[i].ar_pnt[1].Y - pp.Y) < stApp.j_value)
                {
                    return i;
                }
                if (Math.Abs(list_tri_src[i].ar_pnt[2].X - pp.X) < stApp.j_value &&
                    Math.Abs(list_tri_src[i].ar_pnt[2].Y - pp.Y) < stApp.j_value)
                {
                    return i;
                }
            }
            return -1;
        }
        //“_2“_ @‚g‚f‚k‚Í—Ö“—‚ÅŒã‚Å•ªŠ„
        double menseki(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            // Area from the three side lengths by Heron's formula. A product of 0.000001 or less
            // is set to 0 before the square root, so degenerate or nearly flat triangles give 0
            // instead of NaN. Example: sides 3, 4, 5 give s = 6, 6*3*2*1 = 36, area 6.
            double len1 = Math.Pow(x1 - x2, 2) + Math.Pow(y1 - y2, 2);
            len1 = Math.Sqrt(len1);

            double len2 = Math.Pow(x2 - x3, 2) + Math.Pow(y2 - y3, 2);
            len2 = Math.Sqrt(len2);

            double len3 = Math.Pow(x3 - x1, 2) + Math.Pow(y3 - y1, 2);
            len3 = Math.Sqrt(len3);

            double ss = (len1 + len2 + len3) * 0.5;
            double ret = ss * (ss - len1) * (ss - len2) * (ss - len3);
            if (ret <= 0.000001)
            {
                ret = 0;
            }
            ret = Math.Sqrt(ret);
            //ƒwƒƒ“‚Ìsö
            return ret;
        }

        /// <summary>
        /// CheckOnClick has already toggled Checked when Click runs, so the new state is read and
        /// applied.
        /// </summary>
        private void mnuGridMode_Click(object sender, EventArgs e)
        {
            stApp.GridMode = (mnuGridMode.Checked ? 1 : 0);
            this.ChangeSetting();
        }

        /// <summary>
        /// The placeholder means no group (view_set_id 0); otherwise the group's SetID is stored,
        /// using the offset of one between combo and list.
        /// </summary>
        private void cboGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboGrid.SelectedIndex < 1)
            {
                norbetraMain.Data.Objects[(int)DataObjectKind.Model2].view_set_id = 0;
            }
            else
            {
                Group g = m_list_grid_grp[cboGrid.SelectedIndex - 1];
                norbetraMain.Data.Objects[(int)DataObjectKind.Model2].view_set_id = g.SetID;
            }
            ReGrp();
            this.norbetraMain.ReDraw();
        }

        /// <summary>
        /// Any status change reported by the control triggers a full ChangeSetting rebuild, so
        /// groups added or removed in the control appear in the combo.
        /// </summary>
        private void norbetraMain_StatusChange(object sender, EventArgs e)
        {
            ChangeSetting();
        }

        /// <summary>
        /// Both the column and the row combo use this handler.
        /// </summary>
        private void cboGridNoX_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ReGridNo();
        }


        private void mnuOption_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Frees the components container before the base Form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, menus and tool strips and wires their events. mnuNew calls
        /// mnuClose_Click, and cboGridNoY shares cboGridNoX's handler. The Name values set here are
        /// the keys text_set looks items up by.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImpNeu = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImpSpg = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImpSpg2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProccess = new System.Windows.Forms.ToolStripMenuItem();
            this.tooAddEnco = new System.Windows.Forms.ToolStripMenuItem();
            this.toolEditEnco = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddDiaGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditDiaGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListEnko = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAddWater = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditWater = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWaterListEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuGridMode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMaterialEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOption = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStableSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSlice = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSliceMake = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSliceDraw = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.toolSelectViewModel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuModelViewSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEnkoModelViewSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolContainer = new System.Windows.Forms.ToolStripContainer();
            this.norbetraMain = new Norbetra.NorbetraBox();
            this.stripGrid = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cboGrid = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.cboGridNoX = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.cboGridNoY = new System.Windows.Forms.ToolStripComboBox();
            this.lblGridNo = new System.Windows.Forms.ToolStripLabel();
            this.lblEnkoNum = new System.Windows.Forms.ToolStripLabel();
            this.toolGraph = new System.Windows.Forms.ToolStrip();
            this.toolFreeMode = new System.Windows.Forms.ToolStripButton();
            this.toolMoveMode = new System.Windows.Forms.ToolStripButton();
            this.toolZoomMode = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolZoomUp = new System.Windows.Forms.ToolStripButton();
            this.toolZoomDown = new System.Windows.Forms.ToolStripButton();
            this.toolModelAllView = new System.Windows.Forms.ToolStripButton();
            this.openDlg = new System.Windows.Forms.OpenFileDialog();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1.SuspendLayout();
            this.toolContainer.ContentPanel.SuspendLayout();
            this.toolContainer.TopToolStripPanel.SuspendLayout();
            this.toolContainer.SuspendLayout();
            this.stripGrid.SuspendLayout();
            this.toolGraph.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuProccess,
            this.mnuSetting,
            this.mnuOption,
            this.mnuSlice,
            this.mnuView});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new System.Drawing.Size(1028, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNew,
            this.mnuOpen,
            this.toolStripMenuItem1,
            this.mnuImport,
            this.toolStripSeparator3,
            this.mnuSave,
            this.mnuSaveAs,
            this.toolStripMenuItem2,
            this.mnuExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(67, 20);
            this.mnuFile.Text = "ファイル(&F)";
            // 
            // mnuNew
            // 
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.Size = new System.Drawing.Size(177, 22);
            this.mnuNew.Text = "新規作成(&N)";
            this.mnuNew.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mnuOpen.Size = new System.Drawing.Size(177, 22);
            this.mnuOpen.Text = "開く(&O)";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(174, 6);
            // 
            // mnuImport
            // 
            this.mnuImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImpNeu,
            this.mnuImpSpg,
            this.mnuImpSpg2});
            this.mnuImport.Name = "mnuImport";
            this.mnuImport.Size = new System.Drawing.Size(177, 22);
            this.mnuImport.Text = "インポート(&I)";
            // 
            // mnuImpNeu
            // 
            this.mnuImpNeu.Name = "mnuImpNeu";
            this.mnuImpNeu.Size = new System.Drawing.Size(221, 22);
            this.mnuImpNeu.Text = "FEMAP Newtralファイル";
            this.mnuImpNeu.Click += new System.EventHandler(this.mnuImpNeu_Click);
            // 
            // mnuImpSpg
            // 
            this.mnuImpSpg.Name = "mnuImpSpg";
            this.mnuImpSpg.Size = new System.Drawing.Size(221, 22);
            this.mnuImpSpg.Text = "SPG結果ファイルの読み込み";
            this.mnuImpSpg.Click += new System.EventHandler(this.mnuImpSpg_Click);
            // 
            // mnuImpSpg2
            // 
            this.mnuImpSpg2.Name = "mnuImpSpg2";
            this.mnuImpSpg2.Size = new System.Drawing.Size(221, 22);
            this.mnuImpSpg2.Text = "SPG結果ファイルの読み込み２";
            this.mnuImpSpg2.Visible = false;
            this.mnuImpSpg2.Click += new System.EventHandler(this.mnuImpSpg2_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(174, 6);
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnuSave.Size = new System.Drawing.Size(177, 22);
            this.mnuSave.Text = "保存(&S)";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuSaveAs
            // 
            this.mnuSaveAs.Name = "mnuSaveAs";
            this.mnuSaveAs.Size = new System.Drawing.Size(177, 22);
            this.mnuSaveAs.Text = "名前を付けて保存(&A)";
            this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(174, 6);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(177, 22);
            this.mnuExit.Text = "終了(&X)";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuProccess
            // 
            this.mnuProccess.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tooAddEnco,
            this.toolEditEnco,
            this.mnuAddDiaGrid,
            this.mnuEditDiaGrid,
            this.mnuListEnko,
            this.toolStrip1,
            this.mnuAddWater,
            this.mnuEditWater,
            this.mnuWaterListEdit,
            this.toolStripSeparator4,
            this.mnuGridMode});
            this.mnuProccess.Name = "mnuProccess";
            this.mnuProccess.Size = new System.Drawing.Size(58, 20);
            this.mnuProccess.Text = "操作(&P)";
            // 
            // tooAddEnco
            // 
            this.tooAddEnco.Name = "tooAddEnco";
            this.tooAddEnco.Size = new System.Drawing.Size(180, 22);
            this.tooAddEnco.Text = "円弧を入力";
            this.tooAddEnco.Click += new System.EventHandler(this.tooAddEnco_Click);
            // 
            // toolEditEnco
            // 
            this.toolEditEnco.Name = "toolEditEnco";
            this.toolEditEnco.Size = new System.Drawing.Size(180, 22);
            this.toolEditEnco.Text = "円弧を修正";
            this.toolEditEnco.Click += new System.EventHandler(this.toolEditEnco_Click);
            // 
            // mnuAddDiaGrid
            // 
            this.mnuAddDiaGrid.Name = "mnuAddDiaGrid";
            this.mnuAddDiaGrid.Size = new System.Drawing.Size(180, 22);
            this.mnuAddDiaGrid.Text = "格子の入力";
            this.mnuAddDiaGrid.Click += new System.EventHandler(this.mnuAddDiaGrid_Click);
            // 
            // mnuEditDiaGrid
            // 
            this.mnuEditDiaGrid.Name = "mnuEditDiaGrid";
            this.mnuEditDiaGrid.Size = new System.Drawing.Size(180, 22);
            this.mnuEditDiaGrid.Text = "格子の修正";
            this.mnuEditDiaGrid.Click += new System.EventHandler(this.mnuEditDiaGrid_Click);
            // 
            // mnuListEnko
            // 
            this.mnuListEnko.Name = "mnuListEnko";
            this.mnuListEnko.Size = new System.Drawing.Size(180, 22);
            this.mnuListEnko.Text = "円弧一覧編集";
            this.mnuListEnko.Click += new System.EventHandler(this.mnuListEnko_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(177, 6);
            // 
            // mnuAddWater
            // 
            this.mnuAddWater.Name = "mnuAddWater";
            this.mnuAddWater.Size = new System.Drawing.Size(180, 22);
            this.mnuAddWater.Text = "等水圧線を入力";
            this.mnuAddWater.Click += new System.EventHandler(this.mnuAddWater_Click);
            // 
            // mnuEditWater
            // 
            this.mnuEditWater.Name = "mnuEditWater";
            this.mnuEditWater.Size = new System.Drawing.Size(180, 22);
            this.mnuEditWater.Text = "等水圧線の修正";
            this.mnuEditWater.Click += new System.EventHandler(this.mnuEditWater_Click);
            // 
            // mnuWaterListEdit
            // 
            this.mnuWaterListEdit.Name = "mnuWaterListEdit";
            this.mnuWaterListEdit.Size = new System.Drawing.Size(180, 22);
            this.mnuWaterListEdit.Text = "等水圧線の一覧編集";
            this.mnuWaterListEdit.Click += new System.EventHandler(this.mnuWaterListEdit_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(177, 6);
            // 
            // mnuGridMode
            // 
            this.mnuGridMode.CheckOnClick = true;
            this.mnuGridMode.Name = "mnuGridMode";
            this.mnuGridMode.Size = new System.Drawing.Size(180, 22);
            this.mnuGridMode.Text = "円弧格子設定モード";
            this.mnuGridMode.Click += new System.EventHandler(this.mnuGridMode_Click);
            // 
            // mnuSetting
            // 
            this.mnuSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMaterialEdit});
            this.mnuSetting.Name = "mnuSetting";
            this.mnuSetting.Size = new System.Drawing.Size(57, 20);
            this.mnuSetting.Text = "設定(&S)";
            // 
            // toolStripMaterialEdit
            // 
            this.toolStripMaterialEdit.Name = "toolStripMaterialEdit";
            this.toolStripMaterialEdit.Size = new System.Drawing.Size(144, 22);
            this.toolStripMaterialEdit.Text = "物性値の設定";
            this.toolStripMaterialEdit.Click += new System.EventHandler(this.toolStripMaterialEdit_Click);
            // 
            // mnuOption
            // 
            this.mnuOption.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStableSetting});
            this.mnuOption.Name = "mnuOption";
            this.mnuOption.Size = new System.Drawing.Size(80, 20);
            this.mnuOption.Text = "オプション(&O)";
            this.mnuOption.Click += new System.EventHandler(this.mnuOption_Click);
            // 
            // toolStripStableSetting
            // 
            this.toolStripStableSetting.Name = "toolStripStableSetting";
            this.toolStripStableSetting.Size = new System.Drawing.Size(152, 22);
            this.toolStripStableSetting.Text = "STABLE設定";
            this.toolStripStableSetting.Click += new System.EventHandler(this.toolStripStableSetting_Click);
            // 
            // mnuSlice
            // 
            this.mnuSlice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSliceMake,
            this.mnuSliceDraw});
            this.mnuSlice.Name = "mnuSlice";
            this.mnuSlice.Size = new System.Drawing.Size(92, 20);
            this.mnuSlice.Text = "スライス情報(&L)";
            // 
            // mnuSliceMake
            // 
            this.mnuSliceMake.Name = "mnuSliceMake";
            this.mnuSliceMake.Size = new System.Drawing.Size(157, 22);
            this.mnuSliceMake.Text = "スライス情報作成";
            this.mnuSliceMake.Click += new System.EventHandler(this.mnuSliceMake_Click);
            // 
            // mnuSliceDraw
            // 
            this.mnuSliceDraw.Name = "mnuSliceDraw";
            this.mnuSliceDraw.Size = new System.Drawing.Size(157, 22);
            this.mnuSliceDraw.Text = "描画";
            this.mnuSliceDraw.Visible = false;
            this.mnuSliceDraw.Click += new System.EventHandler(this.mnuSliceDraw_Click);
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolSelectViewModel,
            this.toolStripMenuItem3,
            this.mnuModelViewSetting,
            this.mnuEnkoModelViewSetting});
            this.mnuView.Name = "mnuView";
            this.mnuView.Size = new System.Drawing.Size(58, 20);
            this.mnuView.Text = "表示(&V)";
            // 
            // toolSelectViewModel
            // 
            this.toolSelectViewModel.Name = "toolSelectViewModel";
            this.toolSelectViewModel.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.toolSelectViewModel.Size = new System.Drawing.Size(239, 22);
            this.toolSelectViewModel.Text = "表示モデル選択";
            this.toolSelectViewModel.Click += new System.EventHandler(this.toolSelectViewModel_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(236, 6);
            // 
            // mnuModelViewSetting
            // 
            this.mnuModelViewSetting.Name = "mnuModelViewSetting";
            this.mnuModelViewSetting.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuModelViewSetting.Size = new System.Drawing.Size(239, 22);
            this.mnuModelViewSetting.Text = "構造モデルの表示設定";
            this.mnuModelViewSetting.Click += new System.EventHandler(this.mnuModelViewSetting_Click);
            // 
            // mnuEnkoModelViewSetting
            // 
            this.mnuEnkoModelViewSetting.Name = "mnuEnkoModelViewSetting";
            this.mnuEnkoModelViewSetting.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.mnuEnkoModelViewSetting.Size = new System.Drawing.Size(239, 22);
            this.mnuEnkoModelViewSetting.Text = "円弧計算用モデルの表示設定";
            this.mnuEnkoModelViewSetting.Click += new System.EventHandler(this.mnuEnkoModelViewSetting_Click);
            // 
            // toolContainer
            // 
            this.toolContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolContainer.BottomToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolContainer.ContentPanel.Controls.Add(this.norbetraMain);
            this.toolContainer.ContentPanel.Size = new System.Drawing.Size(1028, 510);
            this.toolContainer.LeftToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolContainer.Location = new System.Drawing.Point(0, 26);
            this.toolContainer.Margin = new System.Windows.Forms.Padding(0);
            this.toolContainer.Name = "toolContainer";
            this.toolContainer.RightToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolContainer.Size = new System.Drawing.Size(1028, 562);
            this.toolContainer.TabIndex = 2;
            this.toolContainer.Text = "toolStripContainer1";
            this.toolContainer.TopToolStripPanel.Controls.Add(this.stripGrid);
            this.toolContainer.TopToolStripPanel.Controls.Add(this.toolGraph);
            this.toolContainer.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // norbetraMain
            // 
            this.norbetraMain.BackColor = System.Drawing.Color.Black;
            this.norbetraMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.norbetraMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.norbetraMain.DlgLocation = new System.Drawing.Point(-1, -1);
            this.norbetraMain.DlgPosition = RectSidePosition.RightBottom;
            this.norbetraMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.norbetraMain.EditInfoSize = new System.Drawing.Size(340, 600);
            this.norbetraMain.EditMode = default(NorbetraEditMode);
            this.norbetraMain.FreeMenu = null;
            this.norbetraMain.FreeMenuText = "";
            this.norbetraMain.Location = new System.Drawing.Point(0, 0);
            this.norbetraMain.MessageControl = null;
            this.norbetraMain.MinimumSize = new System.Drawing.Size(102, 102);
            this.norbetraMain.MousePoint1 = new System.Drawing.Point(0, 0);
            this.norbetraMain.MousePoint2 = new System.Drawing.Point(0, 0);
            this.norbetraMain.MouseMode = NorbetraMouseMode.Free;
            this.norbetraMain.Name = "norbetraMain";
            this.norbetraMain.PickElement = null;
            this.norbetraMain.PickElementBase = null;
            this.norbetraMain.PickElements = null;
            this.norbetraMain.PickElementType = ElementType.Null;
            this.norbetraMain.PickIndex = 0;
            this.norbetraMain.PickObjectID = 0;
            this.norbetraMain.PickState = 0;
            this.norbetraMain.PickUserType = -1;
            this.norbetraMain.Size = new System.Drawing.Size(1028, 510);
            this.norbetraMain.TabIndex = 7;
            this.norbetraMain.StatusChange += new System.EventHandler(this.norbetraMain_StatusChange);
            // 
            // stripGrid
            // 
            this.stripGrid.Dock = System.Windows.Forms.DockStyle.None;
            this.stripGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.cboGrid,
            this.toolStripLabel2,
            this.cboGridNoX,
            this.toolStripLabel3,
            this.cboGridNoY,
            this.lblGridNo,
            this.lblEnkoNum});
            this.stripGrid.Location = new System.Drawing.Point(3, 0);
            this.stripGrid.Name = "stripGrid";
            this.stripGrid.Size = new System.Drawing.Size(605, 27);
            this.stripGrid.TabIndex = 9;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(31, 24);
            this.toolStripLabel1.Text = "格子";
            // 
            // cboGrid
            // 
            this.cboGrid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGrid.Margin = new System.Windows.Forms.Padding(2, 0, 1, 0);
            this.cboGrid.Name = "cboGrid";
            this.cboGrid.Size = new System.Drawing.Size(200, 27);
            this.cboGrid.SelectedIndexChanged += new System.EventHandler(this.cboGrid_SelectedIndexChanged);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(65, 24);
            this.toolStripLabel2.Text = "格子選択 X";
            // 
            // cboGridNoX
            // 
            this.cboGridNoX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGridNoX.Margin = new System.Windows.Forms.Padding(2);
            this.cboGridNoX.Name = "cboGridNoX";
            this.cboGridNoX.Size = new System.Drawing.Size(75, 23);
            this.cboGridNoX.SelectedIndexChanged += new System.EventHandler(this.cboGridNoX_SelectedIndexChanged);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(14, 24);
            this.toolStripLabel3.Text = "Y";
            // 
            // cboGridNoY
            // 
            this.cboGridNoY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGridNoY.Margin = new System.Windows.Forms.Padding(2);
            this.cboGridNoY.Name = "cboGridNoY";
            this.cboGridNoY.Size = new System.Drawing.Size(75, 23);
            this.cboGridNoY.SelectedIndexChanged += new System.EventHandler(this.cboGridNoX_SelectedIndexChanged);
            // 
            // lblGridNo
            // 
            this.lblGridNo.Name = "lblGridNo";
            this.lblGridNo.Size = new System.Drawing.Size(67, 24);
            this.lblGridNo.Text = "格子番号：";
            this.lblGridNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnkoNum
            // 
            this.lblEnkoNum.Name = "lblEnkoNum";
            this.lblEnkoNum.Size = new System.Drawing.Size(55, 24);
            this.lblEnkoNum.Text = "円弧数：";
            // 
            // toolGraph
            // 
            this.toolGraph.Dock = System.Windows.Forms.DockStyle.None;
            this.toolGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolFreeMode,
            this.toolMoveMode,
            this.toolZoomMode,
            this.toolStripSeparator1,
            this.toolZoomUp,
            this.toolZoomDown,
            this.toolModelAllView});
            this.toolGraph.Location = new System.Drawing.Point(3, 27);
            this.toolGraph.Name = "toolGraph";
            this.toolGraph.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolGraph.Size = new System.Drawing.Size(156, 25);
            this.toolGraph.TabIndex = 8;
            // 
            // toolFreeMode
            // 
            this.toolFreeMode.Checked = true;
            this.toolFreeMode.CheckOnClick = true;
            this.toolFreeMode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolFreeMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolFreeMode.Image = ((System.Drawing.Image)(resources.GetObject("toolFreeMode.Image")));
            this.toolFreeMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolFreeMode.Name = "toolFreeMode";
            this.toolFreeMode.Size = new System.Drawing.Size(23, 22);
            this.toolFreeMode.Text = "フリーモード";
            this.toolFreeMode.Click += new System.EventHandler(this.toolMouseMode_Click);
            // 
            // toolMoveMode
            // 
            this.toolMoveMode.CheckOnClick = true;
            this.toolMoveMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolMoveMode.Image = ((System.Drawing.Image)(resources.GetObject("toolMoveMode.Image")));
            this.toolMoveMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMoveMode.Name = "toolMoveMode";
            this.toolMoveMode.Size = new System.Drawing.Size(23, 22);
            this.toolMoveMode.Text = "表示移動モード";
            this.toolMoveMode.ToolTipText = "マウスドラッグで表示位置移動";
            this.toolMoveMode.Click += new System.EventHandler(this.toolMouseMode_Click);
            // 
            // toolZoomMode
            // 
            this.toolZoomMode.CheckOnClick = true;
            this.toolZoomMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolZoomMode.Image = ((System.Drawing.Image)(resources.GetObject("toolZoomMode.Image")));
            this.toolZoomMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolZoomMode.Name = "toolZoomMode";
            this.toolZoomMode.Size = new System.Drawing.Size(23, 22);
            this.toolZoomMode.Text = "拡大縮小モード";
            this.toolZoomMode.ToolTipText = "矩形選択で拡大、右クリックで縮小";
            this.toolZoomMode.Click += new System.EventHandler(this.toolMouseMode_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolZoomUp
            // 
            this.toolZoomUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolZoomUp.Image = ((System.Drawing.Image)(resources.GetObject("toolZoomUp.Image")));
            this.toolZoomUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolZoomUp.Name = "toolZoomUp";
            this.toolZoomUp.Size = new System.Drawing.Size(23, 22);
            this.toolZoomUp.Text = "拡大";
            this.toolZoomUp.Click += new System.EventHandler(this.toolZoomUp_Click);
            // 
            // toolZoomDown
            // 
            this.toolZoomDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolZoomDown.Image = ((System.Drawing.Image)(resources.GetObject("toolZoomDown.Image")));
            this.toolZoomDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolZoomDown.Name = "toolZoomDown";
            this.toolZoomDown.Size = new System.Drawing.Size(23, 22);
            this.toolZoomDown.Text = "縮小";
            this.toolZoomDown.Click += new System.EventHandler(this.toolZoomDown_Click);
            // 
            // toolModelAllView
            // 
            this.toolModelAllView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolModelAllView.Image = ((System.Drawing.Image)(resources.GetObject("toolModelAllView.Image")));
            this.toolModelAllView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolModelAllView.Name = "toolModelAllView";
            this.toolModelAllView.Size = new System.Drawing.Size(23, 22);
            this.toolModelAllView.Text = "全表示";
            this.toolModelAllView.ToolTipText = "モデル全体を表示";
            this.toolModelAllView.Click += new System.EventHandler(this.toolModelAllView_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator2});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 10);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(57, 6);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1028, 587);
            this.Controls.Add(this.toolContainer);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FrmMain";
            this.Text = "GeoPad";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolContainer.ContentPanel.ResumeLayout(false);
            this.toolContainer.TopToolStripPanel.ResumeLayout(false);
            this.toolContainer.TopToolStripPanel.PerformLayout();
            this.toolContainer.ResumeLayout(false);
            this.toolContainer.PerformLayout();
            this.stripGrid.ResumeLayout(false);
            this.stripGrid.PerformLayout();
            this.toolGraph.ResumeLayout(false);
            this.toolGraph.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
