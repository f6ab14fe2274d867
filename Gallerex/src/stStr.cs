/*
 * Provides static string helpers: a quote-aware CSV splitter, repeat and padding builders, and
 * Left, Right and SubString variants that clamp bad lengths instead of throwing. A further group
 * measures and cuts text by its Shift-JIS byte count. Those cutters convert the text to bytes and
 * walk them with IsLeadByteSJis to know when a byte starts a double-byte character. A character
 * split at a cut edge is dropped or blanked, so the result decodes without half characters. Left,
 * Right, LeftCut, RightCut and SubString first pass their object input through stcc.Str.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Gallerex;

/// <summary>
///　文字列操作モジュール
/// </summary>
class stStr
{
    /// <summary>
    /// 文字数カウント
    /// </summary>
    /// <param name="vSrcStr">検査対象文字列</param>
    /// <param name="vChar">検査する文字</param>
    /// <returns>文字数</returns>
    public static int CharCount(string vSrcStr, char vChar)
    {
        // An empty string gives 0, and null throws.
        char[] chars = vSrcStr.ToCharArray();
        int count = 0;
        for (int i = 0; i < chars.Length; i++)
        {
            if (chars[i] == vChar)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// CSVからStringの配列に分割して返す
    /// </summary>
    /// <param name="vCsvString">CSV文字列</param>
    /// <returns>stringの配列</returns>
    public static string[] SplitCsv(string vCsvString)
    {
        // No padding is applied, so the result has as many fields as the line holds.
        return stStr.SplitCsv(vCsvString, 0);
    }

    /// <summary>
    /// CSVからStringの配列に分割して返す
    /// </summary>
    /// <param name="vCsvString">CSV文字列</param>
    /// <param name="vMaxColumCount">列数</param>
    /// <returns></returns>
    public static string[] SplitCsv(string vCsvString, int vMaxColumCount)
    {
        string str = vCsvString;
        if (str == null)
        {
            throw new ArgumentNullException("str");
        }

        // Null throws. Blank or whitespace-only input gives an empty array rather than one empty
        // field.
        if (str.Trim() == "")
        {
            return new string[0];
        }

        int i, strLen, startIndex;
        char c;
        bool quoting;
        List<string> arrayList = new List<string>();
        string field = "";

        i = 0;
        strLen = str.Length;
        startIndex = 0;
        c = '\0';
        quoting = false;

        // Every double quote toggles quoting, so commas inside quotes stay in the field. A doubled
        // quote inside a field toggles twice and is kept as two quote characters.
        for (; i < strLen; i++)
        {
            c = str[i];

            if ((quoting == false) && (c == ','))
            {
                field = str.Substring(startIndex, i - startIndex);
                // Outer quotes are removed only when the trimmed field both starts and ends with a
                // quote, and then the field is also trimmed; unquoted fields keep their spaces.
                // For example, 1, key ,"a,b" gives "1", " key " and "a,b".
                if (field.Trim().StartsWith("\"") && field.Trim().EndsWith("\"")) field = field.Trim().Substring(1, field.Trim().Length - 2);

                arrayList.Add(field);
                startIndex = (i + 1);
            }
            else if (c == '"')
            {
                quoting = !quoting;
            }

        }

        // Text after the last comma is always added, so a trailing comma yields a final empty
        // field and non-blank input yields at least one field.
        field = "";
        if ((i - startIndex) > 0)
        {
            field = str.Substring(startIndex, i - startIndex);
            if (field.Trim().StartsWith("\"") && field.Trim().EndsWith("\"")) field = field.Trim().Substring(1, field.Trim().Length - 2);
        }

        arrayList.Add(field);

        // Pads with empty fields up to vMaxColumCount but never truncates longer rows.
        if (vMaxColumCount > arrayList.Count)
        {
            int add_cnt = vMaxColumCount - arrayList.Count;
            for (int i2 = 0; i2 < add_cnt; i2++)
            {
                arrayList.Add(""); //項目を追加
            }
        }

        return arrayList.ToArray();
    }

    /// <summary>
    /// 空白の文字を生成
    /// </summary>
    public static string Space(int v_Length)
    {
        return new String(' ', v_Length);
    }

    /// <summary>
    /// 文字を連続させて生成
    /// </summary>
    public static string Continuous(string v_Str, int v_Length)
    {
        StringBuilder retSb = new StringBuilder();
        // Zero or negative v_Length gives "".
        for (int i = 1; i <= v_Length; i++)
        {
            retSb.Append(v_Str);
        }

        return retSb.ToString();
    }
    /// <summary>
    /// 文字を連続させて生成
    /// </summary>
    public static string Continuous(char v_Char, int v_Length)
    {
        return (new String(v_Char, v_Length));
    }

    /// <summary>
    /// 外部連携用の文字列操作
    /// </summary> 
    /// <param name="v_Str"></param>
    /// <param name="v_Len"></param>
    /// <returns></returns>
    public static string AdjApiStr(StringBuilder v_Str, int v_Len)
    {
        byte[] sjisDataBefore;

        sjisDataBefore = ConvertToSJis(v_Str.ToString());

        int copyLen;

        // Copies at most v_Len Shift-JIS bytes.
        if (sjisDataBefore.Length < v_Len)
        {
            copyLen = sjisDataBefore.Length;
        }
        else
        {
            copyLen = v_Len;
        }


        byte[] sjisDataAfter = new byte[copyLen];
        bool SecondDouble = false;
        for (int i = 0; i < copyLen; i++)
        {
            sjisDataAfter[i] = sjisDataBefore[i];
            // SecondDouble is true when the byte just copied is a lead byte still waiting for its
            // trail byte. A trail byte or a single-byte character resets it.
            SecondDouble = !SecondDouble && IsLeadByteSJis(sjisDataBefore[i]);
        }
        // A cut ending on a lead byte drops that byte. For example, "Aあ" is 41 82 A0; with v_Len 2
        // the copy is 41 82, and since 82 is a lead byte only "A" is returned.
        if (SecondDouble)
        {
            Array.Resize(ref sjisDataAfter, copyLen - 1);
        }

        return ConvertFromSJis(sjisDataAfter);
    }


    /// <summary>
    /// Shift_Jisエンコーディングでの長さを返す(Utf8等の全角文字の場合0となる事を防止)
    /// </summary>    
    public static int LengthSJis(string v_Str)
    {

        byte[] sjisData;

        // Counts encoded bytes, not characters: "aあ" gives 3.
        sjisData = ConvertToSJis(stcc.Str(v_Str));

        return sjisData.Length;
    }

    /// <summary>
    /// 前からカットした結果を返す
    /// </summary>
    public static string LeftCut(object v_Str, int vCutLength)
    {
        string str = stcc.Str(v_Str, false);
        // Cutting as many characters as the string holds, or more, gives "".
        if ((str.Length - vCutLength) <= 0)
            return "";

        return stStr.Right(str, str.Length - vCutLength);

    }
    /// <summary>
    /// 後ろからカットした結果を返す
    /// </summary>
    public static string RightCut(object v_Str, int vCutLength)
    {
        string str = stcc.Str(v_Str, false);
        // RightCut("abc\n", 1) gives "abc"; stApp's gladj uses this to strip trailing breaks.
        if ((str.Length - vCutLength) <= 0)
            return "";

        return stStr.Left(str, str.Length - vCutLength);
    }


    /// <summary>
    /// 文字列を前から取り出す
    /// </summary>
    public static string Left(object v_Str, int vLength)
    {
        //vLengthが0以下なら、空白を返す
        if (vLength <= 0)
            return "";

        //元々の文字列の長さ以上のvLengthを指定したら、元の文字列
        if (vLength >= stcc.Str(v_Str, false).Length)
            return stcc.Str(v_Str, false);

        return stcc.Str(v_Str, false).Substring(0, vLength);
    }

    /// <summary>
    /// 文字列を後ろから取り出す
    /// </summary>
    public static string Right(object v_Str, int vLength)
    {
        //vLengthが0以下なら、空白を返す
        if (vLength <= 0)
            return "";

        //元々の文字列の長さ以上のvLengthを指定したら、元の文字列
        if (vLength >= stcc.Str(v_Str, false).Length)
            return stcc.Str(v_Str, false);

        int iLength = stcc.Str(v_Str, false).Length;
        return stcc.Str(v_Str, false).Substring(iLength - vLength, vLength);
    }

    /// <summary>
    /// 文字列を任意位置から取り出す
    /// </summary>
    public static string SubString(object v_Str, int vStartIndex, int vLength)
    {
        //vLengthが0以下なら、空白を返す
        if (vLength <= 0)
            return "";

        int iLength = stcc.Str(v_Str, false).Length;

        //vStartIndexからのvLengthを切り出す
        string retStr = stStr.Right(stcc.Str(v_Str, false), iLength - vStartIndex);
        return stStr.Left(retStr, vLength);
    }

    /// <summary>
    /// Shift_Jisコードでの、文字列の切り出し（文字列左から）
    /// </summary>
    public static string LeftSJis(object v_Str, int vLength)
    {
        // The result always spans vLength bytes, padded with spaces when the text is shorter.
        return SubstringSJis(stcc.Str(v_Str, false), 0, vLength);
    }

    /// <summary>
    /// Shift_Jisコードでの、文字列の切り出し（文字列左から）
    /// </summary>
    public static string LeftSJis(string v_Str, int vLength)
    {
        return SubstringSJis(v_Str, 0, vLength);
    }

    /// <summary>
    /// Shift_Jisコードでの、文字列の切り出し（文字列右から）
    /// </summary>
    public static string RightSJis(string v_Str, int vLength)
    {
        int iStrLen = LengthSJis(v_Str);
        // Prefixing vLength spaces and starting at the original byte length takes the last vLength
        // bytes, right-aligned: "ab" with 4 gives "  ab".
        return SubstringSJis(stStr.Space(vLength) + v_Str, iStrLen, vLength);
    }

    /// <summary>
    /// Shift_Jisコードでの、文字列の切り出し
    /// </summary>
    public static string SubstringSJis(string v_Str, int vStart, int vLength)
    {
        byte[] sjisData = ConvertToSJis(v_Str.ToString());
        byte[] cutData = new byte[vLength];
        int index = -1;
        byte b;
        bool SecondDouble = false;

        // The output always has vLength bytes, and slots that receive no source byte stay spaces.
        for (int i = 0; i < vLength; i++)
        {
            cutData[i] = (byte)0x20;
        }

        for (int i = 0; i < sjisData.Length; i++)
        {
            b = sjisData[i];

            // While SecondDouble is still set, byte i is the trail half of a character that began
            // before vStart, so it is replaced by a space.
            if (i == vStart && index + 1 < vLength)
            {
                index++;
                if (SecondDouble)
                {
                    cutData[index] = (byte)0x20;
                }
                else
                {
                    cutData[index] = b;
                }
            }

            // After this update SecondDouble means byte i itself is a lead byte, which the
            // last-slot check below relies on.
            if (SecondDouble == false && IsLeadByteSJis(b))
            {
                //2バイト目になる事を教える
                SecondDouble = true;
            }
            else
            {
                SecondDouble = false;
            }

            if (vStart < i && index + 1 < vLength)
            {
                index++;
                // A lead byte landing in the last slot would lose its trail byte, so it becomes a
                // space. For example, "あいう" with vStart 1 and vLength 4 gives a space, い, then a
                // space.
                if (index + 1 == vLength)
                {
                    if (SecondDouble)
                    {
                        cutData[index] = (byte)0x20;
                    }
                    else
                    {
                        cutData[index] = b;
                    }
                }
                else
                {
                    cutData[index] = b;
                }
            }
        }

        return ConvertFromSJis(cutData);
    }

    /// <summary>
    /// 文字列から、SJisのバイト配列に変換
    /// </summary>
    /// <param name="v_Src">変換元の文字列</param>
    /// <returns>SJisのバイト配列</returns>
    public static byte[] ConvertToSJis(string v_Src)
    {
        System.Text.Encoding eSJ = System.Text.Encoding.GetEncoding("shift-jis");

        return eSJ.GetBytes(v_Src);

    }

    /// <summary>
    /// SJisのバイト配列から、ｓｔｒｉｎｇ型変換
    /// </summary>
    /// <param name="v_Src">変換元のバイト配列</param>
    /// <returns>文字列</returns>
    public static string ConvertFromSJis(byte[] v_Src)
    {
        System.Text.Encoding eSJ = System.Text.Encoding.GetEncoding("shift-jis");

        return eSJ.GetString(v_Src);
    }

    /// <summary>
    /// Shift_JISの2バイト文字の1バイト目か（半角カナは1バイト）
    /// </summary>
    private static bool IsLeadByteSJis(byte b)
    {
        // Lead bytes are 0x81-0x9F and 0xE0-0xFF. Bytes 0xA1-0xDF are single-byte half-width
        // katakana and count as one character.
        return (0x81 <= b && b <= 0x9F) || 0xE0 <= b;
    }

    public static int Asc(char character)
    {
        // Returns the UTF-16 code unit, not a Shift-JIS code.
        return character;
    }

    /// <summary>
    /// 文字を生成する
    /// </summary>
    /// <param name="charCode">Unicode</param>
    /// <returns></returns>
    public static char Chr(uint charCode)
    {
        // Codes below 0x100 map straight to that character. Any larger code returns '\0' rather
        // than the Unicode character.
        if (charCode < 0x100)
            return (char)charCode;
        else
            return '\0';
    }

}
