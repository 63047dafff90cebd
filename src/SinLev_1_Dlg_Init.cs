/*
 * A modal form that gathers settings for one route record and hands them back as strings. The user
 * fills text boxes and drop-downs. OK runs SaveData, which requires a non-empty name and then
 * copies each control's text into the public m_Level* fields before closing with DialogResult.OK.
 * Cancel closes with DialogResult.Cancel and copies nothing. GetDate and GetTime format the
 * current clock for the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norrofen
{
	/// <summary>
	/// Summary description for SinLev_1_Dlg_Init.
	/// </summary>
	public class SinLev_1_Dlg_Init : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button ButtonOk;
		private System.Windows.Forms.Button ButtonCancel;

		/// <summary>
		/// These controls are public, so code outside the form can prefill them or read them
		/// directly.
		/// </summary>
		public System.Windows.Forms.TextBox EditName;
		public System.Windows.Forms.ComboBox comboBoxOrder;
		public System.Windows.Forms.CheckBox checkBoxOrder;
		public System.Windows.Forms.TextBox EditBegin;
		public System.Windows.Forms.TextBox EditMiddle;
		public System.Windows.Forms.TextBox EditEnd;
		public System.Windows.Forms.TextBox EditMConst;
		public System.Windows.Forms.TextBox EditAConst;
		public System.Windows.Forms.ComboBox CmbRead;
		public System.Windows.Forms.TextBox EditRecorder;
		public System.Windows.Forms.TextBox EditObser;
		public System.Windows.Forms.TextBox EditTemperate;
		public System.Windows.Forms.TextBox EditPress;
		public System.Windows.Forms.TextBox EditSoil;
		public System.Windows.Forms.TextBox EditCloud;
		public System.Windows.Forms.TextBox EditImaging;
		public System.Windows.Forms.TextBox EditSun;
		public System.Windows.Forms.TextBox EditWind;
		public System.Windows.Forms.TextBox EditWeather;
		/// <summary>
		/// SaveData does not copy CmbGrade's selection into any field, so it can only be read
		/// through this public control.
		/// </summary>
		public System.Windows.Forms.ComboBox CmbGrade;

		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		/// <summary>
		/// These fields hold copies of the control text taken when OK succeeds. On a fresh dialog
		/// they stay null until then, and later edits to the controls do not update them.
		/// </summary>
		public string m_LevelOrder;
		public string m_LevelName;
		public string m_LevelBPath;
		public string m_LevelMPath;
		public string m_LevelEPath;
		public string m_LevelMConst;
		public string m_LevelAConst;
		public string m_LevelRSpace;
		public string m_LevelObser;
		public string m_LevelRecorder;
		public string m_LevelTemperate;
		public string m_LevelCloud;
		public string m_LevelImaging;
		public string m_LevelPress;
		public string m_LevelSoil;
		public string m_LevelWeather;
		public string m_LevelWind;
		public string m_LevelSun;


		public SinLev_1_Dlg_Init()
		{
			//
			//  Required for Windows Form Designer support
			//

			InitializeComponent();
			// This must follow InitializeComponent, because the items are added there. Setting
			// index 0 on an empty list throws ArgumentOutOfRangeException.
			CmbRead.SelectedIndex=0;
			CmbGrade.SelectedIndex=0;
			comboBoxOrder.SelectedIndex=0;
			// checkBoxOrder is also created hidden, so both order controls stay hidden unless
			// something sets the check box's Visible.
			comboBoxOrder.Visible=false;
		}

		/// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.EditBegin = new System.Windows.Forms.TextBox();
			this.EditMiddle = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.EditEnd = new System.Windows.Forms.TextBox();
			this.checkBoxOrder = new System.Windows.Forms.CheckBox();
			this.comboBoxOrder = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.EditMConst = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.EditAConst = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.CmbRead = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.EditRecorder = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.EditObser = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.EditName = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.ButtonOk = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.EditTemperate = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.EditPress = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.EditSoil = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.EditCloud = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.EditImaging = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.EditSun = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.EditWind = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.EditWeather = new System.Windows.Forms.TextBox();
			this.CmbGrade = new System.Windows.Forms.ComboBox();
			this.label21 = new System.Windows.Forms.Label();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 30);
			this.label1.Size = new System.Drawing.Size(50, 16);
			this.label1.Text = "线路由";
			this.label1.ParentChanged += new System.EventHandler(this.label1_ParentChanged);
			// 
			// EditBegin
			// 
			this.EditBegin.Location = new System.Drawing.Point(44, 24);
			this.EditBegin.Size = new System.Drawing.Size(44, 21);
			this.EditBegin.Text = "";
			// 
			// EditMiddle
			// 
			this.EditMiddle.Location = new System.Drawing.Point(118, 24);
			this.EditMiddle.Size = new System.Drawing.Size(40, 21);
			this.EditMiddle.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(160, 30);
			this.label2.Size = new System.Drawing.Size(34, 14);
			this.label2.Text = "至 ";
			// 
			// EditEnd
			// 
			this.EditEnd.Location = new System.Drawing.Point(176, 24);
			this.EditEnd.Size = new System.Drawing.Size(56, 21);
			this.EditEnd.Text = "";
			// 
			// checkBoxOrder
			// 
			this.checkBoxOrder.Location = new System.Drawing.Point(0, 234);
			this.checkBoxOrder.Size = new System.Drawing.Size(150, 20);
			this.checkBoxOrder.Text = "规定前后尺观测次序";
			this.checkBoxOrder.Visible = false;
			this.checkBoxOrder.CheckStateChanged += new System.EventHandler(this.checkBoxOrder_CheckStateChanged);
			// 
			// comboBoxOrder
			// 
			this.comboBoxOrder.Items.Add("后后前前");
			this.comboBoxOrder.Items.Add("后前前后");
			this.comboBoxOrder.Items.Add("后前前后(奇)   前后后前(偶)");
			this.comboBoxOrder.Items.Add("前后后前(奇)   后前前后(偶)");
			this.comboBoxOrder.Location = new System.Drawing.Point(0, 254);
			this.comboBoxOrder.Size = new System.Drawing.Size(224, 20);
			this.comboBoxOrder.Visible = false;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(90, 30);
			this.label3.Size = new System.Drawing.Size(40, 14);
			this.label3.Text = "起经";
			// 
			// EditMConst
			// 
			this.EditMConst.Location = new System.Drawing.Point(44, 46);
			this.EditMConst.Size = new System.Drawing.Size(44, 21);
			this.EditMConst.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(4, 52);
			this.label4.Size = new System.Drawing.Size(46, 14);
			this.label4.Text = "乘常数";
			// 
			// EditAConst
			// 
			this.EditAConst.Location = new System.Drawing.Point(44, 68);
			this.EditAConst.Size = new System.Drawing.Size(44, 21);
			this.EditAConst.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(4, 74);
			this.label5.Size = new System.Drawing.Size(46, 14);
			this.label5.Text = "加常数";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(14, 96);
			this.label6.Size = new System.Drawing.Size(40, 14);
			this.label6.Text = "刻划";
			// 
			// CmbRead
			// 
			this.CmbRead.Items.Add("1");
			this.CmbRead.Items.Add("0.1");
			this.CmbRead.Items.Add("0.5");
			this.CmbRead.Items.Add("0.01");
			this.CmbRead.Location = new System.Drawing.Point(44, 90);
			this.CmbRead.Size = new System.Drawing.Size(44, 20);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(90, 74);
			this.label7.Size = new System.Drawing.Size(22, 14);
			this.label7.Text = "mm";
			// 
			// EditRecorder
			// 
			this.EditRecorder.Location = new System.Drawing.Point(176, 68);
			this.EditRecorder.Size = new System.Drawing.Size(56, 21);
			this.EditRecorder.Text = "";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(136, 74);
			this.label8.Size = new System.Drawing.Size(54, 16);
			this.label8.Text = "记录者";
			// 
			// EditObser
			// 
			this.EditObser.Location = new System.Drawing.Point(176, 46);
			this.EditObser.Size = new System.Drawing.Size(56, 21);
			this.EditObser.Text = "";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(136, 52);
			this.label9.Size = new System.Drawing.Size(52, 16);
			this.label9.Text = "观测者";
			// 
			// EditName
			// 
			this.EditName.Location = new System.Drawing.Point(44, 2);
			this.EditName.Size = new System.Drawing.Size(90, 21);
			this.EditName.Text = "";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(4, 8);
			this.label10.Size = new System.Drawing.Size(50, 14);
			this.label10.Text = "线路名";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(90, 52);
			this.label11.Size = new System.Drawing.Size(22, 14);
			this.label11.Text = "mm";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(90, 94);
			this.label12.Size = new System.Drawing.Size(22, 16);
			this.label12.Text = "mm";
			// 
			// ButtonOk
			// 
			this.ButtonOk.Location = new System.Drawing.Point(54, 196);
			this.ButtonOk.Size = new System.Drawing.Size(48, 20);
			this.ButtonOk.Text = "确定";
		
			this.ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(130, 196);
			this.ButtonCancel.Size = new System.Drawing.Size(48, 20);
			this.ButtonCancel.Text = "取消";
			
			this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// EditTemperate
			// 
			this.EditTemperate.Location = new System.Drawing.Point(34, 114);
			this.EditTemperate.Size = new System.Drawing.Size(42, 21);
			this.EditTemperate.Text = "";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(4, 120);
			this.label13.Size = new System.Drawing.Size(40, 14);
			this.label13.Text = "温度";
			// 
			// EditPress
			// 
			this.EditPress.Location = new System.Drawing.Point(34, 136);
			this.EditPress.Size = new System.Drawing.Size(42, 21);
			this.EditPress.Text = "";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(4, 142);
			this.label14.Size = new System.Drawing.Size(40, 14);
			this.label14.Text = "气压";
			// 
			// EditSoil
			// 
			this.EditSoil.Location = new System.Drawing.Point(112, 136);
			this.EditSoil.Size = new System.Drawing.Size(42, 21);
			this.EditSoil.Text = "";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(82, 142);
			this.label15.Size = new System.Drawing.Size(40, 14);
			this.label15.Text = "土质";
			// 
			// EditCloud
			// 
			this.EditCloud.Location = new System.Drawing.Point(112, 114);
			this.EditCloud.Size = new System.Drawing.Size(42, 21);
			this.EditCloud.Text = "";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(82, 120);
			this.label16.Size = new System.Drawing.Size(40, 14);
			this.label16.Text = "云量";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(160, 142);
			this.label17.Size = new System.Drawing.Size(40, 14);
			this.label17.Text = "天气";
			// 
			// EditImaging
			// 
			this.EditImaging.Location = new System.Drawing.Point(190, 114);
			this.EditImaging.Size = new System.Drawing.Size(42, 21);
			this.EditImaging.Text = "";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(160, 120);
			this.label18.Size = new System.Drawing.Size(40, 14);
			this.label18.Text = "成像";
			// 
			// EditSun
			// 
			this.EditSun.Location = new System.Drawing.Point(190, 158);
			this.EditSun.Size = new System.Drawing.Size(42, 21);
			this.EditSun.Text = "";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(136, 164);
			this.label19.Size = new System.Drawing.Size(58, 14);
			this.label19.Text = "太阳方向";
			// 
			// EditWind
			// 
			this.EditWind.Location = new System.Drawing.Point(34, 158);
			this.EditWind.Size = new System.Drawing.Size(42, 21);
			this.EditWind.Text = "";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(4, 164);
			this.label20.Size = new System.Drawing.Size(40, 14);
			this.label20.Text = "风速";
			// 
			// EditWeather
			// 
			this.EditWeather.Location = new System.Drawing.Point(190, 136);
			this.EditWeather.Size = new System.Drawing.Size(42, 21);
			this.EditWeather.Text = "";
			// 
			// CmbGrade
			// 
			this.CmbGrade.Items.Add("一等");
			this.CmbGrade.Items.Add("二等");
			this.CmbGrade.Items.Add("三等");
			this.CmbGrade.Items.Add("四等");
			this.CmbGrade.Location = new System.Drawing.Point(176, 3);
			this.CmbGrade.Size = new System.Drawing.Size(56, 20);
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(148, 8);
			this.label21.Size = new System.Drawing.Size(40, 14);
			this.label21.Text = "等级";
			// 
			// SinLev_1_Dlg_Init
			// 
			this.ClientSize = new System.Drawing.Size(238, 274);
			this.ControlBox = false;
			this.Controls.Add(this.CmbGrade);
			this.Controls.Add(this.label21);
			this.Controls.Add(this.EditSun);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.EditWind);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.EditWeather);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.EditImaging);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.EditSoil);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.EditCloud);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.EditPress);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.EditTemperate);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonOk);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.EditName);
			this.Controls.Add(this.EditRecorder);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.EditObser);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.CmbRead);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.EditAConst);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.EditMConst);
			this.Controls.Add(this.EditMiddle);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.comboBoxOrder);
			this.Controls.Add(this.checkBoxOrder);
			this.Controls.Add(this.EditEnd);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.EditBegin);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.label13);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "水准记录";
			this.Load += new System.EventHandler(this.SinLev_1_Dlg_Init_Load);

		}
		#endregion

		private void SinLev_1_Dlg_Init_Load(object sender, System.EventArgs e)
		{
			this.Menu = new MainMenu();  
			// DropDownList allows only listed items, so CmbRead.Text and CmbGrade.Text are always
			// one of the designer-added entries.
			CmbRead.DropDownStyle = ComboBoxStyle.DropDownList;
			CmbGrade.DropDownStyle= ComboBoxStyle.DropDownList;
		}

		private void label1_ParentChanged(object sender, System.EventArgs e)
		{
		
		}

		private void checkBoxOrder_CheckStateChanged(object sender, System.EventArgs e)
		{
			// This keeps the order list shown exactly while the box is checked.
			comboBoxOrder.Visible=checkBoxOrder.Checked;
		}
		public string GetName()
		{
			return	this.EditName.Text;
		}
		public string GetDate()
		{
			System.String szDate;
			// Parts are not zero-padded: month 3 and day 7 produce "-3-7" after the year.
			szDate=
				DateTime.Today.Year.ToString()+
				"-"+DateTime.Today.Month.ToString()+
				"-"+DateTime.Today.Day.ToString();
			return	szDate;
		}
		public string GetTime()
		{
			System.String szTime;
			System.DateTime now=DateTime.Now;
			// Hour is 0 to 23 with no padding, so 9:05:03 becomes "9:5:3". Reading DateTime.Now
			// once keeps the three parts from one instant.
			szTime=
				now.Hour.ToString()+
				":"+now.Minute.ToString()+
				":"+now.Second.ToString();
			return	szTime;
		}

		private bool SaveData(object sender, System.EventArgs e)
		{
			// Only the name is required, and every other field may be an empty string. Returning
			// false here leaves every m_Level* field unchanged.
			if(this.EditName.Text.Length <= 0)
			{
				System.Windows.Forms.MessageBox.Show("请输入路线名称！");
				return false;
			}
			m_LevelName=this.EditName.Text;
			m_LevelBPath=this.EditBegin.Text;
			m_LevelMPath=this.EditMiddle.Text ;
			m_LevelEPath=this.EditEnd.Text;
			m_LevelMConst=this.EditMConst.Text;
			m_LevelAConst=this.EditAConst.Text;
			// After Load, DropDownList limits this to one of the four designer items, "1", "0.1",
			// "0.5" or "0.01".
			m_LevelRSpace=this.CmbRead.Text;
			m_LevelObser=this.EditObser.Text;
			m_LevelRecorder=this.EditRecorder.Text;
			
 
			// If the box is unchecked, the order is stored as "", so callers can treat an empty
			// string as no order chosen.
			if (this.checkBoxOrder.Checked==true) 
			{
				m_LevelOrder=this.comboBoxOrder.Text;
			}
			else
			{
				m_LevelOrder="";
			}
		

			m_LevelTemperate=this.EditTemperate.Text;
			m_LevelCloud=this.EditCloud.Text;
			m_LevelImaging=this.EditImaging.Text;
			m_LevelPress=this.EditPress.Text;
			m_LevelSoil=this.EditSoil.Text;
			m_LevelWeather=this.EditWeather.Text;
			m_LevelWind=this.EditWind.Text;
			m_LevelSun=this.EditSun.Text;

            return true;
		}


		// 点击确定按钮
		private void ButtonOk_Click(object sender, System.EventArgs e)
		{
			// A failed save returns before DialogResult is set, so the dialog stays open for
			// correction.
			if(!this.SaveData(sender, e)) return;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		// 点击取消按钮
		private void ButtonCancel_Click(object sender, System.EventArgs e)
		{
			// SaveData is skipped, so the fields keep their earlier values, which are null on a
			// new dialog.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

	}
}
