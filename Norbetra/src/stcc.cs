/*
 * Static helpers that turn loosely typed values into numbers, dates and strings without throwing,
 * falling back to 0, an empty string or a year-1900 sentinel. Every numeric converter first passes
 * the value's text through AdjNumStr, which drops commas and returns "0" for any stray character,
 * then parses it as double. The integer converters add half-away-from-zero rounding or truncation
 * toward zero on top. Division goes through Dev, which yields 0 instead of dividing by zero, and
 * the date helpers share makeDate to clamp out-of-range parts.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;

internal static class stcc
{
	#region [11/01/31 足し算式AdjPlus]
	/// <summary>
	/// 負の値ならば、０を返す。
	/// </summary>
	/// <param name="v_value"></param>
	/// <returns></returns>
	public static int AdjPlus(int v_value)
	{
		// -3 becomes 0; zero and positive values pass through unchanged.
		if (0 <= v_value)
		{
			return v_value;
		}
		else
		{
			return 0;
		}
	}

	#endregion

	#region [2003/03/25 誤差を考慮しつつ等値比較する Compare(double vX,double vY)]
	/// <summary>
	/// 誤差を考慮しつつ等値比較する。
	/// </summary>
	/// <param name="vLeftVal">判定の左辺値</param>
	/// <param name="vRightVal">判定の右辺値</param>
	/// <returns></returns>
	public static Boolean Compare(double vLeftVal, double vRightVal)
	{
		return Compare(vLeftVal, "=", vRightVal);
	}
	/// <summary>
	/// 誤差を考慮しつつ比較する。
	/// </summary>
	/// <param name="vLeftVal">判定の左辺値</param>
	/// <param name="vOpe">比較演算子</param>
	/// <param name="vRightVal">判定の右辺値</param>
	/// <returns></returns>
	public static Boolean Compare(double vLeftVal, string vOpe, double vRightVal)
	{
		// The tolerance is absolute, not relative, so 1.00000005 equals 1.0, and so would two tiny
		// values that differ by orders of magnitude.
		const double preCi = 0.0000001;
		return Compare(vLeftVal, vOpe, vRightVal, preCi);
	}
	/// <summary>
	/// 誤差を考慮しつつ比較する。
	/// </summary>
	/// <param name="vLeftVal">判定の左辺値</param>
	/// <param name="vOpe">比較演算子</param>
	/// <param name="vRightVal">判定の右辺値</param>
	/// <param name="vAccuracy">許容誤差</param>
	/// <returns></returns>
	public static Boolean Compare(double vLeftVal, string vOpe, double vRightVal, double vAccuracy)
	{
		// vOpe is tested character by character, so ">=" succeeds if either the tolerant equality
		// or the strict greater-than holds; for ">=" with 0.99999999 and 1.0 the equality branch
		// returns true. A string with none of =, > or < always yields false, and a null vOpe
		// throws.
		if ((vOpe.IndexOf('=') >= 0) && (Math.Abs(vLeftVal - vRightVal) < vAccuracy))
		{
			return true;
		}
		else if ((vOpe.IndexOf('>') >= 0) && (vLeftVal > vRightVal))
		{
			return true;
		}
		else if ((vOpe.IndexOf('<') >= 0) && (vLeftVal < vRightVal))
		{
			return true;
		}
		return false;
	}
	#endregion

	#region [2002/05/29 int型及び、float型に変換(0で割ったりしない） DevInt(object vNum,object vDen) DevFloat(object vNum,object vDen) 
	/// <summary>
	/// ゼロ割防止をかけながら除算を行い、Long型に切り詰めて返す
	/// </summary>
	/// <param name="vNum">分子</param>
	/// <param name="vDen">分母</param>
	/// <returns></returns>
	public static Int64 DevLong(object vNum, object vDen)
	{
		return Long(Dev(vNum, vDen));
	}
	/// <summary>
	/// ゼロ割防止をかけながら除算を行い、Long型に四捨五入して返す
	/// </summary>
	/// <param name="vNum">分子</param>
	/// <param name="vDen">分母</param>
	/// <returns></returns>
	public static Int64 DevRoundLong(object vNum, object vDen)
	{
		return LongRound(Dev(vNum, vDen));
	}
	/// <summary>
	/// ゼロ割防止をかけながら除算を行い、int型に切り詰めて返す
	/// </summary>
	/// <param name="vNum">分子</param>
	/// <param name="vDen">分母</param>
	/// <returns></returns>
	public static int DevInt(object vNum, object vDen)
	{
		// Truncates toward zero: Dev(-7, 2) = -3.5 gives -3 here, while DevRoundInt gives -4.
		return Int(Dev(vNum, vDen));
	}
	/// <summary>
	/// ゼロ割防止をかけながら除算を行い、int型に四捨五入して返す
	/// </summary>
	/// <param name="vNum">分子</param>
	/// <param name="vDen">分母</param>
	/// <returns></returns>
	public static int DevRoundInt(object vNum, object vDen)
	{
		return IntRound(Dev(vNum, vDen));
	}
	public static int ModInt(object vNum, object vDen)
	{
		try
		{
			// A zero divisor makes % return NaN, whose text AdjNumStr rejects, so Int returns 0;
			// ModInt(7.5, 2) gives 1.5 and then 1.
			return Int(Double(vNum) % Double(vDen));
		}
		catch
		{
			return 0;
		}
	}
	/// <summary>
	/// ゼロ割防止をかけながら除算を行う。
	/// </summary>
	/// <param name="vNum">分子</param>
	/// <param name="vDen">分母</param>
	/// <returns></returns>
	public static float DevFloat(object vNum, object vDen)
	{
		return Float(Dev(vNum, vDen));
	}
	/// <summary>
	/// ゼロ割防止をかけながら除算を行う。
	/// </summary>
	/// <param name="vNum">分子</param>
	/// <param name="vDen">分母</param>
	/// <returns></returns>
	public static double Dev(object vNum, object vDen)
	{
		// Any operand that fails to convert also counts as 0, so Dev("abc", 5) and Dev(5, null)
		// both return 0, while Dev("1,000", 4) returns 250.
		if (Double(vNum) == 0 || Double(vDen) == 0)
		{
			return 0;
		}

		try
		{
			return Double(vNum) / Double(vDen);
		}
		catch
		{
			return 0;
		}
	}
	#endregion

	#region [2005/10/20 論理型型に変換 boolean (object v_Val)]
	/// <summary>
	/// Object型の引数を論理型に変換する。変換できない場合は、Falseを返す。
	/// 【 objectの -> boolean型へ】
	/// </summary>
	public static Boolean Bool(object vVal)
	{
		try
		{
			String buf = Str(vVal);
			// Int truncates, so "1.9" counts as 1 and is true; null becomes "" and gives false.
			return (Int(buf) == 1) || (buf.ToLower() == "true");
		}
		catch
		{
			return false;
		}
	}
	#endregion

	#region [2002/03/15 日付型に変換 DateTime Date(object v_Val ) ] 「Date」の作成

	/// <summary>
	/// 日付型を返すメソッド。
	/// </summary>
	/// <param name="v_Year"></param>
	/// <param name="v_Mon"></param>
	/// <param name="v_Day"></param>
	/// <returns></returns>
	public static DateTime makeDate(int v_Year, int v_Mon, int v_Day)
	{
		//月は１２を超えたら１２、０以下ならば１に補正する。
		int wkMon = v_Mon;
		if (12 < wkMon)
		{
			wkMon = 12;
		}
		if (wkMon <= 0)
		{
			wkMon = 1;
		}
		try
		{
			return new DateTime(v_Year, wkMon, v_Day);
		}
		catch
		{
			//日にちが月の日数を超えた場合は、月末日に超えた日数を加算する
			int wkMDay = DateTime.DaysInMonth(v_Year, wkMon);
			// Overflow days are added to the month's last day: day 33 in a 30-day month gives the
			// 3rd of the next month. Day 0 keeps the last day with no offset, and a negative day
			// falls to day 1. An out-of-range year still throws from DaysInMonth inside this
			// catch.
			int wkDay = 0;
			if (wkMDay < v_Day)
			{
				wkDay = v_Day - wkMDay;
			}
			//マイナスの場合は、１日にする
			if (v_Day < 0)
			{
				wkMDay = 1;
			}
			return (new DateTime(v_Year, wkMon, wkMDay)).AddDays(wkDay);
		}
	}
	/// <summary>
	/// 日付の設定がされているかどうかをチェックする 未設定の場合はTrueを返します
	/// </summary>
	/// <param name="vVal"></param>
	/// <returns></returns>
	public static Boolean isNullDate(object vVal)
	{
		// Any value whose year is 1900 or earlier counts as unset, matching the sentinel Date
		// returns on failure.
		if (Date(vVal).Year <= 1900)
		{
			return true;
		}

		return false;
	}
	/// <summary>
	/// 日付型に変換、変換できない場合は、（1900/01/01）を返す
	/// </summary>
	public static DateTime Date(object v_Val)
	{
		try
		{
			if (v_Val == null)
			{
				return makeDate(1900, 1, 1);
			}
			if (v_Val == DBNull.Value)
			{
				return makeDate(1900, 1, 1);
			}
			// Parsing follows the current culture's date format.
			return System.DateTime.Parse(v_Val.ToString());
		}
		catch
		{
			return makeDate(1900, 1, 1);
		}
	}

	/// <summary>
	/// Date cannot parse its argument here, so this holds the same year-1900 sentinel that failed
	/// conversions return, computed once at class initialisation.
	/// </summary>
	public static DateTime NullDate = stcc.Date("");
	#endregion

	#region [2003/09/05 double型に変換 Double (object v_S) ]
	/// <summary>
	/// Object型の引数をDouble型に変換する。変換できない場合は、0を返す。
	/// 【 objectの -> double型へ】
	/// </summary>
	public static double Double(object v_S)
	{
		try
		{
			if (v_S == null)
			{
				return 0;
			}
			// AdjNumStr has already stripped commas and reduced non-numeric text to "0", so
			// "1,234.5" parses to 1234.5 and "12kg" to 0.
			return double.Parse(AdjNumStr(v_S.ToString()));
		}
		catch
		{
			return 0;
		}
	}
	#endregion

	#region [2002/03/15 単精度型に変換 Single Single (object v_S) ] 「Single」=>「float」
	/// <summary>
	/// Object型の引数を単精度型に変換する。変換できない場合は、0を返す。
	/// 【 objectの -> Single(単精度の意味）】
	/// </summary>
	public static float Float(object v_S)
	{
		try
		{
			if (v_S == null)
			{
				return 0;
			}
			return float.Parse(AdjNumStr(v_S.ToString()));
		}
		catch
		{
			return 0;
		}
	}
	#endregion

	#region [Long型変数に変換 LongRound(object v_S) Long(object v_S)]
	/// <summary>
	/// Object型の引数をlong型に四捨五入で変換する。変換できない場合は、0を返す。
	/// </summary>
	public static long LongRound(object v_S)
	{
		return LongAdj(v_S, true);
	}
	/// <summary>
	/// Object型の引数をlong型に切り捨てで変換する。変換できない場合は、0を返す。
	/// </summary>
	public static long Long(object v_S)
	{
		return LongAdj(v_S, false);
	}
	private static long LongAdj(object v_S, Boolean vRound)
	{
		try
		{
			if (v_S == null)
			{
				return 0;
			}
			// The sign picks the direction so both modes are symmetric around zero; the value's
			// text is re-parsed in each branch.
			if (double.Parse(AdjNumStr(v_S.ToString())) < 0)
			{
				if (vRound == true)
				{
					// Subtracting 0.5001 and taking Ceiling rounds halves away from zero: -2.5
					// gives -3, and -2.4 gives -2.
					return (long)(Math.Ceiling(double.Parse(AdjNumStr(v_S.ToString())) - 0.5001));
				}
				else
				{
					// Ceiling on a negative value truncates toward zero: -2.7 gives -2.
					return (long)(Math.Ceiling(double.Parse(AdjNumStr(v_S.ToString()))));
				}
			}
			else
			{
				if (vRound == true)
				{
					// Positive side of the same rule: 2.5 gives 3, and 2.4 gives 2.
					return (long)(Math.Floor(double.Parse(AdjNumStr(v_S.ToString())) + 0.5001));
				}
				else
				{
					return (long)(Math.Floor(double.Parse(AdjNumStr(v_S.ToString()))));
				}
			}
		}
		catch
		{
			return 0;
		}
	}
	#endregion

	#region [int型変数に変換 IntRound(object v_S) Int(object v_S)]
	/// <summary>
	/// Object型の引数をint型に四捨五入で変換する。変換できない場合は、0を返す。
	/// </summary>
	public static int IntRound(object v_S)
	{
		return IntAdj(v_S, true);
	}
	/// <summary>
	/// Object型の引数をint型に切り捨てで変換する。変換できない場合は、0を返す。
	/// </summary>
	public static int Int(object v_S)
	{
		return IntAdj(v_S, false);
	}
	/// <summary>
	/// Mirrors LongAdj with an int result: 2.5 gives 3, and -2.7 truncates to -2.
	/// </summary>
	private static int IntAdj(object v_S, Boolean vRound)
	{
		try
		{
			if (v_S == null)
			{
				return 0;
			}
			if (double.Parse(AdjNumStr(v_S.ToString())) < 0)
			{
				if (vRound == true)
				{
					return (int)(Math.Ceiling(double.Parse(AdjNumStr(v_S.ToString())) - 0.5001));
				}
				else
				{
					return (int)(Math.Ceiling(double.Parse(AdjNumStr(v_S.ToString()))));
				}
			}
			else
			{
				if (vRound == true)
				{
					return (int)(Math.Floor(double.Parse(AdjNumStr(v_S.ToString())) + 0.5001));
				}
				else
				{
					return (int)(Math.Floor(double.Parse(AdjNumStr(v_S.ToString()))));
				}
			}
		}
		catch
		{
			return 0;
		}
	}
	#endregion

	#region [2003/02/28 Long型変数に変換(四捨五入により変換） Int64Round(object v_S)
	/// <summary>
	/// Object型の引数をInt64型に変換する。変換できない場合は、0を返す。
	/// C#のイレギュラーな丸め方（切り捨て方）を四捨五入に置き換え.
	/// 【 objectの -> long型へ】
	/// </summary>
	public static Int64 Int64Round(object v_S)
	{
		return Int64Adj(v_S, true);
	}
	#endregion

	#region [2003/02/28 Long型変数に変換(切り捨てにより変換) Int64(object v_S)
	/// <summary>
	/// Object型の引数をInt64型に変換する。変換できない場合は、0を返す。
	/// Access方式の切り捨て。
	/// 【 objectの -> long型へ】
	/// </summary>
	public static Int64 Int64(object v_S)
	{
		return Int64Adj(v_S, false);
	}
	#endregion

	#region [2003/02/28 Int64型変数に変換 Int64Adj(object v_S,boolean vRound)
	/// <summary>
	/// Object型の引数をInt64型に変換する。変換できない場合は、0を返す。
	/// vRoundがtrueの場合は四捨五入、falseの場合は切り捨て。
	/// 【 objectの -> long型へ】
	/// </summary>
	private static Int64 Int64Adj(object v_S, Boolean vRound)
	{
		// Int64 is the same type as long, so this produces exactly the results of LongAdj.
		try
		{
			if (v_S == null)
			{
				return 0;
			}
			if (double.Parse(AdjNumStr(v_S.ToString()) ) < 0 )
			{
				if (vRound == true)
				{
                    return (Int64)(Math.Ceiling(double.Parse(AdjNumStr(v_S.ToString())) - 0.5001));
				} 
				else
				{
                    return (Int64)(Math.Ceiling(double.Parse(AdjNumStr(v_S.ToString()))));
				}
			} 
			else 
			{
				if (vRound == true)
				{
					return (Int64)(Math.Floor(double.Parse(AdjNumStr(v_S.ToString())) + 0.5001));	
				}
				else
				{
					return (Int64)(Math.Floor(double.Parse(AdjNumStr(v_S.ToString()) )) );	
				}
			}
		}
		catch
		{
			return 0;
		}
	}
	#endregion

	#region [11/02/01 Byte型に変換 Byte(object vVal]
	/// <summary>
	/// Object型の引数をByte型に変換する。変換できない場合は、0を返す。
	/// 【 objectの -> byte型へ】
	/// </summary>
	public static byte Byte(object vVal)
	{
		try
		{
			if (vVal == null)
			{
				return 0;
			}
			// checked makes any floored value outside 0..255 throw, which the catch turns into 0:
			// 255.9 gives 255, while 256 and -0.5 give 0.
			return checked((byte)(Math.Floor(double.Parse(AdjNumStr(vVal.ToString()) ))));
		}
		catch
		{
			return 0;
		}
	}
	#endregion

	#region [2004/06/02 String型に変換 StrNum/Str (object vVal)]
	/// <summary>
	/// Object型を数値として書式編集した文字列に変換して返す。
	/// </summary>
	public static String StrNum(object vVal)
	{
		return StrNum(vVal, 0, "N00");
	}
	/// <summary>
	/// Object型を数値として書式編集し、指定桁数で右寄せした文字列に変換して返す。
	/// </summary>
	public static String StrNum(object vVal, int vPadLeftLength)
	{
		return StrNum(vVal, vPadLeftLength, "N00");
	}
	/// <summary>
	/// Object型を数値として指定書式で編集した文字列に変換して返す。
	/// </summary>
	public static String StrNum(object vVal, string vFrm)
	{
		return StrNum(vVal, 0, vFrm);
	}
	/// <summary>
	/// Object型を数値として指定書式で編集し、指定桁数で右寄せした文字列に変換して返す。
	/// </summary>
	public static String StrNum(object vVal, int vPadLeftLength, string vFrm)
	{
		// vFrm becomes a composite format item, so the default "N00" prints a grouped number with
		// no decimals, such as 1234 as "1,234" in a culture using comma grouping.
		String strFrm = "{0:" + vFrm + "}";

		if (vPadLeftLength == 0)
		{
			return String.Format(strFrm, Double(vVal));
		}
		else
		{
			// PadLeft only widens; a result longer than vPadLeftLength is returned whole.
			return String.Format(strFrm, Double(vVal)).PadLeft(vPadLeftLength);
		}
	}
	/// <summary>
	/// Object型を文字列型に変換して前後の半角空白をトリムして返す。
	/// </summary>
	/// <param name="v_Obj"></param>
	/// <returns></returns>
	public static String Str(object v_Obj)
	{
		return Str(v_Obj, true);
	}
	/// <summary>
	/// Object型を文字列型に変換して返す。
	/// </summary>
	public static String Str(object v_Obj, bool v_Trim)
	{
		try
		{
			if (v_Trim == true)
			{
				// A null v_Obj throws on ToString and the catch returns an empty string; Trim
				// removes every kind of whitespace, not only half-width spaces.
				return v_Obj.ToString().Trim();
			}
			else
			{
				return v_Obj.ToString();
			}
		}
		catch
		{
			return "";
		}
	}
	/// <summary>
	/// Object型を文字列型に変換して左側を空白埋めする
	/// </summary>
	/// <param name="v_Obj"></param>
	/// <param name="vLength"></param>
	/// <returns></returns>
	public static String StrPadLeft(object v_Obj, int vLength)
	{
		try
		{
			// Trimmed before padding, and null yields an empty string; text already longer than
			// vLength is kept whole.
			return v_Obj.ToString().Trim().PadLeft(vLength);
		}
		catch
		{
			return "";
		}
	}
	/// <summary>
	/// Object型を文字列型に変換して右側を空白埋めする
	/// </summary>
	/// <param name="v_Obj"></param>
	/// <param name="vLength"></param>
	/// <returns></returns>
	public static String StrPadRight(object v_Obj, int vLength)
	{
		try
		{
			return v_Obj.ToString().Trim().PadRight(vLength);
		}
		catch
		{
			return "";
		}
	}
	#endregion

	#region [2003/07/30 数値リテラルのみを返します AdjNumStr(object strIn)]
	/// <summary>
	/// 引数から数値リテラルの文字列を作成して返します。カンマは除去し、数値以外の文字が含まれる場合は"0"を返します。
	/// </summary>
	/// <returns></returns>
	public static String AdjNumStr(object strIn)
	{
		if (Str(strIn) == "")
		{
			return "0";
		}
		System.Text.StringBuilder wkStr = new System.Text.StringBuilder();
		String wkSrc = Str(strIn);

		// Set after an E or e. The exponent marker is written only when a sign or digit follows,
		// so a trailing "e" is dropped, and a sign is accepted only at the start or straight after
		// the marker.
		bool fugoF = false;
		for (int i = 0; i < wkSrc.Length; i++)
		{
			// Str already trimmed wkSrc, so indexing the trimmed copy stays within the loop bound.
			switch (wkSrc.Trim()[i])
			{
				case ',':
					//カンマ→外す
					break;
				case '-':
				case '+':
					if (i == 0 || fugoF == true)
					{
						if (fugoF == true)
						{
							wkStr.Append('E');
						}
						wkStr.Append(wkSrc.Trim()[i]);
					}
					else
					{
						return "0";
					}
					fugoF = false;
					break;
				case '.':
				case '0':
				case '1':
				case '2':
				case '3':
				case '4':
				case '5':
				case '6':
				case '7':
				case '8':
				case '9':
					if (fugoF == true)
					{
						wkStr.Append('E');
					}
					wkStr.Append(wkSrc.Trim()[i]);
					fugoF = false;
					break;
				case 'E':
				case 'e':
					fugoF = true;
					break;
				default:
					//文字リテラル→数値ではない
					return "0";
			}
		}

		// Only characters are checked, not their order, so "1,234.5e-3" becomes "1234.5E-3", but
		// "1.2.3" passes through and fails later in double.Parse, which the callers turn into 0.
		return wkStr.ToString().Trim();
	}
	#endregion

	#region [2003/03/01 数値リテラルですか、というのを返す IsNumeric(String wk)]
	//==============================================================================
	//基本形：Public Function IsNumeric(wk As String) As Boolean
	//戻り値：Boolean True false
	//引数 ：wk 検査文字列
	//説明 ：数値リテラルだったらTrue 違反だったらFalseを返す
	//==============================================================================
	public static Boolean IsNumeric(object strIn) {
		// 数値リテラルだったらTrue 違反だったらFalseを返す。
		if (Str(strIn) == "") {
			return false;
		}
		System.Text.StringBuilder wkStr = new System.Text.StringBuilder();
		string wkSrc = Str(strIn);

		bool fugoF = false;
		for (int i = 0; i < wkSrc.Length; i++) {
			switch (wkSrc.Trim()[i]) {
				case '+':
				case '-':
					if (i == 0 || fugoF == true) {
						if (fugoF == true) {
							wkStr.Append('E');
						}
						wkStr.Append(wkSrc.Trim()[i]);
					} else {
						return false;
					}
					fugoF = false;
					break;
				case '.':
				case '0':
				case '1':
				case '2':
				case '3':
				case '4':
				case '5':
				case '6':
				case '7':
				case '8':
				case '9':
					if (fugoF == true) {
						wkStr.Append('E');
					}
					wkStr.Append(wkSrc.Trim()[i]);
					fugoF = false;
					break;
				case 'E':
				case 'e':
					fugoF = true;
					break;
				default:
					//文字リテラル→数値ではない
					return false;
			}
		}
		// Same scan as AdjNumStr, but it answers false for a rejected character and then lets
		// TryParse judge the assembled text: "1,000" is true and "1.2.3" is false.
		return double.TryParse(wkStr.ToString(), out double wkVal);
	}
	#endregion
}
