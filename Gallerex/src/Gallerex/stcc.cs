/*
 * Lenient conversion helpers that do not throw on bad input: nulls, unparsable text and failed
 * arithmetic become 0, an empty string or 1900-01-01. Numeric conversions first pass the text
 * through AdjNumStr, which strips commas and reduces a string with stray characters to "0", then
 * parse it as a double. The Int and Long variants then truncate toward zero or round halves away
 * from zero. Dev guards against zero operands, and the Dev* methods apply those conversions to its
 * quotient. Date falls back to 1900-01-01, which isNullDate and NullDate treat as the empty date.
 */
using System;
using System.Text;

namespace Gallerex
{
    class stcc
    {
        /// <summary>
        /// Holds Date's fallback for unparsable input, 1900-01-01, kept as the shared empty-date
        /// marker.
        /// </summary>
        public static DateTime NullDate = Date("");
        /// <summary>
        /// Clamps negative values to 0; zero and positive values pass through.
        /// </summary>
        public static int AdjPlus(int v_value)
        {
            if (v_value >= 0)
            {
                return v_value;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Applies a tolerance of 1e-7 to the equality part of the operator.
        /// </summary>
        public static bool Compare(double vLeftVal, string vOpe, double vRightVal)
        {
            return Compare(vLeftVal, vOpe, vRightVal, 0.0000001);
        }

        public static bool Compare(double vLeftVal, string vOpe, double vRightVal, double vAccuracy)
        {
            // The operator is matched by containment, not by exact text, and equality is tested
            // first. Compare(1.0, ">=", 1.00000001) is true through the tolerance even though the
            // left value is smaller. Strict '>' and '<' ignore the tolerance, so 1.00000005 > 1.0
            // is true. An operator containing none of '=', '>' or '<' gives false.
            if (vOpe.IndexOf('=') >= 0 && Math.Abs(vLeftVal - vRightVal) < vAccuracy)
            {
                return true;
            }
            else if (vOpe.IndexOf('>') >= 0 && vLeftVal > vRightVal)
            {
                return true;
            }
            else if (vOpe.IndexOf('<') >= 0 && vLeftVal < vRightVal)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Divides through Dev, then truncates toward zero with Long, so 7 / 2 gives 3 and -7 / 2
        /// gives -3.
        /// </summary>
        public static long DevLong(object vNum, object vDen)
        {
            return Long(Dev(vNum, vDen));
        }

        public static long DevRoundLong(object vNum, object vDen)
        {
            return LongRound(Dev(vNum, vDen));
        }

        public static int DevInt(object vNum, object vDen)
        {
            return Int(Dev(vNum, vDen));
        }
        public static int DevRoundInt(object vNum, object vDen)
        {
            return IntRound(Dev(vNum, vDen));
        }

        public static int ModInt(object vNum, object vDen)
        {
            try
            {
                // A zero divisor makes the double remainder NaN, whose text contains non-numeric
                // characters; AdjNumStr reduces it to "0", so the result is 0 without reaching the
                // catch. ModInt(7.5, 2) gives 1.5, truncated to 1.
                return Int(Double(vNum) % Double(vDen));
            }
            catch
            {
                return 0;
            }
        }

        public static float DevFloat(object vNum, object vDen)
        {
            return Float(Dev(vNum, vDen));
        }
        /// <summary>
        /// Returns 0 rather than infinity or NaN when either operand converts to 0. Operands are
        /// text-tolerant, so Dev("1,000", 4) gives 250.
        /// </summary>
        public static double Dev(object vNum, object vDen)
        {
            if (Double(vNum) == 0)
            {
                return 0;
            }
            if (Double(vDen) == 0)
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

        /// <summary>
        /// Clamps the month into 1..12. If the day is invalid for that month, it starts from the
        /// month's last day and adds the excess: month 4, day 33 gives day 30 plus 3 days, the 3rd
        /// of month 5. A negative day gives the 1st, and day 0 gives the last day of the month. A
        /// year that DateTime cannot represent still throws, from inside the catch.
        /// </summary>
        public static DateTime makeDate(int v_Year, int v_Mon, int v_Day)
        {
            int s_m = v_Mon;
            if (s_m > 12)
            {
                s_m = 12;
            }
            if (s_m <= 0)
            {
                s_m = 1;
            }
            try
            {
                return new DateTime(v_Year, s_m, v_Day);
            }
            catch
            {
                int s_len = DateTime.DaysInMonth(v_Year, s_m);
                int s_tasu = 0;
                if (s_len < v_Day)
                {
                    s_tasu = v_Day - s_len;
                }
                if (v_Day < 0)
                {
                    s_len = 1;
                }
                DateTime s_dt = new DateTime(v_Year, s_m, s_len);
                s_dt = s_dt.AddDays(s_tasu);
                return s_dt;
            }
        }

        public static bool isNullDate(object vVal)
        {
            // Any year up to 1900 counts as empty, so both a genuine 1900 date and any unparsable
            // value report true.
            if (Date(vVal).Year <= 1900)
            {
                return true;
            }
            return false;
        }

        public static DateTime Date(object v_Val)
        {
            try
            {
                if (v_Val == null)
                {
                    return makeDate(1900, 1, 1);
                }
                else if (v_Val == DBNull.Value)
                {
                    return makeDate(1900, 1, 1);
                }
                // Parsing follows the current culture; a failure lands in the catch and gives
                // 1900-01-01.
                return DateTime.Parse(v_Val.ToString());
            }
            catch
            {
                return makeDate(1900, 1, 1);
            }
        }

        public static double Double(object v_S)
        {
            try
            {
                if (v_S == null)
                {
                    return 0;
                }
                // AdjNumStr removes commas first, so "1,234.5" gives 1234.5, while "12a" becomes
                // "0" and gives 0.
                return double.Parse(AdjNumStr(v_S.ToString()));
            }
            catch
            {
                return 0;
            }
        }

        public static float Float(object v_S)
        {
            try
            {
                if (v_S == null)
                {
                    return 0;
                }
                return Single.Parse(AdjNumStr(v_S.ToString()));
            }
            catch
            {
                return 0;
            }
        }

        public static long LongRound(object v_S)
        {
            return LongAdj(v_S, true);
        }

        public static long Long(object v_S)
        {
            return LongAdj(v_S, false);
        }

        /// <summary>
        /// Tests the sign, then floors positive values and ceils negative ones, so truncation goes
        /// toward zero. Rounding adds or subtracts 0.5001, which sends halves away from zero: 2.5
        /// gives 3 and -2.5 gives -3. Values just under a half also round up, such as 2.49995 to 3.
        /// </summary>
        private static long LongAdj(object v_S, bool vRound)
        {
            try
            {
                if (v_S == null)
                {
                    return 0;
                }

                if (double.Parse(AdjNumStr(v_S.ToString())) < 0)
                {
                    if (vRound)
                    {
                        return (long)Math.Ceiling(double.Parse(AdjNumStr(v_S.ToString())) - 0.5001);
                    }
                    else
                    {
                        return (long)(Math.Ceiling(double.Parse(AdjNumStr(v_S.ToString().Trim()))));
                    }
                }
                else
                {
                    if (vRound)
                    {
                        return (long)Math.Floor(double.Parse(AdjNumStr(v_S.ToString())) + 0.5001);
                    }
                    else
                    {
                        return (long)(Math.Floor(double.Parse(AdjNumStr(v_S.ToString().Trim()))));
                    }
                }
            }
            catch
            {
                return 0;
            }
        }

        public static int IntRound(object v_S)
        {
            return IntAdj(v_S, true);
        }

        public static int Int(object v_S)
        {
            return IntAdj(v_S, false);
        }

        /// <summary>
        /// Uses the same sign-based truncation and 0.5001 rounding as LongAdj, producing an int.
        /// </summary>
        private static int IntAdj(object v_S, bool vRound)
        {
            try
            {
                if (v_S == null)
                {
                    return 0;
                }
                if (double.Parse(AdjNumStr(v_S.ToString())) < 0)
                {
                    if (vRound)
                    {
                        return (int)Math.Ceiling(double.Parse(AdjNumStr(v_S.ToString())) - 0.5001);
                    }
                    else
                    {
                        return (int)Math.Ceiling(double.Parse(AdjNumStr(v_S.ToString())));
                    }
                }
                else
                {
                    if (vRound)
                    {
                        return (int)Math.Floor(double.Parse(AdjNumStr(v_S.ToString())) + 0.5001);
                    }
                    else
                    {
                        return (int)Math.Floor(double.Parse(AdjNumStr(v_S.ToString())));
                    }
                }
            }
            catch
            {
                return 0;
            }
        }

        public static string StrNum(object vVal)
        {
            return StrNum(vVal, 0, "N00");
        }

        public static string StrNum(object vVal, int vPadLeftLength)
        {
            return StrNum(vVal, vPadLeftLength, "N00");
        }

        public static string StrNum(object vVal, string vFrm)
        {
            return StrNum(vVal, 0, vFrm);
        }

        /// <summary>
        /// Wraps vFrm into a composite format item. The default "N00" gives grouped digits with no
        /// decimals, so 1234.6 formats as "1,235" with the current culture's separator. Padding
        /// applies only when vPadLeftLength is non-zero, and it never shortens a longer result.
        /// </summary>
        public static string StrNum(object vVal, int vPadLeftLength, string vFrm)
        {
            string s_frm = "{0:" + vFrm + "}";
            if (vPadLeftLength == 0)
            {
                return string.Format(s_frm, Double(vVal));
            }
            else
            {
                return string.Format(s_frm, Double(vVal)).PadLeft(vPadLeftLength);
            }
        }

        public static string Str(object v_Obj)
        {
            return Str(v_Obj, true);
        }

        /// <summary>
        /// A null argument throws inside the try and yields "".
        /// </summary>
        public static string Str(object v_Obj, bool v_Trim)
        {
            try
            {
                if (v_Trim)
                {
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
        /// Trims before padding, so the width counts only the visible text; a null argument gives
        /// "".
        /// </summary>
        public static string StrPadLeft(object v_Obj, int vLength)
        {
            try
            {
                return v_Obj.ToString().Trim().PadLeft(vLength);
            }
            catch
            {
                return "";
            }
        }

        public static string StrPadRight(object v_Obj, int vLength)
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

        /// <summary>
        /// Empty or null input gives "0". Otherwise the method scans the trimmed text: commas are
        /// dropped, digits and '.' are copied, and a sign is kept only at the start or right after
        /// an E. An E is held back and emitted only when a digit or sign follows, so "1,234e-5"
        /// becomes "1234E-5" and "5e" becomes "5". Any other character, including an inner space or
        /// a second sign as in "1-2", turns the whole result into "0". A malformed digit run such
        /// as "1.2.3" passes through and makes the caller's double.Parse fail.
        /// </summary>
        public static string AdjNumStr(object strIn)
        {
            if (Str(strIn) == "")
            {
                return "0";
            }

            StringBuilder s_sb = new StringBuilder();
            string s_in = Str(strIn);

            bool s_flg_e = false;
            for (int i = 0; i < s_in.Length; i++)
            {
                switch (s_in.Trim()[i])
                {
                    case ',':
                        break;
                    case '+':
                    case '-':
                        if (i == 0 || s_flg_e)
                        {
                            if (s_flg_e)
                            {
                                s_sb.Append('E');
                            }
                            s_sb.Append(s_in.Trim()[i]);
                        }
                        else
                        {
                            return "0";
                        }
                        s_flg_e = false;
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
                        if (s_flg_e)
                        {
                            s_sb.Append('E');
                        }
                        s_sb.Append(s_in.Trim()[i]);
                        s_flg_e = false;
                        break;
                    case 'E':
                    case 'e':
                        s_flg_e = true;
                        break;
                    default:
                        return "0";
                }
            }
            return s_sb.ToString().Trim();
        }

        /// <summary>
        /// Runs the same scan as AdjNumStr but rejects commas instead of dropping them, then
        /// confirms the cleaned text with double.TryParse. So "1,000" is false here, although
        /// Double("1,000") gives 1000. A trailing E is dropped, so "5e" counts as numeric.
        /// </summary>
        public static bool IsNumeric(object strIn)
        {
            if (Str(strIn) == "")
            {
                return false;
            }
            StringBuilder s_sb = new StringBuilder();
            string s_in = Str(strIn);

            bool s_flg_e = false;
            for (int i = 0; i < s_in.Length; i++)
            {
                switch (s_in.Trim()[i])
                {
                    case '+':
                    case '-':
                        if (i == 0 || s_flg_e)
                        {
                            if (s_flg_e)
                            {
                                s_sb.Append('E');
                            }
                            s_sb.Append(s_in.Trim()[i]);
                        }
                        else
                        {
                            return false;
                        }
                        s_flg_e = false;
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
                        if (s_flg_e)
                        {
                            s_sb.Append('E');
                        }
                        s_sb.Append(s_in.Trim()[i]);
                        s_flg_e = false;
                        break;
                    case 'E':
                    case 'e':
                        s_flg_e = true;
                        break;
                    default:
                        return false;
                }
            }
            return double.TryParse(s_sb.ToString(), out double s_val);
        }
    }
}
