/*
 * Starts the application with the send window as its main form.
 */
using System;
using System.Windows.Forms;

namespace 亿愿商务邮件批发
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.Run(new Form1());
		}
	}
}
