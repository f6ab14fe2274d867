/*
 * Wraps System.IO and one kernel32 call as static helpers for encoded readers and writers, path
 * conversion, existence checks, copying, moving, deleting and listing files and folders. Many
 * mutating helpers catch every exception and report failure as false. Others, such as
 * GetExtension, GetLength, SetLastWriteTime, FindFirst, GetAllFiles and Delete with vErrMsg true,
 * let exceptions reach the caller. The helpers build on each other: Delete, Move and Copy first
 * call Exist, ClearFolder chains DeleteFolder and CreateFolder, and every CreateFileList overload
 * ends in GetAllFiles, which appends to a caller-supplied list.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections;

namespace Gallerex
{
    /// <summary>
    ///　ファイル関連モジュール
    /// </summary>
    class stFile
    {
        /// <summary>
        /// Windows API の GetShortPathName の呼出し
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetShortPathName(
            string lpszLongPath, StringBuilder lpszShortPath, int cchBuffer);

        /// <summary>
        /// UTF-8用のStreamReaderを生成
        /// </summary>
        public static StreamReader CreateStreamReaderUTF8(string vFile)
        {
            // StreamReader still detects a byte-order mark, which overrides the given encoding
            // when present.
            return new StreamReader(vFile, System.Text.Encoding.GetEncoding("UTF-8"));
        }

        /// <summary>
        /// SJIS用のStreamReaderを生成
        /// </summary>
        public static StreamReader CreateStreamReaderSJIS(string vFile)
        {
            // Read_Lang in stApp reads both its message and language files through this reader.
            return new StreamReader(vFile, System.Text.Encoding.GetEncoding("Shift-JIS"));
        }

        /// <summary>
        /// SJIS用のStreamWriterを生成
        /// </summary>
        public static StreamWriter CreateStreamWriterSJIS(string vFile)
        {
            return CreateStreamWriterSJIS(vFile, false);
        }

        /// <summary>
        /// SJIS用のStreamWriterを生成
        /// </summary>
        public static StreamWriter CreateStreamWriterSJIS(string vFile, bool vAppend)
        {
            // vAppend true appends to an existing file; false truncates it or creates it.
            return new StreamWriter(vFile, vAppend, System.Text.Encoding.GetEncoding("Shift-JIS"));
        }

        /// <summary>
        /// UTF-8用のStreamWriterを生成
        /// </summary>
        public static StreamWriter CreateStreamWriterUTF8(string vFile)
        {
            return CreateStreamWriterUTF8(vFile, false);
        }

        /// <summary>
        /// UTF-8用のStreamWriterを生成
        /// </summary>
        public static StreamWriter CreateStreamWriterUTF8(string vFile, bool vAppend)
        {
            // The UTF-8 encoding obtained this way writes a byte-order mark when the writer starts
            // at the beginning of the file.
            return new StreamWriter(vFile, vAppend, System.Text.Encoding.GetEncoding("UTF-8"));
        }


        /// <summary>
        /// バックスラッシュ等ファイル名に利用出来ない文字を変換
        /// </summary>
        /// <param name="v_src_file_name">対象ファイル名</param>
        /// <returns>結果のファイル名</returns>
        public static string ReplaceFineFileNameStr(string v_src_file_name)
        {
            // Each of \ / : , ; * ? " < > | becomes an underscore, so "a:b?,c.txt" gives
            // "a_b__c.txt". Comma and semicolon are replaced as well, and all other characters
            // pass through.
            return System.Text.RegularExpressions.Regex.Replace(v_src_file_name, "[\\\\/:,;*?\"<>|]", "_");
        }

        /// <summary>
        /// ベースパスと相対パスから絶対パスを生成する
        /// </summary>
        /// <param name="v_base_path">ベースパス</param>
        /// <param name="v_des_path">相対パス</param>
        /// <returns>絶対パス</returns>
        public static string GetAbsFilePath(string v_base_path, string v_des_path)
        {
            string base_dir = v_base_path;
            // Uri resolution drops the last segment of a base that has no trailing slash. C:\data
            // is therefore turned into C:\data\ so that data is the folder the relative path
            // starts from.
            if (stStr.Right(v_base_path, 1) != @"\")
            {
                base_dir = base_dir + @"\";
            }
            System.Uri base_uri = new Uri(base_dir);
            Uri des_uri = new Uri(base_uri, v_des_path);
            // LocalPath gives the result as an unescaped Windows path rather than a file: URI.
            return des_uri.LocalPath;
        }

        /// <summary>
        /// ベースパスと絶対パスから相対パスを生成する
        /// </summary>
        /// <param name="v_base_path">ベースパス</param>
        /// <param name="v_des_path">絶対パス</param>
        /// <returns>相対パス</returns>
        public static string GetRefFilePath(string v_base_path, string v_des_path)
        {
            string base_dir = v_base_path;
            if (stStr.Right(v_base_path, 1) != @"\")
            {
                base_dir = base_dir + @"\";
            }
            System.Uri base_uri = new Uri(base_dir);
            // Resolving v_des_path against the base lets a relative target be accepted as well as
            // an absolute one.
            Uri des_uri = new Uri(base_uri, v_des_path);
            // MakeRelativeUri yields an escaped, forward-slash form: base C:\data with target
            // C:\data\sub\a b.txt gives sub/a%20b.txt, which the next line turns into sub\a b.txt.
            string ret_path = base_uri.MakeRelativeUri(des_uri).ToString();

            ret_path = Uri.UnescapeDataString(ret_path).Replace('/', '\\');

            return ret_path;
        }

        /// <summary>
        /// ファイルの存在チェック
        /// </summary>
        public static bool Exist(string v_FilePath)
        {
            return System.IO.File.Exists(v_FilePath);
        }

        /// <summary>
        /// フォルダの存在チェック
        /// </summary>
        public static bool ExistFolder(string v_FolderPath)
        {
            return System.IO.Directory.Exists(v_FolderPath);
        }

        /// <summary>
        /// 拡張子を変更する
        /// </summary>
        public static string ReplaceExtension(string v_FilePath, string vNewExt)
        {
            try
            {

                // Null yields "" rather than an exception, as does any path FileInfo rejects.
                if (v_FilePath == null)
                    return "";
                System.IO.FileInfo fi = new System.IO.FileInfo(v_FilePath);
                // The old extension is removed with its dot, so vNewExt must carry its own
                // separator: Gallerex.exe with "_msg.ini" gives Gallerex_msg.ini. A path without
                // an extension simply gets vNewExt appended.
                return v_FilePath.Substring(0, v_FilePath.Length - fi.Extension.Length) + vNewExt;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 拡張子を取得
        /// </summary>
        public static string GetExtension(string v_FilePath)
        {
            if (v_FilePath == null)
                return "";
            System.IO.FileInfo fi = new System.IO.FileInfo(v_FilePath);
            // Includes the leading dot, as in ".csv". A name without an extension gives "".
            return fi.Extension;
        }

        /// <summary>
        /// ファイルのサイズを返す
        /// </summary>
        public static long GetLength(string v_FilePath)
        {
            if (v_FilePath == null)
                return 0;

            System.IO.FileInfo fi = new System.IO.FileInfo(v_FilePath);
            // FileInfo.Length throws when the file does not exist, so this helper is not quiet for
            // missing files.
            return fi.Length;
        }

        /// <summary>
        /// 最終更新日時を変更する
        /// </summary>
        public static void SetLastWriteTime(string v_FilePath, DateTime vDateTime)
        {
            System.IO.File.SetLastWriteTime(v_FilePath, vDateTime);
        }

        /// <summary>
        /// 最終更新日時を取得する
        /// </summary>
        public static DateTime GetLastWriteTime(string v_FilePath)
        {
            if (v_FilePath == null)
                return stcc.NullDate;
            System.IO.FileInfo fi = new System.IO.FileInfo(v_FilePath);
            return fi.LastWriteTime;
        }

        /// <summary>
        /// ファイルを削除する
        /// </summary>
        /// <param name="vFilePath"></param>
        /// <returns></returns>
        public static bool Delete(string vFilePath, bool vErrMsg)
        {
            // With vErrMsg false the quiet overload is used. With true the file is deleted
            // directly, so a read-only file or other failure throws instead of returning false.
            if (vErrMsg == false)
            {
                return Delete(vFilePath);
            }

            System.IO.File.Delete(vFilePath);
            return true;
        }

        /// <summary>
        /// ファイルを削除する
        /// </summary>
        /// <param name="vFilePath"></param>
        /// <returns></returns>
        public static bool Delete(string vFilePath)
        {
            // Returns false for a missing file and for any failure during deletion.
            if (Exist(vFilePath) == false)
                return false;
            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(vFilePath);
                //Readonlyならば解除しておく
                if ((fi.Attributes & System.IO.FileAttributes.ReadOnly) > 0)
                    fi.Attributes = System.IO.FileAttributes.Normal;

                System.IO.File.Delete(vFilePath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// ファイルを移動する
        /// </summary>
        public static bool Move(string vOldFilePath, string vNewFilePath)
        {
            if (Exist(vOldFilePath) == false)
                return false;

            try
            {
                if (Exist(vNewFilePath))
                    System.IO.File.Replace(vOldFilePath, vNewFilePath, null); //同名ファイルは置き換える
                else
                    System.IO.File.Move(vOldFilePath, vNewFilePath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// ファイルをコピーする
        /// </summary>
        public static bool Copy(string vSrcFilePath, string vNewFilePath)
        {
            if (Exist(vSrcFilePath) == false)
                return false;

            try
            {
                // An existing destination is overwritten.
                System.IO.File.Copy(vSrcFilePath, vNewFilePath, true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// フォルダを生成する
        /// </summary>
        /// <param name="vFolderPath"></param>
        /// <returns></returns>
        public static bool CreateFolder(string vFolderPath)
        {
            try
            {
                // Creates any missing parent folders and also succeeds when the folder already
                // exists.
                System.IO.Directory.CreateDirectory(vFolderPath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// フォルダを移動する
        /// </summary>
        /// <param name="vSrcPath"></param>
        /// <param name="vDesPath"></param>
        /// <returns></returns>
        public static bool MoveFolder(string vSrcPath, string vDesPath)
        {
            try
            {
                System.IO.Directory.Move(vSrcPath, vDesPath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// フォルダを削除する
        /// </summary>
        /// <param name="vFolderPath"></param>
        /// <returns></returns>
        public static bool DeleteFolder(string vFolderPath)
        {
            try
            {
                System.IO.DirectoryInfo oDir;
                oDir = new DirectoryInfo(vFolderPath);

                // Read-only files inside the tree would make the recursive Delete fail, so
                // attributes are cleared across the whole tree first. A folder that does not exist
                // throws during that walk, and the method returns false.
                RemoveReadonlyAttribute(oDir);

                oDir.Delete(true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Setting Normal replaces every attribute, not only ReadOnly. Within this class it runs
        /// only from DeleteFolder, right before the tree is removed.
        /// </summary>
        private static void RemoveReadonlyAttribute(DirectoryInfo dirInfo)
        {
            //基のフォルダが読み取り専用なら、読み取り専用を解除
            if ((dirInfo.Attributes & FileAttributes.ReadOnly) > 0)
                dirInfo.Attributes = FileAttributes.Normal;

            //該当フォルダのファイルをループ
            foreach (FileInfo fi in dirInfo.GetFiles())
            {
                if ((fi.Attributes & FileAttributes.ReadOnly) > 0)
                    fi.Attributes = FileAttributes.Normal;
            }
            //該当フォルダのサブフォルダをループ
            foreach (DirectoryInfo di in dirInfo.GetDirectories())
            {
                // Recurses into every subfolder depth-first.
                RemoveReadonlyAttribute(di);
            }
        }

        /// <summary>
        /// フォルダをクリアする（フォルダ削除＆フォルダ生成）
        /// </summary>
        /// <param name="vFolderPath"></param>
        /// <returns></returns>
        public static bool ClearFolder(string vFolderPath)
        {
            // A missing folder fails the delete step, so ClearFolder returns false and creates
            // nothing. It only resets folders that already exist.
            if (DeleteFolder(vFolderPath) == false)
                return false;
            if (CreateFolder(vFolderPath) == false)
                return false;
            return true;
        }

        /// <summary>
        /// フォルダ内で検索パターンに一致する最初のファイルを返す
        /// </summary>
        /// <param name="vFolderPath">フォルダパス</param>
        /// <param name="searchPattern"></param>
        /// <returns></returns>
        public static string FindFirst(string vFolderPath, string searchPattern)
        {
            // Searches the top folder only, and "first" is whatever entry Directory.GetFiles lists
            // first. A missing folder throws.
            string[] files = System.IO.Directory.GetFiles(vFolderPath, searchPattern, System.IO.SearchOption.TopDirectoryOnly);
            if (files.Length == 0)
                return "";
            return files[0];
        }

        /// <summary>
        /// ファイルのパスから、ファイル名を抽出する（拡張子あり）
        /// </summary>
        /// <param name="v_FilePath">ファイルのパス</param>
        /// <returns>拡張子を含むファイル名</returns>
        public static string GetName(string v_FilePath)
        {
            return GetName(v_FilePath, true);
        }

        /// <summary>
        /// ファイルのパスから、ファイル名を抽出する
        /// </summary>
        /// <param name="v_FilePath">ファイルのパス</param>
        /// <param name="v_RetExtension">戻り値に拡張子を含むかを指示（省略の場合はTrue）</param>
        /// <returns>ファイル名</returns>
        public static string GetName(string v_FilePath, bool v_RetExtension)
        {
            // Null or empty input returns "" before FileInfo is built.
            if (string.IsNullOrEmpty(v_FilePath))
                return "";

            System.IO.FileInfo fi = new System.IO.FileInfo(v_FilePath);

            if (v_RetExtension)
            {
                return fi.Name;
            }
            else
            {
                // Strips only the last extension, so archive.tar.gz gives archive.tar.
                return fi.Name.Substring(0, fi.Name.Length - fi.Extension.Length);
            }
        }

        /// <summary>
        /// ファイルパスからフォルダ名を取得
        /// </summary>
        /// <param name="v_FilePath"></param>
        /// <returns></returns>
        public static string GetFolderName(string v_FilePath)
        {
            try
            {
                // Any exception from an invalid path becomes "".
                return System.IO.Path.GetDirectoryName(v_FilePath);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// ファイルのショートパス名を返す
        /// </summary>
        /// <param name="vPath"></param>
        /// <returns></returns>
        public static string GetShortPath(string vPath)
        {
            // Only the folder part is shortened; the file name is appended unchanged. A path with
            // no name part returns just the short folder.
            string path = GetFolderName(vPath);
            string name = GetName(vPath);
            // The 260-character capacity bounds the short folder path the API may write.
            StringBuilder spath = new StringBuilder(260);

            // [kernel32.dll] ショートパスを取得する
            GetShortPathName(path, spath, spath.Capacity);

            if (name == "")
                return spath.ToString();
            return spath.ToString() + "\\" + name;
        }

        /// <summary>
        /// フォルダ内の全ファイルを取得
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        public static ArrayList CreateFileList(string folder)
        {
            // Defaults to every file, top folder only.
            return CreateFileList(folder, "*", System.IO.SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// フォルダ内の全ファイルを取得
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        public static ArrayList CreateFileList(string folder, System.IO.SearchOption vSearchOption)
        {
            return CreateFileList(folder, "*", vSearchOption);
        }

        /// <summary>
        /// フォルダ内の全ファイルを取得
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        public static ArrayList CreateFileList(string folder, string searchPattern)
        {
            return CreateFileList(folder, searchPattern, System.IO.SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// フォルダ内の全ファイルを取得
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>        
        public static ArrayList CreateFileList(string folder, string searchPattern, System.IO.SearchOption vSearchOption)
        {
            System.Collections.ArrayList files = new System.Collections.ArrayList();
            // The list starts empty, so the result holds exactly this search's matches.
            GetAllFiles(folder, searchPattern, vSearchOption, ref files);
            return files;
        }

        /// <summary>
        /// フォルダ内の全ファイルを取得
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        public static void GetAllFiles(string folder, string searchPattern, System.IO.SearchOption vSearchOption, ref System.Collections.ArrayList files)
        {
            //指定されたフォルダ内のすべてのファイル(フォルダは含まない)を取得します
            string[] fs = System.IO.Directory.GetFiles(
                folder, searchPattern, vSearchOption);

            // Appends to the caller's list instead of replacing it, so repeated calls accumulate
            // paths across folders. AllDirectories also includes every subfolder.
            files.AddRange(fs);
        }

    }
}
