using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Text;

namespace ExceptionReporter
{
	/// <summary>
	/// This class provides a way of centrally handing reporting of all exceptions in your application.
	/// </summary>
	[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
	public class ExceptionCatcher
	{
		/// <summary>
		/// Number of report windows open right now, across all threads; the shutdown waits below
		/// spin until it drops back to zero.
		/// </summary>
		static int reportWindowCount = 0;
		/// <summary>
		/// Set to 1 by the first thread that starts waiting to shut down, so that a second waiting
		/// thread returns instead of starting another wait.
		/// </summary>
		static int shuttingDownAlreadyBeingHandled = 0;
		private string bugReportLink;
		private string emailReportLink;
		/// <summary>
		/// Exceptions that have a report window open. Entries are matched by content through
		/// CompareExceptions rather than by reference, and each one is removed when its window
		/// closes. Report windows close on threads of their own, so every use locks the list.
		/// </summary>
		private List<Exception> reportedExceptions = new List<Exception>();
			

		// if no constructor is selected there will be no event subscribtions and this class is useless.
		private ExceptionCatcher()
		{	
		}

		public ExceptionCatcher(string bugReportLink, string emailReportLink)
		{
			if (string.IsNullOrEmpty(bugReportLink))
				throw new ArgumentNullException("bugReportLink");
			if (string.IsNullOrEmpty(emailReportLink))
				throw new ArgumentNullException("emailReportLink");

			this.bugReportLink = bugReportLink;
			this.emailReportLink = emailReportLink;

			// Exceptions on the UI thread arrive here. The program can keep running after these,
			// so they are passed with programMustClose false.
			Application.ThreadException += (sender, e) => OnException(e.Exception, false);
				
			// This must be set before any window is created, or else WinForms ignores it and
			// UI-thread exceptions bypass ThreadException.
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			AppDomain currentDomain = AppDomain.CurrentDomain;
			// Exceptions from non-UI threads arrive here. IsTerminating decides whether the
			// program has to close after the report.
			currentDomain.UnhandledException += (sender, e) => OnException((Exception)e.ExceptionObject, e.IsTerminating);

		}

		/// <summary>
		/// Called by events that are raised from unhandled exceptions in the application.
		/// (Could be from this assembly or other assemblies)
		/// </summary>
		protected virtual void OnException(Exception e, bool programMustClose)
		{
			ReportException(e, programMustClose);
		}


		/// <summary>
		/// Creates a nice printed version of the exception and everything useful for debugging the exception.
		/// </summary>
		/// <returns>Text describing the exception.</returns>
		protected virtual string OnComposeExceptionText(Exception e)
		{
			return ExceptionUtilities.ExceptionToString(e);
		}

		/// <summary>
		/// Everything in the reporting tool is repackaged in this function.
		/// It allows the main program to pass in a caught exception and provides
		/// the same functionality as if the errorRaporter would handle it if it
		/// wasn't caught but bubbled away.
		/// </summary>
		/// <param name="reportedException"></param>
		/// <param name="programMustClose">Use this value to decide if the program must close (so it doesn't continue in an unstable state) or the program can continue after report the exception</param>
		public void ReportException(Exception reportedException, bool programMustClose)
		{
			try
			{
				if (reportedException == null)
					throw new ArgumentNullException("reportedException");

				// Exception tracking.
				bool exceptionIsNew = true;
				// The flag stays true when no matching exception is already tracked. A new
				// exception is added only in that case, so a duplicate opens no second window.
				lock (reportedExceptions)
				{
					foreach (Exception exception in reportedExceptions)
					{
						if (ExceptionUtilities.CompareExceptions(exception, reportedException))
						{
							exceptionIsNew = false;
							break;
						}
					}
					if (exceptionIsNew) reportedExceptions.Add(reportedException);
				}


				// Create Exception Information Package
				ExceptionData exceptionData = new ExceptionData(reportedException, OnComposeExceptionText(reportedException), programMustClose,
					true, bugReportLink);


				#region manage the program shutting down
				if (programMustClose)
				{
					// Only a new exception gets a window of its own. A duplicate still waits for
					// the other windows below and then shuts down.
					if (exceptionIsNew)
					{
						// show the form
						ExceptionVisualizerForm exceptionVisForm = new ExceptionVisualizerForm(exceptionData);

						// Keep track of all the windows currently visible; counted once the window
						// exists, so a failed one is not waited for below.
						Interlocked.Increment(ref reportWindowCount);

						// Closing the window removes the first matching entry, so the same
						// exception can be reported again later.
						exceptionVisForm.FormClosed += (sender, e) =>
							{
								lock (reportedExceptions)
								{
									for (int i = 0; i < reportedExceptions.Count; i++)
									{
										if (ExceptionUtilities.CompareExceptions(reportedExceptions[i], exceptionData.ExceptionObject))
										{
											reportedExceptions.RemoveAt(i);
											return;
										}
									}
								}
							};
						// This is modal on the calling thread and blocks the terminating path
						// until the user closes the window.
						exceptionVisForm.ShowDialog();

						// This app is trying to fall over, but not before everything else displays
						Interlocked.Decrement(ref reportWindowCount);
					}
					// This waits for every other report window, including ones on background
					// threads, before the process is killed.
					while (reportWindowCount != 0)
					{	// loop while waiting for other windows to terminate
						Thread.Sleep(500);
					}
					if (programMustClose) ShutdownProgram();
				}
				#endregion


				#region Allow the program to keep running

				else if (exceptionIsNew)
				{
					// The window gets its own thread and message loop, so the faulting thread is
					// not blocked and the program carries on.
					Thread exceptionVisThread = new Thread(new ParameterizedThreadStart(ShowExceptionVisualizerForm));
					Interlocked.Increment(ref reportWindowCount);
					exceptionVisThread.Start(exceptionData);
				}
				#endregion
			}
			catch (Exception ex)
			{
				// If reporting itself fails, a fallback report is shown and the program closes
				// regardless of programMustClose, once it and every other report window are closed.
				EmergencyReporting(ex);
				while (reportWindowCount != 0)
				{
					Thread.Sleep(500);
				}
				ShutdownProgram();
			}
		}

		private void EmergencyReporting(Exception e)
		{
			try
			{
				// A failed report is never treated as shutting down here; the caller shuts the
				// program down itself.
				ExceptionData exceptionData = new ExceptionData(e, OnComposeExceptionText(e), false, true, bugReportLink);
				Thread exceptionVisThread = new Thread(new ParameterizedThreadStart(ShowExceptionVisualizerForm));
				Interlocked.Increment(ref reportWindowCount);
				exceptionVisThread.Start(exceptionData);
			}
			catch (Exception ex)
			{
				StringBuilder messageText = new StringBuilder();
				messageText.AppendLine("Please email me this exception report.\nA screenshot would be good.\n");
				messageText.AppendLine("Send it to: " + emailReportLink);
				messageText.AppendLine("\nAlso please feel free to describe what happened.\n");

				MessageBoxOptions messageOptions;
				if (System.Globalization.CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
					messageOptions = MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading;
				else
					messageOptions = 0;
				MessageBox.Show(messageText.ToString() +
					"--------------------------" + System.Environment.NewLine +
					ExceptionUtilities.ExceptionToString(e) + System.Environment.NewLine +
					"--------------------------" + System.Environment.NewLine +
					ExceptionUtilities.ExceptionToString(ex), "An error occurred in the error reporter!",
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
					MessageBoxDefaultButton.Button1, messageOptions);
			}

		}

		/// <summary>
		/// Runs on a thread of its own. The window is counted by the caller before the thread
		/// starts, so a waiting shutdown cannot see zero while this window is still being created.
		/// </summary>
		private void ShowExceptionVisualizerForm(object obj)
		{
			ExceptionData exceptionData = null;
			try
			{
				exceptionData = obj as ExceptionData;

				ExceptionVisualizerForm exceptionVisForm = new ExceptionVisualizerForm(exceptionData);
				exceptionVisForm.FormClosed += (sender, e) =>
					{
						lock (reportedExceptions)
						{
							for (int i = 0; i < reportedExceptions.Count; i++)
							{
								if (ExceptionUtilities.CompareExceptions(reportedExceptions[i], exceptionData.ExceptionObject))
								{
									reportedExceptions.RemoveAt(i);
									return;
								}
							}
						}
					};

				// Application.Run starts a message loop on this thread and returns only when the
				// form closes.
				Application.Run(exceptionVisForm);
			}
			catch (Exception e)
			{
				StringBuilder messageText = new StringBuilder();
				messageText.AppendLine("Please email me this exception report.\nA screenshot would be good.\n");
				messageText.AppendLine("Send it to: " + emailReportLink);
				messageText.AppendLine("\nAlso please feel free to describe what happened.\n");

				MessageBoxOptions messageOptions;
				if (System.Globalization.CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
					messageOptions = MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading;
				else
					messageOptions = 0;
				MessageBox.Show(messageText.ToString() + ExceptionUtilities.ExceptionToString(e) + System.Environment.NewLine,
					"An error occurred in the error reporter!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
					MessageBoxDefaultButton.Button1, messageOptions);
			}

			Interlocked.Decrement(ref reportWindowCount);

			// When the report wants shutdown, one background thread waits for all windows to close
			// and then ends the process.
			if (exceptionData != null && exceptionData.ShuttingDown && shuttingDownAlreadyBeingHandled != 1)
			{
				Thread exceptionAwaitingThread = new Thread(() =>
					{
						if (shuttingDownAlreadyBeingHandled == 1) return;
						Interlocked.Exchange(ref shuttingDownAlreadyBeingHandled, 1);
						while (reportWindowCount != 0)
						{
							Thread.Sleep(500);
						}
						ShutdownProgram();
					});
				exceptionAwaitingThread.Start();
			}
		}

		private void ShutdownProgram()
		{
			// The message loop is asked to exit first; Environment.Exit then ends the process even
			// if other threads are still running.
			if (Application.MessageLoop)
				Application.Exit();
			Environment.Exit(0);
		}
	}
}
