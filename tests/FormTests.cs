/*
 * Tests Form1 against the database TestDatabase builds for each test: they type into its text
 * boxes, invoke its private button handlers by name through reflection, and read controls back by
 * name. Message boxes and dialogs are modal, so WhileOpen starts a Windows Forms timer before the
 * action; its Tick runs inside the dialog's own loop, finds the dialog in Application.OpenForms by
 * type name and closes it. The tests cover login, listing and checking tables, choosing a folder,
 * refusals and the files written by generation.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.CSharp;
using Xunit;

namespace mycodegencs.Tests
{
	/// <summary>
	/// What the window does, run through Form1's own handlers as its buttons call them.
	/// </summary>
	public class FormTests : TestDatabase
	{
		/// <summary>
		/// xUnit makes a new instance per test, so each test gets a fresh window.
		/// </summary>
		Form1 form = new Form1();

		/// <summary>
		/// Disposes the window before the base class drops the database.
		/// </summary>
		public override void Dispose()
		{
			form.Dispose();
			base.Dispose();
		}

		/// <summary>
		/// Searches child controls at any depth and takes the first match; an unknown name throws.
		/// </summary>
		T Find<T>(string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Invoke wraps any exception the handler throws in a TargetInvocationException, which is
		/// why GenerateCodeWritesTheProject checks InnerException.
		/// </summary>
		void Click(string handler)
		{
			typeof(Form1).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
		}

		/// <summary>
		/// textBox1 takes the host, textBox2 the user and textBox3 the password.
		/// </summary>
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
				// Stopping first keeps a later tick from answering again while answer closes the
				// form.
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
				// Disposing stops the timer even when act throws or no matching form opened.
				timer.Dispose();
			}
		}

		/// <summary>Runs act and returns the text of the message box that it shows, closing the box.</summary>
		static string Message(Action act)
		{
			string text = null;
			WhileOpen("MessageBoxForm", delegate(Form box)
			{
				// The text is read from the box's private msgbox_text field; it stays null if act
				// shows no box.
				text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
				box.Close();
			}, act);
			return text;
		}

		[Fact]
		public void StartOpensTheMainWindowReady()
		{
			string status = null;
			bool ownIcon = false;
			// The window is read and closed from the tick, while the invoked Main has not yet
			// returned.
			WhileOpen("Form1", delegate(Form main)
			{
				status = main.Controls.Find("statusBar1", true)[0].Text;
				// Comparing with a new Form's default icon passes only when the window sets an
				// icon of its own.
				ownIcon = main.Icon != null && main.Icon != new Form().Icon;
				main.Close();
			}, delegate { typeof(Form1).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null); });
			Assert.Equal("Ready", status);
			Assert.True(ownIcon);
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
			// Dropping both tables and using the database again shows the list is rebuilt, not
			// added to.
			new bases.MySqldb(Name, User, Password, Location).ExecSql("DROP TABLE person, tag");
			UseDatabase();
			Assert.Empty(tables.Items);
		}

		[Fact]
		public void SelectNoneThenSelectAll()
		{
			Login(Password);
			UseDatabase();
			ListView tables = Find<ListView>("listView1");
			// button3 unchecks every table and button2 checks them all.
			Click("button3_Click");
			Assert.Empty(tables.CheckedItems);
			Click("button2_Click");
			Assert.Equal(2, tables.CheckedItems.Count);
		}

		[Fact]
		public void FolderDialogSetsDestDir()
		{
			// TrimEnd drops the separator GetTempPath ends with, so the name appended after a
			// backslash matches the form's path.
			string picked = Path.GetFullPath(Path.GetTempPath()).TrimEnd('/');
			((FolderBrowserDialog)typeof(Form1).GetField("folderBrowserDialog1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).SelectedPath = picked;
			// Pressing the dialog's accept button closes it with the preset SelectedPath as the
			// choice.
			Action pickFolder = delegate { WhileOpen("DialogForm", delegate(Form dialog) { dialog.AcceptButton.PerformClick(); }, delegate { Click("button5_Click"); }); };
			pickFolder();
			Assert.Equal(picked, Find<TextBox>("textBox4").Text);
			Login(Password);
			UseDatabase();
			Assert.Equal(picked + "\\" + Name, Find<TextBox>("textBox4").Text);
			// With a database in use, picking the same folder again still appends the database
			// name.
			Find<TextBox>("textBox4").Text = "";
			pickFolder();
			Assert.Equal(picked + "\\" + Name, Find<TextBox>("textBox4").Text);
		}

		[Fact]
		public void WrongLoginAndNoDatabaseAreRefused()
		{
			// A failed login leaves the status bar at Ready; using a database with none selected
			// is refused with its own message.
			Assert.Equal("Unable to connect MySQL database", Message(delegate { Login("wrong"); }));
			Assert.Equal("Ready", Find<StatusBar>("statusBar1").Text);
			Assert.Equal("Please select database", Message(delegate { Click("button6_Click"); }));
			Assert.Empty(Find<ListView>("listView1").Items);
		}

		[Fact]
		public void GenerateCodeWritesTheProject()
		{
			// A fresh folder under the temp directory, removed in finally whatever the asserts
			// find.
			string dest = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			// A table with no key, whose columns each need their own type in the generated class.
			new bases.MySqldb(Name, User, Password, Location).ExecSql("CREATE TABLE item (price DECIMAL(10,2), big BIGINT, flag BIT(1), raw VARBINARY(8))");
			Login(Password);
			UseDatabase();
			// The tables listed are the ones generated, whichever database is selected after.
			Find<ListBox>("listBox1").SelectedItem = "information_schema";
			Find<TextBox>("textBox4").Text = dest;
			Exception end = null;
			// Record.Exception keeps the handler's exception, so the message box is answered first
			// and the exception checked after.
			Assert.Equal("Code generated!", Message(delegate { end = Record.Exception(delegate { Click("button4_Click"); }); }));
			// The last step opens the folder, which Debian's Mono cannot do: that exception ends the run.
			Assert.IsType<Win32Exception>(end.InnerException);
			try
			{
				// INT, VARCHAR and DOUBLE columns become int, string and double, and each Get
				// method takes the primary key: id for person, code for tag.
				string person = File.ReadAllText(Path.Combine(dest, "Db", "person.cs"));
				Assert.Contains("namespace " + Name + ".Db", person);
				Assert.Contains("private int m_id;", person);
				Assert.Contains("private string m_name;", person);
				Assert.Contains("private double m_score;", person);
				Assert.Contains("public virtual double score", person);
				Assert.Contains("public virtual bool Getperson(int id)", person);
				Assert.Contains("public virtual bool Gettag(string code)", File.ReadAllText(Path.Combine(dest, "Db", "tag.cs")));
				string item = File.ReadAllText(Path.Combine(dest, "Db", "item.cs"));
				Assert.Contains("private decimal m_price;", item);
				Assert.Contains("private long m_big;", item);
				Assert.Contains("\"" + Name + "\", \"" + Name + ".csproj\"", File.ReadAllText(Path.Combine(dest, Name + ".sln")));
				string project = File.ReadAllText(Path.Combine(dest, Name + ".csproj"));
				Assert.Contains("AssemblyName = \"" + Name + "\"", project);
				Assert.Contains("<File RelPath = \"Db\\person.cs\"", project);
				Assert.Contains("<File RelPath = \"Db\\tag.cs\"", project);
				Assert.Contains("\"Db\\db.cs\"", project);
				string db = File.ReadAllText(Path.Combine(dest, "Db", "db.cs"));
				Assert.Contains("namespace " + Name + ".Db", db);
				Assert.Contains("\"Data Source=" + Name + ";Password=" + Password + ";User ID=" + User + ";Location=" + Location + "\"", db);
				Assert.Contains("namespace " + Name + ".Db", File.ReadAllText(Path.Combine(dest, "Db", "log.cs")));
				Assert.True(File.Exists(Path.Combine(dest, "bin", "Debug", "libmySQL.dll")));
				// The generated classes, db.cs and log.cs build with the driver alone.
				CompilerParameters references = new CompilerParameters(new[] { "System.dll", "System.Data.dll", "System.Xml.dll", "System.Windows.Forms.dll", Path.Combine(dest, "bin", "Debug", "MySQLDriverCS.dll") });
				CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromFile(references, Directory.GetFiles(Path.Combine(dest, "Db")));
				Assert.False(built.Errors.HasErrors, string.Join("\n", built.Errors.Cast<CompilerError>()));
			}
			finally
			{
				Directory.Delete(dest, true);
			}
		}

		[Fact]
		public void GenerateCodeRefusesWithoutLoginDatabaseOrTable()
		{
			// The refusals come in order: nothing logged in, logged in with no database used, then
			// a database used with every table unchecked.
			Assert.Equal("Please login into MySQL, and select Database", Message(delegate { Click("button4_Click"); }));
			Login(Password);
			Assert.Equal("Please double click left databases", Message(delegate { Click("button4_Click"); }));
			UseDatabase();
			Click("button3_Click");
			Assert.Equal("Please select table", Message(delegate { Click("button4_Click"); }));
		}
	}
}
