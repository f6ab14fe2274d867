using System;

internal static class stf{
	public static string L5(object vData){
		return stf.L(vData, 5);
	}

	public static string L(object vData){
		return stf.L(vData, 10);
	}

	public static string L(object vData, int vLengh){
		return stf.Fit(vData, vLengh, true);
	}

	public static string R5(object vData){
		return stf.R(vData, 5);
	}

	public static string R(object vData){
		return stf.R(vData, 10);
	}

	public static string R(object vData, int vLengh){
		return stf.Fit(vData, vLengh, false);
	}

	public static string Fit(object vData, int vLengh, bool vLeftSet){
		string text = stcc.Str(vData);
		if(vData is int){
			text = string.Format("{0:0}", stcc.Int(vData));
		}
		else if(!(vData is string)&&stcc.IsNumeric(vData)){
			int num = text.IndexOf('.');
			int num2 = text.Length-num-1;
			if(num<0||num2<=3){
				text = string.Format("{0:0.000}", stcc.Double(vData));
			}
		}
		if(vLengh>=stStr.LengthSJis(text)){
			if(vLeftSet){
				return stStr.LeftSJis(stcc.StrPadRight(text, vLengh*2), vLengh);
			}
			text = stcc.StrPadLeft(text, vLengh*2);
			return stStr.RightSJis(text, vLengh);
		}
		else if(!(vData is string)&&stcc.IsNumeric(vData)){
			double num3 = stcc.Double(vData);
			if(stcc.Int64(num3)>=stcc.Int64(Math.Pow(10.0, stcc.Double(vLengh)))){
				return string.Format("{0:E3}", num3);
			}
			if(stcc.Int64(num3)<=stcc.Int64(-Math.Pow(10.0, stcc.Double(vLengh-1)))){
				return string.Format("{0:E2}", num3);
			}
			if(Math.Abs(num3)<=0.01){
				if(num3<0.0){
					return string.Format("{0:E2}", num3);
				}
				return string.Format("{0:E3}", num3);
			}
			else{
				return stStr.LeftSJis(text, vLengh);
			}
		}
		else{
			if(vLeftSet){
				return stStr.LeftSJis(text, vLengh);
			}
			return stStr.RightSJis(text, vLengh);
		}
	}
}
