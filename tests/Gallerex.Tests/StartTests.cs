/*
 * Starts the shared static stApp state through TestEnv and checks two start-up paths. The main
 * window's menu text comes from the language file, and window and grid settings written by TermAll
 * are read back by the next InitAll.
 */
using System.Windows.Forms;
using Xunit;

namespace Gallerex.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithMenusLabelledFromTheLanguageFile()
        {
            TestEnv.InitApp();
            using (FrmMain frm = new FrmMain())
            {
                frm.Show();
                Application.DoEvents();
                MenuStrip menu = frm.MainMenuStrip;
                // Guards against both sides being empty, which would let the next equality pass
                // with no label loaded at all.
                Assert.NotEqual("", stApp.gl("mnuOption"));
                Assert.Equal(stApp.gl("mnuOption"), menu.Items["mnuOption"].Text);
                frm.Close();
            }
        }

        [Fact]
        public void WindowSettingsWrittenAtTheEndAreReadAtTheNextStart()
        {
            TestEnv.InitApp();
            stApp.MainFrmLeft = 12;
            stApp.MainFrmWidth = 1024;
            stApp.MainFrmState = (int)WinState.Maximized;
            stApp.GridMode = 1;
            stApp.TermAll();

            // Zeroing the fields first shows that the values checked below come from the file, not
            // from memory left over from before TermAll.
            stApp.MainFrmLeft = stApp.MainFrmWidth = stApp.MainFrmState = stApp.GridMode = 0;
            TestEnv.InitApp();
            Assert.Equal(12, stApp.MainFrmLeft);
            Assert.Equal(1024, stApp.MainFrmWidth);
            Assert.Equal((int)WinState.Maximized, stApp.MainFrmState);
            Assert.Equal(1, stApp.GridMode);
            // Removing the ini keeps these values from reaching later tests that call InitApp.
            System.IO.File.Delete(stApp.ini_file);
        }
    }
}
