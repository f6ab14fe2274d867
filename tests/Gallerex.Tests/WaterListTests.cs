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
            elem.UserType = 110;
            elem.InitGeoPoint(2);
            elem.GeoPoints[0] = new Point3d(0, vY, 0);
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
                frm.Show();
                Application.DoEvents();
                ListBox lst = (ListBox)frm.Controls["lstWater"];
                Assert.Equal(2, lst.Items.Count);
                ((GridDx)frm.Controls["gridDx1"]).Rows[1].Cells[1].Value = "7.5";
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
                Assert.Equal(9, lines[1].GeoPoints[1].Y);

                EditAndClose(box, "btnOk");
                lines = obj.Elements.Values.Where(e => e.UserType == 110).ToArray();
                Assert.Single(lines);
                Assert.Equal(10, lines[0].GeoPoints[0].Y);
                Assert.Equal(7.5, lines[0].GeoPoints[1].Y);
            }
        }
    }
}
