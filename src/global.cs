using System;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace 亿愿商务邮件批发
{
	public static class global
	{
		/// <summary>
		/// The current user's name; Form1 sets it, and every query of MailManagerForm reads it.
		/// </summary>
		public static string 用户名;

		/// <summary>
		/// Opens the Access database: "" means data.mdb beside the program, any other string names
		/// the .mdb file. When it can't open, it shows the error and returns null.
		/// </summary>
		public static OleDbConnection 连接MDB数据库(string 数据库文件)
		{
			if (数据库文件 == "")
			{
				数据库文件 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.mdb");
			}
			OleDbConnection oleDbConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + 数据库文件);
			try
			{
				oleDbConnection.Open();
				return oleDbConnection;
			}
			catch (Exception ex)
			{
				oleDbConnection.Dispose();
				MessageBox.Show(ex.Message);
				return null;
			}
		}

		public static void 关闭MDB数据库连接(OleDbConnection oleDbConnection)
		{
			oleDbConnection.Close();
			oleDbConnection.Dispose();
		}
	}
}
