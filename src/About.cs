using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;


namespace Norrofen
{
	/// <summary>
	/// Modal information dialog whose only content is a list box filled with fixed text lines when
	/// the form loads.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox listBox1;
		
		public About()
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
		private void InitializeComponent() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(About));
			this.listBox1 = new System.Windows.Forms.ListBox();
			// 
			// listBox1
			// 
			this.listBox1.Location = new System.Drawing.Point(8,8);
			this.listBox1.Size = new System.Drawing.Size(224, 254);
			// 
			// About
			// 
			this.ClientSize = new System.Drawing.Size(238, 274);
			this.Controls.Add(this.listBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "关于本软件";
			this.Load += new System.EventHandler(this.About_Load);

		}



		private void About_Load(object sender, System.EventArgs e)
		{
			string txt;
			txt="名称：水准福星" ;
			listBox1.Items.Add (txt);
			txt="版本：1.0.c050325" ;
			listBox1.Items.Add (txt);
			txt="版权所有 (C) 2005 示例测绘" ;
			listBox1.Items.Add (txt);
			txt="此程序受中国和国际版权法保护。" ;
			listBox1.Items.Add (txt);
			txt=" " ;
			listBox1.Items.Add (txt);
			txt=" " ;
			listBox1.Items.Add (txt);

			txt="Email：contact@survey.example" ;
			listBox1.Items.Add (txt);
			txt= "http://www.survey.example" ;
			listBox1.Items.Add (txt);
		}
	}
}
