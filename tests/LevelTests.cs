/*
 * Exercises SingleLevel's computations and reports on the three-station line built by MakeLine,
 * plus the number helpers in Functions. Call and Field reach non-public handlers and controls by
 * reflection, so form logic runs without showing the forms. Write runs a report writer against a
 * temporary file and returns its text. Parallel runs are disabled for the assembly, so these tests
 * and the window tests, which share forms and a file in the working directory, never run at the
 * same time.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Norrofen.Tests
{
    public class LevelTests
    {
        /// <summary>
        /// The fifteen heads in the order the station dialog records them; each station row in
        /// MakeLine gives its values in this same order.
        /// </summary>
        static readonly string[] Heads = { "Station", "BackName", "BackK", "BackDown", "BackUp", "BackBlack", "BackRed",
            "ForeName", "ForeK", "ForeDown", "ForeUp", "ForeBlack", "ForeRed", "ForeAttri", "BackHeight" };

        // Graduation "1" (divisor 1000), grade 三等, A known at 100, a section closed after station 2.
        // Distance differences: -0.2, -0.1, 0.
        internal static SingleLevel MakeLine()
        {
            SingleLevel level = new SingleLevel();
            level.Init("L1", "2026-12-13", "9:0:0");
            level.Info_Add("RSpace", "1");
            level.Info_Add("Grade", "2");
            // Heights follow back black minus fore black over 1000. Station 1 gives (1613 - 1763)
            // / 1000 = -0.15, so B is 99.85; station 2 adds 0.1 and station 3 subtracts 0.2.
            // Stations 2 and 3 leave BackHeight unknown.
            string[][] stations = {
                new[] { "1", "A", "4787", "1800", "1426", "1613", "6400", "B", "4687", "1900", "1524", "1763", "6450", "0", "100" },
                new[] { "2", "B", "4687", "1700", "1326", "1500", "6187", "C", "4787", "1600", "1225", "1400", "6187", "1", "-9999.999" },
                new[] { "3", "C", "4787", "1500", "1100", "1000", "5787", "D", "4687", "1450", "1050", "1200", "5887", "0", "-9999.999" },
            };
            foreach (string[] station in stations)
                for (int i = 0; i < Heads.Length; i++)
                    level.Process_Add(Heads[i], station[i]);
            return level;
        }

        internal static object Call(object obj, string name, params object[] args)
        {
            // Searches public and non-public instance methods by name. An unknown name leaves
            // GetMethod null, so the call throws NullReferenceException, and an exception inside
            // the method arrives wrapped in TargetInvocationException.
            return obj.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(obj, args);
        }

        internal static T Field<T>(object obj, string name)
        {
            // Reads only non-public instance fields, such as private controls; a public field is
            // not found.
            return (T)obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
        }

        static string Write(Action<string> create, string ext)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ext);
            create(path);
            // Reports are read back as GB2312 so their Chinese text compares equal; each file gets
            // a fresh GUID name.
            string text = File.ReadAllText(path, Encoding.GetEncoding("GB2312"));
            File.Delete(path);
            return text;
        }

        [Fact]
        public void HeightsAreCarriedFromForePointToLaterBackPoint()
        {
            SingleLevel level = MakeLine();
            BrowseDlg browse = new BrowseDlg();
            browse.m_Level = level;
            level.AnalyzeProcess();
            Call(browse, "BrowseDlg_Load", browse, EventArgs.Empty);
            ListView list = Field<ListView>(browse, "listView1");
            // One row per station. The third row names station 3's back point C with 99.95, the
            // height station 2 computed for it as a fore point.
            Assert.Equal(3, list.Items.Count);
            Assert.Equal("C", list.Items[2].Text);
            Assert.Equal(99.95, Convert.ToDouble(list.Items[2].SubItems[1].Text), 6);

            level.TurnToCoord();
            Assert.Equal(4, level.Coord_Count());
            // Four points, A to D, in order; a point that is both a fore point and a later back
            // point appears once.
            double[] expected = { 100.0, 99.85, 99.95, 99.75 };
            for (int i = 0; i < 4; i++)
            {
                Assert.Equal(((char)('A' + i)).ToString(), level.Coord_GetAt(i).Name);
                Assert.Equal(expected[i], level.Coord_GetAt(i).z, 6);
            }
        }

        [Fact]
        public void UnknownHeightWithNoEarlierPointStaysUnknown()
        {
            SingleLevel level = new SingleLevel();
            level.Info_Add("RSpace", "1");
            // Zero K, equal stadia and equal black and red readings; the only station has no known
            // back height and no earlier point to take one from.
            string[] station = { "1", "P", "0", "1", "1", "1500", "1500", "Q", "0", "1", "1", "1400", "1400", "0", "-9999.999" };
            for (int i = 0; i < Heads.Length; i++)
                level.Process_Add(Heads[i], station[i]);
            level.AnalyzeProcess();
            Assert.Equal(1, level.Height_Count());
            Assert.Equal(-9999.999, level.Height_GetAt(0).ForeHeight);
        }

        [Fact]
        public void HtmlReportCarriesStationDistancesAndSectionSums()
        {
            string html = Write(MakeLine().CreateHtml, ".htm");
            Assert.Contains("三、四等水准观测记录报告", html);
            // Station 1's back stadia 1800 - 1426 = 374 report as 37.4, and its fore stadia 1900 -
            // 1524 = 376 as 37.6.
            Assert.Contains("<td rowspan=1 colspan=2>37.4</td>", html);
            Assert.Contains("<td rowspan=1 colspan=2>37.6</td>", html);
            Assert.Contains("<td rowspan=1 colspan=2>-0.2</td>", html);
            // The section summary scales its distances like the stations and leaves ∑d alone.
            Assert.Contains("测段计算", html);
            Assert.Contains("<td rowspan=1 colspan=2>74.8</td>", html);
            Assert.Contains("<td rowspan=1 colspan=2>75.1</td>", html);
            Assert.Contains("<td rowspan=1 colspan=2>149.9</td>", html);
            // ∑d is -0.3 after station 2 and stays -0.3 after station 3.
            Assert.Equal(2, Regex.Matches(html, "colspan=2>-0.3</td>").Count);
            Assert.DoesNotContain("-0.6", html);

            // A station with its distances but no stadia, and K stored as "无", still reports.
            SingleLevel bare = new SingleLevel();
            string[] heads = { "Station", "BackName", "BackK", "BackDis", "BackBlack", "BackRed", "ForeName", "ForeK", "ForeDis", "ForeBlack", "ForeRed", "ForeAttri" };
            string[] values = { "1", "A", "无", "40", "1500", "1500", "B", "无", "41", "1400", "1400", "0" };
            for (int i = 0; i < heads.Length; i++)
                bare.Process_Add(heads[i], values[i]);
            html = Write(bare.CreateHtml, ".htm");
            // 40 - 41 = -1 is expected exactly twice: once as the station's difference and once as
            // ∑d, with the given distances used as they stand.
            Assert.Equal(2, Regex.Matches(html, "colspan=2>-1</td>").Count);
        }

        [Fact]
        public void TxtDumpWritesInfoAndObservationSections()
        {
            string[] lines = Write(MakeLine().CreateTxt, ".txt").Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[] { "[LEVEL_INFO_DATA]", "RSpace:1", "Grade:2", "[END]", "[LEVEL_OBS_DATA]", "Station:1", "BackName:A" },
                new ArraySegment<string>(lines, 0, 7));
            // Four section markers, the two info entries, and 15 entries for each of the three
            // stations.
            Assert.Equal(4 + 2 + 45, lines.Length);
            // Station 3's stored BackHeight is the last entry before the closing marker.
            Assert.Equal("BackHeight:-9999.999", lines[lines.Length - 2]);
            Assert.Equal("[END]", lines[lines.Length - 1]);
        }

        [Fact]
        public void OddInEvnOutRoundsHalvesToEvenAndOthersToNearest()
        {
            SingleLevel level = new SingleLevel();
            // Each row is input, decimal places and expected result. Exact halves go to the even
            // neighbour (2.5 to 2, -3.5 to -4, 1.25 to 1.2); anything else goes to the nearest
            // value (1.26 to 1.3).
            double[,] cases = { { 3.5, 0, 4 }, { 2.5, 0, 2 }, { -3.5, 0, -4 }, { 1.25, 1, 1.2 }, { 1.26, 1, 1.3 }, { 2.44, 1, 2.4 }, { 40000.4, 0, 40000 } };
            for (int i = 0; i < cases.GetLength(0); i++)
            {
                double d = cases[i, 0];
                level.OddInEvnOut(ref d, (int)cases[i, 1]);
                Assert.Equal(cases[i, 2], d, 9);
            }
        }

        [Fact]
        public void ReadSpaceScalesTheGraduation()
        {
            string[] raw = { "1", "0.1", "0.5", "0.01", "2" };
            double[] expected = { 1000, 1000, 5000, 1000, 2 };
            for (int i = 0; i < raw.Length; i++)
            {
                SingleLevel level = new SingleLevel();
                level.Info_Add("RSpace", raw[i]);
                Assert.Equal(expected[i], level.GetReadSpace(), 9);
            }
            // With no RSpace entry, the graduation falls back to 1000.
            Assert.Equal(1000.0, new SingleLevel().GetReadSpace());
        }

        [Fact]
        public void IsNumberRejectsEmptyAndNonNumericText()
        {
            Functions functions = new Functions();
            Assert.True(functions.IsNumber("-12.5"));
            Assert.False(functions.IsNumber(""));
            Assert.False(functions.IsNumber("1.2.3"));
            Assert.False(functions.IsNumber("abc"));
        }
    }
}
