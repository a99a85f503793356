/*
 * Starts the program by running one MainWindow until it is closed.
 */
using System;
using System.Windows.Forms;

namespace FtpClient
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new MainWindow());
		}
	}
}
