/*
 * Holds library-wide settings as static fields, together with the language table that gl reads
 * captions from by key.
 */
using System.Collections.Generic;

namespace Norbetra
{
    /// <summary>
    /// ライブラリ共通の設定と言語情報（アプリケーション側の stApp から設定される）
    /// </summary>
    public static class stDll
    {
        public static SortedList<string, string> glbl = new SortedList<string, string>(); // 言語マスター情報リスト

        public static string EnkoMakeExeFile = "";
        public static int EnkoLayer = 2;
        public static int GridMode = 0; // 0:xy 1:GD
        public static int disp_len = 5;
        public static int Grid_NX_def = 10;
        public static int Grid_NY_def = 10;
        public static float MetafileWidth = 102400;

        public static string gl(string v_key)
        {
            // The key is lowercased and trimmed before lookup, so "Btn_Cancel " finds
            // "btn_cancel". An unknown key returns "" instead of throwing.
            if (!glbl.ContainsKey(v_key.ToLower().Trim())) return "";
            string v_cap = glbl[v_key.ToLower().Trim()];
            // Trailing CR and LF characters are removed one at a time, so "Cancel\r\n" returns
            // "Cancel"; other trailing whitespace is kept.
            while (v_cap.EndsWith("\n") || v_cap.EndsWith("\r"))
            {
                v_cap = v_cap.Substring(0, v_cap.Length - 1);
            }
            return v_cap;
        }
    }
}
