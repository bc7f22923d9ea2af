/*
 * The send window: the mail's fields, a button that saves them as a new row of 邮件表 for the
 * current user, and a button that opens the mail library, which hands a saved mail back through
 * 导入邮件数据到界面.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace 亿愿商务邮件批发
{
	public class Form1 : Form
	{
		private Label label1;

		private TextBox textBox1;

		private Label label2;

		private TextBox textBox2;

		private Label label3;

		private TextBox textBox3;

		private Label label4;

		private TextBox textBox4;

		private Label label5;

		private TextBox textBox5;

		private Label label6;

		private TextBox textBox6;

		private Label label7;

		private TextBox textBox7;

		private CheckBox checkBox1;

		private Button button1;

		private Button button2;

		private IContainer components = null;

		public Form1()
		{
			InitializeComponent();
			// Fills the user box from the shared name; the TextChanged handler is already wired by
			// InitializeComponent, so from here on the box and global.用户名 stay in step.
			textBox1.Text = global.用户名;
		}

		private void textBox1_TextChanged(object sender, EventArgs e)
		{
			// Every edit goes straight to the shared name, so the save below and the library
			// window both use whatever is in the box when their button is clicked.
			global.用户名 = textBox1.Text;
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// A null connection means the open failed and the error was already shown, so the
			// click then saves nothing.
			OleDbConnection oleDbConnection = global.连接MDB数据库("");
			if (oleDbConnection != null)
			{
				try
				{
					OleDbCommand oleDbCommand = new OleDbCommand();
					oleDbCommand.Connection = oleDbConnection;
					// The ? placeholders are bound by position, so the AddWithValue calls must
					// follow this column order; note that 内容 takes textBox7 and 附件 takes textBox6,
					// the reverse of the box numbering.
					oleDbCommand.CommandText = "insert into [邮件表] (主题, 发送, 抄送, 密送, 内容, 附件, HTML, 用户名, 添加日期) values (?, ?, ?, ?, ?, ?, ?, ?, ?)";
					oleDbCommand.Parameters.AddWithValue("?", textBox2.Text);
					oleDbCommand.Parameters.AddWithValue("?", textBox3.Text);
					oleDbCommand.Parameters.AddWithValue("?", textBox4.Text);
					oleDbCommand.Parameters.AddWithValue("?", textBox5.Text);
					oleDbCommand.Parameters.AddWithValue("?", textBox7.Text);
					oleDbCommand.Parameters.AddWithValue("?", textBox6.Text);
					oleDbCommand.Parameters.AddWithValue("?", checkBox1.Checked);
					// The shared name is null until the user box has been changed once, so an
					// empty name is stored instead.
					oleDbCommand.Parameters.AddWithValue("?", global.用户名 ?? "");
					oleDbCommand.Parameters.AddWithValue("?", DateTime.Now);
					oleDbCommand.ExecuteNonQuery();
					oleDbCommand.Dispose();
				}
				finally
				{
					// Runs even when the insert throws, so the connection is closed before the
					// exception reaches the click.
					global.关闭MDB数据库连接(oleDbConnection);
				}
			}
		}

		private void button2_Click(object sender, EventArgs e)
		{
			// ShowDialog is modal, so this handler returns only after the library window closes.
			new MailManagerForm(this).ShowDialog();
		}

		/// <summary>
		/// Takes a mail from the library: each header line "标签：值" fills the field of its label
		/// (添加日期 has none), and the body fills 内容. An empty header changes nothing and returns
		/// false, so the library window stays open.
		/// </summary>
		public bool 导入邮件数据到界面(string 邮件头, string 内容)
		{
			if (邮件头 == "")
			{
				return false;
			}
			// Normalizing CRLF to LF splits both line endings alike: "主题：A1\r\n发送：x" gives "主题：A1"
			// and "发送：x".
			foreach (string line in 邮件头.Replace("\r\n", "\n").Split('\n'))
			{
				// Splitting on the full-width colon into at most two parts keeps a value that
				// contains one whole: "主题：a：b" gives "主题" and "a：b".
				string[] 标签和值 = line.Split(new char[1] { '：' }, 2);
				switch (标签和值[0])
				{
				case "主题":
					textBox2.Text = 标签和值[1];
					break;
				case "发送":
					textBox3.Text = 标签和值[1];
					break;
				case "抄送":
					textBox4.Text = 标签和值[1];
					break;
				case "密送":
					textBox5.Text = 标签和值[1];
					break;
				case "附件":
					textBox6.Text = 标签和值[1];
					break;
				case "HTML":
					// Only the exact text "True" ticks the box, which matches how a bool prints;
					// "true" or "1" clears it.
					checkBox1.Checked = 标签和值[1] == "True";
					break;
				}
			}
			// The body replaces 内容 even when it is empty.
			textBox7.Text = 内容;
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			label1 = new System.Windows.Forms.Label();
			textBox1 = new System.Windows.Forms.TextBox();
			label2 = new System.Windows.Forms.Label();
			textBox2 = new System.Windows.Forms.TextBox();
			label3 = new System.Windows.Forms.Label();
			textBox3 = new System.Windows.Forms.TextBox();
			label4 = new System.Windows.Forms.Label();
			textBox4 = new System.Windows.Forms.TextBox();
			label5 = new System.Windows.Forms.Label();
			textBox5 = new System.Windows.Forms.TextBox();
			label6 = new System.Windows.Forms.Label();
			textBox6 = new System.Windows.Forms.TextBox();
			label7 = new System.Windows.Forms.Label();
			textBox7 = new System.Windows.Forms.TextBox();
			checkBox1 = new System.Windows.Forms.CheckBox();
			button1 = new System.Windows.Forms.Button();
			button2 = new System.Windows.Forms.Button();
			SuspendLayout();
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(12, 15);
			label1.Name = "label1";
			label1.Text = "用户名：";
			textBox1.Location = new System.Drawing.Point(70, 12);
			textBox1.Name = "textBox1";
			textBox1.Size = new System.Drawing.Size(500, 21);
			textBox1.TextChanged += new System.EventHandler(textBox1_TextChanged);
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(12, 42);
			label2.Name = "label2";
			label2.Text = "主题：";
			textBox2.Location = new System.Drawing.Point(70, 39);
			textBox2.Name = "textBox2";
			textBox2.Size = new System.Drawing.Size(500, 21);
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(12, 69);
			label3.Name = "label3";
			label3.Text = "发送：";
			textBox3.Location = new System.Drawing.Point(70, 66);
			textBox3.Name = "textBox3";
			textBox3.Size = new System.Drawing.Size(500, 21);
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(12, 96);
			label4.Name = "label4";
			label4.Text = "抄送：";
			textBox4.Location = new System.Drawing.Point(70, 93);
			textBox4.Name = "textBox4";
			textBox4.Size = new System.Drawing.Size(500, 21);
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(12, 123);
			label5.Name = "label5";
			label5.Text = "密送：";
			textBox5.Location = new System.Drawing.Point(70, 120);
			textBox5.Name = "textBox5";
			textBox5.Size = new System.Drawing.Size(500, 21);
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(12, 150);
			label6.Name = "label6";
			label6.Text = "附件：";
			textBox6.Location = new System.Drawing.Point(70, 147);
			textBox6.Name = "textBox6";
			textBox6.Size = new System.Drawing.Size(500, 21);
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(12, 202);
			label7.Name = "label7";
			label7.Text = "内容：";
			textBox7.Location = new System.Drawing.Point(70, 199);
			textBox7.Name = "textBox7";
			textBox7.Multiline = true;
			textBox7.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			textBox7.Size = new System.Drawing.Size(500, 250);
			checkBox1.AutoSize = true;
			checkBox1.Location = new System.Drawing.Point(70, 176);
			checkBox1.Name = "checkBox1";
			checkBox1.Text = "HTML";
			button1.Location = new System.Drawing.Point(70, 460);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(122, 23);
			button1.Text = "保存邮件";
			button1.Click += new System.EventHandler(button1_Click);
			button2.Location = new System.Drawing.Point(215, 460);
			button2.Name = "button2";
			button2.Size = new System.Drawing.Size(122, 23);
			button2.Text = "邮件管理";
			button2.Click += new System.EventHandler(button2_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(584, 495);
			base.Controls.Add(label1);
			base.Controls.Add(textBox1);
			base.Controls.Add(label2);
			base.Controls.Add(textBox2);
			base.Controls.Add(label3);
			base.Controls.Add(textBox3);
			base.Controls.Add(label4);
			base.Controls.Add(textBox4);
			base.Controls.Add(label5);
			base.Controls.Add(textBox5);
			base.Controls.Add(label6);
			base.Controls.Add(textBox6);
			base.Controls.Add(label7);
			base.Controls.Add(textBox7);
			base.Controls.Add(checkBox1);
			base.Controls.Add(button1);
			base.Controls.Add(button2);
			base.Name = "Form1";
			Text = "亿愿商务邮件批发";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
