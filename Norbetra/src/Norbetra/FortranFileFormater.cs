/*
 * Parses a Fortran-style format such as (I5,3F10.3,2X,A8) into a list of column start and width
 * pairs, then cuts fields out of fixed-width lines by field index. setFormatString must run first,
 * because the getValue methods only read the list it builds. X items move the column forward
 * without adding a field, so field indexes count only the readable items.
 */
using System.Collections.Generic;

namespace Norbetra
{
    /// <summary>
    /// Fortran書式（例：(I5,3F10.3,2X,A8)）の固定長レコードから値を取り出す
    /// </summary>
    public class FortranFileFormater
    {
        // 各フィールドの開始桁と桁数（X は読み飛ばす）
        private List<int[]> m_Fields = new List<int[]>();

        /// <summary>
        /// 書式行を解析する
        /// </summary>
        public void setFormatString(string vFormat)
        {
            m_Fields.Clear();
            int pos = 0;
            foreach (string item in vFormat.Trim().Trim('(', ')').Split(','))
            {
                string s = item.Trim().ToUpper();
                int i = 0;
                while (i < s.Length && char.IsDigit(s[i])) i++;
                // Leading digits give the repeat count, or 1 when there are none. An item made
                // only of digits has no kind letter and is skipped.
                int repeat = (i > 0) ? stcc.Int(s.Substring(0, i)) : 1;
                if (i >= s.Length) continue;
                char kind = s[i];
                // The width is the text after the kind letter up to any decimal point, so F10.3
                // gives 10; a bare letter gets width 1.
                string w = s.Substring(i + 1).Split('.')[0];
                int width = (w.Length > 0) ? stcc.Int(w) : 1;
                if (kind == 'X')
                {
                    pos += repeat;      // nX：n桁の空白
                    continue;
                }
                // For (I5,3F10.3,2X,A8), I5 starts at 0, the F fields start at 5, 15 and 25, 2X
                // moves the column from 35 to 37, and A8 starts at 37.
                for (int r = 0; r < repeat; r++)
                {
                    m_Fields.Add(new int[] { pos, width });
                    pos += width;
                }
            }
        }

        private string getValue(string vLine, int vIndex)
        {
            if (vIndex < 0 || vIndex >= m_Fields.Count) return "";
            int start = m_Fields[vIndex][0];
            if (start >= vLine.Length) return "";
            // A line that ends inside a field gives the truncated part, and one that ends before
            // the field starts gives "".
            int len = System.Math.Min(m_Fields[vIndex][1], vLine.Length - start);
            return vLine.Substring(start, len).Trim();
        }

        public int getValueInt(string vLine, int vIndex)
        {
            return stcc.Int(getValue(vLine, vIndex));
        }

        public double getValueDouble(string vLine, int vIndex)
        {
            // Exponents written with D, as in 1.5D+03, are turned into E before parsing.
            return stcc.Double(getValue(vLine, vIndex).ToUpper().Replace('D', 'E'));
        }
    }
}
