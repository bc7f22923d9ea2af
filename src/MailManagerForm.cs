/*
 * Lists saved mails from the Access table 邮件表, shows one mail's fields, deletes one or all
 * records, and hands the shown text to the owning Form1. Each action opens its own connection
 * through global.连接MDB数据库, runs one command, and closes the connection; the delete paths then
 * reload the list. Every query is limited to rows whose 用户名 equals global.用户名, except for the
 * fixed superuser name, which sees and deletes every row. A list item's Tag holds its row's column
 * 0, which the detail view and the single delete put into their WHERE clauses as id.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace 亿愿商务邮件批发
{
	public class MailManagerForm : Form
	{
		/// <summary>
		/// The form that receives imported text; set once in the constructor and used only by 导入数据.
		/// </summary>
		private Form1 sendForm;

		private ListView listView1;

		private ColumnHeader columnHeader1;

		private ColumnHeader columnHeader2;

		private TextBox textBox1;

		private TextBox textBox2;

		private Button button3;

		private Button button2;

		private Button button1;

		private Label label1;

		private Button button4;

		private IContainer components = null;

		public MailManagerForm(Form1 f)
		{
			InitializeComponent();
			sendForm = f;
		}

		/// <summary>
		/// Rebuilds the list from the query result: column 1 becomes the subject cell, column 9 the
		/// date cell, and column 0 the Tag. For example, a row whose columns 0 and 1 are 7 and "Hi"
		/// gives the item ["Hi", date] with Tag "7". If no connection comes back, the list is
		/// simply left empty.
		/// </summary>
		private void 读取邮件记录()
		{
			listView1.Items.Clear();
			OleDbConnection oleDbConnection = global.连接MDB数据库("");
			if (oleDbConnection != null)
			{
				try
				{
					DataSet dataSet = new DataSet();
					string text = global.用户名 != "superuser@mail.example" ? "SELECT * FROM [邮件表] where 用户名=? " : "SELECT * FROM [邮件表] ";
					OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(text, oleDbConnection);
					// Only the non-superuser query has the ? placeholder, so the parameter is bound
					// only then. A null user name is bound as an empty string.
					if (global.用户名 != "superuser@mail.example")
					{
						oleDbDataAdapter.SelectCommand.Parameters.AddWithValue("?", global.用户名 ?? "");
					}
					oleDbDataAdapter.Fill(dataSet, "Table");
					int count = dataSet.Tables["Table"].Rows.Count;
					for (int i = 0; i < count; i++)
					{
						string[] items = new string[2]
						{
							dataSet.Tables["Table"].Rows[i][1].ToString(),
							dataSet.Tables["Table"].Rows[i][9].ToString()
						};
	                    listView1.Items.AddRange(new ListViewItem[1]
						{
							new ListViewItem(items)
							{
								Tag = dataSet.Tables["Table"].Rows[i][0].ToString()
							}
						});
					}
					oleDbDataAdapter.Dispose();
					dataSet.Dispose();
				}
				finally
				{
					global.关闭MDB数据库连接(oleDbConnection);
				}
				// HeaderSize fits each column to whichever is wider, its header or its contents.
				listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
			}
		}

		/// <summary>
		/// Deletes only the first selected row, matched by its Tag id. For a normal user the row
		/// must also match 用户名, so another user's row is left untouched. The detail boxes are
		/// cleared first because the reload drops the selection.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			if (listView1.SelectedItems.Count > 0)
			{
				textBox1.Text = "";
				textBox2.Text = "";
				OleDbConnection oleDbConnection = global.连接MDB数据库("");
				if (oleDbConnection != null)
				{
					try
					{
						OleDbCommand oleDbCommand = new OleDbCommand();
						oleDbCommand.Connection = oleDbConnection;
						if (global.用户名 == "superuser@mail.example")
						{
							oleDbCommand.CommandText = "delete * FROM [邮件表] where id=" + listView1.SelectedItems[0].Tag.ToString();
						}
						else
						{
							oleDbCommand.CommandText = "delete * FROM [邮件表] where id=" + listView1.SelectedItems[0].Tag.ToString() + " and 用户名=?";
							oleDbCommand.Parameters.AddWithValue("?", global.用户名 ?? "");
						}
						oleDbCommand.ExecuteNonQuery();
						oleDbCommand.Dispose();
					}
					finally
					{
						global.关闭MDB数据库连接(oleDbConnection);
					}
					读取邮件记录();
				}
			}
		}

		private void MailManagerForm_Load(object sender, EventArgs e)
		{
			读取邮件记录();
		}

		private void listView1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (listView1.SelectedItems.Count > 0)
			{
				显示数据(listView1.SelectedItems[0].Tag.ToString());
			}
		}

		/// <summary>
		/// Shows one mail's fields. If the id matches no visible row, both boxes stay empty.
		/// </summary>
		public void 显示数据(string id)
		{
			textBox1.Text = "";
			textBox2.Text = "";
			OleDbConnection oleDbConnection = global.连接MDB数据库("");
			if (oleDbConnection != null)
			{
				try
				{
					DataSet dataSet = new DataSet();
					string text = global.用户名 != "superuser@mail.example" ? "SELECT * FROM [邮件表] where id=" + id + " and 用户名=?" : "SELECT * FROM [邮件表] where id=" + id;
					OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(text, oleDbConnection);
					if (global.用户名 != "superuser@mail.example")
					{
						oleDbDataAdapter.SelectCommand.Parameters.AddWithValue("?", global.用户名 ?? "");
					}
					oleDbDataAdapter.Fill(dataSet, "Table");
					int count = dataSet.Tables["Table"].Rows.Count;
					for (int i = 0; i < count; i++)
					{
						// Assigning SelectedText inserts text at the caret. Because the box was just
						// cleared, each assignment appends a line in the order shown.
						textBox1.SelectedText = "主题：" + dataSet.Tables["Table"].Rows[i][1].ToString() + "\r\n";
						textBox1.SelectedText = "发送：" + dataSet.Tables["Table"].Rows[i][2].ToString() + "\r\n";
						textBox1.SelectedText = "抄送：" + dataSet.Tables["Table"].Rows[i][3].ToString() + "\r\n";
						textBox1.SelectedText = "密送：" + dataSet.Tables["Table"].Rows[i][4].ToString() + "\r\n";
						textBox1.SelectedText = "HTML：" + dataSet.Tables["Table"].Rows[i][7].ToString() + "\r\n";
						textBox1.SelectedText = "添加日期：" + dataSet.Tables["Table"].Rows[i][9].ToString() + "\r\n";
						// This line has no trailing newline, so it ends the header block.
						textBox1.SelectedText = "附件：" + dataSet.Tables["Table"].Rows[i][6].ToString();
						textBox2.Text = dataSet.Tables["Table"].Rows[i][5].ToString();
					}
					oleDbDataAdapter.Dispose();
					dataSet.Dispose();
				}
				finally
				{
					global.关闭MDB数据库连接(oleDbConnection);
				}
			}
		}

		private void button2_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			导入数据();
		}

		/// <summary>
		/// Passes both boxes' text, labels included, to sendForm. The window closes only if that call
		/// returns true, so a failed import keeps it open.
		/// </summary>
		public void 导入数据()
		{
			if (sendForm.导入邮件数据到界面(textBox1.Text, textBox2.Text))
			{
				Close();
			}
		}

		private void button4_Click(object sender, EventArgs e)
		{
			if (listView1.Items.Count > 0)
			{
				textBox1.Text = "";
				textBox2.Text = "";
				OleDbConnection oleDbConnection = global.连接MDB数据库("");
				if (oleDbConnection != null)
				{
					try
					{
						OleDbCommand oleDbCommand = new OleDbCommand();
						oleDbCommand.Connection = oleDbConnection;
						oleDbCommand.CommandText = global.用户名 != "superuser@mail.example" ? "delete * FROM [邮件表] where 用户名=?" : "delete * FROM [邮件表] ";
						if (global.用户名 != "superuser@mail.example")
						{
							oleDbCommand.Parameters.AddWithValue("?", global.用户名 ?? "");
						}
						oleDbCommand.ExecuteNonQuery();
						oleDbCommand.Dispose();
					}
					finally
					{
						global.关闭MDB数据库连接(oleDbConnection);
					}
					读取邮件记录();
				}
			}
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
			listView1 = new System.Windows.Forms.ListView();
			columnHeader1 = new System.Windows.Forms.ColumnHeader();
			columnHeader2 = new System.Windows.Forms.ColumnHeader();
			textBox1 = new System.Windows.Forms.TextBox();
			textBox2 = new System.Windows.Forms.TextBox();
			button3 = new System.Windows.Forms.Button();
			button2 = new System.Windows.Forms.Button();
			button1 = new System.Windows.Forms.Button();
			label1 = new System.Windows.Forms.Label();
			button4 = new System.Windows.Forms.Button();
			SuspendLayout();
			listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[2] { columnHeader1, columnHeader2 });
			listView1.FullRowSelect = true;
			listView1.GridLines = true;
			listView1.HideSelection = false;
			listView1.Location = new System.Drawing.Point(15, 14);
			listView1.Name = "listView1";
			listView1.Size = new System.Drawing.Size(355, 446);
			listView1.TabIndex = 0;
			listView1.UseCompatibleStateImageBehavior = false;
			listView1.View = System.Windows.Forms.View.Details;
			listView1.SelectedIndexChanged += new System.EventHandler(listView1_SelectedIndexChanged);
			columnHeader1.Text = "邮件主题";
			columnHeader1.Width = 182;
			columnHeader2.Text = "添加日期";
			columnHeader2.Width = 101;
			textBox1.Location = new System.Drawing.Point(376, 14);
			textBox1.Multiline = true;
			textBox1.Name = "textBox1";
			textBox1.ReadOnly = true;
			textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			textBox1.Size = new System.Drawing.Size(402, 146);
			textBox1.TabIndex = 1;
			textBox2.Location = new System.Drawing.Point(376, 187);
			textBox2.Multiline = true;
			textBox2.Name = "textBox2";
			textBox2.ReadOnly = true;
			textBox2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			textBox2.Size = new System.Drawing.Size(402, 271);
			textBox2.TabIndex = 2;
			button3.Location = new System.Drawing.Point(48, 466);
			button3.Name = "button3";
			button3.Size = new System.Drawing.Size(122, 23);
			button3.TabIndex = 7;
			button3.Text = "删除选中记录";
			button3.UseVisualStyleBackColor = true;
			button3.Click += new System.EventHandler(button3_Click);
			button2.Location = new System.Drawing.Point(588, 466);
			button2.Name = "button2";
			button2.Size = new System.Drawing.Size(122, 23);
			button2.TabIndex = 6;
			button2.Text = "取消";
			button2.UseVisualStyleBackColor = true;
			button2.Click += new System.EventHandler(button2_Click);
			button1.Location = new System.Drawing.Point(431, 466);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(122, 23);
			button1.TabIndex = 5;
			button1.Text = "导入到发送界面";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new System.EventHandler(button1_Click);
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(376, 169);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(65, 12);
			label1.TabIndex = 8;
			label1.Text = "邮件内容：";
			button4.Location = new System.Drawing.Point(215, 466);
			button4.Name = "button4";
			button4.Size = new System.Drawing.Size(122, 23);
			button4.TabIndex = 9;
			button4.Text = "删除全部记录";
			button4.UseVisualStyleBackColor = true;
			button4.Click += new System.EventHandler(button4_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(784, 494);
			base.Controls.Add(button4);
			base.Controls.Add(label1);
			base.Controls.Add(button3);
			base.Controls.Add(button2);
			base.Controls.Add(button1);
			base.Controls.Add(textBox2);
			base.Controls.Add(textBox1);
			base.Controls.Add(listView1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			base.Name = "MailManagerForm";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "邮件管理";
			base.Load += new System.EventHandler(MailManagerForm_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
