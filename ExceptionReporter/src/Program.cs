using System;
using System.Windows.Forms;

namespace ExceptionReporter
{
	static class Program
	{
		/// <summary>
		/// Placeholder addresses of the tester program; a program that uses the reporter passes
		/// its own.
		/// </summary>
		public const string BugReportLink = "https://example.com/bug-report";
		public const string EmailReportLink = "bug-report@example.com";

		/// <summary>
		/// The catcher is created before any window exists, so that it can set the unhandled
		/// exception mode.
		/// </summary>
		[STAThread]
		static void Main()
		{
			new ExceptionCatcher(BugReportLink, EmailReportLink);

			Application.EnableVisualStyles();
			Application.Run(new ExceptionReporterTesterForm());
		}
	}
}
