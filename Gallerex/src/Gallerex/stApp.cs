/*
 * Holds the program's shared settings as static fields. At start-up it loads them from an INI file
 * beside the executable, and at exit it writes the window and display subset back. InitAll must
 * run before TermAll, because InitAll chooses ini_file and TermAll writes to that same path.
 * Read_Lang fills glbl with message texts from two files beside the executable, keyed in
 * lowercase. Until it has done so, gl returns "" and gs leaves its text unchanged.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.IO;
using System.Collections;
using Gallerex;
using System.Windows.Forms;

namespace Gallerex
{
    /// <summary>
    /// Every member is static, so the class acts as one process-wide settings store with no
    /// instance state.
    /// </summary>
    class stApp
    {
        // プログラム開始時に実行する
        public static void InitAll()
        {
            app_path = System.Windows.Forms.Application.StartupPath;

            // For C:\app\Gallerex.exe this gives C:\app\Gallerex.ini. If that file is absent the
            // name switches to Gallerex2.ini, which is kept whether or not it exists, so TermAll
            // later targets it.
            ini_file = stFile.ReplaceExtension(Application.ExecutablePath, ".ini");
            if (stFile.Exist(ini_file) == false)
            {
                ini_file = stFile.ReplaceExtension(Application.ExecutablePath, "2.ini");
            }

            // All keys come from the SLICE section. The three executable paths are trimmed but not
            // checked for existence.
            SliceExeFile = stIni.GetIniData("SLICE", "SliceExeFile", ini_file).Trim();
            PlotExeFile = stIni.GetIniData("SLICE", "PlotExeFile", ini_file).Trim();
            EnkoMakeExeFile = stIni.GetIniData("SLICE", "EnkoMakeExeFile", ini_file).Trim();

            j_value = stcc.Double(stIni.GetIniData("SLICE", "Jvalue", ini_file));
            w_adj_value = stcc.Double(stIni.GetIniData("SLICE", "w_adj_value", ini_file));
            // A parsed value of zero is treated as unset and replaced by the same defaults the
            // field initializers use, so zero can never be configured for these two values.
            if (j_value == 0)
            {
                j_value = stcc.Double("1.0E-06");
            }
            if (w_adj_value == 0)
            {
                w_adj_value = stcc.Double("1.0E-03");
            }
            string x_adj = stIni.GetIniData("SLICE", "flg_x_adj", ini_file).Trim();
            // The flag is true unless the key holds non-empty text that stcc.Int reads as 0. A
            // missing or blank key gives true, and "0" gives false.
            flg_x_adj = (x_adj.Length != 0 && stcc.Int(x_adj) == 0) ? false : true;

            // Left, Top and State are used as read, so zero is a valid position. Only Width and
            // Height fall back to 800 x 600 when zero.
            MainFrmLeft = stcc.Int(stIni.GetIniData("SLICE", "MainFrmLeft", ini_file));
            MainFrmTop = stcc.Int(stIni.GetIniData("SLICE", "MainFrmTop", ini_file));
            MainFrmWidth = stcc.Int(stIni.GetIniData("SLICE", "MainFrmWidth", ini_file));
            MainFrmHeight = stcc.Int(stIni.GetIniData("SLICE", "MainFrmHeight", ini_file));
            MainFrmState = stcc.Int(stIni.GetIniData("SLICE", "MainFrmState", ini_file));
            if (MainFrmWidth == 0)
            {
                MainFrmWidth = 800;
            }
            if (MainFrmHeight == 0)
            {
                MainFrmHeight = 600;
            }

            DlgPosition = stcc.Int(stIni.GetIniData("SLICE", "DlgPosition", ini_file));
            // Zero counts as unset and becomes the RightBottom value.
            if (DlgPosition == 0)
            {
                DlgPosition = (int)Norbetra.RectSidePosition.RightBottom;
            }

            EditInfoWidth = stcc.Int(stIni.GetIniData("SLICE", "EditInfoWidth", ini_file));
            EditInfoHeight = stcc.Int(stIni.GetIniData("SLICE", "EditInfoHeight", ini_file));
            // Same zero-means-default rule, giving a 340 x 500 info panel.
            if (EditInfoWidth == 0)
            {
                EditInfoWidth = 340;
            }
            if (EditInfoHeight == 0)
            {
                EditInfoHeight = 500;
            }
            string v_data = stIni.GetIniData("SLICE", "DispLen", ini_file).Trim();
            // Unlike the other numeric keys, DispLen is replaced only when the key has text. A
            // stored 0 is therefore honoured, and a missing key keeps the initializer value 5.
            if (v_data.Trim().Length != 0)
            {
                DispLen = stcc.Int(v_data);
            }
            // Taken as read with no default substitution; the field comment lists 0 and 1 as its
            // modes.
            GridMode = stcc.Int(stIni.GetIniData("SLICE", "GridMode", ini_file));

            // Its bool result is ignored here, so a missing message or language file just leaves
            // glbl empty.
            Read_Lang();
        }

        // プログラム終了時に実行する
        public static void TermAll()
        {
            // Only window geometry, dialog placement, panel size, DispLen and GridMode are saved.
            // The executable paths, j_value, w_adj_value and flg_x_adj are read but never written
            // back.
            stIni.SetIniData("SLICE", "MainFrmLeft", MainFrmLeft, ini_file);
            stIni.SetIniData("SLICE", "MainFrmTop", MainFrmTop, ini_file);
            stIni.SetIniData("SLICE", "MainFrmWidth", MainFrmWidth, ini_file);
            stIni.SetIniData("SLICE", "MainFrmHeight", MainFrmHeight, ini_file);
            stIni.SetIniData("SLICE", "MainFrmState", MainFrmState, ini_file);
            stIni.SetIniData("SLICE", "DlgPosition", DlgPosition, ini_file);
            stIni.SetIniData("SLICE", "EditInfoWidth", EditInfoWidth, ini_file);
            stIni.SetIniData("SLICE", "EditInfoHeight", EditInfoHeight, ini_file);
            stIni.SetIniData("SLICE", "DispLen", DispLen, ini_file);
            stIni.SetIniData("SLICE", "GridMode", GridMode, ini_file);
        }

        /// <summary>
        /// メッセージファイルを読み込む
        /// </summary>
        public static bool Read_Lang()
        {
            // Both data files are found by replacing the executable's extension: Gallerex.exe
            // gives Gallerex_msg.ini and Gallerex_lang.csv.
            string SrcPath = System.Windows.Forms.Application.ExecutablePath;
            bool ret_flg = false;
            int lang_no = 0;
            int disp_col_no = 0;
            // Cleared first, so any early false return leaves an empty table and gl returns "" for
            // every key.
            glbl.Clear(); // 言語マスター情報リスト

            string buff = "[LANGUAGE]";
            int ComaCnt = 0;
            bool flg = false;

            //言語ＩＮＩファイルから、言語を取得
            string msg_file = stFile.ReplaceExtension(SrcPath, "_msg.ini");
            if (stFile.Exist(msg_file) == false)
            {
                // Without the message file the CSV is not read at all.
                return ret_flg;
            }
            using (StreamReader msg_sr = stFile.CreateStreamReaderSJIS(msg_file))
            {
                // Scans for the [LANGUAGE] line and takes the first line after it as the language
                // number. Later lines in the section are counted but ignored, and [END] stops the
                // scan.
                while (msg_sr.Peek() > -1)
                {
                    string a_line = msg_sr.ReadLine();

                    if (a_line == buff)
                    {
                        flg = true;
                    }
                    else if (flg == true)
                    {
                        if (a_line == "[END]")
                        {
                            if (flg) break;
                        }

                        if (flg == true)
                        {
                            ComaCnt++;
                            if (ComaCnt == 1)
                            {
                                lang_no = stcc.Int(a_line);
                            }
                        }
                    }
                }
                msg_sr.Close();
            }

            // Language 0 or 1 selects the first text column, and any other number selects the
            // second. A missing section leaves lang_no at 0, so the first column is chosen.
            if (lang_no == 0 || lang_no == 1)
            {
                disp_col_no = 0;
            }
            else
            {
                disp_col_no = 1;
            }

            //ファイルを読み込みながら
            string file = stFile.ReplaceExtension(SrcPath, "_lang.csv");
            if (stFile.Exist(file) == false)
            {
                return ret_flg;
            }
            using (StreamReader sr = stFile.CreateStreamReaderSJIS(file))
            {
                lang_no = 0;
                buff = "[LANGUAGE]";
                ComaCnt = 0;
                flg = false;
                string inbuf = "";
                
                // Physical lines are joined while the accumulated text holds an odd number of
                // double quotes, so a quoted field can span lines. Each join keeps a CRLF between
                // the parts before the record reaches SplitCsv.
                while (sr.Peek() > -1)
                {
                    string a_line = sr.ReadLine();
                    a_line = inbuf + a_line;

                    int len = a_line.Length;
                    ComaCnt = 0;
                    for (int i = 0; i < len; i++)
                    {
                        buff = a_line.Substring(i, 1);
                        if (buff == "\"") ComaCnt++;
                    }
                    if (ComaCnt != 0 && (ComaCnt % 2) != 0)
                    {
                        inbuf = a_line + "\r\n";
                        continue;
                    }
                    inbuf = "";

                    // Columns are number, key, first-language text and second-language text.
                    // Missing text columns become empty strings.
                    string[] items = stStr.SplitCsv(a_line);
                    if (items.Length >= 2)
                    {
                        int v_msg_num = stcc.Int(items[0]);
                        string v_key = items[1].Trim().ToLower();
                        string v_msg = (items.Length > 2) ? items[2] : "";
                        string v_msg_en = (items.Length > 3) ? items[3] : "";
                        // Rows whose number reads as 0 or whose key is blank are skipped.
                        if (v_msg_num == 0 || v_key == "") continue;
                        string disp_msg = "";

                        //日本語
                        if (disp_col_no == 0)
                        {
                            if (v_msg.Trim() != "")
                            {
                                disp_msg = v_msg;
                            }
                            else
                            {
                                disp_msg = v_msg_en;
                            }
                        }
                        //英語
                        else if (disp_col_no == 1)
                        {
                            if (v_msg_en.Trim() != "")
                            {
                                disp_msg = v_msg_en;
                            }
                            else
                            {
                                disp_msg = v_msg;
                            }
                        }

                        // A duplicate key overwrites the earlier entry, so the last row wins. The
                        // two-character sequence backslash-n in the text becomes a real line
                        // break.
                        if (glbl.ContainsKey(v_key))
                        {
                            glbl[v_key] = disp_msg.Replace("\\n", "\n");
                        }
                        else
                        {
                            glbl.Add(v_key, disp_msg.Replace("\\n", "\n"));
                        }

                    }

                }
                sr.Close();
            }

            // Reached only when both files were found and read through.
            ret_flg = true;
            return ret_flg;
        }

        public static string gl(string v_key)
        {
            // Both sides are lowercased and trimmed, so lookup ignores case and surrounding
            // spaces. An unknown key yields "", and trailing line breaks are removed by gladj.
            if (glbl.ContainsKey(v_key.ToLower().Trim())) return gladj(glbl[v_key.ToLower().Trim()]);
            return "";
        }
        private static string gladj(string v_cap)
        {
            string s_cap = v_cap;
            // Strips every trailing \n and \r, so "Save\r\n" becomes "Save". Line breaks inside
            // the text stay.
            while (stStr.Right(s_cap, 1) == "\n" || stStr.Right(s_cap, 1) == "\r")
            {
                s_cap = stStr.RightCut(s_cap, 1);
            }
            return s_cap;
        }

        public static void gs(ref string r_text, string v_key)
        {
            // Leaves r_text untouched when the key is missing, so the caller's current text acts
            // as the fallback. Unlike gl, trailing line breaks are kept.
            if (glbl.ContainsKey(v_key.ToLower().Trim())) r_text = glbl[v_key.ToLower().Trim()];
        }

        public static string app_path = "";
        public static string ini_file = "";

        public static string SliceExeFile = "";
        public static string PlotExeFile = "";
        public static string EnkoMakeExeFile = "";
        public static double j_value = stcc.Double("1.0E-06");
        public static double w_adj_value = stcc.Double("1.0E-03");
        public static bool flg_x_adj = true;
        /// <summary>
        /// These four are neither loaded by InitAll nor saved by TermAll. They keep these initial
        /// values unless other code assigns them.
        /// </summary>
        public static int WaterLayer = 2;
        public static int EnkoLayer = 2;
        public static int EnkoType = (int)Norbetra.ElementType.GeoArc_2D;
        public static int TriType = (int)Norbetra.ElementType.Plane;

        /// <summary>
        /// Keys are stored lowercased and trimmed, and only Read_Lang fills it.
        /// </summary>
        public static SortedList<string, string> glbl = new SortedList<string, string>(); // 言語マスター情報リスト

        ///////////////////
        ///保存用
        ///////////////////

        public static int MainFrmLeft = 0;
        public static int MainFrmTop = 0;
        public static int MainFrmWidth = 800;
        public static int MainFrmHeight = 600;
        public static int MainFrmState = 0;// 0:初期　1：最小化　2：最大化
        
        public static int DlgPosition = (int)Norbetra.RectSidePosition.RightBottom;
        public static int EditInfoWidth = 340;
        public static int EditInfoHeight = 500;
        /// <summary>
        /// Kept when the INI has no DispLen text.
        /// </summary>
        public static int DispLen = 5;
        public static int GridMode = 0; // 0:xy 1:GD
    }
}
