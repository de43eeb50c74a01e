/*
 * Holds one exception, its composed text, a shutdown flag, a reportable flag and a link, all set
 * once through the constructor because every setter is private.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace ExceptionReporter
{
    public class ExceptionData
    {
        [DefaultValue(null)]
        public Exception ExceptionObject { get; private set; }
        [DefaultValue("")]
        public string ExceptionText { get; private set; }
        [DefaultValue(false)]
        public bool ShuttingDown { get; private set; }
		[DefaultValue(false)]
		public bool ReportableException { get; private set; }
		[DefaultValue("")]
		public string BugReportLink { get; private set; }


        /// <summary>
        /// Leaves every property at its language default (null references, false flags). The
        /// DefaultValue attributes only describe values; they don't assign them.
        /// </summary>
        public ExceptionData() { }
        public ExceptionData(Exception exceptionObject, string exceptionText, bool shuttingDown, bool reportableException, string bugReportLink)
        {
            ExceptionObject = exceptionObject;
            ExceptionText = exceptionText;
            ShuttingDown = shuttingDown;
            ReportableException = reportableException;
			BugReportLink = bugReportLink;
        }
    }
}
