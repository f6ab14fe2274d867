using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Norbetra;
using Xunit;

namespace Gallerex.Tests
{
    public class WaterListTests
    {
        static void AddWaterLine(NorbetraObject vObj, double vY)
        {
            Element elem = new Element();
            elem.Type = ElementType.GeoPolyline;
            // UserType 110 is the value the tests filter water lines by.
            elem.UserType = 110;
            elem.InitGeoPoint(2);
            elem.GeoPoints[0] = new Point3d(0, vY, 0);
            // The second point lies 1 below the first: the line at 10 ends at 9.
            elem.GeoPoints[1] = new Point3d(50, vY - 1, 0);
            vObj.AddElem(elem);
        }

        /// <summary>
        /// FrmWaterList prepared as ShowEdit does, shown modeless: in the first (highest) line
        /// set point 2's Y to 7.5, delete the second line, then click vButton
        /// </summary>
        static void EditAndClose(NorbetraBox vBox, string vButton)
        {
            using (FrmWaterList frm = new FrmWaterList())
            {
                BindingFlags bf = BindingFlags.Instance | BindingFlags.NonPublic;
                typeof(FrmWaterList).GetField("m_NorbetraBox", bf).SetValue(frm, vBox);
                typeof(FrmWaterList).GetMethod("ReLoad", bf).Invoke(frm, null);
                // PerformClick raises Click only on a button that can be selected, so the form is
                // shown first.
                frm.Show();
                Application.DoEvents();
                ListBox lst = (ListBox)frm.Controls["lstWater"];
                Assert.Equal(2, lst.Items.Count);
                ((GridDx)frm.Controls["gridDx1"]).Rows[1].Cells[1].Value = "7.5";
                // The list is ordered highest first, so index 1 is the line at 5.
                lst.SelectedIndex = 1;
                ((Button)frm.Controls["btnDel"]).PerformClick();
                ((Button)frm.Controls[vButton]).PerformClick();
                frm.Close();
            }
        }

        [Fact]
        public void OkAppliesAnEditedPointAndADeletedLineCancelKeepsTheModel()
        {
            TestEnv.InitApp();
            using (FrmMain main = new FrmMain())
            {
                NorbetraBox box = (NorbetraBox)typeof(FrmMain).GetField("norbetraMain", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
                NorbetraObject obj = box.Data.Objects[(int)DataObjectKind.Model2];
                AddWaterLine(obj, 5);
                AddWaterLine(obj, 10);

                EditAndClose(box, "btnCancel");
                Element[] lines = obj.Elements.Values.Where(e => e.UserType == 110).ToArray();
                Assert.Equal(2, lines.Length);
                // lines[1] is the line added at 10: after Cancel its second point is still 9.
                Assert.Equal(9, lines[1].GeoPoints[1].Y);

                EditAndClose(box, "btnOk");
                lines = obj.Elements.Values.Where(e => e.UserType == 110).ToArray();
                Assert.Single(lines);
                // The line left is the one at 10, with the edited 7.5 and the line at 5 gone.
                Assert.Equal(10, lines[0].GeoPoints[0].Y);
                Assert.Equal(7.5, lines[0].GeoPoints[1].Y);
            }
        }

        static void CtrlV(GridDx vGrid, string vText)
        {
            Clipboard.SetDataObject(vText, true);
            // OnKeyDown is protected and is found on Control, but Invoke still runs GridDx's
            // override.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vGrid, new object[] { new KeyEventArgs(Keys.Control | Keys.V) });
        }

        [Fact]
        public void GridCellsPastedRowsAndRemovedRowsLandWhereAimed()
        {
            TestEnv.InitApp();
            using (Form owner = new Form())
            {
                GridDx grid = new GridDx();
                grid.ColumnCount = 2;
                // No trailing new-entry row, so RowCount counts only real rows.
                grid.AllowUserToAddRows = false;
                owner.Controls.Add(grid);
                GridBox box = new GridBox();
                box.ColumnsNum = 2;
                owner.Controls.Add(box);
                owner.Show();

                // a cell two rows past the end: the rows up to it are added
                grid.SetCell(2, 1, "c");
                Assert.Equal(3, grid.RowCount);
                Assert.Equal("c", grid.GetCellStr(2, 1));

                // the last row goes when users cannot add rows
                grid.RemoveRow(2);
                Assert.Equal(2, grid.RowCount);

                // Ctrl+V of spreadsheet rows (CR LF, ending with a line break): no carriage return kept, no extra row
                grid.SetCurrentCell(0, 0);
                // Two rows pasted at (0, 0) fill rows 0 and 1, so the count stays at 2.
                CtrlV(grid, "1\t2\r\n3\t4\r\n");
                Assert.Equal(2, grid.RowCount);
                Assert.Equal("2", grid.GetCell(0, 1));
                Assert.Equal("4", grid.GetCell(1, 1));

                // Ctrl+V with no current cell pastes from the first cell
                grid.CurrentCell = null;
                CtrlV(grid, "5\t6");
                Assert.Equal("5", grid.GetCellStr(0, 0));
                Assert.Equal("6", grid.GetCellStr(0, 1));

                // Ctrl+V of a row whose first cell is empty keeps the cells in their columns
                grid.SetCurrentCell(1, 0);
                CtrlV(grid, "\t8\r\n");
                Assert.Equal("", grid.GetCellStr(1, 0));
                Assert.Equal("8", grid.GetCellStr(1, 1));

                // GridBox: a cell in a new column keeps the cells already written
                box.SetCell(0, 0, "a");
                box.SetCell(0, 2, "b");
                Assert.Equal("a", box.GetCellStr(0, 0));
                Assert.Equal("b", box.GetCellStr(0, 2));

                // GridBox: removing the empty row kept for new entries leaves the rows as they are
                box.AllowUserToAddRows = true;
                box.RemoveRow(box.RowsNum - 1);
                Assert.Equal(2, box.RowsNum);
                owner.Close();
            }
        }
    }
}
