/*
 * Shows the height records of the SingleLevel in m_Level and can export coordinates to a text
 * file. The caller must set m_Level before the form loads, because the Load handler reads it to
 * fill a four-column details list of back and fore names and heights. The button asks for a file
 * name, calls TurnToCoord on m_Level, then writes one comma-separated line per coordinate.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.IO;


namespace Norrofen
{
	public class BrowseDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.SaveFileDialog SaveDatFileDialog;
		public SingleLevel m_Level;

		public BrowseDlg()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BrowseDlg));
			this.listView1 = new System.Windows.Forms.ListView();
			this.button1 = new System.Windows.Forms.Button();
			this.SaveDatFileDialog = new System.Windows.Forms.SaveFileDialog();
			// 
			// listView1
			// 
			this.listView1.Location = new System.Drawing.Point(6,10);
			this.listView1.Size = new System.Drawing.Size(224, 254);
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(142,268);
			this.button1.Size = new System.Drawing.Size(88, 22);
			this.button1.Text = "输出坐标文件";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			this.SaveDatFileDialog.FileName = "level";
			this.SaveDatFileDialog.Filter = "坐标文件 (*.txt)|*.txt" ;
			this.ClientSize = new System.Drawing.Size(238, 295);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.listView1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "计算结果";
			this.Load += new System.EventHandler(this.BrowseDlg_Load);
		}
		#endregion

		private void BrowseDlg_Load(object sender, System.EventArgs e)
		{
			listView1.Columns.Add ("后尺标识",60,HorizontalAlignment.Center);
            listView1.Columns.Add ("后尺高",60,HorizontalAlignment.Center);
            listView1.Columns.Add ("前尺标识",60,HorizontalAlignment.Center);
            listView1.Columns.Add ("前尺高",60,HorizontalAlignment.Center);

			HEIGHTSTRUCT	height;
			string	H;
			for (int i=0; i<m_Level.Height_Count(); i++)
			{
				ListViewItem	temp=new ListViewItem();
				height=m_Level.Height_GetAt(i);
			    temp.Text =height.BackName;
				H=Convert.ToString (height.BackHeight);
				// The check compares the converted text, not the number, so a height whose text is
				// -9999.999 is shown as none.
				if (H=="-9999.999")
					H="none";
				temp.SubItems.Add(H);
				temp.SubItems.Add(height.ForeName);
				H=Convert.ToString (height.ForeHeight);
				if (H=="-9999.999")
					H="none";
				temp.SubItems.Add(H);
				listView1.Items.Add(temp);
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			if(SaveDatFileDialog.ShowDialog()==DialogResult.OK)
			{
				string fileName = SaveDatFileDialog.FileName;
				StreamWriter file = new StreamWriter(fileName);
				COORDSTRUCT	coord;
				string temp;
				// TurnToCoord is called before Coord_Count is read, and it is called again on
				// every export click.
				m_Level.TurnToCoord();
				for (int i=1;i<=m_Level.Coord_Count();i++)
				{
					coord=m_Level.Coord_GetAt(i-1);
					temp=Convert.ToString(i)+","+coord.Name+",,,"+Convert.ToString(coord.z)+"\r\n";
					file.Write(temp);
				}
				file.Close(); 
			}
		}
	}
}
