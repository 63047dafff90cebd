/*
 * Keeps a list of leveling-route records (SingleLevel objects) in m_SingleLevelList, shows them in
 * a tree, and saves or loads them as a binary project file. The current project path is stored
 * only in label2's text, after a fixed prefix; the new, open and save handlers compare against
 * that text or strip the prefix to decide whether to ask for a path. InitTree adds one top-level
 * node per record, in list order, so every handler turns the selected node's index directly into a
 * list index. Because of this, each change to the list has to be followed by InitTree. Other
 * buttons hand the selected record to dialogs for entry, editing, calculation and Html/Txt export.
 * A standards button reads and rewrites a seven-line GuiFan.txt in the working directory.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using System.Text;

namespace Norrofen
{
	/// <summary>
	/// Form1 的摘要说明。
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set in the constructor and written as the first Int32 of every saved project. Loading a
        /// file replaces it with the value stored in that file.
        /// </summary>
        public Int32 Edition;
        /// <summary>
        /// Holds only SingleLevel objects, since every reader casts its items to that type. Index i
        /// is the record shown by top-level tree node i.
        /// </summary>
        public ArrayList m_SingleLevelList = new ArrayList();
        #region 界面布局
        private System.Windows.Forms.TreeView TreeView;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.SaveFileDialog saveHtmlFileDialog;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.SaveFileDialog saveTxtFileDialog;
        #endregion
        #region 构造函数
        /// <summary>
        /// InitializeComponent must run before InitTree, because InitTree clears and fills the
        /// TreeView it creates. The list is still empty here, so the tree starts empty.
        /// </summary>
        public Form1()
		{
			InitializeComponent();
            Edition = 20050206;//yearmonthday
            InitTree();
		}
        #endregion
        protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
        #region 界面布局，切勿修改
        /// <summary>
        /// Creates and places all controls and wires their handlers, including Closing to
        /// CloseMessage and Paint to Form1_Paint. label1 and label3 are one pixel high and act as
        /// separator lines that Form1_Paint outlines.
        /// </summary>
        private void InitializeComponent() 
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1)); this.TreeView = new System.Windows.Forms.TreeView(); this.button3 = new System.Windows.Forms.Button(); this.button5 = new System.Windows.Forms.Button(); this.label1 = new System.Windows.Forms.Label(); this.button6 = new System.Windows.Forms.Button(); this.button8 = new System.Windows.Forms.Button(); this.label2 = new System.Windows.Forms.Label(); this.saveFileDialog = new System.Windows.Forms.SaveFileDialog(); this.button9 = new System.Windows.Forms.Button(); this.button10 = new System.Windows.Forms.Button(); this.button11 = new System.Windows.Forms.Button(); this.saveHtmlFileDialog = new System.Windows.Forms.SaveFileDialog(); this.button12 = new System.Windows.Forms.Button(); this.saveTxtFileDialog = new System.Windows.Forms.SaveFileDialog(); this.button2 = new System.Windows.Forms.Button(); this.button1 = new System.Windows.Forms.Button(); this.button4 = new System.Windows.Forms.Button(); this.button7 = new System.Windows.Forms.Button(); this.label3 = new System.Windows.Forms.Label(); this.button13 = new System.Windows.Forms.Button();
            this.TreeView.ImageIndex = -1;
            this.TreeView.Location = new System.Drawing.Point(3, 34);
            this.TreeView.SelectedImageIndex = -1;
            this.TreeView.Size = new System.Drawing.Size(189, 188);
            this.TreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView_AfterSelect);
            // button3
            this.button3.Location = new System.Drawing.Point(196, 34);
            this.button3.Size = new System.Drawing.Size(40, 22);
            this.button3.Text = "新建";
            this.button3.Click+= new System.EventHandler(this.button3_Click);
            // button5
            this.button5.Location = new System.Drawing.Point(196, 56);
            this.button5.Size = new System.Drawing.Size(40, 22);
            this.button5.Text = "打开";
            this.button5.Click+= new System.EventHandler(this.button5_Click);
            // label1
            this.label1.Location = new System.Drawing.Point(0, 226);
            this.label1.Size = new System.Drawing.Size(244, 1);
            // button6
            this.button6.Location = new System.Drawing.Point(196, 200);
            this.button6.Size = new System.Drawing.Size(40, 22);
            this.button6.Text = "删除";
            this.button6.Click+= new System.EventHandler(this.button6_Click);
            // button8
            this.button8.Location = new System.Drawing.Point(196, 100);
            this.button8.Size = new System.Drawing.Size(40, 22);
            this.button8.Text = "计算";
            this.button8.Click+= new System.EventHandler(this.button8_Click);
            // label2
            this.label2.Location = new System.Drawing.Point(3, 232);
            this.label2.Size = new System.Drawing.Size(190, 30);
            this.label2.Text = "当前项目路径：无";
            // saveFileDialog
            this.saveFileDialog.FileName = "mascot1";
            this.saveFileDialog.Filter = "水准文件 (*.lls)|*.lls";
            // button9
            this.button9.Location = new System.Drawing.Point(196, 232);
            this.button9.Size = new System.Drawing.Size(40, 30);
            this.button9.Text = "关于";
            this.button9.Click+= new System.EventHandler(this.button9_Click);
            // button10
            this.button10.Location = new System.Drawing.Point(196, 78);
            this.button10.Size = new System.Drawing.Size(40, 22);
            this.button10.Text = "设定";
            this.button10.Click+= new System.EventHandler(this.button10_Click);
            // button11
            this.button11.Location = new System.Drawing.Point(196, 122);
            this.button11.Size = new System.Drawing.Size(40, 22);
            this.button11.Text = "Html";
            this.button11.Click+= new System.EventHandler(this.button11_Click);
            // saveHtmlFileDialog
            this.saveHtmlFileDialog.FileName = "Html1";
            this.saveHtmlFileDialog.Filter = "Html文件 (*.Htm)|*.Htm";
            // button12
            this.button12.Location = new System.Drawing.Point(196, 144);
            this.button12.Size = new System.Drawing.Size(40, 22);
            this.button12.Text = "Txt";
            this.button12.Click+= new System.EventHandler(this.button12_Click);
            // saveTxtFileDialog
            this.saveTxtFileDialog.FileName = "txt1";
            this.saveTxtFileDialog.Filter = "txt文件 (*.txt)|*.txt";
            // button2
            this.button2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular);
            this.button2.Location = new System.Drawing.Point(0, 2);
            this.button2.Size = new System.Drawing.Size(62, 22);
            this.button2.Text = "新建项目";
            this.button2.Click+= new System.EventHandler(this.button2_Click);
            // button1
            this.button1.Location = new System.Drawing.Point(62, 2);
            this.button1.Size = new System.Drawing.Size(62, 22);
            this.button1.Text = "打开项目";
            this.button1.Click+= new System.EventHandler(this.button1_Click);
            // button4
            this.button4.Location = new System.Drawing.Point(124, 2);
            this.button4.Size = new System.Drawing.Size(62, 22);
            this.button4.Text = "保存项目";
            this.button4.Click+= new System.EventHandler(this.button4_Click);
            // button7
            this.button7.Location = new System.Drawing.Point(186, 2);
            this.button7.Size = new System.Drawing.Size(52, 22);
            this.button7.Text = "另存为...";
            this.button7.Click+= new System.EventHandler(this.button7_Click);
            // label3
            this.label3.Location = new System.Drawing.Point(-3, 28);
            this.label3.Size = new System.Drawing.Size(244, 1);
            // button13
            this.button13.Location = new System.Drawing.Point(2, 264);
            this.button13.Size = new System.Drawing.Size(234, 22);
            this.button13.Text = "设置规范";
            this.button13.Click+= new System.EventHandler(this.button13_Click);
            // Form1
            this.ClientSize = new System.Drawing.Size(238, 289);
            this.Controls.Add(this.button13);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button12);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.TreeView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "水准福星1.0";
            this.Closing+= new System.ComponentModel.CancelEventHandler(this.CloseMessage);
            this.Load +=new System.EventHandler(Form1_Load);
            this.Paint+=new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);

        }
        #endregion
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for the common file dialogs this form
        /// opens.
        /// </summary>
        [STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

        /// <summary>
        /// Draws a frame one pixel outside each of three labels: blue around the separator labels
        /// label1 and label3, and black around the path label label2. For example, label1 at
        /// (0,226) with size 244x1 becomes a rectangle at (-1,225) with size 245x2.
        /// </summary>
        private void Form1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            Pen pen = new Pen(Color.Blue);
            Rectangle rec = label1.Bounds;
            rec.X--;
            rec.Y--;
            rec.Width++;
            rec.Height++;
            graphics.DrawRectangle(pen, rec);

            rec = label3.Bounds;
            rec.X--;
            rec.Y--;
            rec.Width++;
            rec.Height++;
            graphics.DrawRectangle(pen, rec);

            // One pen is reused for all three frames. Only its colour changes before label2 is
            // framed, and it is disposed once at the end.
            pen.Color = Color.Black;
            rec = label2.Bounds;
            rec.X--;
            rec.Y--;
            rec.Width++;
            rec.Height++;
            graphics.DrawRectangle(pen, rec);
            pen.Dispose();
        }
        #region 关闭前询问
        /// <summary>
        /// Yes saves through SaveJob. If the save dialog is cancelled there, the close is cancelled
        /// so no data is lost. No lets the form close without saving. Cancel keeps the form open.
        /// The default button is the second one, No.
        /// </summary>
        private void CloseMessage(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DialogResult dlgR = MessageBox.Show("您退出前需要保存项目吗？", "温馨提示", MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
            if(dlgR == DialogResult.Yes)
            {
                // SaveJob returns false only when the user dismissed its save dialog.
                if( false == this.SaveJob())
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if(dlgR ==DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
        }
        #endregion
        #region 删除所有记录
        /// <summary>
        /// Clears only the record list; the tree still shows the old nodes. Callers rebuild it with
        /// InitTree afterwards.
        /// </summary>
        public void DelAllContent()
        {
            m_SingleLevelList.Clear(); 
        }
        #endregion
        #region 初始化树形表
        /// <summary>
        /// 树形表重新初始化
        /// </summary>
        private void InitTree()
        {
            // Rebuilds the whole tree from scratch. Each record gets one top-level node: its name,
            // date and begin time joined by three spaces. Below it come child nodes only for
            // recognised info heads, in the order they are stored.
            TreeView.Nodes.Clear();
            if(m_SingleLevelList.Count>0)
            {
                
                for(int i=0;i<m_SingleLevelList.Count;i++)
                {
                    string temp;
                    SingleLevel obj = (SingleLevel)m_SingleLevelList[i];
                    temp = obj.GetName()+"   "+obj.GetDate()+"   "+obj.GetBTime();
                    TreeView.Nodes.Add(temp);
                    for(int j=0;j<obj.Info_Count();j++)
                    {
                        temp = obj.Info_GetAt(j).Head;
                        // Grade is stored as the grade combo box's index as a string. 0 to 3 map
                        // to first through fourth class, and any other number maps to "outside
                        // class". For example, "2" shows as third class. Convert.ToInt16 throws if
                        // the content is not numeric.
                        if(temp == "Grade")
                        {
                            temp = obj.Info_GetAt(j).Content;
                            if(Convert.ToInt16(temp) == 0)
                                temp = "等级：一等";
                            else if(Convert.ToInt16(temp) == 1)
                                temp = "等级：二等";
                            else if(Convert.ToInt16(temp) == 2)
                                temp = "等级：三等";
                            else if(Convert.ToInt16(temp) == 3)
                                temp = "等级：四等";
                            else 
                                temp = "等级：等外";
                        }
                        else if(temp == "BPath")
                            temp = "起始："+obj.Info_GetAt(j).Content;
                        else if(temp == "MPath")
                            temp = "经过："+obj.Info_GetAt(j).Content;
                        else if(temp == "EPath")
                            temp = "终止："+obj.Info_GetAt(j).Content;
                        else if(temp == "MConst")
                            temp = "视距乘常数："+obj.Info_GetAt(j).Content;
                        else if(temp == "AConst")
                            temp = "视距加常数："+obj.Info_GetAt(j).Content;
                        else if(temp == "RSpace")
                            temp = "刻划间隔："+obj.Info_GetAt(j).Content;
                        else if(temp == "Obser")
                            temp = "观测者："+obj.Info_GetAt(j).Content;
                        else if(temp == "Recorder")
                            temp = "记录者："+obj.Info_GetAt(j).Content;
                        else if(temp == "Order")
                            temp = "观测次序："+obj.Info_GetAt(j).Content;
                        else
                            continue;
                        // Nodes[i] exists because the top-level node for record i was added just
                        // before this inner loop. Heads that were skipped by continue, such as
                        // Temperate or Weather, never reach here.
                        TreeView.Nodes[i].Nodes.Add(temp);
                    }
                }
            }
        }
        #endregion
        private void TreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {

        }

        private void Form1_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Starts a new project. If records exist and the user agrees, they are first written to
        /// the current path, or to a path chosen in the save dialog. Cancelling that dialog returns
        /// with nothing changed. After that the list is cleared, the path label is reset to its
        /// "none" text, and the tree is rebuilt.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            if(m_SingleLevelList.Count >0)
            {
                //询问是否保存当前已有的数据
                if(MessageBox.Show("是否保存当前已有数据？","",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)==DialogResult.Yes)
                {
                    //如果没有被保存过
                    string temp;
                    // The label still holding its "none" text means this project has never been
                    // saved or loaded, so there is no path to reuse.
                    if( label2.Text == "当前项目路径：无")
                    {    
                        DialogResult res = saveFileDialog.ShowDialog();
                        if(res == DialogResult.Cancel)
                            return;
                        temp = saveFileDialog.FileName;
                    }
                    else
                    {
                        // The path is recovered by removing the label's fixed prefix.
                        temp = label2.Text.Replace("当前项目路径：","");
                    }
                    //保存所有数据
                    SaveOrLoadFile(true,temp);                    
                }
            }
            DelAllContent();
            label2.Text = "当前项目路径：无";
            InitTree();
        }

        /// <summary>
        /// Opens a project file. The save prompt is shown only when the tree has nodes, and Cancel
        /// stops before the file dialog opens.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            if(TreeView.Nodes.Count >0)
            {
                DialogResult dlgResult = MessageBox.Show("您需要保存当前项目吗？","",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
                if(dlgResult == DialogResult.Yes)
                {
                    SaveJob();
                }
                else if(dlgResult == DialogResult.Cancel)
                {
                    return;
                }
            }
            // A new open dialog is created on each call. It offers the project filter plus an
            // all-files filter.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "水准文件 (*.lls)|*.lls|所有文件(*.*)|*.*";
            dlg.FileName = "mascot1";
            DialogResult res = dlg.ShowDialog();
            if(res == DialogResult.OK)
            {
                // The list must be cleared first, because SaveOrLoadFile appends the loaded
                // records to whatever the list already holds.
                DelAllContent();
                SaveOrLoadFile(false,dlg.FileName);
                // Recording the path here makes later plain saves overwrite the file that was
                // opened.
                label2.Text = "当前项目路径："+dlg.FileName;
                InitTree();
            }
        }
        /// <summary>
        /// On the first save it asks for a path and writes it into label2, so later saves reuse it
        /// silently. It returns false only if that dialog is cancelled; otherwise it writes the
        /// file and returns true.
        /// </summary>
        private bool SaveJob()
        {
            string temp;
            if( label2.Text == "当前项目路径：无")
            {    
                DialogResult res = saveFileDialog.ShowDialog();
                if(res == DialogResult.Cancel)
                    return false;
                temp = saveFileDialog.FileName;
                label2.Text = "当前项目路径："+temp;
            }
            else
            {
                temp = label2.Text.Replace("当前项目路径：","");
            }
            //保存所有数据
            SaveOrLoadFile(true,temp); 
            return true;
        }

        private void button4_Click(object sender, System.EventArgs e)
        {
            this.SaveJob();
        }

        /// <summary>
        /// Writes all records to a newly chosen file. label2 is not changed, so a later plain save
        /// still goes to the previously recorded path.
        /// </summary>
        private void button7_Click(object sender, System.EventArgs e)
        {
            DialogResult res = saveFileDialog.ShowDialog();
            if(res == DialogResult.OK)
            {
                string temp = saveFileDialog.FileName;
                //保存所有数据
                SaveOrLoadFile(true,temp); 
            }
        }
        /// <summary>
        /// In save mode it writes, in order: Int32 Edition, Int32 record count, then for each
        /// record four length-prefixed strings (name, date, begin time, end time), an Int32 info
        /// count with head/content string pairs, and an Int32 process count with head/content
        /// pairs. Load mode reads the same sequence, so any change to one branch must be mirrored
        /// in the other. For example, one record with two info pairs and no process pairs gives
        /// Int32, Int32 1, four strings, Int32 2, four strings, Int32 0.
        /// </summary>
        public void SaveOrLoadFile(bool bIsSave, string csPath)
        {
            SingleLevel Obj;
            Stream stream;
            int infoCount,j;
            if(true == bIsSave)//保存数据
            {
                // FileMode.Create truncates an existing file, so the file always holds exactly
                // what is written below.
                stream = File.Open(csPath,FileMode.Create);
                BinaryWriter writer = new BinaryWriter(stream);
                writer.Write(Edition);
                writer.Write(m_SingleLevelList.Count);//总文件个数
                for(int i=0;i<m_SingleLevelList.Count;i++)
                {
                    Obj = (SingleLevel)m_SingleLevelList[i];
                    writer.Write(Obj.GetName());
                    writer.Write(Obj.GetDate());
                    writer.Write(Obj.GetBTime());
                    writer.Write(Obj.GetETime());
                    writer.Write(Obj.Info_Count());
                    for(j=0;j<Obj.Info_Count();j++)
                    {
                        writer.Write(Obj.Info_GetAt(j).Head);
                        writer.Write(Obj.Info_GetAt(j).Content);
                    }
                    writer.Write(Obj.Process_Count());
                    for(j=0;j<Obj.Process_Count();j++)
                    {
                        writer.Write(Obj.Process_GetAt(j).Head);
                        writer.Write(Obj.Process_GetAt(j).Content);
                    }
                }
                writer.Close();
                stream.Close();
            }
            else
            {
                stream = File.OpenRead(csPath);
                BinaryReader reader = new BinaryReader(stream);
                try
                {
                    Edition = reader.ReadInt32();
                    int count = reader.ReadInt32();
                    for(int i=0;i<count;i++)
                    {
                        Obj = new SingleLevel();
                        // C# evaluates arguments left to right, so name, date and begin time are
                        // read in the order they were written.
                        Obj.Init(reader.ReadString(),reader.ReadString(),reader.ReadString()); 
                        Obj.SetETime(reader.ReadString());
                        infoCount = reader.ReadInt32();
                        for(j=0;j<infoCount;j++)
                        {
                            Obj.Info_Add(reader.ReadString(),reader.ReadString());
                        }
                    
                        infoCount = reader.ReadInt32();
                        for(j=0;j<infoCount;j++)
                        {
                            Obj.Process_Add(reader.ReadString(),reader.ReadString());
                        }
                        // Records are appended to the existing list, not used to replace it.
                        m_SingleLevelList.Add(Obj);
                    }
                
                }
                finally
                {
                    // The finally block closes the reader and the stream even when a read fails,
                    // for example on a truncated file. The exception still propagates, and any
                    // records read before the failure stay in the list.
                    reader.Close();
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Creates a new route from the initial dialog. Info entries are added in a fixed order,
        /// the record is appended, the tree is rebuilt, and the station entry dialog opens on the
        /// new record starting at station "1". Cancelling the dialog adds nothing.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            SinLev_1_Dlg_Init SinLevDlg = new SinLev_1_Dlg_Init();
            Functions functions = new Functions();
            if(SinLevDlg.ShowDialog()==DialogResult.OK)
            {
                //保存新数据
                SingleLevel netObj = new SingleLevel();
                netObj.Init(SinLevDlg.GetName(),SinLevDlg.GetDate(),SinLevDlg.GetTime());
                netObj.Info_Add("BPath",SinLevDlg.m_LevelBPath);
                netObj.Info_Add("MPath",SinLevDlg.m_LevelMPath);
                netObj.Info_Add("EPath",SinLevDlg.m_LevelEPath);
                // When the Functions check rejects the text, "0" is stored instead. The same rule
                // applies to AConst just below.
                if(true == functions.IsNumber(SinLevDlg.m_LevelMConst))
                    netObj.Info_Add("MConst",SinLevDlg.m_LevelMConst);
                else
                    netObj.Info_Add("MConst","0");
                if(true == functions.IsNumber(SinLevDlg.m_LevelAConst))
                    netObj.Info_Add("AConst",SinLevDlg.m_LevelAConst);
                else
                    netObj.Info_Add("AConst","0");
                netObj.Info_Add("RSpace",SinLevDlg.m_LevelRSpace);
                netObj.Info_Add("Obser",SinLevDlg.m_LevelObser);
                netObj.Info_Add("Recorder",SinLevDlg.m_LevelRecorder);
                netObj.Info_Add("Order",SinLevDlg.m_LevelOrder);
                // The grade is stored as the combo box index in text form. InitTree and
                // button10_Click turn it back into a label and an index.
                netObj.Info_Add("Grade",SinLevDlg.CmbGrade.SelectedIndex.ToString());
                netObj.Info_Add("Temperate",SinLevDlg.m_LevelTemperate);
                netObj.Info_Add("Cloud",SinLevDlg.m_LevelCloud);
                netObj.Info_Add("Imaging",SinLevDlg.m_LevelImaging);
                netObj.Info_Add("Press",SinLevDlg.m_LevelPress);
                netObj.Info_Add("Treetz",SinLevDlg.m_LevelSoil);
                netObj.Info_Add("Weather",SinLevDlg.m_LevelWeather);
                netObj.Info_Add("Wind",SinLevDlg.m_LevelWind);
                netObj.Info_Add("Sun",SinLevDlg.m_LevelSun);
                m_SingleLevelList.Add(netObj);
                InitTree();
                SinLev_1_Dlg_Suy SuyDlg = new SinLev_1_Dlg_Suy();
                SuyDlg.m_StationName = "1";
                SuyDlg.m_Level = netObj;
                SuyDlg.ShowDialog();
            }
        }

        /// <summary>
        /// Only top-level nodes are checked, so selecting a child node counts as no selection. The
        /// next station name is the number of Process entries headed "Station" plus one. For
        /// example, three such entries give "4".
        /// </summary>
        private void button5_Click(object sender, System.EventArgs e)
        {
            int selTree = -1;
            for(int i=0;i<TreeView.Nodes.Count;i++)
            {
                if(TreeView.Nodes[i].IsSelected)
                {
                    selTree = i;
                    break;
                }    
            }
            if( selTree >=0)
            {
                SinLev_1_Dlg_Suy SuyDlg = new SinLev_1_Dlg_Suy();
                SuyDlg.m_Level = (SingleLevel)this.m_SingleLevelList[selTree];
                int j=0;
                for(int i=0;i<SuyDlg.m_Level.Process_Count();i++)
                {
                    if( SuyDlg.m_Level.Process_GetAt(i).Head == "Station")
                        j++;
                }
                j++;
                SuyDlg.m_StationName = j.ToString();
                SuyDlg.ShowDialog();
            }
            else
            {
                MessageBox.Show("请选择您要打开的水准线路！");
            }
        }

        /// <summary>
        /// Removes the selected record without confirmation and rebuilds the tree. The index is
        /// valid because the tree mirrors the list.
        /// </summary>
        private void button6_Click(object sender, System.EventArgs e)
        {
            int selTree = -1;
            for(int i=0;i<TreeView.Nodes.Count;i++)
            {
                if(TreeView.Nodes[i].IsSelected)
                {
                    selTree = i;
                    break;
                }    
            }
            if(selTree >= 0)
            {
                m_SingleLevelList.RemoveAt(selTree);
                InitTree();
            }
            else
            {
                MessageBox.Show("请选择您要删除的水准线路！");
            }
        }

        /// <summary>
        /// Runs AnalyzeProcess on the selected record before the browse dialog shows it. The dialog
        /// receives the same object, not a copy made here.
        /// </summary>
        private void button8_Click(object sender, System.EventArgs e)
        {
            int selTree = -1;
            for(int i=0;i<TreeView.Nodes.Count;i++)
            {
                if(TreeView.Nodes[i].IsSelected)
                {
                    selTree = i;
                    break;
                }    
            }
            if( selTree>=0 )
            {
                BrowseDlg browse = new BrowseDlg();
                browse.m_Level = (SingleLevel)this.m_SingleLevelList[selTree];
                browse.m_Level.AnalyzeProcess();
                browse.ShowDialog();
            }
            else
            {
                
                MessageBox.Show("请选择您要计算的水准线路！");
            }
        }

        private void button9_Click(object sender, System.EventArgs e)
        {
            About dlg = new About();
            dlg.ShowDialog();
        }

        /// <summary>
        /// Fills the initial dialog's controls from the selected record's info entries, matching by
        /// head. On OK it replaces the name and all info entries. Unlike button3_Click, MConst and
        /// AConst are stored as the dialog returns them, with no numeric check. Process entries are
        /// not touched.
        /// </summary>
        private void button10_Click(object sender, System.EventArgs e)
        {
            int selTree = -1;
            for(int i=0;i<TreeView.Nodes.Count;i++)
            {
                if(TreeView.Nodes[i].IsSelected)
                {
                    selTree = i;
                    break;
                }    
            }
            if( selTree>=0 )
            {
                SinLev_1_Dlg_Init SinLevDlg = new SinLev_1_Dlg_Init();
                SingleLevel obj = (SingleLevel)m_SingleLevelList[selTree];
                SinLevDlg.EditName.Text = obj.GetName();
                InfoObj temp;
                for(int i=0;i<obj.Info_Count();i++)
                {
                    temp = obj.Info_GetAt(i);
                    if(temp.Head=="BPath")
                        SinLevDlg.EditBegin.Text = temp.Content;
                    else if(temp.Head=="MPath")
                        SinLevDlg.EditMiddle.Text = temp.Content;
                    else if(temp.Head=="EPath")
                        SinLevDlg.EditEnd.Text = temp.Content;
                    else if(temp.Head=="MConst")
                        SinLevDlg.EditMConst.Text = temp.Content;
                    else if(temp.Head=="AConst")
                        SinLevDlg.EditAConst.Text = temp.Content;
                    else if(temp.Head=="RSpace")
                        SinLevDlg.CmbRead.Text = temp.Content;
                    else if(temp.Head=="Obser")
                        SinLevDlg.EditObser.Text = temp.Content;
                    else if(temp.Head=="Recorder")
                        SinLevDlg.EditRecorder.Text = temp.Content;
                    else if(temp.Head=="Order")
                        SinLevDlg.comboBoxOrder.Text = temp.Content;
                    else if(temp.Head=="Grade")
                        SinLevDlg.CmbGrade.SelectedIndex = Convert.ToInt16(temp.Content);
                    else if(temp.Head=="Temperate")
                        SinLevDlg.EditTemperate.Text = temp.Content;
                    else if(temp.Head=="Cloud")
                        SinLevDlg.EditCloud.Text = temp.Content;
                    else if(temp.Head=="Imaging")
                        SinLevDlg.EditImaging.Text = temp.Content;
                    else if(temp.Head=="Press")
                        SinLevDlg.EditPress.Text = temp.Content;
                    else if(temp.Head=="Treetz")
                        SinLevDlg.EditSoil.Text = temp.Content;
                    else if(temp.Head=="Weather")
                        SinLevDlg.EditWeather.Text = temp.Content;
                    else if(temp.Head=="Wind")
                        SinLevDlg.EditWind.Text = temp.Content;
                    else if(temp.Head=="Sun")
                        SinLevDlg.EditSun.Text = temp.Content;
                }
                if(SinLevDlg.ShowDialog()==DialogResult.OK)
                {
                    //保存新数据
                    obj.SetName(SinLevDlg.m_LevelName);
                    // All info entries are removed and re-added in the same fixed order that
                    // button3_Click uses. Any head not in this list is dropped.
                    obj.Info_RemoveAll();
                    obj.Info_Add("BPath",SinLevDlg.m_LevelBPath);
                    obj.Info_Add("MPath",SinLevDlg.m_LevelMPath);
                    obj.Info_Add("EPath",SinLevDlg.m_LevelEPath);
                    obj.Info_Add("MConst",SinLevDlg.m_LevelMConst);
                    obj.Info_Add("AConst",SinLevDlg.m_LevelAConst);
                    obj.Info_Add("RSpace",SinLevDlg.m_LevelRSpace);
                    obj.Info_Add("Obser",SinLevDlg.m_LevelObser);
                    obj.Info_Add("Recorder",SinLevDlg.m_LevelRecorder);
                    obj.Info_Add("Order",SinLevDlg.m_LevelOrder);
                    obj.Info_Add("Grade",SinLevDlg.CmbGrade.SelectedIndex.ToString());
                    obj.Info_Add("Temperate",SinLevDlg.m_LevelTemperate);
                    obj.Info_Add("Cloud",SinLevDlg.m_LevelCloud);
                    obj.Info_Add("Imaging",SinLevDlg.m_LevelImaging);
                    obj.Info_Add("Press",SinLevDlg.m_LevelPress);
                    obj.Info_Add("Treetz",SinLevDlg.m_LevelSoil);
                    obj.Info_Add("Weather",SinLevDlg.m_LevelWeather);
                    obj.Info_Add("Wind",SinLevDlg.m_LevelWind);
                    obj.Info_Add("Sun",SinLevDlg.m_LevelSun);
                    InitTree();
                }
            }
            else
            {
                MessageBox.Show("请选择您要打开的水准线路！");
            }
        }

        /// <summary>
        /// Exports the selected record to an Html file. Cancelling the save dialog does nothing.
        /// </summary>
        private void button11_Click(object sender, System.EventArgs e)
        {
            int selTree = -1;
            for(int i=0;i<TreeView.Nodes.Count;i++)
            {
                if(TreeView.Nodes[i].IsSelected)
                {
                    selTree = i;
                    break;
                }    
            }
            if(selTree >= 0)
            {
                SingleLevel Level = (SingleLevel)m_SingleLevelList[selTree];
                DialogResult res = saveHtmlFileDialog.ShowDialog();
                if(res == DialogResult.OK)
                {
                    Level.CreateHtml(saveHtmlFileDialog.FileName); 
                } 
            }
            else
            {
                MessageBox.Show("请选择您要输出的水准线路！");
            }
        }

        /// <summary>
        /// Same flow as the Html export, but calls CreateTxt with the chosen txt path.
        /// </summary>
        private void button12_Click(object sender, System.EventArgs e)
        {
            int selTree = -1;
            for(int i=0;i<TreeView.Nodes.Count;i++)
            {
                if(TreeView.Nodes[i].IsSelected)
                {
                    selTree = i;
                    break;
                }    
            }
            if(selTree >= 0)
            {
                SingleLevel Level = (SingleLevel)m_SingleLevelList[selTree];
                DialogResult res = saveTxtFileDialog.ShowDialog();
                if(res == DialogResult.OK)
                {
                    Level.CreateTxt(saveTxtFileDialog.FileName); 
                } 
            }
            else
            {
                MessageBox.Show("请选择您要输出的水准线路！");
            }
        }
        #region 创建规范文件
        /// <summary>
        /// 创建规范文件
        /// </summary>
        /// <param name="csPath">规范文件名</param>
        private void CreateGuiFanFile(string csPath)
        {
            // Writes GuiFan.txt in GB2312. It has seven lines, each a default value followed by
            // tabs, a description and a unit. button13_Click reads the lines back by position into
            // m_GuiFan1 to m_GuiFan7, so the line order matters.
            StreamWriter objWriter = new StreamWriter(@"GuiFan.txt",false,Encoding.GetEncoding("GB2312"));
            objWriter.WriteLine("30"+"\t\t\t"+"//视距（视线长度）的最大值"+"\t\t\t\t"+"单位是m");
            objWriter.WriteLine("0.5"+"\t\t\t"+"//前后视距差的最大值"+"\t\t\t\t\t"+"单位是m");
            objWriter.WriteLine("1.5"+"\t\t\t"+"//前后视距累积差的最大值"+"\t\t\t\t"+"单位是m");
            objWriter.WriteLine("0.5"+"\t\t\t"+"//视线高度（下丝读数）的最小值"+"\t\t\t\t"+"单位是m");
            objWriter.WriteLine("1.5"+"\t\t\t"+"//上下丝读数均值与中丝读数的差的最大值"+"\t\t\t"+"单位是mm");
            objWriter.WriteLine("0.3"+"\t\t\t"+"//基辅分划读数的差的最大值"+"\t\t\t\t"+"单位是mm");
            objWriter.WriteLine("0.4"+"\t\t\t"+"//基辅分划所测高差的差的最大值"+"\t\t\t\t"+"单位是mm");
            objWriter.Close();
        }
        #endregion
        #region  规范设置
        /// <summary>
        /// 设置规范对话框
        /// </summary>
        private void button13_Click(object sender, System.EventArgs e)
        {
            // Creates the default standards file if it is missing, loads its seven values into the
            // dialog, and on OK rewrites the file with the edited values in the same layout.
            // Cancelling leaves the file unchanged.
            SetStandardDlg StandardDlg = new SetStandardDlg();
            string strData;
            Functions functions = new Functions();
            if(!File.Exists("GuiFan.txt"))
                CreateGuiFanFile("GuiFan.txt");
            
            StreamReader reader = new StreamReader(@"GuiFan.txt",Encoding.GetEncoding("GB2312"));
            strData = reader.ReadLine();
            StandardDlg.m_GuiFan1 = functions.ToDoubleByString(strData);
            strData = reader.ReadLine();
            StandardDlg.m_GuiFan2 = functions.ToDoubleByString(strData);
            strData = reader.ReadLine();
            StandardDlg.m_GuiFan3 = functions.ToDoubleByString(strData);
            strData = reader.ReadLine();
            StandardDlg.m_GuiFan4 = functions.ToDoubleByString(strData);
            strData = reader.ReadLine();
            StandardDlg.m_GuiFan5 = functions.ToDoubleByString(strData);
            strData = reader.ReadLine();
            StandardDlg.m_GuiFan6 = functions.ToDoubleByString(strData);
            strData = reader.ReadLine();
            StandardDlg.m_GuiFan7 = functions.ToDoubleByString(strData);

            reader.Close();
            if(StandardDlg.ShowDialog() == DialogResult.OK)
            {
                // append is false, so the file is overwritten and keeps exactly seven lines, in
                // the order the reader above expects.
                StreamWriter objWriter = new StreamWriter(@"GuiFan.txt",false,Encoding.GetEncoding("GB2312"));
                strData = Convert.ToString(StandardDlg.m_GuiFan1)+"\t\t\t"+"//视距（视线长度）的最大值"+"\t\t\t\t"+"单位是m";
                objWriter.WriteLine(strData);
                strData = Convert.ToString(StandardDlg.m_GuiFan2)+"\t\t\t"+"//前后视距差的最大值"+"\t\t\t\t\t"+"单位是m";
                objWriter.WriteLine(strData);
                strData = Convert.ToString(StandardDlg.m_GuiFan3)+"\t\t\t"+"//前后视距累积差的最大值"+"\t\t\t\t"+"单位是m";
                objWriter.WriteLine(strData);
                strData = Convert.ToString(StandardDlg.m_GuiFan4)+"\t\t\t"+"//视线高度（下丝读数）的最小值"+"\t\t\t\t"+"单位是m";
                objWriter.WriteLine(strData);
                strData = Convert.ToString(StandardDlg.m_GuiFan5)+"\t\t\t"+"//上下丝读数均值与中丝读数的差的最大值"+"\t\t\t"+"单位是mm";
                objWriter.WriteLine(strData);
                strData = Convert.ToString(StandardDlg.m_GuiFan6)+"\t\t\t"+"//基辅分划读数的差的最大值"+"\t\t\t\t"+"单位是mm";
                objWriter.WriteLine(strData);
                strData = Convert.ToString(StandardDlg.m_GuiFan7)+"\t\t\t"+"//基辅分划所测高差的差的最大值"+"\t\t\t\t"+"单位是mm";
                objWriter.WriteLine(strData);
                objWriter.Close();
            }
        }
        #endregion
    }
}
