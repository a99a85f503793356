using System.Threading;

namespace FtpClient.Tests
{
	/// <summary>
	/// The test program's start: xunit's console runner, then a short wait. The runner starts an
	/// exit watchdog as it returns, and Mono 6.8 crashes when that sets its timer while the
	/// process is shutting down.
	/// </summary>
	internal static class Program
	{
		public static int Main(string[] args)
		{
			int result = Xunit.Runner.InProc.SystemConsole.ConsoleRunner.Run(args).GetAwaiter().GetResult();
			Thread.Sleep(500);
			return result;
		}
	}
}
