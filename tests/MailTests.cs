/*
 * Drives the send window as a user would: it types a user name into the form, clicks save, then
 * opens the library window and acts on it. The library window is modal, so Library runs each
 * action from an Idle event inside the dialog's loop and ends that loop by closing the window.
 * Each test starts from a deleted database file, so the first connection builds a fresh, empty
 * one. Results are read back from the list's rows and from the send window's fields.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace 亿愿商务邮件批发.Tests
{
	/// <summary>
	/// Drives Form1 and the mail library it opens, as a user does, each test on a fresh database.
	/// </summary>
	[TestFixture]
	public class MailTests
	{
		/// <summary>
		/// The tests expect this name to list every user's rows and to delete all of them.
		/// </summary>
		private const string Superuser = "superuser@mail.example";

		private Form1 form1;

		[SetUp]
		public void SetUp()
		{
			// With the file gone, the next connection creates a new one from data.sql beside it,
			// so no rows carry over between tests.
			File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.mdb"));
			form1 = new Form1();
			form1.Show();
		}

		[TearDown]
		public void TearDown()
		{
			form1.Dispose();
		}

		/// <summary>
		/// Looks a control up by the Name set in InitializeComponent; a name not found gives null.
		/// </summary>
		private static T Find<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls[name];
		}

		private void Save(string user, string subject, string body)
		{
			// The user is set first, so the shared name is current before the save reads it.
			Find<TextBox>(form1, "textBox1").Text = user;
			Find<TextBox>(form1, "textBox2").Text = subject;
			Find<TextBox>(form1, "textBox7").Text = body;
			Find<Button>(form1, "button1").PerformClick();
		}

		/// <summary>
		/// Clicks 邮件管理 as the user, hands the library window to act, and closes it if act left it open.
		/// </summary>
		private void Library(string user, Action<MailManagerForm> act)
		{
			// Library queries read the shared name, so it must be set before the click.
			Find<TextBox>(form1, "textBox1").Text = user;
			Exception error = null;
			EventHandler idle = null;
			// PerformClick below does not return until the dialog closes, so the action has to run
			// from the first Idle event of the dialog's own loop, once the window is open.
			idle = delegate
			{
				// Unhooking first makes the handler run once, so later idle events and later
				// Library calls don't run it again.
				Application.Idle -= idle;
				MailManagerForm library = (MailManagerForm)Application.OpenForms["MailManagerForm"];
				try
				{
					act(library);
				}
				catch (Exception ex)
				{
					// The exception is kept instead of thrown, so the window still closes, the
					// modal loop ends and the test can fail afterwards.
					error = ex;
				}
				// The action may already have closed the window, as a successful import does.
				if (library.Visible)
				{
					library.Close();
				}
			};
			Application.Idle += idle;
			Find<Button>(form1, "button2").PerformClick();
			if (error != null)
			{
				throw error;
			}
		}

		private static string[] Subjects(MailManagerForm library)
		{
			// An item's Text is its first column, the subject; SubItems[1] holds the date.
			return Find<ListView>(library, "listView1").Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
		}

		private string[] SubjectsOf(string user)
		{
			string[] subjects = null;
			Library(user, library => subjects = Subjects(library));
			return subjects;
		}

		[Test]
		public void EachUserListsOwnMailsAndSuperuserListsAll()
		{
			// A fresh database lists nothing.
			Assert.AreEqual(new string[0], SubjectsOf("a@mail.example"));
			Save("a@mail.example", "A1", "");
			Save("b@mail.example", "B1", "");
			Save("a@mail.example", "A2", "");
			string[] subjects = null;
			string date = null;
			Library("a@mail.example", library =>
			{
				subjects = Subjects(library);
				date = Find<ListView>(library, "listView1").Items[0].SubItems[1].Text;
			});
			Assert.AreEqual(new[] { "A1", "A2" }, subjects);
			Assert.AreEqual(DateTime.Today, DateTime.Parse(date).Date);
			Assert.AreEqual(new[] { "B1" }, SubjectsOf("b@mail.example"));
			// The superuser sees every row in save order, across users: A1, B1, A2.
			Assert.AreEqual(new[] { "A1", "B1", "A2" }, SubjectsOf(Superuser));
		}

		[Test]
		public void SelectingARowShowsItsMail()
		{
			Find<TextBox>(form1, "textBox3").Text = "to@mail.example";
			Find<TextBox>(form1, "textBox6").Text = "a.txt";
			Find<CheckBox>(form1, "checkBox1").Checked = true;
			Save("a@mail.example", "A1", "Hello");
			string header = null, body = null;
			Library("a@mail.example", library =>
			{
				Find<ListView>(library, "listView1").Items[0].Selected = true;
				header = Find<TextBox>(library, "textBox1").Text;
				body = Find<TextBox>(library, "textBox2").Text;
			});
			string[] lines = header.Replace("\r\n", "\n").Split('\n');
			// The header lists empty fields too, and HTML comes before 添加日期.
			Assert.AreEqual(new[] { "主题：A1", "发送：to@mail.example", "抄送：", "密送：", "HTML：True" }, lines.Take(5).ToArray());
			// The date changes from run to run, so only its label is checked.
			StringAssert.StartsWith("添加日期：", lines[5]);
			Assert.AreEqual("附件：a.txt", lines[6]);
			Assert.AreEqual("Hello", body);
		}

		[Test]
		public void DeleteSelectedRemovesThatRowOnly()
		{
			Save("a@mail.example", "A1", "");
			Save("a@mail.example", "A2", "");
			Save("b@mail.example", "B1", "");
			string[] left = null;
			Library("a@mail.example", library =>
			{
				Find<ListView>(library, "listView1").Items[0].Selected = true;
				Find<Button>(library, "button3").PerformClick();
				left = Subjects(library);
			});
			Assert.AreEqual(new[] { "A2" }, left);
			Library(Superuser, library =>
			{
				// After the first delete the superuser sees A2 and B1, so index 1 is B1 and only
				// A2 is left.
				Find<ListView>(library, "listView1").Items[1].Selected = true;
				Find<Button>(library, "button3").PerformClick();
				left = Subjects(library);
			});
			Assert.AreEqual(new[] { "A2" }, left);
		}

		[Test]
		public void DeleteAllRemovesTheUsersRowsWithNothingSelected()
		{
			Save("a@mail.example", "A1", "");
			Save("a@mail.example", "A2", "");
			Save("b@mail.example", "B1", "");
			string[] left = null;
			Library("a@mail.example", library =>
			{
				// No row is selected; the tests expect only the current user's rows to go.
				Find<Button>(library, "button4").PerformClick();
				left = Subjects(library);
			});
			Assert.AreEqual(new string[0], left);
			Assert.AreEqual(new[] { "B1" }, SubjectsOf(Superuser));
			Library(Superuser, library => Find<Button>(library, "button4").PerformClick());
			Assert.AreEqual(new string[0], SubjectsOf(Superuser));
		}

		[Test]
		public void ImportFillsTheSendWindowFromTheShownMail()
		{
			Find<TextBox>(form1, "textBox5").Text = "bcc@mail.example";
			Find<CheckBox>(form1, "checkBox1").Checked = true;
			Save("a@mail.example", "A1", "Hello");
			// The fields are cleared so that the import must refill them.
			Find<TextBox>(form1, "textBox2").Text = "";
			Find<TextBox>(form1, "textBox5").Text = "";
			Find<CheckBox>(form1, "checkBox1").Checked = false;
			Find<TextBox>(form1, "textBox7").Text = "";
			bool open = true;
			Library("a@mail.example", library =>
			{
				Find<ListView>(library, "listView1").Items[0].Selected = true;
				Find<Button>(library, "button1").PerformClick();
				open = library.Visible;
			});
			Assert.IsFalse(open);
			Assert.AreEqual("A1", Find<TextBox>(form1, "textBox2").Text);
			Assert.AreEqual("bcc@mail.example", Find<TextBox>(form1, "textBox5").Text);
			Assert.IsTrue(Find<CheckBox>(form1, "checkBox1").Checked);
			Assert.AreEqual("Hello", Find<TextBox>(form1, "textBox7").Text);
			Find<TextBox>(form1, "textBox2").Text = "changed";
			// With no row selected, the tests expect the import to return false, the library to
			// stay open and the edited subject to remain.
			Library("a@mail.example", library =>
			{
				Find<Button>(library, "button1").PerformClick();
				open = library.Visible;
			});
			Assert.IsTrue(open);
			Assert.AreEqual("changed", Find<TextBox>(form1, "textBox2").Text);
		}
	}
}
