namespace ExceptionReporter
{
    partial class ExceptionReporterTesterForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.buttonUnhandledThreadException = new System.Windows.Forms.Button();
			this.buttonUnhandledException = new System.Windows.Forms.Button();
			this.buttonUnhandledAssemblyException = new System.Windows.Forms.Button();
			this.buttonManuallyThrownException = new System.Windows.Forms.Button();
			this.buttonCaughtExceptionTest = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.buttonDisplayToUserDontReport = new System.Windows.Forms.Button();
			this.buttonDisplayToUserAndReport_Click = new System.Windows.Forms.Button();
			this.buttonDisplayToUserAndReportAndShuttingDown = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonUnhandledThreadException
			// 
			this.buttonUnhandledThreadException.BackColor = System.Drawing.Color.Crimson;
			this.buttonUnhandledThreadException.Location = new System.Drawing.Point(16, 14);
			this.buttonUnhandledThreadException.Name = "buttonUnhandledThreadException";
			this.buttonUnhandledThreadException.Size = new System.Drawing.Size(103, 35);
			this.buttonUnhandledThreadException.TabIndex = 0;
			this.buttonUnhandledThreadException.Text = "Unhandled Thread Exception";
			this.buttonUnhandledThreadException.UseVisualStyleBackColor = false;
			this.buttonUnhandledThreadException.Click += new System.EventHandler(this.buttonUnhandledThreadException_Click);
			// 
			// buttonUnhandledException
			// 
			this.buttonUnhandledException.Location = new System.Drawing.Point(138, 14);
			this.buttonUnhandledException.Name = "buttonUnhandledException";
			this.buttonUnhandledException.Size = new System.Drawing.Size(103, 35);
			this.buttonUnhandledException.TabIndex = 1;
			this.buttonUnhandledException.Text = "Unhandled Exception";
			this.buttonUnhandledException.UseVisualStyleBackColor = true;
			this.buttonUnhandledException.Click += new System.EventHandler(this.buttonUnhandledException_Click);
			// 
			// buttonUnhandledAssemblyException
			// 
			this.buttonUnhandledAssemblyException.Location = new System.Drawing.Point(138, 55);
			this.buttonUnhandledAssemblyException.Name = "buttonUnhandledAssemblyException";
			this.buttonUnhandledAssemblyException.Size = new System.Drawing.Size(103, 54);
			this.buttonUnhandledAssemblyException.TabIndex = 4;
			this.buttonUnhandledAssemblyException.Text = "Unhandled Exception in another Assembly";
			this.buttonUnhandledAssemblyException.UseVisualStyleBackColor = true;
			this.buttonUnhandledAssemblyException.Click += new System.EventHandler(this.buttonUnhandledAssemblyException_Click);
			// 
			// buttonManuallyThrownException
			// 
			this.buttonManuallyThrownException.Location = new System.Drawing.Point(260, 198);
			this.buttonManuallyThrownException.Name = "buttonManuallyThrownException";
			this.buttonManuallyThrownException.Size = new System.Drawing.Size(110, 76);
			this.buttonManuallyThrownException.TabIndex = 5;
			this.buttonManuallyThrownException.Text = "reportGenerator.ReportException(\r\nManually Thrown Exception / No Reporting Option";
			this.buttonManuallyThrownException.UseVisualStyleBackColor = true;
			this.buttonManuallyThrownException.Click += new System.EventHandler(this.buttonManuallyThrownException_Click);
			// 
			// buttonCaughtExceptionTest
			// 
			this.buttonCaughtExceptionTest.BackColor = System.Drawing.Color.GreenYellow;
			this.buttonCaughtExceptionTest.Location = new System.Drawing.Point(138, 167);
			this.buttonCaughtExceptionTest.Name = "buttonCaughtExceptionTest";
			this.buttonCaughtExceptionTest.Size = new System.Drawing.Size(103, 53);
			this.buttonCaughtExceptionTest.TabIndex = 6;
			this.buttonCaughtExceptionTest.Text = "Caught Exception Test. Local and assembly.";
			this.buttonCaughtExceptionTest.UseVisualStyleBackColor = false;
			this.buttonCaughtExceptionTest.Click += new System.EventHandler(this.buttonCaughtExceptionTest_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(138, 115);
			this.button1.Margin = new System.Windows.Forms.Padding(2);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(103, 47);
			this.button1.TabIndex = 7;
			this.button1.Text = "ReflectionType Load Exception";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.buttonReflectionTypeLoadException_Click);
			// 
			// buttonDisplayToUserDontReport
			// 
			this.buttonDisplayToUserDontReport.Location = new System.Drawing.Point(260, 55);
			this.buttonDisplayToUserDontReport.Name = "buttonDisplayToUserDontReport";
			this.buttonDisplayToUserDontReport.Size = new System.Drawing.Size(110, 65);
			this.buttonDisplayToUserDontReport.TabIndex = 8;
			this.buttonDisplayToUserDontReport.Text = "ReportGenerator.ReportException(...) *DisplayToUserDontReport*";
			this.buttonDisplayToUserDontReport.UseVisualStyleBackColor = true;
			this.buttonDisplayToUserDontReport.Click += new System.EventHandler(this.buttonDisplayToUserDontReport_Click);
			// 
			// buttonDisplayToUserAndReport_Click
			// 
			this.buttonDisplayToUserAndReport_Click.Location = new System.Drawing.Point(260, 127);
			this.buttonDisplayToUserAndReport_Click.Name = "buttonDisplayToUserAndReport_Click";
			this.buttonDisplayToUserAndReport_Click.Size = new System.Drawing.Size(110, 65);
			this.buttonDisplayToUserAndReport_Click.TabIndex = 9;
			this.buttonDisplayToUserAndReport_Click.Text = "ReportGenerator.ReportException(...) *DisplayToUserAndAllowReport*";
			this.buttonDisplayToUserAndReport_Click.UseVisualStyleBackColor = true;
			this.buttonDisplayToUserAndReport_Click.Click += new System.EventHandler(this.buttonDisplayToUserAndReport_Click_Click);
			// 
			// buttonDisplayToUserAndReportAndShuttingDown
			// 
			this.buttonDisplayToUserAndReportAndShuttingDown.BackColor = System.Drawing.Color.Tomato;
			this.buttonDisplayToUserAndReportAndShuttingDown.Location = new System.Drawing.Point(260, 280);
			this.buttonDisplayToUserAndReportAndShuttingDown.Name = "buttonDisplayToUserAndReportAndShuttingDown";
			this.buttonDisplayToUserAndReportAndShuttingDown.Size = new System.Drawing.Size(110, 89);
			this.buttonDisplayToUserAndReportAndShuttingDown.TabIndex = 11;
			this.buttonDisplayToUserAndReportAndShuttingDown.Text = "ReportGenerator.ReportException(...) *DisplayToUserAndAllowReportAnd SHUTTING DOWN" +
    "*";
			this.buttonDisplayToUserAndReportAndShuttingDown.UseVisualStyleBackColor = false;
			this.buttonDisplayToUserAndReportAndShuttingDown.Click += new System.EventHandler(this.buttonDisplayToUserAndReportAndShuttingDown_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(26, 176);
			this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(103, 52);
			this.label2.TabIndex = 12;
			this.label2.Text = "This is a test that a \r\ncaught exception \r\nDOES NOT bring \r\nup the error reporter" +
    ".";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 388);
			this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(516, 26);
			this.label3.TabIndex = 13;
			this.label3.Text = "Only the red ones should terminate this test program, but that\'s delayed until all" +
    " other open reporting windows\r\nare closed. Also you can close the test program w" +
    "ithout closing the reporting windows.";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(14, 55);
			this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(115, 65);
			this.label4.TabIndex = 14;
			this.label4.Text = "This exception can not\r\nbe stopped from killing\r\na program if left\r\nunhandled and" +
    " caught\r\nby the error reporter.";
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.Color.Crimson;
			this.button2.Location = new System.Drawing.Point(17, 251);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(103, 35);
			this.button2.TabIndex = 15;
			this.button2.Text = "Unhandled Thread Exception";
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// ExceptionReporterTesterForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(531, 423);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.buttonDisplayToUserAndReportAndShuttingDown);
			this.Controls.Add(this.buttonDisplayToUserAndReport_Click);
			this.Controls.Add(this.buttonDisplayToUserDontReport);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.buttonCaughtExceptionTest);
			this.Controls.Add(this.buttonManuallyThrownException);
			this.Controls.Add(this.buttonUnhandledAssemblyException);
			this.Controls.Add(this.buttonUnhandledException);
			this.Controls.Add(this.buttonUnhandledThreadException);
			this.MaximizeBox = false;
			this.Name = "ExceptionReporterTesterForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ErrorReporter Test Program";
			this.ResumeLayout(false);
			this.PerformLayout();

        }
		private System.Windows.Forms.Button buttonUnhandledThreadException;
        private System.Windows.Forms.Button buttonUnhandledException;
		private System.Windows.Forms.Button buttonUnhandledAssemblyException;
		private System.Windows.Forms.Button buttonManuallyThrownException;
		private System.Windows.Forms.Button buttonCaughtExceptionTest;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button buttonDisplayToUserDontReport;
		private System.Windows.Forms.Button buttonDisplayToUserAndReport_Click;
		private System.Windows.Forms.Button buttonDisplayToUserAndReportAndShuttingDown;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button button2;
        #endregion
    }
}
