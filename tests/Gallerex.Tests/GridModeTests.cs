/*
 * Drives the main form and the grid editor through their private members, read and invoked by the
 * Field and Call helpers, to check the diagonal search grid from entry to generated arcs. One test
 * fills the editor's cells, exports the model, runs EnkoMake.exe in a temp folder through File.Lst
 * and checks the arc centres and counts in its CSV. The others check that an update keeps the grid
 * in its group, that the toolbar counts a chosen node's arcs, and that Enter on the last cell
 * applies the grid. Two tests set the process-wide stApp.GridMode to 1 and put it back to 0 at
 * their end.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Norbetra;
using Xunit;

namespace Gallerex.Tests
{
    public class GridModeTests
    {
        /// <summary>
        /// Reads a private instance field through reflection. The lookup goes by the runtime type
        /// and, with these flags, finds only fields that type declares itself, not private fields
        /// of a base class. An unknown name makes GetField return null, and GetValue then throws
        /// NullReferenceException.
        /// </summary>
        static object Field(object vObj, string vName)
        {
            return vObj.GetType().GetField(vName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vObj);
        }

        /// <summary>
        /// Invokes a parameterless private instance method by name. An exception inside it reaches
        /// the test wrapped in a TargetInvocationException, and an unknown name fails with
        /// NullReferenceException as in Field.
        /// </summary>
        static void Call(object vObj, string vName)
        {
            vObj.GetType().GetMethod(vName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vObj, null);
        }

        /// <summary>
        /// a 2 x 1 search grid in object 2, in an arc-grid group (UserType 101) that the view shows
        /// </summary>
        static Element AddGridInItsGroup(NorbetraObject vModel2)
        {
            Element grid = new Element();
            grid.Type = ElementType.GeoDiaGrid;
            grid.InitGeoPoint(4);
            grid.InitGeoValue(5);
            grid.GeoValues[3] = 2;
            grid.GeoValues[4] = 1;
            vModel2.AddElem(grid);
            Group grp = new Group();
            grp.UserType = 101;
            grp.ListLinkElemID.Add(grid.ID);
            // Links both ways: the group lists the grid's ID, and the grid takes the set ID that
            // AddGroup returns, which GridUpdatedWithoutArcsKeepsItsGroupAndIsFoundAgain compares
            // after the update.
            grid.SetID = vModel2.AddGroup(grp);
            // Points object 2's view at the group, so the view shows the grid.
            vModel2.view_set_id = grp.SetID;
            return grid;
        }

        [Fact]
        public void CreateArcsGivesArcsCentredOnEveryGridNode()
        {
            TestEnv.InitApp();
            // The work folder is new for each run (a GUID without dashes), so File.Lst, GeoPad.*
            // and PlotView.Plt from earlier runs can't be taken for this run's output.
            string dir = Path.Combine(Path.GetTempPath(), "gallerex_grid_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (FrmMain frm = new FrmMain())
            using (FrmEditGrid dlg = new FrmEditGrid())
            {
                frm.Show();
                NorbetraBox box = (NorbetraBox)Field(frm, "norbetraMain");
                // Starts entering a green grid in object 2; the element being entered is
                // box.PickElement, which the dialog fills and which is added to object 2 after
                // ProcUpdate.
                box.AddElem(2, ElementType.GeoDiaGrid, Color.Green);

                // FrmEditGrid's own steps up to the arc generator: load the grid, take the values, update it
                typeof(FrmEditGrid).GetField("m_NorbetraBox", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dlg, box);
                Call(dlg, "ReLoad");
                GridBox cells = (GridBox)Field(dlg, "dgvMain");
                string[] values = { "10", "10", "10", "2", "0", "2", "1" };   // origin X, Y, width, height, skew, NX, NY
                // Row i + 1 of column 1 takes value i, so rows 1 to 7 hold the seven values in the
                // commented order; NX = 2 and NY = 1 give 3 x 2 = 6 nodes.
                for (int i = 0; i < values.Length; i++) cells.SetCell(i + 1, 1, values[i]);
                ((TextBox)Field(dlg, "txtDR")).Text = "1";
                ((TextBox)Field(dlg, "txtHI")).Text = "0";
                ((TextBox)Field(dlg, "txtRMAXY")).Text = "6";
                Call(dlg, "ProcUpdate");
                // The entered element is added to object 2 by hand so that ExportStable writes it
                // into GeoPad.dat, the first name in File.Lst.
                box.Data.Objects[2].AddElem(box.PickElement);
                Assert.True(box.Data.Objects[2].ExportStable(dir + "\\GeoPad.dat", box.Data, frm));

                // the arc generator, started in its folder with File.Lst as Create Arcs writes it
                File.WriteAllLines(Path.Combine(dir, "File.Lst"), new[] { ".\\GeoPad.dat", ".\\GeoPad.out", ".\\GeoPad.csv" });
                // BaseDirectory ends in a separator, for example ...\bin\Debug\net48\, so
                // DirectoryInfo names net48 and its Parent is the configuration folder (Debug
                // here), which picks the EnkoMake.exe built in the same configuration.
                string config = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name;
                string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                    "../../../../../stubs/EnkoMake/bin", config, "net48/EnkoMake.exe"));
                // The working directory is the temp folder, so the relative .\ names in File.Lst
                // resolve there, and PlotView.Plt is looked for there.
                using (Process p = Process.Start(new ProcessStartInfo(exe) { WorkingDirectory = dir, UseShellExecute = false }))
                {
                    // WaitForExit returns false after 60 seconds, which fails the test.
                    Assert.True(p.WaitForExit(60000));
                }
                Assert.True(File.Exists(Path.Combine(dir, "PlotView.Plt")));

                // each row read the way Create Arcs reads it: node number -> ix, iy; centre; radius
                string[][] rows = File.ReadAllLines(Path.Combine(dir, "GeoPad.csv")).Skip(1).Select(l => l.Split(',')).ToArray();
                Assert.All(rows, r =>
                {
                    Assert.True(r.Length >= 10);
                    int no = int.Parse(r[1]);
                    // Nodes are numbered column by column with two nodes per column. Node 4 gives
                    // ix = 1 and iy = 1, so its centre must be (10 + 5, 10 - 2) = (15, 8): the
                    // width 10 is split into NX = 2 steps of 5, and the height 2 is taken
                    // downward.
                    int ix = (no - 1) / 2, iy = (no - 1) % 2;
                    Assert.Equal(10 + 5 * ix, double.Parse(r[3], CultureInfo.InvariantCulture), 3);
                    Assert.Equal(10 - 2 * iy, double.Parse(r[4], CultureInfo.InvariantCulture), 3);
                });
                // radii 1, 2, ... down to RMAXY: 4 arcs at the top row (Y=10), 2 at the bottom row (Y=8)
                Assert.Equal(new[] { 4, 2, 4, 2, 4, 2 }, Enumerable.Range(1, 6).Select(n => rows.Count(r => int.Parse(r[1]) == n)).ToArray());
            }
            // Runs after both forms are disposed, and only when every assert has passed.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void GridUpdatedWithoutArcsKeepsItsGroupAndIsFoundAgain()
        {
            TestEnv.InitApp();
            // stApp.GridMode is static and shared by every test in the process; it is set back to
            // 0 at the end only when the asserts pass.
            stApp.GridMode = 1;
            using (FrmMain frm = new FrmMain())
            {
                frm.Show();
                NorbetraBox box = (NorbetraBox)Field(frm, "norbetraMain");
                NorbetraObject model2 = box.Data.Objects[2];
                Element grid = AddGridInItsGroup(model2);

                // EditElem's steps for an existing grid, with a pick state that skips the modal FrmEditGrid,
                // then the update its "update without creating arcs" calls
                Assert.True(box.PickGridActive(2));
                Assert.True(box.EditStart(2, ElementType.GeoDiaGrid, false, -1));
                Assert.True(box.EditUpdate(false, true));
                // The grid keeps the set ID it got from AddGroup, so it stays in the group the
                // view shows, and the second PickGridActive finds it again.
                Assert.Equal(grid.SetID, model2.Elements[grid.ID].SetID);
                Assert.True(box.PickGridActive(2));
                frm.Close();
            }
            stApp.GridMode = 0;
        }

        [Fact]
        public void GridToolbarCountsTheArcsOfTheChosenNode()
        {
            TestEnv.InitApp();
            stApp.GridMode = 1;
            using (FrmMain frm = new FrmMain())
            {
                frm.Show();
                NorbetraObject model2 = ((NorbetraBox)Field(frm, "norbetraMain")).Data.Objects[2];
                Element grid = AddGridInItsGroup(model2);
                // ENKO_NO 1, 4, 4 gives node 4 two arcs and node 1 one arc, three in all, each
                // tied to the grid by GRID_ID.
                foreach (int no in new[] { 1, 4, 4 })
                {
                    Element arc = new Element();
                    arc.Type = ElementType.GeoArc_2D;
                    arc.UserType = 101;
                    arc.InitGeoValue(4);
                    arc.SetInfoInt("GRID_ID", grid.ID);
                    arc.SetInfoInt("ENKO_NO", no);
                    model2.AddElem(arc);
                }

                // ChangeSetting fills the toolbar combos from the grid: NX = 2 gives three column
                // choices and NY = 1 gives two row choices.
                Call(frm, "ChangeSetting");
                ToolStripComboBox cboX = (ToolStripComboBox)Field(frm, "cboGridNoX");
                ToolStripComboBox cboY = (ToolStripComboBox)Field(frm, "cboGridNoY");
                Assert.Equal(3, cboX.Items.Count);
                Assert.Equal(2, cboY.Items.Count);
                // Index 1 in both picks column 1 and row 1, which is node 1 * 2 + 1 + 1 = 4 by the
                // numbering of the first test. The labels then show node 4 with its two arcs and 3
                // arcs for the grid in all, and the choice is stored in the model's view_grid_x
                // and view_grid_y.
                cboX.SelectedIndex = 1;
                cboY.SelectedIndex = 1;
                Assert.Equal(stApp.gl("frmmain_mn_3") + ": 4 (" + stApp.gl("frmmain_mn_4") + "=2)", ((ToolStripLabel)Field(frm, "lblGridNo")).Text);
                Assert.Equal(" " + stApp.gl("frmmain_mn_6") + ": 3", ((ToolStripLabel)Field(frm, "lblEnkoNum")).Text);
                Assert.Equal(1, model2.view_grid_x);
                Assert.Equal(1, model2.view_grid_y);
                frm.Close();
            }
            stApp.GridMode = 0;
        }

        [Fact]
        public void NumberTextOfAnEmptyValueIsZero()
        {
            // the grid toolbar labels are made with stcc.StrNum
            Assert.Equal("0", stcc.StrNum(null));
        }

        [Fact]
        public void EnterOnTheLastRowOfTheGridEditorAppliesTheEnteredGridAsOkDoes()
        {
            TestEnv.InitApp();
            using (FrmMain frm = new FrmMain())
            using (FrmEditGrid dlg = new FrmEditGrid())
            {
                frm.Show();
                NorbetraBox box = (NorbetraBox)Field(frm, "norbetraMain");
                box.AddElem(2, ElementType.GeoDiaGrid, Color.Green);
                typeof(FrmEditGrid).GetField("m_NorbetraBox", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dlg, box);
                // Unlike the first test, the dialog also gets the main form in its parent field.
                // It is then shown modeless, and DoEvents runs the queued window messages before
                // the cells are filled.
                typeof(FrmEditGrid).GetField("m_ParentForm", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dlg, frm);
                Call(dlg, "ReLoad");
                dlg.Show(frm);
                Application.DoEvents();
                GridBox cells = (GridBox)Field(dlg, "dgvMain");
                // Same grid as the first test, but with skew 1.
                string[] values = { "10", "10", "10", "2", "1", "2", "1" };   // origin X, Y, width, height, skew, NX, NY
                for (int i = 0; i < values.Length; i++) cells.SetCell(i + 1, 1, values[i]);

                // Enter pressed in the grid's last row
                cells.SetCurrentCell(7, 1);
                // The key goes to the GridBox's inner DataGridView through its protected
                // ProcessDataGridViewKey, the method DataGridView handles keys in, so no keyboard
                // focus is needed.
                GridDx view = (GridDx)Field(cells, "dgView");
                typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view, new object[] { new KeyEventArgs(Keys.Enter) });

                // Single requires exactly one grid in object 2 after the Enter.
                Element grid = box.Data.Objects[2].Elements.Values.Single(e => e.Type == ElementType.GeoDiaGrid);
                // NotEdit shows that the edit was ended, as OK would end it.
                Assert.Equal(NorbetraEditMode.NotEdit, box.EditMode);
                // its corners follow the entered width, height and skew
                Assert.Equal(21, grid.GeoPoints[2].X, 9);
                Assert.Equal(8, grid.GeoPoints[2].Y, 9);
                frm.Close();
            }
        }
    }
}
