using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace ExceptionReporter
{
	/// <summary>
	/// The report window: shows the composed exception text, says when the program is about to
	/// close, and offers to report the exception through the bug-report link.
	/// </summary>
	public class ExceptionVisualizerForm : Form
	{
		private ExceptionData exceptionData;
		private Label labelMessage;
		private TextBox textBoxException;
		private Button buttonReport;
		private Button buttonClose;

		public ExceptionVisualizerForm(ExceptionData exceptionData)
		{
			this.exceptionData = exceptionData;
			InitializeComponent();

			textBoxException.Text = exceptionData.ExceptionText;
			labelMessage.Text = "An error occurred.";
			if (exceptionData.ShuttingDown)
				labelMessage.Text += " The program will close once every report window is closed.";
			buttonReport.Visible = exceptionData.ReportableException;
		}

		/// <summary>
		/// Opens the bug-report link, where the user can paste the text shown.
		/// </summary>
		private void buttonReport_Click(object sender, EventArgs e)
		{
			Process.Start(exceptionData.BugReportLink);
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void InitializeComponent()
		{
			this.labelMessage = new Label();
			this.textBoxException = new TextBox();
			this.buttonReport = new Button();
			this.buttonClose = new Button();
			this.SuspendLayout();
			// 
			// labelMessage
			// 
			this.labelMessage.Dock = DockStyle.Top;
			this.labelMessage.Height = 36;
			this.labelMessage.Padding = new Padding(6);
			this.labelMessage.Name = "labelMessage";
			// 
			// textBoxException
			// 
			this.textBoxException.Dock = DockStyle.Fill;
			this.textBoxException.Multiline = true;
			this.textBoxException.ReadOnly = true;
			this.textBoxException.ScrollBars = ScrollBars.Both;
			this.textBoxException.WordWrap = false;
			this.textBoxException.Name = "textBoxException";
			// 
			// buttonReport
			// 
			this.buttonReport.Dock = DockStyle.Right;
			this.buttonReport.Width = 90;
			this.buttonReport.Name = "buttonReport";
			this.buttonReport.Text = "Report...";
			this.buttonReport.Click += new EventHandler(this.buttonReport_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Dock = DockStyle.Right;
			this.buttonClose.Width = 90;
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Text = "Close";
			this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
			// 
			// panelButtons holds the two buttons under the text.
			// 
			Panel panelButtons = new Panel();
			panelButtons.Dock = DockStyle.Bottom;
			panelButtons.Height = 36;
			panelButtons.Padding = new Padding(5);
			panelButtons.Controls.Add(this.buttonReport);
			panelButtons.Controls.Add(this.buttonClose);
			// 
			// ExceptionVisualizerForm
			// 
			this.ClientSize = new Size(508, 364);
			this.Controls.Add(this.textBoxException);
			this.Controls.Add(panelButtons);
			this.Controls.Add(this.labelMessage);
			this.AcceptButton = this.buttonClose;
			this.CancelButton = this.buttonClose;
			this.ActiveControl = this.buttonClose;
			this.Icon = Properties.Resources.ErrorReporter;
			this.Name = "ExceptionVisualizerForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Error Report";
			this.ResumeLayout(false);
		}
	}
}
