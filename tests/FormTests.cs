using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace mycodegencs.Tests
{
	/// <summary>
	/// The window's jobs, run through Form1's own handlers as its buttons call them.
	/// </summary>
	public class FormTests : TestDatabase
	{
		Form1 form = new Form1();

		public override void Dispose()
		{
			form.Dispose();
			base.Dispose();
		}

		T Find<T>(string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		void Click(string handler)
		{
			typeof(Form1).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
		}

		void Login(string password)
		{
			Find<TextBox>("textBox1").Text = Location;
			Find<TextBox>("textBox2").Text = User;
			Find<TextBox>("textBox3").Text = password;
			Click("button1_Click_1");
		}

		void UseDatabase()
		{
			Find<ListBox>("listBox1").SelectedItem = Name;
			Click("button6_Click");
		}

		/// <summary>
		/// Runs act; the first form of the type named that it opens is handed to answer, which must close
		/// it. Dialogs are modal: a timer started before them ticks inside their own loop.
		/// </summary>
		static void WhileOpen(string formType, Action<Form> answer, Action act)
		{
			Timer timer = new Timer();
			timer.Tick += delegate
			{
				foreach (Form open in Application.OpenForms)
					if (open.GetType().Name == formType)
					{
						timer.Stop();
						answer(open);
						return;
					}
			};
			timer.Start();
			try
			{
				act();
			}
			finally
			{
				timer.Dispose();
			}
		}

		/// <summary>Runs act and returns the text of the message box that it shows, closing the box.</summary>
		static string Message(Action act)
		{
			string text = null;
			WhileOpen("MessageBoxForm", delegate(Form box)
			{
				text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
				box.Close();
			}, act);
			return text;
		}

		[Fact]
		public void StartOpensTheMainWindowReady()
		{
			string status = null;
			WhileOpen("Form1", delegate(Form main)
			{
				status = main.Controls.Find("statusBar1", true)[0].Text;
				main.Close();
			}, delegate { typeof(Form1).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null); });
			Assert.Equal("Ready", status);
		}

		[Fact]
		public void ConnectListsTheDatabases()
		{
			Login(Password);
			Assert.Contains(Name, Find<ListBox>("listBox1").Items.Cast<string>());
			Assert.Equal("Connected: " + Location, Find<StatusBar>("statusBar1").Text);
		}

		[Fact]
		public void UseThisDatabaseListsEveryTableChecked()
		{
			Login(Password);
			UseDatabase();
			ListView tables = Find<ListView>("listView1");
			Assert.Equal(new[] { "Table", "Type", "Row format", "Rows", "Create Time", "Update Time" }, tables.Columns.Cast<ColumnHeader>().Select(column => column.Text));
			Assert.Equal(new[] { "person", "tag" }, tables.Items.Cast<ListViewItem>().Select(item => item.Text));
			Assert.Equal("InnoDB", tables.Items[0].SubItems[1].Text);
			Assert.Equal(2, tables.CheckedItems.Count);
			Assert.Equal("C:\\My Generated Projects\\" + Name, Find<TextBox>("textBox4").Text);
			Assert.Equal(Name + ".Db", Find<TextBox>("textBox5").Text);
		}

		[Fact]
		public void SelectNoneThenSelectAll()
		{
			Login(Password);
			UseDatabase();
			ListView tables = Find<ListView>("listView1");
			Click("button3_Click");
			Assert.Empty(tables.CheckedItems);
			Click("button2_Click");
			Assert.Equal(2, tables.CheckedItems.Count);
		}

		[Fact]
		public void FolderDialogSetsDestDir()
		{
			string picked = Path.GetFullPath(Path.GetTempPath()).TrimEnd('/');
			((FolderBrowserDialog)typeof(Form1).GetField("folderBrowserDialog1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).SelectedPath = picked;
			Action pickFolder = delegate { WhileOpen("DialogForm", delegate(Form dialog) { dialog.AcceptButton.PerformClick(); }, delegate { Click("button5_Click"); }); };
			pickFolder();
			Assert.Equal(picked, Find<TextBox>("textBox4").Text);
			Login(Password);
			UseDatabase();
			Assert.Equal(picked + "\\" + Name, Find<TextBox>("textBox4").Text);
			Find<TextBox>("textBox4").Text = "";
			pickFolder();
			Assert.Equal(picked + "\\" + Name, Find<TextBox>("textBox4").Text);
		}

		[Fact]
		public void WrongLoginAndNoDatabaseAreRefused()
		{
			Assert.Equal("Unable to connect MySQL database", Message(delegate { Login("wrong"); }));
			Assert.Equal("Ready", Find<StatusBar>("statusBar1").Text);
			Assert.Equal("Please select database", Message(delegate { Click("button6_Click"); }));
			Assert.Empty(Find<ListView>("listView1").Items);
		}
	}
}
