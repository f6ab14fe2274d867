/*
 * Static string helpers: character counting, a quote-aware CSV splitter, padding and repetition,
 * character-based Left/Right/cut functions that first turn any object into a string through
 * stcc.Str, and Shift-JIS byte-based length and substring functions. The Shift-JIS helpers encode
 * with ConvertToSJis, work on the byte array, use IsLeadByteSJis so that a result does not end on
 * half of a two-byte character, and decode back with ConvertFromSJis.
 */
using System;
using System.Collections.Generic;
using System.Text;

class stStr
{
    /// <summary>
    /// 文字数を数える
    /// </summary>
    /// <param name="vSrcStr"></param>
    /// <param name="vChar"></param>
    /// <returns></returns>
    public static int CharCount(string vSrcStr, char vChar)
    {
        // Counts exact, case-sensitive matches; a null string throws at ToCharArray.
        char[] Chars = vSrcStr.ToCharArray();
        int ret = 0;
        for (int ai = 0; ai < Chars.Length; ai++)
        {
            if (Chars[ai] == vChar)
            {
                ret++;
            }
        }
        return ret;
    }


    /// <summary>
    /// CSV文字列を分割する(ダブルクォートで囲まれた値は囲みを外す)
    /// </summary>
    /// <param name="vCsvString"></param>
    /// <returns></returns>
    public static string[] SplitCsv(string vCsvString)
    {
        return SplitCsv(vCsvString, 0);
    }
    /// <summary>
    /// Commas inside double quotes do not split a field. A field whose trimmed text starts and ends
    /// with a quote loses those outer quotes, while quotes inside are kept as they are. Example:
    /// a,"b,c", d gives a, b,c and " d", with the leading space kept.
    /// </summary>
    public static string[] SplitCsv(string vCsvString, int vMaxColumCount)
    {
        string str = vCsvString;

        if (str == null)
        {
            throw new ArgumentNullException("str");
        }

        // Whitespace-only input returns an empty array, without padding up to vMaxColumCount.
        if (str.Trim() == "")
        {
            return new string[] {
                    };
        }

        int i, length;
        int startIndex;
        char c;
        bool quoting;

        List<string> mid = new List<string>();
        string tmp = "";

        i = 0;
        length = str.Length;
        startIndex = 0;
        c = '\0';
        quoting = false;

        for (; i < length; i++)
        {
            c = str[i];
            if (!quoting && c == ',')
            {
                tmp = str.Substring(startIndex, i - startIndex);
                if (tmp.Trim().StartsWith("\"") && tmp.Trim().EndsWith("\""))
                {
                    tmp = tmp.Trim().Substring(1, tmp.Trim().Length - 2);
                }
                mid.Add(tmp);
                startIndex = i + 1;
            }
            else if (c == '\"')
            {
                quoting = !quoting;
            }
        }

        // A trailing comma still yields one empty final field, so "a," gives two fields.
        if ((i - startIndex) > 0)
        {
            tmp = str.Substring(startIndex, i - startIndex);
            if (tmp.Trim().StartsWith("\"") && tmp.Trim().EndsWith("\""))
            {
                tmp = tmp.Trim().Substring(1, tmp.Trim().Length - 2);
            }
            mid.Add(tmp);
        }
        else
        {
            tmp = "";
            mid.Add(tmp);
        }
        // Short rows are padded with empty strings up to vMaxColumCount; longer rows are not
        // truncated, and 0 means no padding.
        if (vMaxColumCount > mid.Count)
        {
            int addCount = vMaxColumCount - mid.Count;
            for (int li = 0; li < addCount; li++)
            {
                mid.Add("");
            }
        }
        return mid.ToArray();
    }

    public static string Space(int v_Length)
    {
        return new string(' ', v_Length);
    }
    /// <summary>
    /// 文字列を指定数分、繰り返す
    /// </summary>
    /// <param name="v_Str"></param>
    /// <param name="v_Length"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static string Continuous(string v_Str, int v_Length)
    {
        System.Text.StringBuilder b = new System.Text.StringBuilder();

        // A zero or negative v_Length gives an empty string.
        for (int i = 1; i <= v_Length; i++)
        {
            b.Append(v_Str);
        }
        return b.ToString();
    }
    public static string Continuous(char v_Char, int v_Length)
    {
        return new string(v_Char, v_Length);
    }

    /// <summary>
    /// Truncates to at most v_Len Shift-JIS bytes. IsKanji is true when the last copied byte is a
    /// lead byte still waiting for its trail byte; a byte right after a lead is never taken as a
    /// lead. When the cut falls between the two bytes, the dangling lead byte is dropped. Example:
    /// v_Len 3 over two two-byte characters keeps 2 bytes.
    /// </summary>
    public static string AdjApiStr(System.Text.StringBuilder v_Str, int v_Len)
    {
        byte[] B = ConvertToSJis(v_Str.ToString());
        int Len;

        if ((B.Length < v_Len))
        {
            Len = B.Length;
        }
        else
        {
            Len = v_Len;
        }

        byte[] NewB = new byte[Len];
        bool IsKanji = false;
        for (int i = 0; i < Len; i++)
        {
            NewB[i] = B[i];
            IsKanji = !IsKanji && IsLeadByteSJis(B[i]);
        }
        if (IsKanji)
        {
            Array.Resize(ref NewB, Len - 1);
        }
        return ConvertFromSJis(NewB);
    }

    /// <summary>
    /// 左切取: Object を文字列にして、指定された文字位置から後ろを返す
    /// </summary>
    /// <param name="v_Str">Object</param>
    /// <param name="vCutLength">切り落とす文字数</param>
    /// <returns>指定した文字以前を切り取った文字列</returns>
    public static string LeftCut(object v_Str, int vCutLength)
    {
        // Drops the first vCutLength characters, or returns "" when nothing would remain. Example:
        // "abcde" with 2 gives "cde".
        string str = stcc.Str(v_Str, false);

        if (str.Length - vCutLength <= 0)
        {
            return "";
        }
        else
        {
            return Right(str, str.Length - vCutLength);
        }
    }

    /// <summary>
    /// 右切取: Object を文字列にして、指定された文字位置から左を返す
    /// </summary>
    /// <param name="v_Str"></param>
    /// <param name="vCutLength">切り落とす文字数</param>
    /// <returns>指定した文字以降を切り取った文字列</returns>
    public static string RightCut(object v_Str, int vCutLength)
    {
        // Drops the last vCutLength characters. Example: "abcde" with 2 gives "abc".
        string str = stcc.Str(v_Str, false);
        if (str.Length - vCutLength <= 0)
        {
            return "";
        }
        else
        {
            return Left(str, str.Length - vCutLength);
        }
    }

    /// <summary>
    /// Clamps the length: zero or less gives "", and a length beyond the end gives the whole
    /// string.
    /// </summary>
    public static string Left(object v_Str, int vLength)
    {
        if (vLength <= 0)
        {
            return "";
        }
        else if (vLength >= stcc.Str(v_Str, false).Length)
        {
            return stcc.Str(v_Str, false);
        }
        else
        {
            return stcc.Str(v_Str, false).Substring(0, vLength);
        }
    }

    public static string Right(object v_Str, int vLength)
    {
        if (vLength <= 0)
        {
            return "";
        }
        else if (vLength >= stcc.Str(v_Str, false).Length)
        {
            return stcc.Str(v_Str, false);
        }
        else
        {
            int st = stcc.Str(v_Str, false).Length;
            return stcc.Str(v_Str, false).Substring(st - vLength, vLength);
        }
    }

    /// <summary>
    /// Character-based and clamped: a start beyond the end gives "", a negative start behaves like
    /// 0, and a length that runs past the end returns the rest. Example: ("abcdef", 2, 3) gives
    /// "cde".
    /// </summary>
    public static string SubString(object v_Str, int vStartIndex, int vLength)
    {
        if (vLength <= 0)
        {
            return "";
        }
        else
        {
            int srcLen = stcc.Str(v_Str, false).Length;
            string TmpStr = Right(stcc.Str(v_Str, false), srcLen - vStartIndex);
            TmpStr = Left(TmpStr, vLength);
            return TmpStr;
        }
    }

    /// <summary>
    /// Counts bytes, not characters, so a two-byte Shift-JIS character counts 2.
    /// </summary>
    public static int LengthSJis(string v_Str)
    {
        byte[] B = ConvertToSJis(v_Str.ToString());
        return B.Length;
    }

    public static string LeftSJis(object v_Str, int vLength)
    {
        return SubstringSJis(stcc.Str(v_Str), 0, vLength);
    }

    public static string LeftSJis(string v_Str, int vLength)
    {
        return SubstringSJis(v_Str, 0, vLength);
    }

    /// <summary>
    /// Prepends vLength spaces, then takes vLength bytes starting at the source's byte length. The
    /// result is right-aligned and space-padded when the source is shorter. Example: "ab" with 4
    /// gives "  ab", and "abcdef" with 2 gives "ef".
    /// </summary>
    public static string RightSJis(string v_Str, int vLength)
    {
        int SrcLen = LengthSJis(v_Str);
        return SubstringSJis(Space(vLength) + v_Str, SrcLen, vLength);
    }

    /// <summary>
    /// Always decodes exactly vLength bytes, pre-filled with spaces, so a vStart at or past the end
    /// gives all spaces. At vStart, IsKanji still describes the previous byte, so a trail byte
    /// there becomes a space. In the last slot, IsKanji describes the current byte, so a lead byte
    /// there becomes a space. Example: bytes L1 T1 L2 T2 with vStart 1 and vLength 2 give two
    /// spaces.
    /// </summary>
    public static string SubstringSJis(string v_Str, int vStart, int vLength)
    {
        byte[] B = ConvertToSJis(v_Str.ToString());
        byte[] NewB = new byte[vLength];
        byte C;
        bool IsKanji;
        int j;

        for (j = 0; j < vLength; j++)
        {
            NewB[j] = 32;
        }

        int k = -1;
        IsKanji = false;
        for (int i = 0; i < B.Length; i++)
        {
            C = B[i];
            if ((i == vStart) && k + 1 < vLength)
            {
                k++;
                if (IsKanji)
                {
                    NewB[k] = 32;
                }
                else
                {
                    NewB[k] = C;
                }
            }

            if (!IsKanji && IsLeadByteSJis(C))
            {
                IsKanji = true;
            }
            else
            {
                IsKanji = false;
            }

            if (vStart < i && k + 1 < vLength)
            {
                k++;
                if ((k + 1) == vLength)
                {
                    if (IsKanji)
                    {
                        NewB[k] = 32;
                    }
                    else
                    {
                        NewB[k] = C;
                    }
                }
                else
                {
                    NewB[k] = C;
                }
            }
        }
        return ConvertFromSJis(NewB);
    }


    public static byte[] ConvertToSJis(string v_Src)
    {
        return Encoding.GetEncoding("shift-jis").GetBytes(v_Src);
    }

    public static string ConvertFromSJis(byte[] v_Src)
    {
        return Encoding.GetEncoding("shift-jis").GetString(v_Src);
    }

    /// <summary>
    /// Shift_JISの2バイト文字の1バイト目か（半角カナは1バイト）
    /// </summary>
    private static bool IsLeadByteSJis(byte b)
    {
        return (0x81 <= b && b <= 0x9F) || 0xE0 <= b;
    }

    /// <summary>
    /// 文字コードを取得する
    /// </summary>
    /// <param name="character"></param>
    /// <returns></returns>
    public static int Asc(char character)
    {
        return (int)character;
    }
    /// <summary>
    /// 文字コードに対応する文字データを返す
    /// </summary>
    /// <param name="charCode"></param>
    /// <returns></returns>
    public static char Chr(uint charCode)
    {
        // Codes 0 to 255 map directly to that char; any larger code returns (char)0 instead of
        // throwing.
        if (charCode < 256)
        {
            return (char)charCode;
        }
        return (char)0;
    }
}
