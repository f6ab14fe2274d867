/*
 * Reads, writes and deletes single key values in INI-format files through the Win32
 * private-profile API, addressing each value by section name, key name and file path.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Gallerex
{
    class stIni
    {
        [DllImport("KERNEL32.DLL")]
        private static extern UInt32 GetPrivateProfileString(
            string lpAppName, string lpKeyName, string lpDefault,
            StringBuilder lpReturnedString, UInt32 nSize, string lpFileName);

        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringA")]
        private static extern UInt32 GetPrivateProfileStringByByteArray(
            string lpAppName, string lpKeyName, string lpDefault,
            Byte[] lpReturnedString, UInt32 nSize, string lpFileName);

        [DllImport("KERNEL32.DLL")]
        private static extern UInt32 GetPrivateProfileInt(
                    string lpAppName, string lpKeyName, int nDefault, string lpFileName);

        [DllImport("KERNEL32.DLL")]
        private static extern UInt32 WritePrivateProfileString(
            string lpAppName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>
        /// v_val is turned into trimmed text by stcc.Str, so a null value is written as an empty
        /// string.
        /// </summary>
        public static void SetIniData(string v_section_name, string v_key_name, object v_val, string v_ini_file)
        {
            WritePrivateProfileString(v_section_name, v_key_name, stcc.Str(v_val), v_ini_file);
        }

        public static string GetIniData(string v_section_name, string v_key_name, string v_ini_file)
        {
            StringBuilder s_sb = new StringBuilder(1024);
            // A missing key yields the empty default, and a value longer than the 1024-character
            // buffer comes back truncated by the API.
            GetPrivateProfileString(v_section_name, v_key_name, "", s_sb, (UInt32)s_sb.Capacity, v_ini_file);
            return s_sb.ToString();
        }

        public static void RemoveIniData(string v_section_name, string v_key_name, string v_ini_file)
        {
            // Passing a null string tells WritePrivateProfileString to delete the key rather than
            // write a value.
            WritePrivateProfileString(v_section_name, v_key_name, null, v_ini_file);
        }
    }
}
