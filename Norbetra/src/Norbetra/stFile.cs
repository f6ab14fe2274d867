using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Norbetra;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Norbetra
{
	/// <summary>
	/// Static helpers over System.IO. Most of them turn failures into a false, empty or zero result
	/// instead of throwing, and each method's remarks say where that is not so.
	/// </summary>
	class stFile
	{

		/// <summary>
		/// Windows code page number for the same Shift-JIS encoding that the readers and writers
		/// below get by name.
		/// </summary>
		public const int EncodeID_ShiftJIS = 932;

		/// <summary>
		/// UTF-8でStreamReaderを新規作成する
		/// </summary>
		/// <param name="vFile"></param>
		/// <returns></returns>
		public static StreamReader CreateStreamReaderUTF8(string vFile)
		{
			// The reader still detects a byte order mark by default, so a UTF-16 file with a BOM
			// is read correctly too.
			return new StreamReader(vFile, Encoding.GetEncoding("UTF-8"));
		}
		/// <summary>
		/// SJisでStreamReaderを新規作成する
		/// </summary>
		/// <param name="vFile"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public static StreamReader CreateStreamReaderSJIS(string vFile)
		{
			return new StreamReader(vFile, Encoding.GetEncoding("Shift-JIS"));
		}

		/// <summary>
		/// StreamWriterを新規作成し、SJISでテキストファイルを上書きする
		/// </summary>
		/// <param name="vFile"></param>
		/// <returns></returns>
		public static StreamWriter CreateStreamWriterSJIS(string vFile)
		{
			return CreateStreamWriterSJIS(vFile, false);
		}
		public static StreamWriter CreateStreamWriterSJIS(string vFile, bool vAppend)
		{
			return new StreamWriter(vFile, vAppend, Encoding.GetEncoding("Shift-JIS"));
		}
		/// <summary>
		/// 新規にStreamWriterを作成し、UTF-8でテキストファイルを上書きする
		/// </summary>
		/// <param name="vFile"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public static StreamWriter CreateStreamWriterUTF8(string vFile)
		{
			return CreateStreamWriterUTF8(vFile, false);
		}
		public static StreamWriter CreateStreamWriterUTF8(string vFile, bool vAppend)
		{
			// The encoding from GetEncoding("UTF-8") writes a BOM at the start of a new or
			// overwritten file.
			return new StreamWriter(vFile, vAppend, Encoding.GetEncoding("UTF-8"));
		}

		/// <summary>
		/// ファイル名に使用できない文字を置換する
		/// </summary>
		/// <param name="v_src_file_name"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public static String ReplaceFineFileNameStr(string v_src_file_name)
		{
			// Slashes are replaced as well, so pass only a name and not a whole path. Comma and
			// semicolon are also replaced, so "a:b,c" becomes "a_b_c".
			return Regex.Replace(v_src_file_name, @"[\\/:,;*?""<>|]", "_");
		}

		/// <summary>
		/// ファイルの存在チェック
		/// </summary>
		/// <param name="v_FilePath">ファイルパス</param>
		/// <returns>true：存在する　false：存在しない</returns>
		public static bool Exist(string v_FilePath)
		{
			return File.Exists(v_FilePath);
		}

		/// <summary>
		/// フォルダの存在チェック
		/// </summary>
		/// <param name="v_FolderPath">フォルダパス</param>
		/// <returns>true：存在する　false：存在しない</returns>
		public static bool ExistFolder(string v_FolderPath)
		{
			return System.IO.Directory.Exists(v_FolderPath);
		}

		/// <summary>
		/// 拡張子を差し替える
		/// </summary>
		/// <param name="v_FilePath">ファイルパス</param>
		/// <param name="vNewExt">新しい拡張子パターン「.csv」</param>
		/// <returns>置換されたファイルパス</returns>
		/// <remarks>存在チェックや拡張子のチェックは行わない</remarks>
		public static string ReplaceExtension(string v_FilePath, string vNewExt)
		{
			try
			{
				if (v_FilePath == null) return "";
				FileInfo Fi = new FileInfo(v_FilePath);
				// Cuts off the old extension and appends the new one, so "C:\d\b.txt" with ".csv"
				// gives "C:\d\b.csv". A path with no extension just gets vNewExt appended. Invalid
				// paths end in the catch and return "".
				return v_FilePath.Substring(0, v_FilePath.Length - Fi.Extension.Length) + vNewExt;
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// 拡張子取得
		/// </summary>
		/// <param name="v_FilePath">ファイルパス</param>
		/// <returns>拡張子 「.csv」</returns>
		/// <remarks>存在チェックは行わない</remarks>
		public static string GetExtension(string v_FilePath)
		{
			if (v_FilePath == null) return "";
			FileInfo Fi = new FileInfo(v_FilePath);
			return Fi.Extension;
		}

		/// <summary>
		/// ファイルサイズ取得
		/// </summary>
		/// <param name="v_FilePath">ファイルパス</param>
		/// <returns>バイト数</returns>
		/// <remarks>存在チェックは行わない</remarks>
		public static long GetLength(string v_FilePath)
		{
			if (v_FilePath == null) return 0;
			FileInfo Fi = new FileInfo(v_FilePath);
			// Throws if the file does not exist.
			return Fi.Length;
		}

		/// <summary>
		/// 更新日時セット
		/// </summary>
		/// <param name="v_FilePath"></param>
		/// <param name="vDateTime"></param>
		/// <returns></returns>
		/// <remarks>存在チェックは行わない</remarks>
		public static void SetLastWriteTime(string v_FilePath, DateTime vDateTime)
		{
			File.SetLastWriteTime(v_FilePath, vDateTime);
		}

		/// <summary>
		/// 更新日時取得
		/// </summary>
		/// <param name="v_FilePath"></param>
		/// <returns></returns>
		/// <remarks>存在チェックは行わない</remarks>
		public static DateTime GetLastWriteTime(string v_FilePath)
		{
			if (v_FilePath == null) return stcc.NullDate;
			FileInfo Fi = new FileInfo(v_FilePath);
			return Fi.LastWriteTime;
		}

		/// <summary>
		/// ファイルの削除
		/// </summary>
		/// <param name="vFilePath">ファイルパス</param>
		/// <returns>true：成功　false：失敗</returns>
		/// <remarks>存在チェックは行わない</remarks>
		public static bool Delete(string vFilePath, bool vErrMsg)
		{
			// When vErrMsg is true, exceptions reach the caller and the read-only attribute is not
			// cleared first.
			if (vErrMsg == false)
			{
				return Delete(vFilePath);
			}
			else
			{
				File.Delete(vFilePath);
				return true;
			}
		}
		/// <summary>
		/// ファイルの削除
		/// </summary>
		/// <param name="vFilePath">ファイルパス</param>
		/// <returns>true：成功　false：失敗</returns>
		public static bool Delete(string vFilePath)
		{
			if (Exist(vFilePath) == false) return false;
			try
			{
				FileInfo fi = new FileInfo(vFilePath);
				// File.Delete refuses read-only files, so the attribute is cleared first. Setting
				// Normal also drops every other attribute, which does not matter because the file
				// is deleted next.
				if (((int)fi.Attributes & (int)FileAttributes.ReadOnly) > 0)
				{
					fi.Attributes = FileAttributes.Normal;
				}
				File.Delete(vFilePath);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// ファイルの移動
		/// </summary>
		/// <param name="vOldFilePath"></param>
		/// <param name="vNewFilePath"></param>
		/// <returns></returns>
		public static bool Move(string vOldFilePath, string vNewFilePath)
		{
			if (Exist(vOldFilePath) == false) return false;
			// File.Move throws if the target exists, so the target is removed first and its result
			// is ignored. If that delete fails, the move throws and false is returned. If the move
			// fails after the delete, the old target is already gone.
			Delete(vNewFilePath);
			try
			{
				File.Move(vOldFilePath, vNewFilePath);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// ファイルのコピー
		/// </summary>
		/// <param name="vSrcFilePath"></param>
		/// <param name="vNewFilePath"></param>
		/// <returns></returns>
		public static bool Copy(string vSrcFilePath, string vNewFilePath)
		{
			if (Exist(vSrcFilePath) == false) return false;
			try
			{
				// Overwrites an existing target.
				File.Copy(vSrcFilePath, vNewFilePath, true);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// フォルダの作成
		/// </summary>
		/// <param name="vFolderPath"></param>
		/// <returns></returns>
		/// <remarks>存在チェックは行わない</remarks>
		public static bool CreateFolder(string vFolderPath)
		{
			try
			{
				// Succeeds when the folder already exists and creates any missing parent folders.
				Directory.CreateDirectory(vFolderPath);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// フォルダの移動
		/// </summary>
		/// <param name="vSrcPath"></param>
		/// <param name="vDesPath"></param>
		/// <returns></returns>
		/// <remarks>存在チェックは行わない</remarks>
		public static bool MoveFolder(string vSrcPath, string vDesPath)
		{
			try
			{
				Directory.Move(vSrcPath, vDesPath);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// フォルダの削除
		/// </summary>
		/// <param name="vFolderPath"></param>
		/// <returns></returns>
		/// <remarks>存在チェックは行わない</remarks>
		public static bool DeleteFolder(string vFolderPath)
		{
			try
			{
				var dirInfo = new DirectoryInfo(vFolderPath);
				// A recursive delete stops at read-only entries, so the whole tree is cleared
				// first. A missing folder throws here, and false is returned.
				RemoveReadonlyAttribute(dirInfo);
				dirInfo.Delete(true);
				return true;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Clears read-only on the folder, its files and all subfolders, recursing depth first.
		/// </summary>
		private static void RemoveReadonlyAttribute(System.IO.DirectoryInfo dirInfo)
		{
			//フォルダの読み取り専用属性を解除
			if ((dirInfo.Attributes & FileAttributes.ReadOnly) > 0)
			{
				dirInfo.Attributes = FileAttributes.Normal;
			}
			//フォルダ内のファイルの読み取り専用属性を解除
			foreach (System.IO.FileInfo fileInfo in dirInfo.GetFiles())
			{
				if ((fileInfo.Attributes & FileAttributes.ReadOnly) > 0)
				{
					fileInfo.Attributes = FileAttributes.Normal;
				}

			}
			//ディレクトリの場合は再帰を使用
			foreach (System.IO.DirectoryInfo d in dirInfo.GetDirectories())
			{
				RemoveReadonlyAttribute(d);
			}
		}

		/// <summary>
		/// フォルダ内のファイルをすべて削除する
		/// </summary>
		/// <param name="vFolderPath"></param>
		/// <returns></returns>
		/// <remarks>存在チェックは行わない</remarks>
		public static bool ClearFolder(string vFolderPath)
		{
			// Deletes and recreates the folder rather than removing files one by one. If the
			// folder does not exist, this returns false and the folder is not created.
			if (DeleteFolder(vFolderPath) == false) return false;
			if (CreateFolder(vFolderPath) == false) return false;
			return true;
		}

		/// <summary>
		/// パスからの最初にヒットしたファイル名を返す
		/// </summary>
		/// <param name="vFolderPath"></param>
		/// <param name="searchPattern"></param>
		/// <returns></returns>
		public static string FindFirst(string vFolderPath, string searchPattern)
		{
			// GetFiles does not promise any order, so "first" is whichever entry comes back first.
			// A missing folder throws.
			string[] files = Directory.GetFiles(vFolderPath, searchPattern, SearchOption.TopDirectoryOnly);
			if (files.Length == 0) return "";
			return files[0];
		}

		/// <summary>
		/// ファイル名を取得
		/// </summary>
		/// <param name="v_FilePath">ファイル名</param>
		/// <returns></returns>
		/// <remarks></remarks>
		public static string GetName(string v_FilePath)
		{
			return GetName(v_FilePath, true);
		}

		/// <summary>
		/// ファイル名を取得
		/// </summary>
		/// <param name="v_FilePath">ファイル名</param>
		/// <param name="v_RetExtension">trueの時に拡張子付きで返す</param>
		/// <returns></returns>
		/// <remarks></remarks>
		public static string GetName(string v_FilePath, bool v_RetExtension)
		{
			if (v_FilePath == null) return "";
			FileInfo Fi = new FileInfo(v_FilePath);

			if (v_RetExtension)
			{
				return Fi.Name;
			}
			else
			{
				// Removes only the last extension, so "a.tar.gz" gives "a.tar".
				return Fi.Name.Substring(0, Fi.Name.Length - Fi.Extension.Length);
			}
		}

		/// <summary>
		/// フォルダ名を取得する
		/// </summary>
		/// <param name="v_FilePath"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public static string GetFolderName(string v_FilePath)
		{
			return Path.GetDirectoryName(v_FilePath);
		}

		/// <summary>
		/// ファイルサイズを取得する
		/// </summary>
		/// <param name="vFile"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public static long GetSize(string vFile)
		{
			FileInfo f = new FileInfo(vFile);
			return f.Length;
		}

		#region "Directory"

		/// <summary>
		/// 配下のフォルダ、ファイルのパスを作成する
		/// </summary>
		/// <param name="folder"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public static ArrayList CreateFileList(string folder)
		{
			return CreateFileList(folder, "*", SearchOption.TopDirectoryOnly);
		}

		/// <summary>
		/// 配下のフォルダ、ファイルのパスを作成する
		/// (非表示ファイルもパスにマッチするものは取得する)
		/// </summary>
		/// <param name="folder"></param>
		/// <param name="vSearchOption"></param>
		/// <returns></returns>
		public static ArrayList CreateFileList(string folder, SearchOption vSearchOption)
		{
			return CreateFileList(folder, "*", vSearchOption);
		}

		/// <summary>
		/// 配下のフォルダ、ファイルのパスを作成する
		/// </summary>
		/// <param name="folder"></param>
		/// <param name="searchPattern"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public static ArrayList CreateFileList(string folder, string searchPattern)
		{
			return CreateFileList(folder, searchPattern, SearchOption.TopDirectoryOnly);
		}

		/// <summary>
		/// 配下のフォルダ、ファイルのパスを作成する
		/// </summary>
		/// <param name="folder"></param>
		/// <param name="searchPattern"></param>
		/// <param name="vSearchOption"></param>
		/// <returns></returns>
		public static ArrayList CreateFileList(string folder, string searchPattern, SearchOption vSearchOption)
		{
			// Only file paths are collected. Folders are never added.
			ArrayList files = new ArrayList();
			GetAllFiles(folder, searchPattern, vSearchOption, ref files);
			return files;
		}

		/// <summary>
		/// フォルダ以下に存在するファイルを検索
		/// </summary>
		/// <param name="folder"></param>
		/// <param name="searchPattern"></param>
		/// <param name="vSearchOption"></param>
		/// <param name="files"></param>
		/// <remarks></remarks>
		public static void GetAllFiles(string folder, string searchPattern, SearchOption vSearchOption, ref ArrayList files)
		{
			string[] wList;

			wList = Directory.GetFiles(folder, searchPattern, vSearchOption);

			// Appends to the caller's list without clearing it, so repeated calls with the same
			// list accumulate paths.
			files.AddRange(wList);
		}

		#endregion
	}
}
