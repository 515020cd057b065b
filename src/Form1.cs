using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.CodeDom;
using System.Windows.Forms;
using MySQLDriverCS;
using mycodegencs.bases;

namespace mycodegencs
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.Button button6;
		private bool clickedarow=false;
		private string clickeddb="";
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.button5 = new System.Windows.Forms.Button();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox5 = new System.Windows.Forms.TextBox();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.panel3 = new System.Windows.Forms.Panel();
			this.button4 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button6 = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.textBox1,
																					this.label1,
																					this.button1,
																					this.label2,
																					this.textBox2,
																					this.label3,
																					this.textBox3});
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(816, 56);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "MySQL login info";
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.Location = new System.Drawing.Point(64, 24);
			this.textBox1.Name = "textBox1";
			this.textBox1.TabIndex = 9;
			this.textBox1.Text = "localhost";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "Location";
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Location = new System.Drawing.Point(496, 24);
			this.button1.Name = "button1";
			this.button1.TabIndex = 4;
			this.button1.Text = "Connect";
			this.button1.Click += new System.EventHandler(this.button1_Click_1);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(176, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "Username";
			// 
			// textBox2
			// 
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox2.Location = new System.Drawing.Point(248, 24);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(56, 22);
			this.textBox2.TabIndex = 10;
			this.textBox2.Text = "root";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(320, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "Password";
			// 
			// textBox3
			// 
			this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox3.Location = new System.Drawing.Point(400, 24);
			this.textBox3.Name = "textBox3";
			this.textBox3.PasswordChar = '*';
			this.textBox3.Size = new System.Drawing.Size(80, 22);
			this.textBox3.TabIndex = 8;
			this.textBox3.Text = "";
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.panel2,
																				 this.splitter1,
																				 this.listBox1});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 56);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(816, 358);
			this.panel1.TabIndex = 5;
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.groupBox2,
																				 this.splitter2,
																				 this.panel3,
																				 this.listView1});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(171, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(645, 358);
			this.panel2.TabIndex = 4;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.checkBox1,
																					this.comboBox1,
																					this.button5,
																					this.textBox4,
																					this.label4,
																					this.label5,
																					this.label6,
																					this.textBox5});
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(0, 179);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(645, 179);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Code Setup";
			// 
			// checkBox1
			// 
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.Enabled = false;
			this.checkBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox1.Location = new System.Drawing.Point(8, 128);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(240, 24);
			this.checkBox1.TabIndex = 4;
			this.checkBox1.Text = "Seperate .cs code for different tables";
			// 
			// comboBox1
			// 
			this.comboBox1.Enabled = false;
			this.comboBox1.Items.AddRange(new object[] {
														   "c#"});
			this.comboBox1.Location = new System.Drawing.Point(96, 56);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(480, 22);
			this.comboBox1.TabIndex = 3;
			this.comboBox1.Text = "C#";
			// 
			// button5
			// 
			this.button5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button5.Location = new System.Drawing.Point(584, 24);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(32, 24);
			this.button5.TabIndex = 2;
			this.button5.Text = "...";
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// textBox4
			// 
			this.textBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox4.Location = new System.Drawing.Point(96, 26);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(480, 22);
			this.textBox4.TabIndex = 1;
			this.textBox4.Text = "C:\\My Generated Projects";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 28);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "Dest. Dir";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 16);
			this.label5.TabIndex = 0;
			this.label5.Text = "Language";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 96);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "Namespace";
			// 
			// textBox5
			// 
			this.textBox5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox5.Location = new System.Drawing.Point(96, 96);
			this.textBox5.Name = "textBox5";
			this.textBox5.Size = new System.Drawing.Size(480, 22);
			this.textBox5.TabIndex = 1;
			this.textBox5.Text = "";
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter2.Location = new System.Drawing.Point(0, 176);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(645, 3);
			this.splitter2.TabIndex = 2;
			this.splitter2.TabStop = false;
			// 
			// panel3
			// 
			this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.button4,
																				 this.button2,
																				 this.button3,
																				 this.button6});
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 136);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(645, 40);
			this.panel3.TabIndex = 1;
			// 
			// button4
			// 
			this.button4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button4.Location = new System.Drawing.Point(472, 8);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(160, 23);
			this.button4.TabIndex = 1;
			this.button4.Text = "Generate Code>>";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button2
			// 
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button2.Location = new System.Drawing.Point(144, 8);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(88, 24);
			this.button2.TabIndex = 0;
			this.button2.Text = "Select &All";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
			this.button3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button3.Location = new System.Drawing.Point(240, 8);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(88, 24);
			this.button3.TabIndex = 0;
			this.button3.Text = "Select &None";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button6
			// 
			this.button6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button6.Location = new System.Drawing.Point(8, 8);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(128, 24);
			this.button6.TabIndex = 0;
			this.button6.Text = "Use this database>>";
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// listView1
			// 
			this.listView1.CheckBoxes = true;
			this.listView1.Dock = System.Windows.Forms.DockStyle.Top;
			this.listView1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(645, 136);
			this.listView1.TabIndex = 0;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(168, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 358);
			this.splitter1.TabIndex = 3;
			this.splitter1.TabStop = false;
			// 
			// listBox1
			// 
			this.listBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.listBox1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listBox1.ItemHeight = 14;
			this.listBox1.Location = new System.Drawing.Point(0, 0);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(168, 352);
			this.listBox1.TabIndex = 2;
			this.listBox1.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
			// 
			// statusBar1
			// 
			this.statusBar1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.statusBar1.Location = new System.Drawing.Point(0, 392);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(816, 22);
			this.statusBar1.TabIndex = 6;
			this.statusBar1.Text = "Ready";
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(816, 414);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.statusBar1,
																		  this.panel1,
																		  this.groupBox1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form1";
			this.Text = "MyCodeGenCS (C# Code Generator for MySQL)";
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread()]
		static void Main()
		{
			Application.Run(new Form1());

		}

		private static string QuoteIdentifier(string name)
		{
			return "`"+name.Replace("`","``")+"`";
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
		}

		private void button1_Click_1(object sender, System.EventArgs e)
		{
			try
			{
				bases.MySqldb mydb=new bases.MySqldb("",textBox2.Text,textBox3.Text,textBox1.Text);
				MySQLDataReader tmpreader=mydb.ExecSqlReader("SHOW DATABASES;");
				listBox1.Items.Clear();
				do
				{
					listBox1.Items.Add(tmpreader["Database"].ToString());
	
				}
				while(tmpreader.Read());
				statusBar1.Text="Connected: "+textBox1.Text;
			}
			catch
			{
				MessageBox.Show("Unable to connect MySQL database");
			}

		}

		private void listBox1_DoubleClick(object sender, System.EventArgs e)
		{
			if(listBox1.SelectedIndex<0)
				return;
			listView1.Clear();
			clickedarow=true;
			clickeddb=listBox1.Items[listBox1.SelectedIndex].ToString();
			bases.MySqldb mydb=new bases.MySqldb(listBox1.Items[listBox1.SelectedIndex].ToString(),textBox2.Text,textBox3.Text,textBox1.Text);
			MySQLDataReader tmpreader=mydb.justExecSqlReader("SHOW TABLE STATUS;");
			listView1.Columns.Add("Table",120,HorizontalAlignment.Right);
			listView1.Columns.Add("Type",60,HorizontalAlignment.Right);
			listView1.Columns.Add("Row format",80,HorizontalAlignment.Right);
            listView1.Columns.Add("Rows",60,HorizontalAlignment.Right);
			listView1.Columns.Add("Create Time",160,HorizontalAlignment.Right);
			listView1.Columns.Add("Update Time",160,HorizontalAlignment.Right);
			while(tmpreader.Read())
			{
				System.Windows.Forms.ListViewItem tmpitem=new ListViewItem();
				tmpitem.SubItems.Clear();
				tmpitem.SubItems[0].Text =tmpreader["Name"].ToString();
				tmpitem.SubItems.Add(tmpreader["Engine"].ToString());
				tmpitem.SubItems.Add(tmpreader["Row_format"].ToString());
				tmpitem.SubItems.Add(tmpreader["Rows"].ToString());
				tmpitem.SubItems.Add(tmpreader["Create_time"].ToString());
				tmpitem.SubItems.Add(tmpreader["Update_time"].ToString());
				listView1.Items.Add(tmpitem);
			}
			if(folderBrowserDialog1.SelectedPath!="")
				textBox4.Text=folderBrowserDialog1.SelectedPath+"\\"+listBox1.Items[listBox1.SelectedIndex].ToString();
			else
				textBox4.Text="C:\\My Generated Projects\\"+listBox1.Items[listBox1.SelectedIndex].ToString();
			textBox5.Text=listBox1.Items[listBox1.SelectedIndex].ToString()+".Db";
			button2_Click(sender,e);
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			// Select all
			foreach(ListViewItem item in listView1.Items)
				item.Checked=true;
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			// Clear selected
			foreach(ListViewItem item in listView1.Items)
				item.Checked=false;
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			// Generate everything
			// Type mapping
			if(LookupTables.GetMethodTypes==null)
			{
				Hashtable typemember=new Hashtable(60,0.5f);
				typemember.Add("tinyint",0);
				typemember.Add("bit",1);
				typemember.Add("bool",2);
				typemember.Add("smallint",3);
				typemember.Add("mediumint",4);
				typemember.Add("int",5);
				typemember.Add("integer",6);
				typemember.Add("bigint",7);
				typemember.Add("real",8);
				typemember.Add("double",9);
				typemember.Add("float",10);
				typemember.Add("decimal",11);
				typemember.Add("numberic",12);
				typemember.Add("char",13);
				typemember.Add("varchar",14);
				typemember.Add("date",15);
				typemember.Add("time",16);
				typemember.Add("year",17);
				typemember.Add("timestamp",18);
				typemember.Add("datetime",19);
				typemember.Add("tinyblob",20);
				typemember.Add("blob",21);
				typemember.Add("mediumblob",22);
				typemember.Add("longblob",23);
				typemember.Add("tinytext",24);
				typemember.Add("text",25);
				typemember.Add("mediumtext",26);
				typemember.Add("longtext",27);
				typemember.Add("enum",28);
				typemember.Add("set",29);
				LookupTables.GetMethodTypes=typemember;						
				if(LookupTables.PropertyTypes==null)
				{
					Hashtable typemember1=new Hashtable(60,0.5f);
					typemember1.Add("tinyint",0);
					typemember1.Add("bit",1);
					typemember1.Add("bool",2);
					typemember1.Add("smallint",3);
					typemember1.Add("mediumint",4);
					typemember1.Add("int",5);
					typemember1.Add("integer",6);
					typemember1.Add("bigint",7);
					typemember1.Add("real",8);
					typemember1.Add("double",9);
					typemember1.Add("float",10);
					typemember1.Add("decimal",11);
					typemember1.Add("numberic",12);
					typemember1.Add("char",13);
					typemember1.Add("varchar",14);
					typemember1.Add("date",15);
					typemember1.Add("time",16);
					typemember1.Add("year",17);
					typemember1.Add("timestamp",18);
					typemember1.Add("datetime",19);
					typemember1.Add("tinyblob",20);
					typemember1.Add("blob",21);
					typemember1.Add("mediumblob",22);
					typemember1.Add("longblob",23);
					typemember1.Add("tinytext",24);
					typemember1.Add("text",25);
					typemember1.Add("mediumtext",26);
					typemember1.Add("longtext",27);
					typemember1.Add("enum",28);
					typemember1.Add("set",29);
					LookupTables.PropertyTypes=typemember1;
					if(LookupTables.FieldTypes==null)
					{
						Hashtable typemember2=new Hashtable(60,0.5f);
						typemember2.Add("tinyint",0);
						typemember2.Add("bit",1);
						typemember2.Add("bool",2);
						typemember2.Add("smallint",3);
						typemember2.Add("mediumint",4);
						typemember2.Add("int",5);
						typemember2.Add("integer",6);
						typemember2.Add("bigint",7);
						typemember2.Add("real",8);
						typemember2.Add("double",9);
						typemember2.Add("float",10);
						typemember2.Add("decimal",11);
						typemember2.Add("numberic",12);
						typemember2.Add("char",13);
						typemember2.Add("varchar",14);
						typemember2.Add("date",15);
						typemember2.Add("time",16);
						typemember2.Add("year",17);
						typemember2.Add("timestamp",18);
						typemember2.Add("datetime",19);
						typemember2.Add("tinyblob",20);
						typemember2.Add("blob",21);
						typemember2.Add("mediumblob",22);
						typemember2.Add("longblob",23);
						typemember2.Add("tinytext",24);
						typemember2.Add("text",25);
						typemember2.Add("mediumtext",26);
						typemember2.Add("longtext",27);
						typemember2.Add("enum",28);
						typemember2.Add("set",29);
						LookupTables.FieldTypes=typemember2;					
					}
				}
				
			}
			if(statusBar1.Text=="Ready")
			{
				MessageBox.Show("Please login into MySQL, and select Database");
				return;
			}
			if(!clickedarow)
			{
				MessageBox.Show("Please double click left databases");
				return;
			}
			if(listView1.CheckedItems.Count==0)
			{
				MessageBox.Show("Please select table");
				return;
			}
			// Code generation
			foreach(ListViewItem item in listView1.CheckedItems)
			{
				//创建一个注释对象
				System.CodeDom.CodeComment comment = new System.CodeDom.CodeComment("--------------------------------------------------------------------\r\n"+
					"<autogenerated>\r\n"+
					"This code is generated by MyCodeGenCS\r\n"+
					"</autogenerated>\r\n"+
					"---------------------------------------------------------------------\r\n",false);
				//语句级的注释 
				CodeCommentStatement statussummary = new System.CodeDom.CodeCommentStatement(comment);
				System.CodeDom.CodeTypeReference idtype= new CodeTypeReference(typeof(int));
				//生成各个文件
				// 为不同库创建目录
				string dbdir="";
				if(textBox5.Text.LastIndexOf(".")>0)
					dbdir=textBox5.Text.Substring(textBox5.Text.LastIndexOf(".")+1,textBox5.Text.Length-textBox5.Text.LastIndexOf(".")-1);

				System.IO.Directory.CreateDirectory(textBox4.Text+"\\"+dbdir);
				System.IO.Stream resultst = System.IO.File.Open(textBox4.Text+"\\"+dbdir+"\\"+listView1.Items[item.Index].Text+".cs", System.IO.FileMode.Create);
				System.IO.StreamWriter finalsw = new System.IO.StreamWriter(resultst);
				//构造CSharp代码生成器
				Microsoft.CSharp.CSharpCodeProvider cc = new Microsoft.CSharp.CSharpCodeProvider();		
				System.CodeDom.Compiler.ICodeGenerator cg = cc.CreateGenerator(finalsw);
				//定义一个包含代码格式化信息的对象
				System.CodeDom.Compiler.CodeGeneratorOptions opts = new System.CodeDom.Compiler.CodeGeneratorOptions();
				opts.BlankLinesBetweenMembers = false;
				opts.BracingStyle = "C";
				//创建一个NameSpace对象
				System.CodeDom.CodeNamespace myNamespace = new System.CodeDom.CodeNamespace();
				//为名字 空间对象定义类出现的名字空间及名称
				myNamespace.Name = textBox5.Text;
				System.CodeDom.CodeTypeDeclaration myClass = new System.CodeDom.CodeTypeDeclaration();
				myClass.Name = listView1.Items[item.Index].Text;
				myClass.IsClass = true;
				myClass.TypeAttributes = System.Reflection.TypeAttributes.Public;
			
				System.CodeDom.CodeConstructor constructor = new System.CodeDom.CodeConstructor();
				//构造函数的声明为 公有
				constructor.Attributes = System.CodeDom.MemberAttributes.Public;
				myClass.Members.Add(constructor);
				// 生成各个成员的声明
				bases.MySqldb tmpmydb=new bases.MySqldb(clickeddb,textBox2.Text,textBox3.Text,textBox1.Text);
				string tmptype="";
				string tmpid="";
				string tmpidkey="";
				MySQLDataReader tmpreader=tmpmydb.ExecSqlReader("SHOW COLUMNS FROM "+QuoteIdentifier(listView1.Items[item.Index].Text)+";" );
				do
				{

					System.CodeDom.CodeMemberField tmpfield=new System.CodeDom.CodeMemberField();
					tmpfield.Name="m_"+tmpreader["Field"].ToString();
					tmpfield.Attributes=System.CodeDom.MemberAttributes.Private;
					if(tmpid=="" || tmpreader["Key"].ToString()=="PRI" && tmpidkey!="PRI" || tmpreader["Key"].ToString()!="" && tmpidkey=="")
					{
						tmpid=tmpreader["Field"].ToString();
						tmpidkey=tmpreader["Key"].ToString();
					}
					if(tmpreader["Type"].ToString().IndexOf("(")>0)
						tmptype=tmpreader["Type"].ToString().Substring(0,tmpreader["Type"].ToString().IndexOf("("));
					else
						tmptype=tmpreader["Type"].ToString();
					if(LookupTables.FieldTypes[tmptype]!=null)
					switch((int)LookupTables.FieldTypes[tmptype])
					{
							
						case 0:
							//tinyint
							tmpfield.Type=new CodeTypeReference(typeof(int));
							break;
						case 1:
							//bit
							tmpfield.Type=new CodeTypeReference(typeof(char[])); 
							break;
						case 2:
							//bool
							tmpfield.Type=new CodeTypeReference(typeof(Boolean));
							break;
                        case 3:
							// smallint
							tmpfield.Type=new CodeTypeReference(typeof(short));
							break;
						case 4:
							//mediumint
							tmpfield.Type=new CodeTypeReference(typeof(int));
							break;
						case 5:
							//int
							tmpfield.Type=new CodeTypeReference(typeof(int));
							break;
						case 6:
							//integer
							tmpfield.Type=new CodeTypeReference(typeof(int));
							break;
						case 7:
							//bigint
							tmpfield.Type=new CodeTypeReference(typeof(long));
							break;
						case 8:
							//real
							tmpfield.Type=new CodeTypeReference(typeof(Double));
							break;
						case 9:
							//double
							tmpfield.Type=new CodeTypeReference(typeof(Double));
							break;
						case 10:
							//float
							tmpfield.Type=new CodeTypeReference(typeof(float));
							break;
						case 11:
							//decimal
							tmpfield.Type=new CodeTypeReference(typeof(decimal));
							break;
						case 12:
							//numberic
							tmpfield.Type=new CodeTypeReference(typeof(int));
							break;
						case 13:
							//char
							tmpfield.Type=new CodeTypeReference(typeof(string));
							break;
						case 14:
							//varchar
							tmpfield.Type=new CodeTypeReference(typeof(string));
							break;
						case 15:
							//date
							tmpfield.Type=new CodeTypeReference(typeof(string));
							break;
						case 16:
							//time
							tmpfield.Type=new CodeTypeReference(typeof(string));
							break;
						case 17:
							//year
							tmpfield.Type=new CodeTypeReference(typeof(string));
							break;
						case 18:
							//timestamp
							tmpfield.Type=new CodeTypeReference(typeof(string));
							break;
						case 19:
							//datetime
							tmpfield.Type=new CodeTypeReference(typeof(string));
							break;
						case 20:
							//tinyblob
							tmpfield.Type=new CodeTypeReference(typeof(string));
							break;
						case 21:
							//blob
							tmpfield.Type=new CodeTypeReference(typeof(string));
							break;
						case 22:
							//mediumblob
							tmpfield.Type=new CodeTypeReference(typeof(string)); 
							break;
						case 23:
							//longblob
							tmpfield.Type=new CodeTypeReference(typeof(string));
							break;
						case 24:
							//tinytext
							tmpfield.Type=new CodeTypeReference(typeof(string)); 
							break;
						case 25:
							//text
							tmpfield.Type=new CodeTypeReference(typeof(string));
							break;
						case 26:
							//mediumtext
							tmpfield.Type=new CodeTypeReference(typeof(string));
							break;
						case 27:
							//longtext
							tmpfield.Type=new CodeTypeReference(typeof(string)); 
							break;
						case 28:
							//enum
							tmpfield.Type=new CodeTypeReference(typeof(string));
							break;
						case 29:
							//set
							tmpfield.Type=new CodeTypeReference(typeof(string)); 
							break;						
					}					
					else
						tmpfield.Type=new CodeTypeReference(typeof(string));
					if(tmpid==tmpreader["Field"].ToString())
						idtype=tmpfield.Type;
					myClass.Members.Add(tmpfield);
				}
				while(tmpreader.Read());

				tmpreader=tmpmydb.ExecSqlReader("SHOW COLUMNS FROM "+QuoteIdentifier(listView1.Items[item.Index].Text)+";" );
				do
				{
					System.CodeDom.CodeMemberProperty tmpproperty=new System.CodeDom.CodeMemberProperty();
					tmpproperty.Name=tmpreader["Field"].ToString();
					tmpproperty.Attributes=System.CodeDom.MemberAttributes.Public;
					if(tmpreader["Type"].ToString().IndexOf("(")>0)
						tmptype=tmpreader["Type"].ToString().Substring(0,tmpreader["Type"].ToString().IndexOf("("));
					else
						tmptype=tmpreader["Type"].ToString();
					if(LookupTables.PropertyTypes[tmptype]!=null)
					switch((int)LookupTables.PropertyTypes[tmptype])
					{
						case 0:
							//tinyint
							tmpproperty.Type=new CodeTypeReference(typeof(int));
							break;
						case 1:
							//bit
							tmpproperty.Type=new CodeTypeReference (typeof(char[])); 
							break;
						case 2:
							//bool
							tmpproperty.Type=new CodeTypeReference(typeof(Boolean));
							break;
						case 3:
							// smallint
							tmpproperty.Type=new CodeTypeReference(typeof(short));
							break;
						case 4:
							//mediumint
							tmpproperty.Type=new CodeTypeReference(typeof(int));
							break;
						case 5:
							//int
							tmpproperty.Type=new CodeTypeReference(typeof(int));

							break;
						case 6:
							//integer
							tmpproperty.Type=new CodeTypeReference(typeof(int));
							break;
						case 7:
							//bigint
							tmpproperty.Type=new CodeTypeReference(typeof(long));
							break;
						case 8:
							//real
							tmpproperty.Type=new CodeTypeReference(typeof(Double));
							break;
						case 9:
							//double
							tmpproperty.Type=new CodeTypeReference(typeof(Double));
							break;
						case 10:
							//float
							tmpproperty.Type=new CodeTypeReference(typeof(float));
							break;
						case 11:
							//decimal
							tmpproperty.Type=new CodeTypeReference(typeof(decimal));
							break;
						case 12:
							//numberic
							tmpproperty.Type=new CodeTypeReference(typeof(int));
							break;
						case 13:
							//char
							tmpproperty.Type=new CodeTypeReference(typeof(string));
							break;
						case 14:
							//varchar
							tmpproperty.Type=new CodeTypeReference(typeof(string));
							break;
						case 15:
							//date
							tmpproperty.Type=new CodeTypeReference(typeof(string));
							break;
						case 16:
							//time
							tmpproperty.Type=new CodeTypeReference(typeof(string));
							break;
						case 17:
							//year
							tmpproperty.Type=new CodeTypeReference(typeof(string));
							break;
						case 18:
							//timestamp
							tmpproperty.Type=new CodeTypeReference(typeof(string));
							break;
						case 19:
							//datetime
							tmpproperty.Type=new CodeTypeReference(typeof(string));
							break;
						case 20:
							//tinyblob
							tmpproperty.Type=new CodeTypeReference(typeof(string));
							break;
						case 21:
							//blob
							tmpproperty.Type=new CodeTypeReference(typeof(string));
							break;
						case 22:
							//mediumblob
							tmpproperty.Type=new CodeTypeReference(typeof(string));
							break;
						case 23:
							//longblob
							tmpproperty.Type=new CodeTypeReference(typeof(string)); 
							break;
						case 24:
							//tinytext
							tmpproperty.Type=new CodeTypeReference(typeof(string));
							break;
						case 25:
							//text
							tmpproperty.Type=new CodeTypeReference(typeof(string));
							break;
						case 26:
							//mediumtext
							tmpproperty.Type=new CodeTypeReference(typeof(string));
							break;
						case 27:
							//longtext
							tmpproperty.Type=new CodeTypeReference(typeof(string));
							break;
						case 28:
							//enum
							tmpproperty.Type=new CodeTypeReference(typeof(string));
							break;
						case 29:
							//set
							tmpproperty.Type=new CodeTypeReference(typeof(string));
							break;						
					}															
					else
						tmpproperty.Type=new CodeTypeReference(typeof(string));
					//生成属性的get/set语句
					tmpproperty.GetStatements.Add(new CodeMethodReturnStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression( ), "m_"+tmpreader["Field"].ToString())));
					tmpproperty.SetStatements.Add(new CodeAssignStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression( ), "m_"+tmpreader["Field"].ToString()),new CodePropertySetValueReferenceExpression( )));
					//将属性添加到类的成员中
					myClass.Members.Add(tmpproperty);
				}
				while(tmpreader.Read());
				//将类添加到名字空间中
				myNamespace.Types.Add(myClass);
				//生成方法
				System.CodeDom.CodeMemberMethod tmpmethod=new System.CodeDom.CodeMemberMethod();
				tmpmethod.Name="Get"+listView1.Items[item.Index].Text;
				tmpmethod.Attributes=System.CodeDom.MemberAttributes.Public;
				tmpmethod.ReturnType = new System.CodeDom.CodeTypeReference(typeof(System.Boolean));
				tmpmethod.Parameters.Add( new System.CodeDom.CodeParameterDeclarationExpression(idtype, tmpid));
				System.CodeDom.CodeTryCatchFinallyStatement trycatchFinallyStatement =new System.CodeDom.CodeTryCatchFinallyStatement();
				System.CodeDom.CodeVariableDeclarationStatement varDeclOk = new System.CodeDom.CodeVariableDeclarationStatement("MySqldb", "mydb",new System.CodeDom.CodeVariableReferenceExpression("new MySqldb();"));
				System.CodeDom.CodeVariableDeclarationStatement varDeclOk1 = new System.CodeDom.CodeVariableDeclarationStatement("MySQLDataReader", "myreader");
				trycatchFinallyStatement.TryStatements.Add(varDeclOk);
				trycatchFinallyStatement.TryStatements.Add(varDeclOk1);
				//添加查询语句
				System.CodeDom.CodeSnippetStatement queryconnstatement=new System.CodeDom.CodeSnippetStatement("myreader=mydb.ExecSqlReader(\"select * from "+listView1.Items[item.Index].Text+" where "+tmpid+"='\"+"+tmpid+".ToString().Replace(\"\\\\\",\"\\\\\\\\\").Replace(\"'\",\"''\")+\"';\");");
				trycatchFinallyStatement.TryStatements.Add(queryconnstatement);
				trycatchFinallyStatement.TryStatements.Add(new System.CodeDom.CodeSnippetStatement("do{"));
				tmpreader=tmpmydb.ExecSqlReader("SHOW COLUMNS FROM "+QuoteIdentifier(listView1.Items[item.Index].Text)+";" );
				do
				{
					string tmpstatement=tmpreader["Field"].ToString();
					if(tmpreader["Type"].ToString().IndexOf("(")>0)
						tmptype=tmpreader["Type"].ToString().Substring(0,tmpreader["Type"].ToString().IndexOf("("));
					else
						tmptype=tmpreader["Type"].ToString();
					if(LookupTables.GetMethodTypes[tmptype]!=null)
					switch((int)LookupTables.GetMethodTypes[tmptype])
					{
						case 0:
							//tinyint
							tmpstatement="this.m_"+tmpstatement+"=int.Parse(myreader[\""+tmpstatement+"\"].ToString());";
							break;
						case 1:
							//bit
							tmpstatement="this.m_"+tmpstatement+"=myreader[\""+tmpstatement+"\"].ToString().ToCharArray();"; 
							break;
						case 2:
							//bool
							tmpstatement="this.m_"+tmpstatement+"=bool.Parse(myreader[\""+tmpstatement+"\"].ToString());";
							break;
						case 3:
							// smallint
							tmpstatement="this.m_"+tmpstatement+"=short.Parse(myreader[\""+tmpstatement+"\"].ToString());";
							break;
						case 4:
							//mediumint
							tmpstatement="this.m_"+tmpstatement+"=int.Parse(myreader[\""+tmpstatement+"\"].ToString());";
							break;
						case 5:
							//int
							tmpstatement="this.m_"+tmpstatement+"=int.Parse(myreader[\""+tmpstatement+"\"].ToString());";

							break;
						case 6:
							//integer
							tmpstatement="this.m_"+tmpstatement+"=int.Parse(myreader[\""+tmpstatement+"\"].ToString());";
							break;
						case 7:
							//bigint
							tmpstatement="this.m_"+tmpstatement+"=long.Parse(myreader[\""+tmpstatement+"\"].ToString());";
							break;
						case 8:
							//real
							tmpstatement="this.m_"+tmpstatement+"=double.Parse(myreader[\""+tmpstatement+"\"].ToString());";
							break;
						case 9:
							//double
							tmpstatement="this.m_"+tmpstatement+"=double.Parse(myreader[\""+tmpstatement+"\"].ToString());";
							break;
						case 10:
							//float
							tmpstatement="this.m_"+tmpstatement+"=float.Parse(myreader[\""+tmpstatement+"\"].ToString());";
							break;
						case 11:
							//decimal
							tmpstatement="this.m_"+tmpstatement+"=decimal.Parse(myreader[\""+tmpstatement+"\"].ToString());";
							break;
						case 12:
							//numberic
							tmpstatement="this.m_"+tmpstatement+"=int.Parse(myreader[\""+tmpstatement+"\"].ToString());";
							break;
						case 13:
							//char
							 tmpstatement="this.m_"+tmpstatement+"=myreader[\""+tmpstatement+"\"].ToString();"; 
							break;
						case 14:
							//varchar
							tmpstatement="this.m_"+tmpstatement+"=myreader[\""+tmpstatement+"\"].ToString();";
							break;
						case 15:
							//date
							tmpstatement="this.m_"+tmpstatement+"=myreader[\""+tmpstatement+"\"].ToString();";
							break;
						case 16:
							//time
							tmpstatement="this.m_"+tmpstatement+"=myreader[\""+tmpstatement+"\"].ToString();";
							break;
						case 17:
							//year
							tmpstatement="this.m_"+tmpstatement+"=myreader[\""+tmpstatement+"\"].ToString();";
							break;
						case 18:
							//timestamp
							tmpstatement="this.m_"+tmpstatement+"=myreader[\""+tmpstatement+"\"].ToString();";
							break;
						case 19:
							//datetime
							tmpstatement="this.m_"+tmpstatement+"=myreader[\""+tmpstatement+"\"].ToString();";
							break;
						case 20:
							//tinyblob
							tmpstatement="this.m_"+tmpstatement+"=myreader[\""+tmpstatement+"\"].ToString();";
							break;
						case 21:
							//blob
							tmpstatement="this.m_"+tmpstatement+"=myreader[\""+tmpstatement+"\"].ToString();";
							break;
						case 22:
							//mediumblob
							tmpstatement="this.m_"+tmpstatement+"=myreader[\""+tmpstatement+"\"].ToString();";
							break;
						case 23:
							//longblob
							 tmpstatement="this.m_"+tmpstatement+"=myreader[\""+tmpstatement+"\"].ToString();"; 
							break;
						case 24:
							//tinytext
							tmpstatement="this.m_"+tmpstatement+"=myreader[\""+tmpstatement+"\"].ToString();";
							break;
						case 25:
							//text
							tmpstatement="this.m_"+tmpstatement+"=myreader[\""+tmpstatement+"\"].ToString();";
							break;
						case 26:
							//mediumtext
							tmpstatement="this.m_"+tmpstatement+"=myreader[\""+tmpstatement+"\"].ToString();";
							break;
						case 27:
							//longtext
							tmpstatement="this.m_"+tmpstatement+"=myreader[\""+tmpstatement+"\"].ToString();";
							break;
						case 28:
							//enum
							tmpstatement="this.m_"+tmpstatement+"=myreader[\""+tmpstatement+"\"].ToString();";
							break;
						case 29:
							//set
							tmpstatement="this.m_"+tmpstatement+"=myreader[\""+tmpstatement+"\"].ToString();";
							break;						
					}
					else
						tmpstatement="this.m_"+tmpstatement+"=myreader[\""+tmpstatement+"\"].ToString();";

					System.CodeDom.CodeSnippetStatement conversionstatement=new System.CodeDom.CodeSnippetStatement(tmpstatement);
					trycatchFinallyStatement.TryStatements.Add(conversionstatement);
				}
				while(tmpreader.Read());
				System.CodeDom.CodeSnippetStatement extraStatement = new System.CodeDom.CodeSnippetStatement("}while(myreader.Read());");
					trycatchFinallyStatement.TryStatements.Add(extraStatement);
				System.CodeDom.CodeSnippetStatement extraStatement1 = new System.CodeDom.CodeSnippetStatement("return true;");
					trycatchFinallyStatement.TryStatements.Add(extraStatement1);
    
				tmpmethod.Statements.Add(trycatchFinallyStatement);
				System.CodeDom.CodeCatchClause cls = new System.CodeDom.CodeCatchClause("");
				cls.Statements.Add(new System.CodeDom.CodeVariableReferenceExpression("return false"));
				trycatchFinallyStatement.CatchClauses.Add(cls);
				trycatchFinallyStatement.FinallyStatements.Add(new System.CodeDom.CodeSnippetStatement(""));
				myClass.Members.Add(tmpmethod);
				myClass.Comments.Add(statussummary);
				//实例化CompileUnit类来保存代码
				System.CodeDom.CodeCompileUnit cu = new System.CodeDom.CodeCompileUnit();
				//将定义好名字空间的类添加到CodeCompileUnit类内，以便创建代码
				cu.Namespaces.Add(myNamespace);
				//定义嵌入的CSharp代码
                System.CodeDom.CodeSnippetCompileUnit csu = new System.CodeDom.CodeSnippetCompileUnit("using System;\nusing System.Data;\nusing System.Data.SqlClient;\nusing System.Configuration;\nusing MySQLDriverCS;\n");
				//生成CSharp代码并输出到文件中
				cg.GenerateCodeFromCompileUnit(csu, finalsw, opts);
				//生成代码并输出到文件中
				cg.GenerateCodeFromCompileUnit(cu, finalsw, opts);
				finalsw.Close();
				resultst.Close();
			}//generate each table

			// Generate project
			System.IO.Directory.CreateDirectory(textBox4.Text+"\\bin\\Debug");

			System.IO.File.Copy(Application.StartupPath+"\\use\\bin\\libmySQL.dll",textBox4.Text+"\\bin\\Debug\\libmySQL.dll",true);
			System.IO.File.Copy(Application.StartupPath+"\\use\\bin\\MySQLDriverCS.dll",textBox4.Text+"\\bin\\Debug\\MySQLDriverCS.dll",true);
			System.IO.File.Copy(Application.StartupPath+"\\use\\template.sln",textBox4.Text+"\\"+clickeddb+".sln",true);
			
			// Rename project in template.sln
			System.IO.StreamReader sr = System.IO.File.OpenText(textBox4.Text+"\\"+clickeddb+".sln");
			string str1 = sr.ReadToEnd(); 
			sr.Close(); 
			str1=str1.Replace("@@project@@",clickeddb);
			System.IO.StreamWriter sw = new System.IO.StreamWriter(textBox4.Text+"\\"+clickeddb+".sln",false,System.Text.Encoding.UTF8);
			sw.Write(str1); 
			sw.Close(); 

			System.IO.File.Copy(Application.StartupPath+"\\use\\template.csproj",textBox4.Text+"\\"+clickeddb+".csproj",true);
			
			// Rename project in template.csproj
			sr = System.IO.File.OpenText(textBox4.Text+"\\"+clickeddb+".csproj");
			str1 = sr.ReadToEnd(); 
			sr.Close(); 

			string dbdir1="";
			if(textBox5.Text.LastIndexOf(".")>0)
				dbdir1=textBox5.Text.Substring(textBox5.Text.LastIndexOf(".")+1,textBox5.Text.Length-textBox5.Text.LastIndexOf(".")-1);

			str1=str1.Replace("@@project@@",clickeddb);
			str1=str1.Replace("@@domain@@",dbdir1);
			//Include all generated codes
			string tmpcur="";
			foreach(ListViewItem item2 in listView1.CheckedItems)
				tmpcur=tmpcur+"<File RelPath = \""+dbdir1+"\\"+listView1.Items[item2.Index].Text+".cs\"\r\nSubType =\"Code\" \r\nBuildAction=\"Compile\" \r\n />\r\n" ;
			str1=str1.Replace("@@cur@@",tmpcur);
			 sw = new System.IO.StreamWriter(textBox4.Text+"\\"+clickeddb+".csproj",false,System.Text.Encoding.UTF8);
			sw.Write(str1); 
			sw.Close(); 


			System.IO.File.Copy(Application.StartupPath+"\\use\\db\\db.cs",textBox4.Text+"\\"+dbdir1+"\\db.cs",true);
			System.IO.FileStream fs = System.IO.File.OpenRead(textBox4.Text+"\\"+dbdir1+"\\db.cs");
			byte[] byData = new byte[fs.Length];
			fs.Read( byData, 0, byData.Length);
			string str3 = System.Text.Encoding.Default.GetString(byData);
			fs.Close();
			str3=str3.Replace("@@domain@@",textBox5.Text);
			str3=str3.Replace("@@datasource@@",clickeddb);
			str3=str3.Replace("@@password@@",textBox3.Text);
			str3=str3.Replace("@@userid@@",textBox2.Text);
			str3=str3.Replace("@@location@@",textBox1.Text);
			sw = new System.IO.StreamWriter(textBox4.Text+"\\"+dbdir1+"\\db.cs",false,System.Text.Encoding.UTF8);
			sw.Write(str3); 			sw.Close(); 
			
			
			// Generate Log.cs
			System.IO.File.Copy(Application.StartupPath+"\\use\\db\\log.cs",textBox4.Text+"\\"+dbdir1+"\\log.cs",true);
			fs = System.IO.File.OpenRead(textBox4.Text+"\\"+dbdir1+"\\log.cs");
			byData = new byte[fs.Length];
			fs.Read( byData, 0, byData.Length);
			str3 = System.Text.Encoding.Default.GetString(byData);
			fs.Close();
			str3=str3.Replace("@@domain@@",textBox5.Text);
			sw = new System.IO.StreamWriter(textBox4.Text+"\\"+dbdir1+"\\log.cs",false,System.Text.Encoding.UTF8);
			sw.Write(str3); 
			sw.Close(); 
			
			MessageBox.Show("Code generated!");					
			System.Diagnostics.Process myprocess = new System.Diagnostics.Process();
			myprocess.StartInfo.UseShellExecute=true;
			myprocess.StartInfo.FileName=textBox4.Text+"\\";
			myprocess.Start();
		}

		private void button5_Click(object sender, System.EventArgs e)
		{
			if(folderBrowserDialog1.ShowDialog()==DialogResult.OK)
			{
				if(listBox1.SelectedIndex>=0)
					textBox4.Text=folderBrowserDialog1.SelectedPath+"\\"+listBox1.Items[listBox1.SelectedIndex].ToString();
				else
					textBox4.Text=folderBrowserDialog1.SelectedPath;

			}
		}

		private void button6_Click(object sender, System.EventArgs e)
		{
			if(listBox1.SelectedIndex>=0)
				listBox1_DoubleClick(sender,e);			
			else
				MessageBox.Show("Please select database");			
		}
	}
}
