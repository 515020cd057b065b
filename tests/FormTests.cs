using System;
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
	}
}
