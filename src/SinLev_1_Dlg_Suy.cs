/*
 * Records a levelling line one station at a time. Record checks that each numeric box parses as a
 * number, appends the station's fifteen named entries to m_Level, then advances the station number
 * and clears the readings for the next station. The caller sets m_StationName before the form
 * loads, because Load shows it, and sets m_Level before Record is pressed, because Record writes
 * into it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norrofen
{
	/// <summary>
	/// 测站记录：逐站输入后尺、前尺读数并记入水准线路
	/// </summary>
	public class SinLev_1_Dlg_Suy : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelStation;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button ButtonRecord;
		private System.Windows.Forms.Button ButtonExit;

		public System.Windows.Forms.TextBox EditBackName;
		public System.Windows.Forms.TextBox EditBackK;
		public System.Windows.Forms.TextBox EditBackDown;
		public System.Windows.Forms.TextBox EditBackUp;
		public System.Windows.Forms.TextBox EditBackBlack;
		public System.Windows.Forms.TextBox EditBackRed;
		public System.Windows.Forms.TextBox EditForeName;
		public System.Windows.Forms.TextBox EditForeK;
		public System.Windows.Forms.TextBox EditForeDown;
		public System.Windows.Forms.TextBox EditForeUp;
		public System.Windows.Forms.TextBox EditForeBlack;
		public System.Windows.Forms.TextBox EditForeRed;
		public System.Windows.Forms.TextBox EditBackHeight;
		public System.Windows.Forms.CheckBox checkBoxAttri;

		/// <summary>
		/// Must hold integer text. After each recorded station it is parsed with Convert.ToInt32
		/// and increased by one, so a value such as "A1" throws after that station's entries were
		/// already added.
		/// </summary>
		public string m_StationName;
		public SingleLevel m_Level;

		public SinLev_1_Dlg_Suy()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelStation = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.EditBackName = new System.Windows.Forms.TextBox();
			this.EditBackK = new System.Windows.Forms.TextBox();
			this.EditBackDown = new System.Windows.Forms.TextBox();
			this.EditBackUp = new System.Windows.Forms.TextBox();
			this.EditBackBlack = new System.Windows.Forms.TextBox();
			this.EditBackRed = new System.Windows.Forms.TextBox();
			this.EditForeName = new System.Windows.Forms.TextBox();
			this.EditForeK = new System.Windows.Forms.TextBox();
			this.EditForeDown = new System.Windows.Forms.TextBox();
			this.EditForeUp = new System.Windows.Forms.TextBox();
			this.EditForeBlack = new System.Windows.Forms.TextBox();
			this.EditForeRed = new System.Windows.Forms.TextBox();
			this.EditBackHeight = new System.Windows.Forms.TextBox();
			this.checkBoxAttri = new System.Windows.Forms.CheckBox();
			this.ButtonRecord = new System.Windows.Forms.Button();
			this.ButtonExit = new System.Windows.Forms.Button();
			// labelStation
			this.labelStation.Location = new System.Drawing.Point(4, 6);
			this.labelStation.Size = new System.Drawing.Size(228, 16);
			// label1
			this.label1.Location = new System.Drawing.Point(50, 28);
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.Text = "后尺";
			// label2
			this.label2.Location = new System.Drawing.Point(144, 28);
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.Text = "前尺";
			// label3
			this.label3.Location = new System.Drawing.Point(4, 50);
			this.label3.Size = new System.Drawing.Size(44, 16);
			this.label3.Text = "点名";
			// label4
			this.label4.Location = new System.Drawing.Point(4, 72);
			this.label4.Size = new System.Drawing.Size(44, 16);
			this.label4.Text = "K";
			// label5
			this.label5.Location = new System.Drawing.Point(4, 94);
			this.label5.Size = new System.Drawing.Size(44, 16);
			this.label5.Text = "下丝";
			// label6
			this.label6.Location = new System.Drawing.Point(4, 116);
			this.label6.Size = new System.Drawing.Size(44, 16);
			this.label6.Text = "上丝";
			// label7
			this.label7.Location = new System.Drawing.Point(4, 138);
			this.label7.Size = new System.Drawing.Size(44, 16);
			this.label7.Text = "黑面";
			// label8
			this.label8.Location = new System.Drawing.Point(4, 160);
			this.label8.Size = new System.Drawing.Size(44, 16);
			this.label8.Text = "红面";
			// label9
			this.label9.Location = new System.Drawing.Point(4, 210);
			this.label9.Size = new System.Drawing.Size(76, 16);
			this.label9.Text = "后视点高程";
			// EditBackName
			this.EditBackName.Location = new System.Drawing.Point(50, 44);
			this.EditBackName.Size = new System.Drawing.Size(88, 21);
			// EditBackK
			this.EditBackK.Location = new System.Drawing.Point(50, 66);
			this.EditBackK.Size = new System.Drawing.Size(88, 21);
			// EditBackDown
			this.EditBackDown.Location = new System.Drawing.Point(50, 88);
			this.EditBackDown.Size = new System.Drawing.Size(88, 21);
			// EditBackUp
			this.EditBackUp.Location = new System.Drawing.Point(50, 110);
			this.EditBackUp.Size = new System.Drawing.Size(88, 21);
			// EditBackBlack
			this.EditBackBlack.Location = new System.Drawing.Point(50, 132);
			this.EditBackBlack.Size = new System.Drawing.Size(88, 21);
			// EditBackRed
			this.EditBackRed.Location = new System.Drawing.Point(50, 154);
			this.EditBackRed.Size = new System.Drawing.Size(88, 21);
			// EditForeName
			this.EditForeName.Location = new System.Drawing.Point(144, 44);
			this.EditForeName.Size = new System.Drawing.Size(88, 21);
			// EditForeK
			this.EditForeK.Location = new System.Drawing.Point(144, 66);
			this.EditForeK.Size = new System.Drawing.Size(88, 21);
			// EditForeDown
			this.EditForeDown.Location = new System.Drawing.Point(144, 88);
			this.EditForeDown.Size = new System.Drawing.Size(88, 21);
			// EditForeUp
			this.EditForeUp.Location = new System.Drawing.Point(144, 110);
			this.EditForeUp.Size = new System.Drawing.Size(88, 21);
			// EditForeBlack
			this.EditForeBlack.Location = new System.Drawing.Point(144, 132);
			this.EditForeBlack.Size = new System.Drawing.Size(88, 21);
			// EditForeRed
			this.EditForeRed.Location = new System.Drawing.Point(144, 154);
			this.EditForeRed.Size = new System.Drawing.Size(88, 21);
			// checkBoxAttri
			this.checkBoxAttri.Location = new System.Drawing.Point(4, 180);
			this.checkBoxAttri.Size = new System.Drawing.Size(228, 20);
			this.checkBoxAttri.Text = "前视点为测段终点";
			// EditBackHeight
			this.EditBackHeight.Location = new System.Drawing.Point(84, 204);
			this.EditBackHeight.Size = new System.Drawing.Size(148, 21);
			// ButtonRecord
			this.ButtonRecord.Location = new System.Drawing.Point(54, 240);
			this.ButtonRecord.Size = new System.Drawing.Size(48, 20);
			this.ButtonRecord.Text = "记录";
			this.ButtonRecord.Click += new System.EventHandler(this.ButtonRecord_Click);
			// ButtonExit
			this.ButtonExit.Location = new System.Drawing.Point(130, 240);
			this.ButtonExit.Size = new System.Drawing.Size(48, 20);
			this.ButtonExit.Text = "退出";
			this.ButtonExit.Click += new System.EventHandler(this.ButtonExit_Click);
			// SinLev_1_Dlg_Suy
			this.ClientSize = new System.Drawing.Size(238, 274);
			this.ControlBox = false;
			this.Controls.Add(this.ButtonExit);
			this.Controls.Add(this.ButtonRecord);
			this.Controls.Add(this.EditBackHeight);
			this.Controls.Add(this.checkBoxAttri);
			this.Controls.Add(this.EditForeRed);
			this.Controls.Add(this.EditForeBlack);
			this.Controls.Add(this.EditForeUp);
			this.Controls.Add(this.EditForeDown);
			this.Controls.Add(this.EditForeK);
			this.Controls.Add(this.EditForeName);
			this.Controls.Add(this.EditBackRed);
			this.Controls.Add(this.EditBackBlack);
			this.Controls.Add(this.EditBackUp);
			this.Controls.Add(this.EditBackDown);
			this.Controls.Add(this.EditBackK);
			this.Controls.Add(this.EditBackName);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelStation);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "测站记录";
			this.Load += new System.EventHandler(this.SinLev_1_Dlg_Suy_Load);
		}
		#endregion

		private void SinLev_1_Dlg_Suy_Load(object sender, System.EventArgs e)
		{
			this.Menu = new MainMenu();
			labelStation.Text = "测站：" + m_StationName;
		}

		// 点击记录按钮
		private void ButtonRecord_Click(object sender, System.EventArgs e)
		{
			Functions func = new Functions();
			// The two point names are left out because they may be any text. The eleven numeric
			// boxes are checked in this order, and the first failing one takes the focus.
			TextBox[] readings = { EditBackK, EditBackDown, EditBackUp, EditBackBlack, EditBackRed,
				EditForeK, EditForeDown, EditForeUp, EditForeBlack, EditForeRed, EditBackHeight };
			// The readings are later read with Convert.ToDouble; only the known height may be blank.
			for (int i = 0; i < readings.Length; i++)
			{
				// An empty EditBackHeight passes. Any other box, including an empty one, stops the
				// whole record, so m_Level is left unchanged.
				if ((readings[i] != EditBackHeight || readings[i].Text != "") && func.IsNumber(readings[i].Text) == false)
				{
					MessageBox.Show("请输入正确的数值！");
					readings[i].Focus();
					return;
				}
			}
			// Heads are appended in a fixed order, fifteen per station, so station n starts at
			// entry 15(n-1); the tests read stations back by these positions.
			m_Level.Process_Add("Station", m_StationName);
			m_Level.Process_Add("BackName", EditBackName.Text);
			m_Level.Process_Add("BackK", EditBackK.Text);
			m_Level.Process_Add("BackDown", EditBackDown.Text);
			m_Level.Process_Add("BackUp", EditBackUp.Text);
			m_Level.Process_Add("BackBlack", EditBackBlack.Text);
			m_Level.Process_Add("BackRed", EditBackRed.Text);
			m_Level.Process_Add("ForeName", EditForeName.Text);
			m_Level.Process_Add("ForeK", EditForeK.Text);
			m_Level.Process_Add("ForeDown", EditForeDown.Text);
			m_Level.Process_Add("ForeUp", EditForeUp.Text);
			m_Level.Process_Add("ForeBlack", EditForeBlack.Text);
			m_Level.Process_Add("ForeRed", EditForeRed.Text);
			m_Level.Process_Add("ForeAttri", checkBoxAttri.Checked ? "1" : "0");
			// -9999.999 marks an unknown height, which AnalyzeProcess takes from an earlier station.
			m_Level.Process_Add("BackHeight", EditBackHeight.Text == "" ? "-9999.999" : EditBackHeight.Text);
			m_Level.UpdateETime();

			// Station "9" becomes "10". Point names and K values stay in their boxes, while the
			// readings, known height and end-of-section flag are cleared for the next station.
			m_StationName = (Convert.ToInt32(m_StationName) + 1).ToString();
			labelStation.Text = "测站：" + m_StationName;
			EditBackDown.Text = EditBackUp.Text = EditBackBlack.Text = EditBackRed.Text = "";
			EditForeDown.Text = EditForeUp.Text = EditForeBlack.Text = EditForeRed.Text = "";
			EditBackHeight.Text = "";
			checkBoxAttri.Checked = false;
		}

		// 点击退出按钮
		private void ButtonExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
