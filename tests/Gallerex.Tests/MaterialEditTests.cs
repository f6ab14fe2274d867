/*
 * Checks that a strength edited in FrmMaterialEdit lands only on the card of its own material. The
 * test builds object 2 with two triangles that use properties 1 and 2, and hands the box to the
 * form through a private field. It then calls ReLoad to fill the grid, edits two cells and runs
 * the OK handler. Last, it reads the MATERIAL card that ExportStable writes.
 */
using System;
using System.IO;
using System.Reflection;
using Norbetra;
using Xunit;

namespace Gallerex.Tests
{
    public class MaterialEditTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        [Fact]
        public void StrengthEditedForOneMaterialIsWrittenInItsMaterialCard()
        {
            TestEnv.InitApp();
            string file = Path.Combine(Path.GetTempPath(), "MaterialEditTests_cmd.dat");
            using (NorbetraBox box = new NorbetraBox())
            using (FrmMaterialEdit frm = new FrmMaterialEdit())
            {
                box.Data.AddNewObject(2, "model2");
                NorbetraObject o = box.Data.Objects[2];
                Node[] n = new Node[4];
                for (int i = 0; i < 4; i++)
                {
                    n[i] = new Node();
                    // Nodes 0 to 3 sit at (0, 0), (10, 0), (10, 5) and (0, 5), a 10 x 5 rectangle.
                    n[i].X = (i == 1 || i == 2) ? 10 : 0;
                    n[i].Y = (i >= 2) ? 5 : 0;
                    o.AddNode(n[i]);
                }
                for (int i = 1; i <= 2; i++)
                {
                    Property p = new Property();
                    p.ID = i;
                    // Property i gets C = 10i and TG = 0.1i: 10 and 0.1 for material 1, and 20 and
                    // 0.2 for material 2, so values landing on the wrong material show in the
                    // numbers.
                    p.setDouble("C", 10 * i);
                    p.setDouble("TG", 0.1 * i);
                    o.AddProp(p);
                    Element e = new Element();
                    e.NodesInit(4);
                    // Polygon i runs n0, ni, ni+1 and back to n0. This gives the triangles
                    // (0,0)-(10,0)-(10,5) and (0,0)-(10,5)-(0,5), which split the rectangle along
                    // its diagonal.
                    e.Nodes[0] = n[0];
                    e.Nodes[1] = n[i];
                    e.Nodes[2] = n[i + 1];
                    e.Nodes[3] = n[0];
                    e.Prop = p;
                    e.Type = ElementType.Polygon;
                    e.UserType = 900;
                    o.AddElem(e);
                }

                typeof(FrmMaterialEdit).GetField("m_NorbetraBox", Private).SetValue(frm, box);
                typeof(FrmMaterialEdit).GetMethod("ReLoad", Private).Invoke(frm, null);
                GridDx grid = (GridDx)typeof(FrmMaterialEdit).GetField("gridDx1", Private).GetValue(frm);
                grid.SetCell(1, 5, "35.5");
                grid.SetCell(1, 6, "0.75");
                // The OK handler is called directly with a null sender.
                typeof(FrmMaterialEdit).GetMethod("btnOk_Click", Private).Invoke(frm, new object[] { null, EventArgs.Empty });

                Assert.True(o.ExportStable(file, box.Data, null));
                string[] lines = File.ReadAllLines(file);
                int m = Array.FindIndex(lines, l => l.StartsWith("MATERIAL"));
                // Material 1's line keeps its 10 and 0.1. Material 2's line, two lines further on
                // and opening with its number in 15 columns, carries the edited 35.5 and 0.75 in
                // place of 20 and 0.2.
                Assert.Contains("    10.000     0.100", lines[m + 1]);
                Assert.StartsWith("              2", lines[m + 3]);
                Assert.Contains("    35.500     0.750", lines[m + 3]);
            }
            File.Delete(file);
        }
    }
}
