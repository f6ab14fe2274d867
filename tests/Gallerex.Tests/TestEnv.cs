using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gallerex.Tests
{
    /// <summary>
    /// stApp reads its language files and ini beside the running exe: under the test host
    /// that is the host's path, so the built language files are copied there.
    /// </summary>
    static class TestEnv
    {
        /// <summary>
        /// The language files are copied once per process; InitAll still runs on every call, so
        /// static settings are reloaded each time.
        /// </summary>
        static bool s_Ready;

        public static string BesideExe(string vSuffix)
        {
            // The suffix replaces the exe's extension, e.g. "host.exe" with "_msg.ini" gives
            // "host_msg.ini".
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
                    // Overwrite is on, so files left by an earlier run are replaced with the built
                    // ones.
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Gallerex" + s), BesideExe(s), true);
                }
                s_Ready = true;
            }
            stApp.InitAll();
        }
    }
}
