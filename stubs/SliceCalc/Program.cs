// SliceCalc: stand-in for the slice calculation program that Gallerex starts as SliceExeFile
// (Slice > Make; a Windows program of its own, not part of this repository).
// It reads File.Lst in its working folder (stability input, out, dat, log; Shift_JIS),
// reads the TITLE/OPTION/POINT/BLOC/MATERIAL/WPRESS/WATER/CENT cards of the stability input,
// cuts the ground (top of the blocks) above each CENT arc into NDN slices of equal width,
// and writes the out file (input summary and one line per arc), the dat file (the slices),
// PlotView.Plt in its working folder (blocks, water line, arcs and slices) and the log:
// one line per arc "error, count, x, y, id" (error 3 when the radius is not positive, else 0;
// count = number of slices; id = the arc's number in the CENT card).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

class Program
{
    static readonly Encoding SJIS = Encoding.GetEncoding(932);
    static readonly CultureInfo IC = CultureInfo.InvariantCulture;

    static string Col(string s, int start, int len)
    {
        return start >= s.Length ? "" : s.Substring(start, Math.Min(len, s.Length - start)).Trim();
    }

    static double D(string s, int start, int len = 10)
    {
        double.TryParse(Col(s, start, len), NumberStyles.Float, IC, out double v);
        return v;
    }

    static int I(string s, int start)
    {
        return (int)D(s, start, 5);
    }

    static string F(double v) { return v.ToString("0.000", IC).PadLeft(10); }

    static void Main()
    {
        string[] lst = File.ReadAllLines("File.Lst", SJIS);
        string title = "";
        int ndn = 0;
        double wgam = 0, wp = 0;
        var points = new Dictionary<int, double[]>();
        var blocks = new List<KeyValuePair<int, List<int>>>();
        var materials = new List<string>();
        var water = new List<double[]>();
        var arcs = new List<double[]>();
        int waterType = 0, waterLines = 0;
        string card = "";
        foreach (string line in File.ReadAllLines(lst[0], SJIS))
        {
            string head = Col(line, 0, 10);
            if (head == "END") { card = ""; continue; }
            if (head != "")
            {
                card = head;
                if (card == "TITLE") title = line.Length > 10 ? line.Substring(10).Trim() : "";
                if (card == "OPTION") { ndn = I(line, 20); wgam = D(line, 35); }
                if (card == "WPRESS") wp = D(line, 10);
                continue;
            }
            if (card == "POINT") points[I(line, 10)] = new[] { D(line, 20), D(line, 30) };
            else if (card == "BLOC" && Col(line, 10, 10) != "") blocks.Add(new KeyValuePair<int, List<int>>(I(line, 10), new List<int>()));
            else if (card == "BLOC") for (int c = 20; Col(line, c, 5) != ""; c += 5) blocks.Last().Value.Add(I(line, c));
            else if (card == "MATERIAL") materials.Add(line.Substring(10).TrimEnd());
            else if (card == "WATER" && waterType == 0) waterType = I(line, 10);
            else if (card == "WATER" && waterType == 2) water.Add(new[] { D(line, 10), Col(line, 20, 10) == "" ? double.NaN : D(line, 20) });
            else if (card == "WATER" && Col(line, 10, 10) != "") waterLines++;
            else if (card == "WATER" && waterLines == 1) for (int c = 20; Col(line, c, 10) != ""; c += 20) water.Add(new[] { D(line, c), D(line, c + 10) });
            else if (card == "CENT") arcs.Add(new[] { D(line, 10), D(line, 20), D(line, 30) });
        }
        // a single water line starts at its left x (given without y) at the level of its next point
        if (water.Count > 1 && double.IsNaN(water[0][1])) water[0][1] = water[1][1];
        // the top of the blocks and the (highest) water line at x
        Func<double, double> ground = x =>
        {
            double top = double.NaN;
            foreach (var b in blocks)
                for (int k = 0; k < b.Value.Count; k++)
                {
                    double[] p = points[b.Value[k]], q = points[b.Value[(k + 1) % b.Value.Count]];
                    if ((p[0] <= x && x <= q[0] || q[0] <= x && x <= p[0]) && p[0] != q[0])
                    {
                        double y = p[1] + (q[1] - p[1]) * (x - p[0]) / (q[0] - p[0]);
                        if (double.IsNaN(top) || y > top) top = y;
                    }
                }
            return top;
        };
        Func<double, double> waterY = x =>
        {
            for (int k = 0; k + 1 < water.Count; k++)
                if (water[k][0] <= x && x <= water[k + 1][0] && water[k][0] != water[k + 1][0])
                    return water[k][1] + (water[k + 1][1] - water[k][1]) * (x - water[k][0]) / (water[k + 1][0] - water[k][0]);
            return double.NaN;
        };

        var log = new StringBuilder();
        var outf = new StringBuilder();
        var dat = new StringBuilder();
        var plt = new StringBuilder();
        outf.AppendLine("SLICE CALCULATION (SliceCalc stand-in)");
        outf.AppendLine("TITLE " + title);
        outf.AppendLine(string.Format(IC, "POINTS {0}  BLOCKS {1}  WATER POINTS {2}  ARCS {3}  NDN {4}  WGAM {5}  WPRESS {6}",
            points.Count, blocks.Count, water.Count, arcs.Count, ndn, wgam, wp));
        foreach (string m in materials) outf.AppendLine("MATERIAL " + m);
        outf.AppendLine("   ARC         X         Y         R ERROR SLICES     XLEFT    XRIGHT      AREA");
        dat.AppendLine("   ARC SLICE     XLEFT    XRIGHT     YBASE      YTOP    HWATER");
        plt.AppendLine("TITLE " + title);
        foreach (var b in blocks)
        {
            plt.AppendLine(string.Format("BLOC {0} {1}", b.Key, b.Value.Count));
            foreach (int n in b.Value) plt.AppendLine(F(points[n][0]) + F(points[n][1]));
        }
        plt.AppendLine("WATER " + water.Count);
        foreach (double[] w in water) plt.AppendLine(F(w[0]) + F(w[1]));

        for (int a = 0; a < arcs.Count; a++)
        {
            double cx = arcs[a][0], cy = arcs[a][1], r = arcs[a][2];
            int error = r > 0 ? 0 : 3, count = 0;
            double xl = double.NaN, xr = double.NaN, area = 0;
            Func<double, double> yBase = x => cy - Math.Sqrt(Math.Max(0, r * r - (x - cx) * (x - cx)));
            // the span where the arc runs below the ground
            for (int k = 0; error == 0 && k <= 1000; k++)
            {
                double x = cx - r + 2 * r * k / 1000;
                if (yBase(x) < ground(x))
                {
                    if (double.IsNaN(xl)) xl = x;
                    xr = x;
                }
            }
            plt.AppendLine(string.Format(IC, "ARC {0}{1}{2}{3}", a + 1, F(cx), F(cy), F(r)));
            if (error == 0 && xr > xl)
            {
                count = ndn;
                double w = (xr - xl) / ndn;
                for (int s = 0; s < ndn; s++)
                {
                    double x1 = xl + w * s, xm = x1 + w / 2, yb = yBase(xm), yt = ground(xm), yw = waterY(xm);
                    double hw = double.IsNaN(yw) ? 0 : Math.Max(0, yw - yb);
                    area += (yt - yb) * w;
                    dat.AppendLine(string.Format("{0,6}{1,6}", a + 1, s + 1) + F(x1) + F(x1 + w) + F(yb) + F(yt) + F(hw));
                    plt.AppendLine("SLICE" + F(x1) + F(x1 + w) + F(yb) + F(yt));
                }
            }
            outf.AppendLine(string.Format("{0,6}", a + 1) + F(cx) + F(cy) + F(r) + string.Format("{0,6}{1,7}", error, count)
                + F(count > 0 ? xl : 0) + F(count > 0 ? xr : 0) + F(area));
            log.AppendLine(string.Format("{0,5},{1,5},", error, count) + F(cx) + "," + F(cy) + "," + string.Format("{0,5}", a + 1));
        }
        File.WriteAllText(lst[1], outf.ToString(), SJIS);
        File.WriteAllText(lst[2], dat.ToString(), SJIS);
        File.WriteAllText(lst[3], log.ToString(), SJIS);
        File.WriteAllText("PlotView.Plt", plt.ToString(), SJIS);
    }
}
