/*
 * Drives the stable-setting dialog through reflection: a box holding model object 2 is placed in
 * the form's private field, ReLoad fills the controls, three text boxes are overwritten and the OK
 * handler is invoked. The object's export is then read back to check that the typed values reached
 * the command file.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Norbetra;
using Xunit;

namespace Gallerex.Tests
{
    public class StableSettingTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        [Fact]
        public void SettingsAppliedWithOkAreWrittenInTheirCards()
        {
            TestEnv.InitApp();
            string file = Path.Combine(Path.GetTempPath(), "StableSettingTests_cmd.dat");
            using (NorbetraBox box = new NorbetraBox())
            using (FrmStableSetting frm = new FrmStableSetting())
            {
                box.Data.AddNewObject(2, "model2");
                typeof(FrmStableSetting).GetField("m_NorbetraBox", Private).SetValue(frm, box);
                typeof(FrmStableSetting).GetMethod("ReLoad", Private).Invoke(frm, null);
                foreach (var kv in new[] { new[] { "txtTitle", "Slope A" }, new[] { "txtNdn", "25" }, new[] { "txtWp", "0.5" } })
                {
                    ((TextBox)typeof(FrmStableSetting).GetField(kv[0], Private).GetValue(frm)).Text = kv[1];
                }
                // The handler is called with a null sender, as a click from code rather than a
                // control.
                typeof(FrmStableSetting).GetMethod("btnOk_Click", Private).Invoke(frm, new object[] { null, EventArgs.Empty });

                Assert.True(box.Data.Objects[2].ExportStable(file, box.Data, null));
                string[] lines = File.ReadAllLines(file);
                Assert.Equal("TITLE     Slope A", lines[0]);
                // The 25 typed into txtNdn is expected among the OPTION fields on the third line.
                Assert.StartsWith("OPTION        0    1   25", lines[2]);
                // The typed 0.5 is expected with three decimals as 0.500, and Contains searches
                // every line rather than one fixed position.
                Assert.Contains("WPRESS         0.500", lines);
            }
            File.Delete(file);
        }
    }
}
