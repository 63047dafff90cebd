/*
 * Drives the program's windows without showing them. A project file is saved and reopened through
 * Form1, the station dialog records two stations into a line and refuses an empty reading, the
 * limits file is written and read back, and the About box is loaded. Controls and handlers are
 * reached through LevelTests.Call and LevelTests.Field, and MakeLine supplies a ready line where
 * one is needed.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Norrofen.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Fills every box of the dialog. K is 0, stadia are 1800 and 1400 on both sides, and each
        /// side's red reading equals its black one, so a station's height difference is backBlack
        /// minus foreBlack. An empty height or black reading is passed through as empty text.
        /// </summary>
        static SinLev_1_Dlg_Suy Fill(SinLev_1_Dlg_Suy dlg, string back, string fore, string backBlack, string foreBlack, string height)
        {
            dlg.EditBackName.Text = back;
            dlg.EditForeName.Text = fore;
            dlg.EditBackK.Text = dlg.EditForeK.Text = "0";
            dlg.EditBackDown.Text = dlg.EditForeDown.Text = "1800";
            dlg.EditBackUp.Text = dlg.EditForeUp.Text = "1400";
            dlg.EditBackBlack.Text = dlg.EditBackRed.Text = backBlack;
            dlg.EditForeBlack.Text = dlg.EditForeRed.Text = foreBlack;
            dlg.EditBackHeight.Text = height;
            return dlg;
        }

        [Fact]
        public void ProjectFileKeepsLinesHeadersAndStations()
        {
            Form1 form = new Form1();
            SingleLevel level = LevelTests.MakeLine();
            level.SetETime("10:5:0");
            form.m_SingleLevelList.Add(level);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".lls");
            // true saves to path and false loads from it. The reopened Form1 must end up with the
            // one line, its name, date and both times, its two info entries and each observation
            // entry in the same order.
            form.SaveOrLoadFile(true, path);

            Form1 opened = new Form1();
            opened.SaveOrLoadFile(false, path);
            File.Delete(path);
            Assert.Single(opened.m_SingleLevelList);
            SingleLevel loaded = (SingleLevel)opened.m_SingleLevelList[0];
            Assert.Equal(new[] { "L1", "2026-12-13", "9:0:0", "10:5:0" },
                new[] { loaded.GetName(), loaded.GetDate(), loaded.GetBTime(), loaded.GetETime() });
            Assert.Equal(2, loaded.Info_Count());
            Assert.Equal("Grade", loaded.Info_GetAt(1).Head);
            Assert.Equal("2", loaded.Info_GetAt(1).Content);
            Assert.Equal(level.Process_Count(), loaded.Process_Count());
            for (int i = 0; i < level.Process_Count(); i++)
            {
                Assert.Equal(level.Process_GetAt(i).Head, loaded.Process_GetAt(i).Head);
                Assert.Equal(level.Process_GetAt(i).Content, loaded.Process_GetAt(i).Content);
            }
        }

        [Fact]
        public void StationDialogRecordsStationsThatGiveHeights()
        {
            SingleLevel level = new SingleLevel();
            level.Init("L1", "2026-12-13", "9:0:0");
            level.Info_Add("RSpace", "1");
            SinLev_1_Dlg_Suy dlg = new SinLev_1_Dlg_Suy();
            dlg.m_Level = level;
            dlg.m_StationName = "1";
            // The first station carries known height 100, and 1500 - 1000 = 500 gives a fore
            // height of 100.5. Recording clears the black reading and moves on to station 2.
            LevelTests.Call(Fill(dlg, "A", "B", "1500", "1000", "100"), "ButtonRecord_Click", null, EventArgs.Empty);
            Assert.Equal("2", dlg.m_StationName);
            Assert.Equal("", dlg.EditBackBlack.Text);
            // The second station leaves the height empty and marks its fore point as the section
            // end, so it is stored as -9999.999 with ForeAttri 1.
            Fill(dlg, "B", "C", "1200", "1400", "").checkBoxAttri.Checked = true;
            LevelTests.Call(dlg, "ButtonRecord_Click", null, EventArgs.Empty);
            Assert.Equal("3", dlg.m_StationName);

            Assert.Equal(30, level.Process_Count());
            string[] second = { "Station:2", "BackName:B", "BackK:0", "BackDown:1800", "BackUp:1400", "BackBlack:1200", "BackRed:1200",
                "ForeName:C", "ForeK:0", "ForeDown:1800", "ForeUp:1400", "ForeBlack:1400", "ForeRed:1400", "ForeAttri:1", "BackHeight:-9999.999" };
            for (int i = 0; i < 15; i++)
                Assert.Equal(second[i], level.Process_GetAt(15 + i).Head + ":" + level.Process_GetAt(15 + i).Content);
            Assert.Equal("BackHeight:100", level.Process_GetAt(14).Head + ":" + level.Process_GetAt(14).Content);

            level.AnalyzeProcess();
            // Station 2 takes its back height of 100.5 from station 1's fore point, and 1200 -
            // 1400 = -200 lowers it to 100.3.
            Assert.Equal(2, level.Height_Count());
            Assert.Equal(100.5, level.Height_GetAt(0).ForeHeight, 6);
            Assert.Equal(100.5, level.Height_GetAt(1).BackHeight, 6);
            Assert.Equal(100.3, level.Height_GetAt(1).ForeHeight, 6);
        }

        [Fact]
        public void StationDialogRecordsNothingWithAnEmptyReading()
        {
            SingleLevel level = new SingleLevel();
            SinLev_1_Dlg_Suy dlg = new SinLev_1_Dlg_Suy();
            dlg.m_Level = level;
            dlg.m_StationName = "1";
            // The fore black and red boxes are empty, which IsNumber rejects, so Record shows its
            // message and returns before adding anything.
            Fill(dlg, "A", "B", "1500", "", "");
            bool warned = false;
            // MessageBox.Show blocks until it is dismissed. This Windows Forms timer ticks inside
            // that modal message loop, and its handler sets warned and closes the first open form
            // other than the dialog.
            Timer timer = new Timer();
            timer.Interval = 300;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open != dlg)
                    {
                        warned = true;
                        open.Close();
                        break;
                    }
                }
            };
            timer.Start();
            LevelTests.Call(dlg, "ButtonRecord_Click", null, EventArgs.Empty);
            timer.Stop();
            Assert.True(warned);
            Assert.Equal(0, level.Process_Count());
            Assert.Equal("1", dlg.m_StationName);
        }

        [Fact]
        public void LimitsFileStartsWithPositiveSightLengthAndIsReadBack()
        {
            // CreateGuiFanFile writes into the working directory, so any earlier file is removed
            // first, and the new one is deleted after it is read.
            File.Delete("GuiFan.txt");
            LevelTests.Call(new Form1(), "CreateGuiFanFile", "GuiFan.txt");
            string[] lines = File.ReadAllLines("GuiFan.txt", Encoding.GetEncoding("GB2312"));
            File.Delete("GuiFan.txt");
            Assert.Equal(7, lines.Length);
            Assert.StartsWith("30\t", lines[0]);
            Functions functions = new Functions();
            Assert.Equal(30.0, functions.ToDoubleByString(lines[0]));
            Assert.Equal(0.5, functions.ToDoubleByString(lines[1]));

            SetStandardDlg standard = new SetStandardDlg();
            standard.m_GuiFan2 = functions.ToDoubleByString(lines[1]);
            // Selecting item 1, typing 0.8 and pressing button3 must replace the value read from
            // the file's second line.
            LevelTests.Field<ListBox>(standard, "listBox1").SelectedIndex = 1;
            LevelTests.Field<TextBox>(standard, "textBox1").Text = "0.8";
            LevelTests.Call(standard, "button3_Click", null, EventArgs.Empty);
            Assert.Equal(0.8, standard.m_GuiFan2);
        }

        [Fact]
        public void AboutBoxListsTheProgram()
        {
            About about = new About();
            LevelTests.Call(about, "About_Load", about, EventArgs.Empty);
            Assert.Equal("名称：水准福星", LevelTests.Field<ListBox>(about, "listBox1").Items[0]);
        }
    }
}
