/*
 * A modal dialog lets the user view and edit seven numeric levelling limits one at a time, and a
 * small InfoObj type pairs a head string with a content string. Choosing a list row copies the
 * matching m_GuiFan field into the text box. 变更 checks the text and writes it back into the field
 * for that row. 确定 and 退出 close the dialog with OK or Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norrofen{
	//////////////////////////
	/// 
    /// 设置水准规范
    /// 
	//////////////////////////
	/// <summary>
	/// 设置最大视线长度
	/// </summary>
	public class SetStandardDlg : System.Windows.Forms.Form
	{
        //控件初始化
		private System.Windows.Forms.ListBox listBox1;
		/// <summary>
		/// Shows the value for the selected row only; typed text reaches a field only when 变更 is
		/// pressed.
		/// </summary>
		private System.Windows.Forms.TextBox textBox1;
		
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;

        //属性
        /// <summary>
        /// Each field holds the limit for the list row at the same index: m_GuiFan1 is row 0,
        /// through m_GuiFan7 for row 6. Rows 0–3 are in metres, rows 4–6 in millimetres. The caller
        /// sets them before showing the dialog and reads them after it closes.
        /// </summary>
        public double m_GuiFan1;
        public double m_GuiFan2;
        public double m_GuiFan3;
        public double m_GuiFan4;
        public double m_GuiFan5;
        public double m_GuiFan6;
        public double m_GuiFan7;
        

		/// <summary>
		/// 构造函数
		/// </summary>
		public SetStandardDlg()
		{
            // Builds the controls and wires the list, the three buttons and Load to their
            // handlers.
            InitializeComponent();
        }

		/// <summary>
		/// 释放控件
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// 控件初始化
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SetStandardDlg));
            listBox1 = new ListBox();
            textBox1 = new TextBox();
            button1 = new Button();
            button2 = new Button();
            button3 = new Button();
            listBox1.Items.Add("视距最大值---------------------（m）");
            listBox1.Items.Add("前后视距差最大值---------------（m）");
            listBox1.Items.Add("前后视距累积差最大值-----------（m）");
            listBox1.Items.Add("视线高度（下丝读数）最小值-----（m）");
            listBox1.Items.Add("上下丝读数均值与中丝读数的差---（mm）");
            listBox1.Items.Add("基辅分划读数的差最大值---------（mm）");
            listBox1.Items.Add("基辅分划所测高差的差最大值-----（mm）");
            this.listBox1.Location = new System.Drawing.Point(6, 28);
            this.listBox1.Size = new System.Drawing.Size(224, 206);
            this.listBox1.SelectedIndexChanged += new EventHandler(listBox1_SelectedIndexChanged);
            this.textBox1.Location = new System.Drawing.Point(6, 4);
            this.textBox1.Size = new System.Drawing.Size(164, 21);
            this.textBox1.Text = "textBox1";
            this.button1.Location = new System.Drawing.Point(6, 238);
            this.button1.Size = new System.Drawing.Size(72, 22);
            this.button1.Text = "确定";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Location = new System.Drawing.Point(158, 238);
            this.button2.Size = new System.Drawing.Size(72, 22);
            this.button2.Text = "退出";
            this.button2.Click += new EventHandler(this.button2_Click);
            this.button3.Location = new System.Drawing.Point(172, 4);
            this.button3.Size = new System.Drawing.Size(58, 22);
            this.button3.Text = "变更";
            this.button3.Click += new EventHandler(this.button3_Click);
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.ControlBox = false;
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.listBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "设置规范";
            this.Load += new EventHandler(this.SetStandardDlg_Load);
		}

		/// <summary>
        /// 窗口加载
		/// </summary>
		private void SetStandardDlg_Load(object sender, System.EventArgs e)
		{
            this.Menu = new MainMenu();             //设备菜单栏,以关闭VS.NET2003自动建立的菜单栏
            // Moving the selection from none to row 0 raises SelectedIndexChanged, which already
            // loads m_GuiFan1 into the text box; the next line sets the same text again.
            listBox1.SelectedIndex = 0;
            textBox1.Text = m_GuiFan1.ToString();
        }

		/// <summary>
		/// 列表选择改变事件
		/// </summary>
		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // The row index picks the field to show. With no selection (-1) the default branch
            // leaves the text box unchanged.
            switch(this.listBox1.SelectedIndex)
            {
                case 0:
                    textBox1.Text =System.Convert.ToString(m_GuiFan1);
                    break;
                case 1:
                    textBox1.Text =System.Convert.ToString(m_GuiFan2);
                    break;
                case 2:
                    textBox1.Text =System.Convert.ToString(m_GuiFan3);
                    break;
                case 3:
                    textBox1.Text =System.Convert.ToString(m_GuiFan4);
                    break;
                case 4:
                    textBox1.Text =System.Convert.ToString(m_GuiFan5);
                    break;
                case 5:
                    textBox1.Text =System.Convert.ToString(m_GuiFan6);
                    break;
                case 6:
                    textBox1.Text =System.Convert.ToString(m_GuiFan7);
                    break;
                default:
                    break;
            }
            // Focus moves to the text box so the user can type the new value straight away.
            textBox1.Focus();
		}

        //变更值
        private void button3_Click(object sender, System.EventArgs e)
        {
            Functions func = new Functions();                 //功能函数
            if (textBox1.Text == "" || func.IsNumber(textBox1.Text) == false)
            {
                MessageBox.Show("请输入正确的数值！");
                textBox1.Focus();
                return;
            }
            // With no row selected, the method returns without storing anything.
            switch (this.listBox1.SelectedIndex)
            {
                case 0:
                    m_GuiFan1 = System.Convert.ToDouble(textBox1.Text);
                    break;
                case 1:
                    m_GuiFan2 = System.Convert.ToDouble(textBox1.Text);
                    break;
                case 2:
                    m_GuiFan3 = System.Convert.ToDouble(textBox1.Text);
                    break;
                case 3:
                    m_GuiFan4 = System.Convert.ToDouble(textBox1.Text);
                    break;
                case 4:
                    m_GuiFan5 = System.Convert.ToDouble(textBox1.Text);
                    break;
                case 5:
                    m_GuiFan6 = System.Convert.ToDouble(textBox1.Text);
                    break;
                case 6:
                    m_GuiFan7 = System.Convert.ToDouble(textBox1.Text);
                    break;
                default:
                    return;
             }
        }
		/// <summary>
		/// 退出按钮点击事件
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
            // Values already stored with 变更 stay in the fields after Cancel, so the caller must
            // check DialogResult before using them.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

		/// <summary>
		/// 确定按钮点击事件
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
            // Only values stored with 变更 count: if the user types 50 and presses 确定 without 变更,
            // the field keeps its old value.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
	}

    public class InfoObj : ProcessObj
    {
        //初始化值
        public InfoObj(string strHead, string strContent)
        {
            this.head = strHead;
            this.content = strContent;
        }

        //无参数
        public InfoObj()
        {
            // The parameterless constructor gives both strings the value "" rather than null.
            this.head = this.content = "";
        }
    }
}
