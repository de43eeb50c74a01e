/*
 * Tests the exception reporter. It checks how exception chains are written as text and compared,
 * which controls the report window shows, and how the catcher behaves in this process and in
 * separate programs. Out-of-process tests first snapshot the windows already visible. They then
 * start a program under mono, find its new window by title with xdotool search, and click at
 * points worked out from xdotool getwindowgeometry. The Xdotool, Windows, WaitForNewWindow, Click
 * and Descendants helpers are internal because the other test classes use them. In-process tests
 * click with the real pointer and poll Application.OpenForms while pumping messages.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ExceptionReporter;
using Microsoft.CSharp;
using Xunit;

namespace Tests
{
    public class ExceptionReporterTests
    {
        /// <summary>
        /// Throwing and catching gives the exception a stack trace, which one built with new lacks,
        /// so comparisons are tested on both kinds.
        /// </summary>
        private static Exception Thrown(string message, Exception inner = null)
        {
            try
            {
                throw new InvalidOperationException(message, inner);
            }
            catch (Exception e)
            {
                return e;
            }
        }

        [Fact]
        public void ExceptionToStringListsInnerAndLoaderExceptions()
        {
            // The indexes show that each level below the outer one is listed with its own number.
            // The innermost message is indented by a tab.
            Exception chain = new Exception("outer", new Exception("middle", new Exception("inner")));
            string text = ExceptionUtilities.ExceptionToString(chain);
            Assert.Contains("Message: outer", text);
            Assert.Contains("InnerException[0]", text);
            Assert.Contains("InnerException[1]", text);
            Assert.Contains("\tMessage: inner", text);

            // The second loader exception has an inner one of its own, and its text must appear as
            // well.
            ReflectionTypeLoadException loader = new ReflectionTypeLoadException(
                new Type[] { typeof(int) }, new Exception[] { new Exception("first"), new Exception("second", new Exception("cause")) });
            text = ExceptionUtilities.ExceptionToString(loader);
            Assert.Contains("LoaderExceptions[1]", text);
            Assert.Contains("\tMessage: second", text);
            Assert.Contains("cause", text);
        }

        [Fact]
        public void CompareExceptionsMatchesWholeChainsByContent()
        {
            // Two exceptions thrown from the same line with the same messages and inner exceptions
            // match, so the comparison goes by content, not by reference.
            Exception a = Thrown("same", new Exception("cause"));
            Exception b = Thrown("same", new Exception("cause"));
            Assert.True(ExceptionUtilities.CompareExceptions(a, b));
            // The same outer message without the inner exception does not match: the whole chain
            // counts.
            Assert.False(ExceptionUtilities.CompareExceptions(a, Thrown("same")));

            Exception c = new Exception("same", new Exception("cause"));
            Exception d = new Exception("same", new Exception("cause"));
            Assert.True(ExceptionUtilities.CompareExceptions(c, d));
            Assert.False(ExceptionUtilities.CompareExceptions(c, new Exception("same")));
            Assert.False(ExceptionUtilities.CompareExceptions(c, new Exception("other", new Exception("cause"))));
            // A null second argument gives false rather than an exception.
            Assert.False(ExceptionUtilities.CompareExceptions(c, null));
        }

        [Fact]
        public void ReportWindowShowsTheTextAndOffersTheReport()
        {
            // With both flags true the window shows the closing notice and a Report button. With
            // both false, as below, it shows neither.
            ExceptionData data = new ExceptionData(new Exception("x"), "the composed text", true, true, "https://example.com/bug");
            using (ExceptionVisualizerForm form = new ExceptionVisualizerForm(data))
            {
                Control[] all = Descendants(form).ToArray();
                Assert.Contains(all, c => c is TextBox && c.Text == "the composed text" && ((TextBox)c).ReadOnly);
                Assert.Contains(all, c => c is Label && c.Text.Contains("will close"));
                // Single also asserts that exactly one button starts with Report.
                Button report = (Button)all.Single(c => c is Button && c.Text.StartsWith("Report"));
                // Control.Visible reads false for a child until its form is shown, so the form is
                // shown before the check.
                form.Show();
                Assert.True(report.Visible);
            }

            data = new ExceptionData(new Exception("x"), "text", false, false, "https://example.com/bug");
            using (ExceptionVisualizerForm form = new ExceptionVisualizerForm(data))
            {
                form.Show();
                Assert.DoesNotContain(Descendants(form), c => c is Label && c.Text.Contains("will close"));
                Assert.DoesNotContain(Descendants(form), c => c is Button && c.Text.StartsWith("Report") && c.Visible);
            }
        }

        [Fact]
        public void UiThreadExceptionsOpenOneReportEachWhileTheProgramRuns()
        {
            // The instance is discarded, so the test relies on construction alone to put the
            // catcher in place.
            new ExceptionCatcher("https://example.com/bug", "bug@example.com");
            using (ExceptionReporterTesterForm tester = new ExceptionReporterTesterForm())
            try
            {
                tester.Show();

                Click(tester, "buttonCaughtExceptionTest");
                // A caught exception must open no window within half a second.
                Assert.Empty(WaitForReports(0, 500));

                Click(tester, "buttonUnhandledException");
                Form report = WaitForReports(1, 5000).Single();
                Assert.Contains("The parameter was invalid", Descendants(report).OfType<TextBox>().Single().Text);

                // The same exception again while its window is open opens no second window.
                Click(tester, "buttonUnhandledException");
                // Waiting for two windows runs the full second. Single then proves that no second
                // window came.
                Assert.Single(WaitForReports(2, 1000));

                // Invoke runs Close on the thread that owns the report window, which need not be
                // this one.
                report.Invoke(new MethodInvoker(report.Close));
                WaitForReports(0, 5000);
                // Once the first window is closed, the same exception opens a window again, so the
                // suppression lasts only while one is open.
                Click(tester, "buttonUnhandledException");
                Form again = WaitForReports(1, 5000).Single();
                again.Invoke(new MethodInvoker(again.Close));
                Assert.True(tester.Visible);
            }
            finally
            {
                // A zero wait returns the windows open after one pump. Closing them here keeps a
                // failed assertion from leaving windows for later tests.
                foreach (Form report in WaitForReports(0, 0))
                    report.Invoke(new MethodInvoker(report.Close));
                WaitForReports(0, 5000);
            }
        }

        [Fact]
        public void ThreadExceptionShowsAModalReportThenTheProgramEnds()
        {
            // The reporter's test program is looked for beside the reporter assembly.
            string exe = Path.Combine(Path.GetDirectoryName(typeof(ExceptionCatcher).Assembly.Location), "ExceptionReporter.exe");
            // Windows that this test process itself may still show are not the tester's.
            string[] existing = Windows("ErrorReporter Test Program").Concat(Windows("^Error Report$")).ToArray();
            // The path is quoted so a folder name with spaces stays one argument to mono.
            using (Process tester = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false }))
            {
                try
                {
                    string window = WaitForNewWindow("ErrorReporter Test Program", existing);
                    // The red button at (16, 14), 103 by 35 in the designer's 531 by 423 client area.
                    int[] geometry = Geometry(window);
                    // The button's centre is (16 + 103 / 2, 14 + 35 / 2), which is (67, 31) in
                    // integers. It is scaled by the window's real size, so a 531-pixel-wide window
                    // clicks at its left edge plus 67.
                    Xdotool("mousemove " + (geometry[0] + 67 * geometry[2] / 531) + " " + (geometry[1] + 31 * geometry[3] / 423) + " click 1");

                    string report = WaitForNewWindow("^Error Report$", existing);
                    // The report is up and the program still runs, which shows the report is
                    // modal.
                    Assert.False(tester.HasExited);
                    // There is no window manager to keep the modal window above the tester.
                    CloseUntilExit(report, tester);
                    Assert.Equal(0, tester.ExitCode);
                }
                finally
                {
                    // Kills the program when an assertion failed, so it does not outlive the test.
                    if (!tester.HasExited)
                        tester.Kill();
                }
            }
        }

        [Fact]
        public void AFailedReportShowsTheFallbackReportBeforeTheProgramEnds()
        {
            // A program whose report fails, as it passes no exception; built beside the reporter.
            string reporter = typeof(ExceptionCatcher).Assembly.Location;
            // FailedReport.exe is written in the reporter assembly's folder, where the runtime
            // looks for the referenced reporter when the program starts.
            CompilerParameters parameters = new CompilerParameters(new[] { reporter }, Path.Combine(Path.GetDirectoryName(reporter), "FailedReport.exe")) { GenerateExecutable = true };
            CompilerResults program = new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                "class FailedReport { static void Main() { new ExceptionReporter.ExceptionCatcher(\"https://example.com/bug\", \"bug@example.com\").ReportException(null, false); } }");
            // No compile errors, so PathToAssembly names a program that can run.
            Assert.Empty(program.Errors);
            string[] existing = Windows("^Error Report$");
            using (Process failing = Process.Start(new ProcessStartInfo("mono", "\"" + program.PathToAssembly + "\"") { UseShellExecute = false }))
            {
                try
                {
                    string report = WaitForNewWindow("^Error Report$", existing);
                    Assert.False(failing.HasExited);
                    CloseUntilExit(report, failing);
                    Assert.Equal(0, failing.ExitCode);
                }
                finally
                {
                    if (!failing.HasExited)
                        failing.Kill();
                }
            }
        }

        /// <summary>
        /// Clicks Close on a report window, again while the window may not yet be placed or take
        /// input, until the program that shows it ends.
        /// </summary>
        private static void CloseUntilExit(string report, Process program)
        {
            // Up to five rounds, each waiting up to 2 s for the exit. The geometry is read again
            // each round because the window may have been moved or resized.
            for (int i = 0; i < 5 && !program.HasExited; ++i)
            {
                int[] geometry = Geometry(report);
                // The click lands 50 pixels from the right edge and 18 above the bottom of the
                // report window.
                Xdotool("windowraise " + report + " mousemove " + (geometry[0] + geometry[2] - 50) + " " + (geometry[1] + geometry[3] - 18) + " click 1");
                program.WaitForExit(2000);
            }
            Assert.True(program.HasExited);
        }

        /// <summary>
        /// The visible windows whose name matches.
        /// </summary>
        internal static string[] Windows(string name)
        {
            // xdotool prints one window id per line and treats the name as a pattern, which is why
            // callers anchor it with ^ and $. No match gives an empty array.
            return Xdotool("search --onlyvisible --name \"" + name + "\"").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Waits for a window of that name that is not one of those given.
        /// </summary>
        internal static string WaitForNewWindow(string name, string[] existing)
        {
            // Up to 100 searches, 100 ms apart, roughly ten seconds, before a TimeoutException
            // carrying the name.
            for (int i = 0; i < 100; ++i)
            {
                // The first id not in the snapshot taken before the program started.
                string found = Windows(name).Except(existing).FirstOrDefault();
                if (found != null)
                {
                    // Time for the window to be drawn and take input.
                    Thread.Sleep(500);
                    return found;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException(name);
        }

        /// <summary>
        /// X, Y, width and height of a window.
        /// </summary>
        private static int[] Geometry(string window)
        {
            string[] lines = Xdotool("getwindowgeometry " + window).Split('\n');
            string[] position = lines[1].Split(':')[1].Trim().Split(' ')[0].Split(',');
            string[] size = lines[2].Split(':')[1].Trim().Split('x');
            return new[] { int.Parse(position[0]), int.Parse(position[1]), int.Parse(size[0]), int.Parse(size[1]) };
        }

        internal static string Xdotool(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process xdotool = Process.Start(start))
            {
                // All output is read before WaitForExit, so a full output pipe cannot stall
                // xdotool.
                string output = xdotool.StandardOutput.ReadToEnd();
                xdotool.WaitForExit();
                return output.Trim();
            }
        }

        /// <summary>
        /// Clicks a button of a form with the X pointer, as a user does.
        /// </summary>
        internal static void Click(Form form, string buttonName)
        {
            // The private field is found by name. A missing name makes GetField return null, and
            // the call on it then throws.
            Control button = (Control)form.GetType().GetField(buttonName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            System.Drawing.Point point = button.PointToScreen(new System.Drawing.Point(button.Width / 2, button.Height / 2));
            // Pumps once before the click, so the form is laid out and drawn, and once after, to
            // handle what has already arrived.
            Application.DoEvents();
            Xdotool("mousemove " + point.X + " " + point.Y + " click 1");
            Application.DoEvents();
        }

        /// <summary>
        /// Pumps messages until the count of open report windows is the one expected or the time
        /// runs out, and returns them.
        /// </summary>
        private static Form[] WaitForReports(int expected, int milliseconds)
        {
            // The loop pumps at least once, even with no time. It returns the last list even on
            // timeout, so callers can assert on it.
            Form[] reports = new Form[0];
            for (DateTime end = DateTime.Now.AddMilliseconds(milliseconds); ;)
            {
                Application.DoEvents();
                Thread.Sleep(20);
                // Only visible report windows count.
                reports = Application.OpenForms.OfType<ExceptionVisualizerForm>().Where(f => f.Visible).ToArray();
                if (reports.Length == expected || DateTime.Now >= end)
                    break;
            }
            return reports;
        }

        /// <summary>
        /// Walks the control tree depth first, each parent before its children, one level at a time
        /// as it is enumerated.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }
    }
}
