using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gallerex.Tests
{
    /// <summary>
    /// stApp reads its language files and ini beside the running exe: under the test host
    /// that is the host's path, so the built files are put there for the run and removed after.
    /// </summary>
    static class TestEnv
    {
        static bool s_Ready;

        public static string BesideExe(string vSuffix)
        {
            return stFile.ReplaceExtension(Application.ExecutablePath, vSuffix);
        }

        /// <summary>
        /// stApp.InitAll as Program.Main calls it, with the language files in place
        /// </summary>
        public static void InitApp()
        {
            if (!s_Ready)
            {
                foreach (string s in new[] { "_msg.ini", "_lang.csv" })
                {
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Gallerex" + s), BesideExe(s), true);
                }
                AppDomain.CurrentDomain.ProcessExit += (o, e) =>
                {
                    foreach (string s in new[] { "_msg.ini", "_lang.csv", ".ini", "2.ini" }) File.Delete(BesideExe(s));
                };
                s_Ready = true;
            }
            stApp.InitAll();
        }
    }
}
