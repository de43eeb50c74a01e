/*
 * Test form whose buttons each raise an exception in a different way: thrown directly from a click
 * handler, thrown on a worker thread after a delay, thrown inside BuggyClass, built as a nested
 * chain inside a ReflectionTypeLoadException, or caught at once so that nothing surfaces. With a
 * handler such as ExceptionCatcher registered, exceptions from click handlers arrive through
 * Application.ThreadException. Those from the worker threads arrive through
 * AppDomain.UnhandledException, which marks them as terminating.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ExceptionReporter
{
    public partial class ExceptionReporterTesterForm : Form
    {
        #region WindowsFormControls
        public ExceptionReporterTesterForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Started on its own thread by buttonUnhandledThreadException_Click. The two-second pause
        /// lets the click return first, so the exception is thrown off the UI thread with no
        /// handler on its stack.
        /// </summary>
        private void newThread_Execute()
        {
            Thread.Sleep(2000);
            throw new Exception("The method or operation is not implemented.");
        }

		/// <summary>
		/// Same as newThread_Execute but throws ArgumentNullException. button2_Click uses it to
		/// raise a second exception type from a thread.
		/// </summary>
		private void newThread_Execute2()
		{
			Thread.Sleep(2000);
			throw new ArgumentNullException("The method or operation is not implemented.");
		}

        private void buttonUnhandledException_Click(object sender, EventArgs e)
        {
            throw new ArgumentException("The parameter was invalid");
        }
        #endregion

		#region Thread and assembly tests

        private void buttonUnhandledThreadException_Click(object sender, EventArgs e)
        {
            System.Threading.ThreadStart myThreadDelegate = new ThreadStart(this.newThread_Execute);
            System.Threading.Thread MyThread = new System.Threading.Thread(myThreadDelegate);
            MyThread.Start();
        }

		private void buttonUnhandledAssemblyException_Click(object sender, EventArgs e)
		{
			BuggyClass bcr = new BuggyClass();
			bcr.ImGonnaThrowException();
		}

		#endregion

		#region test catches and throws

		private void buttonManuallyThrownException_Click(object sender, EventArgs e)
		{
			Exception exception = new Exception("manual exception");
			throw exception;
		}


		/// <summary>
		/// Both throws are caught right away, the first here and the second inside BuggyClass, so
		/// this click should end without any report.
		/// </summary>
		private void buttonCaughtExceptionTest_Click(object sender, EventArgs e)
		{
			try
			{
				throw new Exception("exception catch test");
			}
			catch (Exception) { }


			BuggyClass bcr = new BuggyClass();
			bcr.ImGonnaCatchMyxception();

		}
		#endregion

		/// <summary>
		/// Builds the chain Hi1 -&gt; Hi2 -&gt; Hi3 -&gt; Hi4 and also lists all four as loader
		/// exceptions. ExceptionUtilities.ExceptionToString then prints each one under
		/// LoaderExceptions together with its own inner chain.
		/// </summary>
		private void buttonReflectionTypeLoadException_Click(object sender, EventArgs e)
		{
			Exception exception4 = new Exception("Hi4");
			Exception exception3 = new Exception("Hi3", exception4);
			Exception exception2 = new Exception("Hi2", exception3);
			Exception exception1 = new Exception("Hi1", exception2);
			Type[] types = new Type[] { typeof(int), typeof(string) };
			Exception[] exceptions = new Exception[]{
				exception1, exception2, exception3, exception4
			};
			ReflectionTypeLoadException x = new ReflectionTypeLoadException(types, exceptions, "Hi lol");
			throw x;
		}

		/// <summary>
		/// The three display buttons each throw a plain Exception with a different message.
		/// CompareExceptions therefore treats them as distinct, and each can get its own report.
		/// </summary>
		private void buttonDisplayToUserDontReport_Click(object sender, EventArgs e)
		{
			Exception exception = new Exception("Hi 1");
			throw exception;
		}

		private void buttonDisplayToUserAndReport_Click_Click(object sender, EventArgs e)
		{
			Exception exception = new Exception("Hi 2");
			throw exception;
		}

		private void buttonDisplayToUserAndReportAndShuttingDown_Click(object sender, EventArgs e)
		{
			Exception exception = new Exception("Hi 3");
			throw exception;
		}

		private void button2_Click(object sender, EventArgs e)
		{
			System.Threading.ThreadStart myThreadDelegate = new ThreadStart(this.newThread_Execute2);
			System.Threading.Thread MyThread = new System.Threading.Thread(myThreadDelegate);
			MyThread.Start();
		}
    }
}
