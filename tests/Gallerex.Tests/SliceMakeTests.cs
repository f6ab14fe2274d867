/*
 * Checks the slice path from the model to the calculation. SmallModel builds a one-block Model2,
 * and ExportStable writes it as a fixed-column Shift_JIS card file. One test runs SliceCalc.exe
 * through File.Lst in the executable's folder, the way the Slice > Make menu does, then reads its
 * plot, log and data files; the others check the slice file names and how Shift_JIS text is cut
 * and written. The tests share one fixed temp folder and the file m_cmd.dat, and xUnit runs the
 * tests of one class one after another, so they don't overlap.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Norbetra;
using Xunit;

namespace Gallerex.Tests
{
    public class SliceMakeTests
    {
        /// <summary>
        /// In Shift_JIS an ASCII letter or a half-width kana takes one byte and other Japanese
        /// characters take two, so byte columns and character columns can differ.
        /// </summary>
        static readonly Encoding SJIS = Encoding.GetEncoding("Shift_JIS");

        /// <summary>
        /// Model2 as Slice > Make finds it: one block (closed outline), a water line and two arcs, the second with radius 0
        /// </summary>
        static NorbetraData SmallModel()
        {
            NorbetraData data = new NorbetraData();
            data.AddNewObject((int)DataObjectKind.Model2, "Model2");
            NorbetraObject o = data.Objects[(int)DataObjectKind.Model2];
            data.title = "slope";
            data.option_ndn = 5;
            Property prop = new Property();
            prop.setDouble("GW", 18.0);
            o.AddProp(prop);
            // Outline (0,0), (30,0), (30,10), (20,10), (10,4), (0,4): ground 10 high on the right,
            // falling to 4 on the left.
            double[,] xy = { { 0, 0 }, { 30, 0 }, { 30, 10 }, { 20, 10 }, { 10, 4 }, { 0, 4 } };
            Element block = new Element();
            // Seven node slots: the six outline points, then node 1 again to close the outline.
            // The BLOC card still counts 6 points.
            block.NodesInit(7);
            for (int i = 0; i < 6; i++)
            {
                o.AddNode(new Node(i + 1, xy[i, 0], xy[i, 1], 0));
                block.Nodes[i] = o.Nodes[i + 1];
            }
            block.Nodes[6] = o.Nodes[1];
            block.Prop = prop;
            block.Type = ElementType.Polygon;
            block.UserType = 900;
            o.AddElem(block);
            Element water = new Element();
            water.Type = ElementType.GeoPolyline;
            water.UserType = 110;
            // Water line from (0, 2) to (30, 6), written as a WATER card of 2 points.
            water.AddGeoPoint(new Point3d(0, 2, 0));
            water.AddGeoPoint(new Point3d(30, 6, 0));
            o.AddElem(water);
            foreach (double r in new[] { 17.0, 0.0 })
            {
                Element arc = new Element();
                arc.Type = ElementType.GeoArc_2D;
                // Of the twelve values, only the centre (15, 20) at indexes 0 and 1 and the radius
                // at index 3 are set; the second arc gets radius 0.
                arc.InitGeoValue(12);
                arc.GeoValues[0] = 15;
                arc.GeoValues[1] = 20;
                arc.GeoValues[3] = r;
                o.AddElem(arc);
            }
            return data;
        }

        static string Dir()
        {
            // A fixed folder name, shared by the tests of this class and kept between runs; the
            // files in it are overwritten.
            string dir = Path.Combine(Path.GetTempPath(), "slicemake_test");
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void ExportStableWritesTheCardsOfTheModel()
        {
            TestEnv.InitApp();
            NorbetraData data = SmallModel();
            string file = Path.Combine(Dir(), "m_cmd.dat");
            Assert.True(data.Objects[(int)DataObjectKind.Model2].ExportStable(file, data, null));

            string[] lines = File.ReadAllLines(file, SJIS);
            // Card lines start in column 1 with the name padded to 10 columns. Data lines start
            // with a space and are dropped, which leaves only the card order.
            string[] cards = lines.Where(l => !l.StartsWith(" ")).Select(l => l.Substring(0, 10).Trim()).ToArray();
            Assert.Equal(new[] { "TITLE", "CONTROL", "OPTION", "POINT", "END", "BLOC", "END", "MATERIAL", "END", "WPRESS", "WATER", "END", "CENT", "END", "FINISH" }, cards);
            Assert.Equal("slope", lines[0].Substring(10));
            // Columns 20 to 24 of the CONTROL line hold option_ndn = 5, right-aligned.
            Assert.Equal("    5", lines[2].Substring(20, 5));
            // Node 5 at (10, 4), with its number right-aligned in 15 columns.
            Assert.Contains("              5         10.000     4.000", lines);
            int bloc = System.Array.IndexOf(lines, "BLOC      ");
            // Block 1 with 6 points (the closing repeat of node 1 is not counted), followed by the
            // node numbers 1 to 6.
            Assert.Equal("              1    6", lines[bloc + 1]);
            Assert.Equal("                        1    2    3    4    5    6", lines[bloc + 2]);
            int water = System.Array.IndexOf(lines, "WATER     ");
            Assert.Equal("              2", lines[water + 1]);
            // The second water point, (30, 6), is on the third line after the card.
            Assert.Equal("              30.000     6.000", lines[water + 3]);
            int cent = System.Array.IndexOf(lines, "CENT      ");
            // One CENT line per arc, with the centre 15, 20 and then the radius; the radius 0 arc
            // is written like the other.
            Assert.StartsWith("              15.000    20.000    17.000", lines[cent + 1]);
            Assert.StartsWith("              15.000    20.000     0.000", lines[cent + 2]);
        }

        [Fact]
        public void SliceRunLeavesPlotAndLogWithTheZeroRadiusArcReported()
        {
            TestEnv.InitApp();
            string tmp = Dir();
            string stable_file = Path.Combine(tmp, "m_cmd.dat");
            string out_file = Path.Combine(tmp, "m_slice.out");
            string dat_file = Path.Combine(tmp, "m_slice.dat");
            string plt_file = Path.Combine(tmp, "m_slice.plt");
            string log_file = Path.Combine(tmp, "m_slice.log");
            NorbetraData data = SmallModel();
            Assert.True(data.Objects[(int)DataObjectKind.Model2].ExportStable(stable_file, data, null));
            // the stand-in as the build's Gallerex.ini names it
            stApp.SliceExeFile = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory.Replace(Path.Combine("tests", "Gallerex.Tests"), Path.Combine("stubs", "SliceCalc")), "SliceCalc.exe");
            Assert.True(stFile.Exist(stApp.SliceExeFile));

            // the steps of FrmMain.mnuSliceMake_Click after FrmSliceSet
            string dir = stFile.GetFolderName(stApp.SliceExeFile);
            // File.Lst in the executable's folder names, one per line, the card file to read and
            // the out, dat and log files to write, all as full paths.
            using (StreamWriter sw = stFile.CreateStreamWriterSJIS(dir + @"\File.Lst"))
            {
                sw.WriteLine(stable_file);
                sw.WriteLine(out_file);
                sw.WriteLine(dat_file);
                sw.WriteLine(log_file);
            }
            // Any old PlotView.Plt is deleted first, so the later Exist check passes only if this
            // run wrote one.
            if (stFile.Exist(dir + @"\PlotView.Plt"))
            {
                stFile.Delete(dir + @"\PlotView.Plt");
            }
            string cwd = Directory.GetCurrentDirectory();
            // Process.Start with just a path takes this process's current directory as the working
            // directory, so the executable finds File.Lst only while the current directory is its
            // folder. The finally block puts it back because the current directory is
            // process-wide.
            Directory.SetCurrentDirectory(dir + @"\");
            try
            {
                using (Process p = Process.Start(stApp.SliceExeFile))
                {
                    Assert.True(p.WaitForExit(60000));
                }
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
            Assert.True(stFile.Exist(dir + @"\PlotView.Plt"));
            // The plot is copied to m_slice.plt beside the other outputs and must hold an ARC 1
            // entry.
            stFile.Copy(dir + @"\PlotView.Plt", plt_file);
            Assert.Contains("ARC 1", File.ReadAllText(plt_file));

            // The fields of each log line are trimmed of padding and rejoined with commas, so the
            // check does not depend on column widths.
            string[] log = File.ReadAllLines(log_file, SJIS).Select(l => string.Join(",", l.Split(',').Select(s => s.Trim()))).ToArray();
            // Two lines, one for each arc, both with the arcs' common centre 15.000, 20.000.
            Assert.Equal(new[] { "0,5,15.000,20.000,1", "3,0,15.000,20.000,2" }, log);
            Assert.Equal(6, File.ReadAllLines(dat_file).Length);
        }

        [Fact]
        public void SliceFileNamesReplaceOnlyTheModelsExtension()
        {
            // FrmMain.mnuSliceMake_Click names the slice files after the model's file
            string dir = Path.Combine(Dir(), "run.emd");
            // The folder run.emd ends like the model file, but only the file name's .emd is
            // replaced, giving m_cmd.dat inside run.emd. A name without an extension, m, gets the
            // suffix appended, giving m_slice.log.
            Assert.Equal(Path.Combine(dir, "m_cmd.dat"), stFile.ReplaceExtension(Path.Combine(dir, "m.emd"), "_cmd.dat"));
            Assert.Equal(Path.Combine(dir, "m_slice.log"), stFile.ReplaceExtension(Path.Combine(dir, "m"), "_slice.log"));
        }

        [Fact]
        public void ArcTitleOfHalfWidthKanaIsWrittenWhole()
        {
            TestEnv.InitApp();
            NorbetraData data = SmallModel();
            // An A followed by 19 copies of one half-width kana is 20 characters and, in
            // Shift_JIS, 20 bytes, which fills a 20-column field.
            string title = "A" + new string('\uFF71', 19);
            foreach (Element e in data.Objects[(int)DataObjectKind.Model2].Elements.Values.Where(x => x.Type == ElementType.GeoArc_2D))
            {
                e.SetInfoStr("TITLE", title);
            }
            string file = Path.Combine(Dir(), "m_kana_cmd.dat");
            Assert.True(data.Objects[(int)DataObjectKind.Model2].ExportStable(file, data, null));

            string[] lines = File.ReadAllLines(file, SJIS);
            int cent = System.Array.IndexOf(lines, "CENT      ");
            // The file is read back decoded as Shift_JIS, so Substring counts characters. With
            // single-byte kana these match byte columns 50 to 69 of the CENT line.
            Assert.Equal(title, lines[cent + 1].Substring(50, 20));
        }

        [Fact]
        public void ShiftJisCutsKeepNoHalfOfADoubleByteCharacter()
        {
            // "a" and a double-byte character: a cut after 2 bytes ends on its first byte; a cut of 0 bytes is empty
            Assert.Equal("a ", stStr.LeftSJis("a\u3042", 2));
            // LeftSJis pads the cut to 2 columns with a space where the half character was
            // dropped, while AdjApiStr returns only the whole characters, a single a.
            Assert.Equal("a", stStr.AdjApiStr(new StringBuilder("a\u3042"), 2));
            Assert.Equal("", stStr.LeftSJis("abc", 0));
        }
    }
}
