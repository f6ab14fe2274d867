// Stand-in for the arc generator (EnkoMakeExeFile), a Windows program that is not part of this repository.
// It reads File.Lst in the working folder: the input (GRID, CIRCL and POINT cards of the stability input),
// the out file and the csv. For each node (ix, iy) of the search grid it makes arcs centred on the node
// with radii DR, 2*DR, ... while the arc bottom stays within RMAXY (IR=1: the lowest POINT), at least one.
// It writes PlotView.Plt, the out file and the csv: a header, then one row per arc
// (No, node arc number ix*(NY+1)+iy+1, upstream/downstream flag IU-1, centre X, centre Y, radius, ix, iy, k, arc bottom Y).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

class Program
{
    static string Fix(string vPath)
    {
        return vPath.Trim().Replace('\\', Path.DirectorySeparatorChar);
    }

    static double D(string vLine, int vStart, int vLen)
    {
        if (vStart >= vLine.Length) return 0;
        string s = vLine.Substring(vStart, Math.Min(vLen, vLine.Length - vStart)).Trim();
        return s == "" ? 0 : double.Parse(s, CultureInfo.InvariantCulture);
    }

    static int Main()
    {
        string[] lst = File.ReadAllLines("File.Lst");
        string inFile = Fix(lst[0]), outFile = Fix(lst[1]), csvFile = Fix(lst[2]);

        double x0 = 0, y0 = 0, w = 0, h = 0, z = 0, dr = 0, rmaxy = 0, ymin = double.MaxValue;
        int nx = 0, ny = 0, ir = 0, iu = 1, arc = 0;
        bool grid = false, point = false;
        foreach (string line in File.ReadAllLines(inFile))
        {
            string card = line.Length >= 10 ? line.Substring(0, 10).Trim() : line.Trim();
            if (point)
            {
                if (card == "END") point = false;
                else ymin = Math.Min(ymin, D(line, 30, 10));
            }
            else if (card == "POINT") point = true;
            else if (card == "GRID")
            {
                grid = true;
                x0 = D(line, 10, 10); y0 = D(line, 20, 10); w = D(line, 30, 10); h = D(line, 40, 10); z = D(line, 50, 10);
                nx = (int)D(line, 60, 5); ny = (int)D(line, 65, 5);
            }
            else if (card == "CIRCL")
            {
                dr = D(line, 10, 10); rmaxy = D(line, 30, 10);
                ir = (int)D(line, 40, 5); iu = (int)D(line, 50, 5); arc = (int)D(line, 55, 5);
            }
        }
        if (!grid)
        {
            Console.Error.WriteLine("GRID card not found: " + inFile);
            return 1;
        }
        if (ir == 1 && ymin != double.MaxValue) rmaxy = ymin;

        var ci = CultureInfo.InvariantCulture;
        var csv = new List<string> { "No,ENKO_NO,FLG,X,Y,R,IX,IY,K,YB" };
        var plt = new List<string>();
        var outLines = new List<string>
        {
            string.Format(ci, "GRID  X0={0} Y0={1} W={2} H={3} Z={4} NX={5} NY={6}", x0, y0, w, h, z, nx, ny),
            string.Format(ci, "CIRCL DR={0} RMAXY={1} IR={2} IU={3} ARC={4}", dr, rmaxy, ir, iu, arc)
        };
        int no = 0;
        for (int ix = 0; ix <= nx; ix++)
        {
            for (int iy = 0; iy <= ny; iy++)
            {
                int enkoNo = ix * (ny + 1) + iy + 1;
                double cx = x0 + w * ix / Math.Max(nx, 1) + z * iy / Math.Max(ny, 1);
                double cy = y0 - h * iy / Math.Max(ny, 1);
                int count = 1;
                while (dr > 0 && cy - (count + 1) * dr >= rmaxy) count++;
                for (int i = 1; i <= count; i++)
                {
                    int k = arc == 1 ? count + 1 - i : i;
                    double r = k * dr;
                    no++;
                    csv.Add(string.Format(ci, "{0},{1},{2},{3:0.000},{4:0.000},{5:0.000},{6},{7},{8},{9:0.000}",
                        no, enkoNo, iu == 2 ? 1 : 0, cx, cy, r, ix, iy, k, cy - r));
                    plt.Add(string.Format(ci, "CIRCLE {0:0.000} {1:0.000} {2:0.000}", cx, cy, r));
                }
                outLines.Add(string.Format(ci, "NODE {0} ({1},{2}) X={3:0.000} Y={4:0.000} ARCS={5}", enkoNo, ix, iy, cx, cy, count));
            }
        }
        outLines.Add("TOTAL ARCS=" + no);

        File.WriteAllLines(outFile, outLines);
        File.WriteAllLines(csvFile, csv);
        File.WriteAllLines("PlotView.Plt", plt);
        return 0;
    }
}
