/*
 * Exercises the view dialogs and toolbar handlers, mostly through reflection. Get reads a named
 * private instance field, and Call invokes a handler with a null sender and empty event args.
 * Tests that open the main window first run TestEnv.InitApp so language labels resolve, then take
 * FrmMain's private Norbetra box to reach its data objects and transformer. The metafile and hue
 * tests call the static drawing helpers directly, with no form.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Norbetra;
using Xunit;

namespace Gallerex.Tests
{
    public class ViewTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// With these flags only instance fields of the object's runtime type are found; an unknown
        /// name yields null and the GetValue call throws.
        /// </summary>
        static T Get<T>(object vObj, string vName)
        {
            return (T)vObj.GetType().GetField(vName, Private).GetValue(vObj);
        }

        static void Call(object vObj, string vName)
        {
            // Every handler called this way must take a sender and an EventArgs; the sender passed
            // is null.
            vObj.GetType().GetMethod(vName, Private).Invoke(vObj, new object[] { null, System.EventArgs.Empty });
        }

        [Fact]
        public void SelectViewModelListsBothModelsAndHidesTheUncheckedOne()
        {
            TestEnv.InitApp();
            using (FrmMain main = new FrmMain())
            using (FrmViewSelect frm = new FrmViewSelect())
            {
                // The data comes from the main window's box, whose objects supply the two model
                // entries listed below.
                NorbetraData data = Get<NorbetraBox>(main, "norbetraMain").Data;
                typeof(FrmViewSelect).GetField("m_Data", Private).SetValue(frm, data);
                frm.Show();
                CheckedListBox lst = (CheckedListBox)frm.Controls["lstModel"];
                Assert.Equal(new[] { stApp.gl("DataObjectModel1"), stApp.gl("DataObjectModel2") }, lst.Items.Cast<string>());

                // Unchecking the first item, Model1, and confirming should hide only that object
                // and leave Model2 visible.
                lst.SetItemChecked(0, false);
                Call(frm, "btnOk_Click");
                Assert.False(data.Objects[(int)DataObjectKind.Model1].Visible);
                Assert.True(data.Objects[(int)DataObjectKind.Model2].Visible);
            }
        }

        [Fact]
        public void ViewSettingAppliesColourBrushAndLabelsToTheObject()
        {
            // The object is built directly and handed to the form's private field, so the asserts
            // after disposal show that the OK handler copied the settings onto the object itself.
            NorbetraObject obj = new NorbetraObject(2, "Model2");
            using (FrmViewSetting frm = new FrmViewSetting())
            {
                typeof(FrmViewSetting).GetField("m_NorbetraObj", Private).SetValue(frm, obj);
                Get<PictureBox>(frm, "picLineColor").BackColor = Color.Red;
                Get<RadioButton>(frm, "rdoElemColProp").Checked = true;
                Get<RadioButton>(frm, "rdoElemLabelElem").Checked = true;
                Get<RadioButton>(frm, "rdoNodeLabelNode").Checked = true;
                Call(frm, "btnOk_Click");
            }
            Assert.Equal(Color.Red, obj.LineColor);
            Assert.Equal(NorbetraBrushStyle.PropertyColor, obj.BrushStyle);
            Assert.Equal(NorbetraElementLabelStyle.ElemID, obj.ElementLabelStyle);
            Assert.Equal(NorbetraNodeLabelStyle.NodeID, obj.NodeLabelStyle);
        }

        [Fact]
        public void ToolbarFitsTheWholeModelAndZoomsInAndOut()
        {
            TestEnv.InitApp();
            using (FrmMain main = new FrmMain())
            {
                main.Show();
                Application.DoEvents();
                NorbetraBox box = Get<NorbetraBox>(main, "norbetraMain");
                NorbetraObject mesh = box.Data.Objects[(int)DataObjectKind.Model1];
                mesh.AddNode(new Node(1, 0, 0, 0));
                mesh.AddNode(new Node(2, 40, 10, 0));
                TransFormer trans = box.Data.TransFormer;

                Call(main, "toolModelAllView_Click");
                RectangleF r = trans.GetViewRectangleF(mesh.PointMin, mesh.PointMax);
                Rectangle va = box.ViewArea;
                // After fitting, the model's larger screen extent relative to the view size less
                // 64 pixels on that axis is 1, so the limiting side fills that space exactly.
                Assert.Equal(1.0, System.Math.Max(r.Width / (va.Width - 64), r.Height / (va.Height - 64)), 3);
                // The fitted rectangle's centre must match the view area's centre within one
                // decimal place, on both axes.
                Assert.Equal(va.X + va.Width / 2f, r.X + r.Width / 2, 1);
                Assert.Equal(va.Y + va.Height / 2f, r.Y + r.Height / 2, 1);

                double s0 = trans.Scale;
                Call(main, "toolZoomUp_Click");
                double s1 = trans.Scale;
                Call(main, "toolZoomDown_Click");
                // As asserted here, toolZoomUp lowers Scale and toolZoomDown raises it again.
                Assert.True(s1 < s0);
                Assert.True(trans.Scale > s1);
            }
        }

        [Fact]
        public void ClearingTheElementsAsksForTheObjectToBeRedrawn()
        {
            TestEnv.InitApp();
            using (FrmMain main = new FrmMain())
            {
                main.Show();
                NorbetraBox box = Get<NorbetraBox>(main, "norbetraMain");
                NorbetraObject model = box.Data.Objects[(int)DataObjectKind.Model2];
                Element line = new Element();
                line.NodesInit(2);
                line.Nodes[0] = new Node(1, 0, 0, 0);
                line.Nodes[1] = new Node(2, 40, 10, 0);
                model.AddNode(line.Nodes[0]);
                model.AddNode(line.Nodes[1]);
                line.Type = ElementType.Line;
                model.AddElem(line);
                box.ViewModelAll();
                box.Refresh();
                // Once the box has painted, the object's flag reads false; clearing the elements
                // must set it so the next paint redraws the object.
                Assert.False(model.MetaChangeFlg);

                model.ClearElem();
                Assert.True(model.MetaChangeFlg);
            }
        }

        [Fact]
        public void MetafileKeepsTheProportionsOfTheExtent()
        {
            using (Bitmap bmp = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                System.Drawing.Imaging.Metafile mf = null;
                System.IO.MemoryStream ms = null;
                TransFormer tr = null;
                stDraw.CreateMetafile(g, new Point3d(0, 0, 0), new Point3d(100, 50, 0), ref mf, ref ms, ref tr);
                PointF min = tr.GetViewPointF(new Point3d(0, 0, 0));
                PointF max = tr.GetViewPointF(new Point3d(100, 50, 0));
                // The 100-unit extent maps to 102400 across, 1024 per unit, and the 50-unit height
                // to 51200 with the same factor, so the proportions hold.
                Assert.Equal(102400, max.X - min.X, 0);
                // Screen Y grows downward, so the higher model point gets the smaller Y and min
                // minus max is positive.
                Assert.Equal(51200, min.Y - max.Y, 0);
                // The metafile and its stream come back through the ref parameters, and the caller
                // disposes them.
                mf.Dispose();
                ms.Dispose();
            }
        }

        /// <summary>
        /// Green's hue of 120 minus 180 gives -60, which has to wrap by 360 to reach 300 rather
        /// than stop at 0.
        /// </summary>
        [Fact]
        public void HueAdjustedBelowZeroWrapsAround()
        {
            // green (hue 120) turned back by 180 degrees is magenta (hue 300)
            Assert.Equal(Color.FromArgb(255, 0, 255).ToArgb(), stDraw.AdjColorHsb(Color.FromArgb(0, 255, 0), -180, 0, 0).ToArgb());
        }
    }
}
