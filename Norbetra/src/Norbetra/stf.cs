/*
 * Pads or trims a value into a fixed-width column. The L and R overloads only choose left or right
 * alignment and a default width of 10 or 5 before calling Fit. Fit turns the value into text,
 * giving a number three decimals when it has three or fewer. Text that fits the width is padded. A
 * number that doesn't fit switches to exponent form, unless it has moderate size and is simply
 * cut.
 */
using System;

internal static class stf{
	public static string L5(object vData){
		return stf.L(vData, 5);
	}

	public static string L(object vData){
		return stf.L(vData, 10);
	}

	public static string L(object vData, int vLength){
		return stf.Fit(vData, vLength, true);
	}

	public static string R5(object vData){
		return stf.R(vData, 5);
	}

	public static string R(object vData){
		return stf.R(vData, 10);
	}

	public static string R(object vData, int vLength){
		return stf.Fit(vData, vLength, false);
	}

	public static string Fit(object vData, int vLength, bool vLeftSet){
		string text = stcc.Str(vData);
		if(vData is int){
			text = string.Format("{0:0}", stcc.Int(vData));
		}
		else if(!(vData is string)&&stcc.IsNumeric(vData)){
			int dotIndex = text.IndexOf('.');
			int decimals = text.Length-dotIndex-1;
			// Example: "2.5" has one decimal and becomes "2.500". "1.23456" has five and stays as
			// it is.
			if(dotIndex<0||decimals<=3){
				text = string.Format("{0:0.000}", stcc.Double(vData));
			}
		}
		if(vLength>=stStr.LengthSJis(text)){
			if(vLeftSet){
				// Pads past the width before cutting, so short text fills out to vLength.
				return stStr.LeftSJis(stcc.StrPadRight(text, vLength*2), vLength);
			}
			text = stcc.StrPadLeft(text, vLength*2);
			return stStr.RightSJis(text, vLength);
		}
		else if(!(vData is string)&&stcc.IsNumeric(vData)){
			double value = stcc.Double(vData);
			if(stcc.Int64(value)>=stcc.Int64(Math.Pow(10.0, vLength))){
				return string.Format("{0:E3}", value);
			}
			// Negative numbers get one less order of magnitude and two exponent decimals, leaving
			// room for the sign.
			if(stcc.Int64(value)<=stcc.Int64(-Math.Pow(10.0, vLength-1))){
				return string.Format("{0:E2}", value);
			}
			if(Math.Abs(value)<=0.01){
				if(value<0.0){
					return string.Format("{0:E2}", value);
				}
				return string.Format("{0:E3}", value);
			}
			else{
				return stStr.LeftSJis(text, vLength);
			}
		}
		else{
			if(vLeftSet){
				return stStr.LeftSJis(text, vLength);
			}
			return stStr.RightSJis(text, vLength);
		}
	}
}
