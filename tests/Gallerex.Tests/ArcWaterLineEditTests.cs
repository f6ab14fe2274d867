using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Norbetra;
using Xunit;

namespace Gallerex.Tests
{
    /// <summary>
    /// Process menu drawing jobs: arcs and water lines in object 2, started as FrmMain starts them,
    /// carried on with the mouse and the strip pages PageEditElem / PageSelectElem.
    /// </summary>
    public class ArcWaterLineEditTests
    {
        /// <summary>
        /// Private instance members only; GetField with these flags finds fields declared on the
        /// object's own class, not private fields of its base classes.
        /// </summary>
        const BindingFlags Priv = BindingFlags.NonPublic | BindingFlags.Instance;

        static T Field<T>(object vObj, string vName)
        {
            // A wrong field name makes GetField return null, so the test fails with a
            // NullReferenceException here rather than at an assertion.
            return (T)vObj.GetType().GetField(vName, Priv).GetValue(vObj);
        }

        static void Click(Control vPage, string vButton)
        {
            ((Button)vPage.Controls[vButton]).PerformClick();
        }

        static void MouseDown(NorbetraBox vBox, Point vViewPoint)
        {
            // OnMouseDown is protected, so it is reached by reflection; Invoke dispatches to
            // NorbetraBox's override. This is one left click at a view (pixel) point.
            typeof(Control).GetMethod("OnMouseDown", Priv).Invoke(vBox,
                new object[] { new MouseEventArgs(MouseButtons.Left, 1, vViewPoint.X, vViewPoint.Y, 0) });
        }

        /// <summary>
        /// main window with a model outline (UserType 990, 0..100 x 0..50) in object 2
        /// </summary>
        static FrmMain OpenMain(out NorbetraBox rBox)
        {
            TestEnv.InitApp();
            FrmMain frm = new FrmMain();
            frm.Show();
            // Lets queued window messages run before the box is read from the form.
            Application.DoEvents();
            rBox = Field<NorbetraBox>(frm, "norbetraMain");
            // The outline lies from 0 to 100 in x and from 0 to 50 in y, so every test starts with
            // one polygon in the arc layer.
            AddOutline(rBox.Data.Objects[stApp.EnkoLayer], new double[,] { { 0, 0 }, { 100, 0 }, { 100, 50 }, { 0, 50 } });
            rBox.ViewModelAll();
            return frm;
        }

        /// <summary>
        /// a model outline (UserType 990) through the points xy
        /// </summary>
        static void AddOutline(NorbetraObject vObj, double[,] xy)
        {
            Element outline = new Element();
            // The node array is sized before it is filled by index, so xy must hold one row per
            // point.
            outline.NodesInit(xy.GetLength(0));
            for (int i = 0; i < xy.GetLength(0); i++)
            {
                Node n = new Node(0, xy[i, 0], xy[i, 1], 0);
                vObj.AddNode(n);
                outline.Nodes[i] = n;
            }
            outline.Prop = Property.NullProperty;
            outline.Type = ElementType.Polygon;
            outline.UserType = 990;
            vObj.AddElem(outline);
        }

        /// <summary>
        /// the steps of FrmEditInfo.ShowEdit for the picked element, without its modal ShowDialog
        /// </summary>
        static FrmEditInfo ShowInfo(FrmMain vFrm, NorbetraBox vBox)
        {
            FrmEditInfo info = new FrmEditInfo();
            // The two fields are set before text_set and ReLoad are called, in the same order as
            // in ShowEdit.
            typeof(FrmEditInfo).GetField("m_NorbetraBox", Priv).SetValue(info, vBox);
            typeof(FrmEditInfo).GetField("m_ParentForm", Priv).SetValue(info, vFrm);
            typeof(FrmEditInfo).GetMethod("text_set", Priv).Invoke(info, null);
            typeof(FrmEditInfo).GetMethod("ReLoad", Priv).Invoke(info, null);
            // Show is non-modal, so the test carries on; ShowDialog would block until the form
            // closed.
            info.Show(vFrm);
            Application.DoEvents();
            return info;
        }

        /// <summary>
        /// Process > Add arc: centre and radius set as FrmTip/FrmEditInfo set them,
        /// the ID typed on the page, then the page's "apply and end"
        /// </summary>
        static Element AddArc(NorbetraBox vBox, int vID)
        {
            vBox.AddEnko();
            // Only four values are set here: [0] centre X, [1] centre Y, [3] radius. [2] stays at
            // its default.
            vBox.PickElement.InitGeoValue(4);
            vBox.PickElement.GeoValues[0] = 50;
            vBox.PickElement.GeoValues[1] = 80;
            vBox.PickElement.GeoValues[3] = 40;
            PageEditElem page = Field<PageEditElem>(vBox, "m_PageEditElem");
            page.Controls["txtID"].Text = vID.ToString();
            Click(page, "btnOkEnd");
            // The arc is looked up by the ID typed on the page, so that ID becomes its key in
            // Elements.
            return vBox.Data.Objects[stApp.EnkoLayer].Elements[vID];
        }

        [Fact]
        public void AddArcPutsTheArcWithTheIDTypedOnThePageIntoObject2()
        {
            NorbetraBox box;
            using (FrmMain frm = OpenMain(out box))
            {
                Element arc = AddArc(box, 50);
                Assert.Equal(ElementType.GeoArc_2D, arc.Type);
                // Four values go in, but the stored arc has twelve after apply and end.
                Assert.Equal(12, arc.GeoValues.Length);
                Assert.Equal(40, arc.GeoValues[3]);
                Assert.Equal(NorbetraEditMode.NotEdit, box.EditMode);
                frm.Close();
            }
        }

        [Fact]
        public void EditArcChangesThePickedArcWhenThePickIsConfirmedOnThePage()
        {
            NorbetraBox box;
            using (FrmMain frm = OpenMain(out box))
            {
                Element arc = AddArc(box, 7);
                box.EditEnko();
                // The pick is set directly instead of with the mouse; the select page's OK then
                // confirms it.
                box.PickElement = arc;
                Click(Field<PageSelectElem>(box, "m_PageSelectElem"), "btnOk");
                Assert.Equal(NorbetraEditMode.EditEnko, box.EditMode);
                PageEditElem page = Field<PageEditElem>(box, "m_PageEditElem");
                Assert.Equal("7", page.Controls["txtID"].Text);

                // The picked arc is changed before apply; afterwards the element stored under ID 7
                // must carry the new radius.
                box.PickElement.GeoValues[3] = 45;
                Click(page, "btnOkEnd");
                Assert.Equal(45, box.Data.Objects[stApp.EnkoLayer].Elements[7].GeoValues[3]);
                Assert.Equal(NorbetraEditMode.NotEdit, box.EditMode);
                frm.Close();
            }
        }

        [Fact]
        public void ConfirmingOnThePageWithNothingPickedKeepsSelecting()
        {
            NorbetraBox box;
            using (FrmMain frm = OpenMain(out box))
            {
                box.EditEnko();
                // OK with no pick does not move on to editing: the box stays in SelectElement
                // until Cancel.
                Click(Field<PageSelectElem>(box, "m_PageSelectElem"), "btnOk");
                Assert.Equal(NorbetraEditMode.SelectElement, box.EditMode);
                Click(Field<PageSelectElem>(box, "m_PageSelectElem"), "btnCancel");
                Assert.Equal(NorbetraEditMode.NotEdit, box.EditMode);
                frm.Close();
            }
        }

        [Fact]
        public void ArcListAppliesAChangedRadius()
        {
            NorbetraBox box;
            using (FrmMain frm = OpenMain(out box))
            using (Form owner = new Form())
            {
                AddArc(box, 3);
                EnkoList list = new EnkoList();
                // The list is hosted on a shown form, so its grid exists as a live control before
                // LoadData.
                owner.Controls.Add(list);
                owner.Show();
                list.LoadData(box);
                GridDx grid = Field<GridDx>(list, "gridDx1");
                // Column 0 holds the arc ID and column 5 the radius.
                Assert.Equal(3, grid.GetCellInt(0, 0));
                grid.SetCell(0, 5, 42.5);
                Assert.True(list.Update());
                Assert.Equal(42.5, box.Data.Objects[stApp.EnkoLayer].Elements[3].GeoValues[3]);
                // Changing the radius through the list must keep all twelve values.
                Assert.Equal(12, box.Data.Objects[stApp.EnkoLayer].Elements[3].GeoValues.Length);
                frm.Close();
            }
        }

        [Fact]
        public void WaterLineIsDrawnAndEditedFromTheRightClickMenuWithTheMouse()
        {
            NorbetraBox box;
            using (FrmMain frm = OpenMain(out box))
            {
                TransFormer tr = box.Data.TransFormer;
                Point[] pts = {
                    tr.GetViewPoint(new Point3d(10, 60, 0)),
                    tr.GetViewPoint(new Point3d(50, 70, 0)),
                    tr.GetViewPoint(new Point3d(90, 60, 0)) };

                // right-click menu > Add water line, click three points, apply and end
                box.FreeMenu.MenuItems[5].PerformClick();
                foreach (Point p in pts)
                {
                    MouseDown(box, p);
                }
                Click(Field<PageEditElem>(box, "m_PageEditElem"), "btnOkEnd");
                Element line = null;
                // The last polyline in the water layer is kept; the outline sits in the arc layer,
                // so it cannot match here.
                foreach (Element e in box.Data.Objects[stApp.WaterLayer].Elements.Values)
                {
                    if (e.Type == ElementType.GeoPolyline) line = e;
                }
                Assert.Equal(110, line.UserType);
                Assert.Equal(3, line.GeoPoints.Length);

                // right-click menu > Edit water line, pick it, move its middle point, apply and end
                box.FreeMenu.MenuItems[6].PerformClick();
                // The first click picks the line; the second grabs its middle point; the third
                // drops it at the new place.
                MouseDown(box, pts[1]);
                Assert.Equal(NorbetraEditMode.EditElement, box.EditMode);
                Point moved = tr.GetViewPoint(new Point3d(50, 90, 0));
                MouseDown(box, pts[1]);
                MouseDown(box, moved);
                Click(Field<PageEditElem>(box, "m_PageEditElem"), "btnOkEnd");
                Point3d p1 = box.Data.Objects[stApp.WaterLayer].Elements[line.ID].GeoPoints[1];
                // The expected Y comes from converting the pixel back, not from 90, because the
                // view point is whole pixels and 90 may not come back exactly.
                Assert.Equal(tr.GetGlobalPoint(moved).Y, p1.Y);
                Assert.Equal(NorbetraEditMode.NotEdit, box.EditMode);
                frm.Close();
            }
        }

        /// <summary>
        /// a water line with three points, then the steps of FrmEditInfo.ShowEdit without its modal ShowDialog and its own apply step
        /// </summary>
        static void AddWaterLineWithElementInformation(FrmMain vFrm, NorbetraBox vBox)
        {
            // User type 110 marks a water line; the points are (0,60), (10,60) and (20,60).
            vBox.AddElem(stApp.WaterLayer, ElementType.GeoPolyline, Color.Cyan, 110);
            for (int i = 0; i < 3; i++)
            {
                vBox.PickElement.AddGeoPoint(new Point3d(10 * i, 60, 0));
            }
            FrmEditInfo info = ShowInfo(vFrm, vBox);
            // ProcUpdate is called directly instead of going through the form's buttons.
            typeof(FrmEditInfo).GetMethod("ProcUpdate", Priv).Invoke(info, null);
        }

        [Fact]
        public void ElementInformationUpdatesAWaterLineAfterAnArcSelection()
        {
            NorbetraBox box;
            using (FrmMain frm = OpenMain(out box))
            {
                // An arc selection is started and cancelled first. The water line must still be
                // applied as a polyline afterwards.
                box.EditEnko();
                Click(Field<PageSelectElem>(box, "m_PageSelectElem"), "btnCancel");
                AddWaterLineWithElementInformation(frm, box);
                int id = box.PickElement.ID;
                Click(Field<PageEditElem>(box, "m_PageEditElem"), "btnOkEnd");
                Assert.Equal(ElementType.GeoPolyline, box.Data.Objects[stApp.WaterLayer].Elements[id].Type);
                frm.Close();
            }
        }

        [Fact]
        public void ElementInformationKeepsEveryPointOfTheWaterLine()
        {
            NorbetraBox box;
            using (FrmMain frm = OpenMain(out box))
            {
                AddWaterLineWithElementInformation(frm, box);
                Assert.Equal(3, box.PickElement.GeoPoints.Length);
                // The third point's X is 10 * 2 = 20, so none of the points were dropped.
                Assert.Equal(20, box.PickElement.GeoPoints[2].X);
                frm.Close();
            }
        }

        /// <summary>
        /// the steps of FrmTip.ShowTip for an arc's radius (pick state 2), shown without its modal ShowDialog
        /// </summary>
        [Fact]
        public void PickTipKeepsTheTitleAndButtonOfItsPickState()
        {
            NorbetraBox box;
            using (FrmMain frm = OpenMain(out box))
            using (FrmTip tip = new FrmTip())
            {
                box.AddEnko();
                box.PickElement.InitGeoValue(4);
                box.PickElement.GeoValues[3] = 40;
                typeof(FrmTip).GetField("m_NorbetraBox", Priv).SetValue(tip, box);
                // Pick state 2 is the radius pick, loaded from the element (radius 40).
                typeof(FrmTip).GetField("m_PickState", Priv).SetValue(tip, 2);
                typeof(FrmTip).GetField("m_LoadFromElem", Priv).SetValue(tip, true);
                typeof(FrmTip).GetMethod("ReLoad", Priv).Invoke(tip, null);
                tip.Show(frm);
                // The expected texts come from stDll.gl with the keys as they stand, so a change
                // of language does not break the test.
                Assert.Equal(stDll.gl("arc_kakudo"), Field<RichLabel>(tip, "lblTitle").Text);
                Assert.Equal(stDll.gl("btn_kousin"), Field<Button>(tip, "btnUpdate").Text);
                frm.Close();
            }
        }

        [Fact]
        public void DisabledHoverImageShowingImage2PaintsItGreyed()
        {
            using (HoverImg img = new HoverImg())
            using (Bitmap image2 = new Bitmap(16, 16))
            using (Bitmap canvas = new Bitmap(16, 16))
            using (Graphics g = Graphics.FromImage(canvas))
            {
                using (Graphics g2 = Graphics.FromImage(image2))
                {
                    g2.Clear(Color.Red);
                }
                img.ImageTypeNo = 2;
                img.Image2 = image2;
                img.Enabled = false;
                typeof(Control).GetMethod("OnPaint", Priv).Invoke(img, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 16, 16)) });
                // A new 16 x 16 Bitmap is 32-bit ARGB with every pixel transparent, so any
                // non-zero alpha shows that the disabled paint drew something.
                Assert.NotEqual(0, canvas.GetPixel(8, 8).A);
            }
        }

        [Fact]
        public void PageOfAPanelWithoutAutoSizeIsPlacedAtTheTopForATopAlignment()
        {
            using (PagePanel panel = new PagePanel())
            using (PageBase page = new PageBase())
            {
                panel.AutoSize = false;
                panel.Size = new Size(300, 200);
                panel.PageAlignment = ContentAlignment.TopCenter;
                page.Size = new Size(100, 50);
                page.ShowPage(panel);
                // The page is centred across the width and put at the top: x = (300 - 100) / 2 =
                // 100, y = 0.
                Assert.Equal(new Point(100, 0), page.Location);
            }
        }

        [Fact]
        public void ArcTouchingTwoOutlinesOnceEachGetsNoEnds()
        {
            NorbetraBox box;
            using (FrmMain frm = OpenMain(out box))
            {
                // two outlines below and above the circle (centre 50,200, radius 40), each touching it at one point
                AddOutline(box.Data.Objects[stApp.EnkoLayer], new double[,] { { 40, 160 }, { 50, 150 }, { 60, 160 } });
                AddOutline(box.Data.Objects[stApp.EnkoLayer], new double[,] { { 40, 240 }, { 60, 240 }, { 50, 250 } });
                box.AddEnko();
                box.PickElement.InitGeoValue(4);
                box.PickElement.GeoValues[0] = 50;
                box.PickElement.GeoValues[1] = 200;
                box.PickElement.GeoValues[3] = 40;
                box.BuildEnko();
                // BuildEnko leaves the four values as they were; the arc grows no end values.
                Assert.Equal(4, box.PickElement.GeoValues.Length);
                box.EditCancel();
                frm.Close();
            }
        }

        [Fact]
        public void EditWaterLineHighlightsOnlyWaterLinesUnderTheMouse()
        {
            NorbetraBox box;
            using (FrmMain frm = OpenMain(out box))
            {
                // Both lines run from (10,60) to (90,60), so only the user type tells them apart
                // under the mouse.
                foreach (int userType in new[] { 110, 120 })
                {
                    Element line = new Element();
                    line.Type = ElementType.GeoPolyline;
                    line.UserType = userType;
                    line.AddGeoPoint(new Point3d(10, 60, 0));
                    line.AddGeoPoint(new Point3d(90, 60, 0));
                    box.Data.Objects[stApp.WaterLayer].AddElem(line);
                }
                // right-click menu > Edit water line, then the mouse over both lines
                box.FreeMenu.MenuItems[6].PerformClick();
                Point p = box.Data.TransFormer.GetViewPoint(new Point3d(50, 60, 0));
                typeof(Control).GetMethod("OnMouseMove", Priv).Invoke(box,
                    new object[] { new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0) });
                // With the mouse at (50,60), over both lines, exactly one element is picked, and
                // it is type 110.
                Assert.Equal(110, Assert.Single(box.PickElements).UserType);
                box.SelectCancel();
                frm.Close();
            }
        }

        [Fact]
        public void SelectPickListsTheRadiusOfAPickedArc()
        {
            NorbetraBox box;
            using (FrmMain frm = OpenMain(out box))
            {
                Element arc = AddArc(box, 4);
                using (FrmSelectPick pick = new FrmSelectPick())
                {
                    Assert.True(pick.ShowSelect(box, stApp.EnkoLayer));
                    box.PickElements = new[] { arc };
                    // The box's Pick event is raised through its delegate field, as if the arc had
                    // been picked with the mouse.
                    Field<NorbetraBox.PickHandler>(box, "Pick").Invoke(box, System.EventArgs.Empty);
                    // The radius 40 from AddArc is listed with three decimals.
                    Assert.EndsWith("半径40.000", (string)Field<ListBox>(pick, "lstSelect").Items[0]);
                }
                box.SelectCancel();
                frm.Close();
            }
        }

        [Fact]
        public void ArcListRowDeleteRemovesTheSelectedRows()
        {
            NorbetraBox box;
            using (FrmMain frm = OpenMain(out box))
            using (Form owner = new Form())
            {
                AddArc(box, 3);
                AddArc(box, 4);
                AddArc(box, 5);
                EnkoList list = new EnkoList();
                owner.Controls.Add(list);
                owner.Show();
                list.LoadData(box);
                GridDx grid = Field<GridDx>(list, "gridDx1");
                grid.ClearSelection();
                // The first two rows (IDs 3 and 4) are selected; only the ID 5 row should remain.
                grid.Rows[0].Cells[1].Selected = true;
                grid.Rows[1].Cells[1].Selected = true;

                // the row delete button asks first: answer OK from the form's message loop
                Timer ok = new Timer { Interval = 50 };
                ok.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f.GetType().Name == "MessageBoxForm") { f.DialogResult = DialogResult.OK; break; }
                    }
                };
                ok.Start();
                Field<ToolStripButton>(list, "toolStripButton2").PerformClick();
                ok.Dispose();

                // The grid drops the rows at once; Update then removes the arcs from the object.
                Assert.Equal(5, grid.GetCellInt(0, 0));
                Assert.True(list.Update());
                System.Collections.Generic.List<int> arcs = new System.Collections.Generic.List<int>();
                foreach (Element e in box.Data.Objects[stApp.EnkoLayer].Elements.Values)
                {
                    // Only arcs are counted, because the outline polygon shares the layer.
                    if (e.Type == ElementType.GeoArc_2D) arcs.Add(e.ID);
                }
                Assert.Equal(new[] { 5 }, arcs);
                frm.Close();
            }
        }

        [Fact]
        public void ElementInformationSetsTheGridCornersFromTheEnteredValues()
        {
            NorbetraBox box;
            using (FrmMain frm = OpenMain(out box))
            {
                box.AddElem(2, ElementType.GeoDiaGrid, Color.Green);
                FrmEditInfo info = ShowInfo(frm, box);
                GridBox cells = Field<GridBox>(info, "dgvMain");
                // The grid corner is expected at x = 10 + 10 + 1 = 21 and y = 10 - 2 = 8.
                string[] values = { "10", "10", "10", "2", "1" };   // origin X, Y, width, height, skew
                for (int i = 0; i < values.Length; i++) cells.SetCell(i + 1, 1, values[i]);
                // The element is taken from PickElement before OK is pressed.
                Element grid = box.PickElement;
                Field<Button>(info, "btnOk").PerformClick();
                Assert.Equal(21, grid.GeoPoints[2].X, 9);
                Assert.Equal(8, grid.GeoPoints[2].Y, 9);
                frm.Close();
            }
        }

        [Fact]
        public void ElementInformationPastesSpreadsheetRowsAsPoints()
        {
            NorbetraBox box;
            using (FrmMain frm = OpenMain(out box))
            {
                box.AddElem(stApp.WaterLayer, ElementType.GeoPolyline, Color.Cyan, 110);
                for (int i = 0; i < 3; i++)
                {
                    box.PickElement.AddGeoPoint(new Point3d(10 * i, 60, 0));
                }
                FrmEditInfo info = ShowInfo(frm, box);
                GridBox points = Field<GridBox>(info, "gridInfo");
                // Row 3 is the first row after the three existing points, so the pasted rows
                // become points 4 and 5.
                points.SetCurrentCell(3, 0);

                // two copied spreadsheet rows (CR LF, ending with a line break), the Paste button, then OK
                Clipboard.SetDataObject("30\t61\r\n40\t62\r\n", true);
                Field<ToolStripButton>(info, "toolStripButton6").PerformClick();
                Assert.Equal("61", points.GetCell(3, 1));
                Element line = box.PickElement;
                Field<Button>(info, "btnOk").PerformClick();
                Assert.Equal(5, line.GeoPoints.Length);
                // The fifth point holds the second pasted row: Y = 62.
                Assert.Equal(62, line.GeoPoints[4].Y);
                frm.Close();
            }
        }
    }
}
