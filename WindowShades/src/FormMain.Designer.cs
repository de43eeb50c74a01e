namespace WindowShades
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// A NotifyIcon used as the application icon that also serves as a
        /// contact point for the user, accessible through its context menu.
        /// </summary>
        private System.Windows.Forms.NotifyIcon notifyIcon1;

        /// <summary>
        /// A context menu for the main application NotifyIcon.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;

        /// <summary>
        /// A menu item for <see cref="exitToolStripMenuItem_Click"/>.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;

        /// <summary>
        /// A context menu separator.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        
        /// <summary>
        /// A menu item for <see cref="donateToolStripMenuItem_Click"/>.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem donateToolStripMenuItem;

        /// <summary>
        /// A context menu item that toggles the WindowShades overlay.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem toggleShadesToolStripMenuItem;

        /// <summary>
        /// A context menu item that toggles whether WindowShades is started when Windows starts.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem startWithWindowsToolStripMenuItem;

        /// <summary>
        /// A context menu separator.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        
        /// <summary>
        /// A menu item for <see cref="colorSettingsToolStripMenuItem_Click"/>.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem colorSettingsToolStripMenuItem;
        
        /// <summary>
        /// A context menu separator.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

        /// <summary>
        /// A menu item for <see cref="shortcutsToolStripMenuItem_Click"/>.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem shortcutsToolStripMenuItem;

        /// <summary>
        /// A menu item for <see cref="aboutToolStripMenuItem_Click"/>.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;

        /// <summary>
        /// A menu item for <see cref="homepageToolStripMenuItem_Click"/>.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem homepageToolStripMenuItem;

        /// <summary>
        /// The settings dialog window size.
        /// </summary>
        private System.Drawing.Size formColorSettingsSize;
        
        /// <summary>
        /// The settings dialog window location.
        /// </summary>
        private System.Drawing.Point formColorSettingsLocation;
        
        /// <summary>
        /// The keyboard hook used in <see cref="keepTopMostThread"/>. This hook is used
        /// to catch and act on any key presses caught.
        /// </summary>
        private MouseKeyboardLibrary.KeyboardHook keyboard;

        /// <summary>
        /// The mouse hook used in <see cref="keepTopMostThread"/>. This hook is used
        /// to catch and act on any left mouse down, mouse up, or move events.
        /// </summary>
        private MouseKeyboardLibrary.MouseHook mouse;

        /// <summary>
        /// The thread that keeps WindowShades on top of everything while running.
        /// </summary>
        private System.Threading.Thread keepTopMostThread;

        /// <summary>
        /// A variable that controls the <see cref="keepTopMostThread"/> loop.
        /// </summary>
        private volatile bool go;

        /// <summary>
        /// A variable that tracks whether a WindowShades-owned left mouse button is down.
        /// </summary>
        private bool isLeftMouseButtonDown;

        /// <summary>
        /// The color settings dialog window.
        /// </summary>
        private FormColorSettings formColorSettings;

        /// <summary>
        /// The about dialog window.
        /// </summary>
        private FormAbout formAbout;

        /// <summary>
        /// The hints and tips dialog window.
        /// </summary>
        private FormHintsAndTips formShortcuts;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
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
            this.components = new System.ComponentModel.Container();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toggleShadesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startWithWindowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.colorSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shortcutsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.homepageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.donateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.BalloonTipText = "Click me to toggle the shades.";
            this.notifyIcon1.BalloonTipTitle = "Tip";
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Text = "WindowShades (Click to toggle the overlay)";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toggleShadesToolStripMenuItem,
            this.startWithWindowsToolStripMenuItem,
            this.toolStripSeparator1,
            this.colorSettingsToolStripMenuItem,
            this.shortcutsToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.toolStripSeparator2,
            this.homepageToolStripMenuItem,
            this.donateToolStripMenuItem,
            this.toolStripSeparator3,
            this.exitToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(191, 220);
            // 
            // toggleShadesToolStripMenuItem
            // 
            this.toggleShadesToolStripMenuItem.Checked = true;
            this.toggleShadesToolStripMenuItem.CheckOnClick = true;
            this.toggleShadesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toggleShadesToolStripMenuItem.Name = "toggleShadesToolStripMenuItem";
            this.toggleShadesToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.toggleShadesToolStripMenuItem.Text = "Toggle Shades";
            this.toggleShadesToolStripMenuItem.CheckedChanged += new System.EventHandler(this.toggleShadesToolStripMenuItem_CheckedChanged);
            // 
            // startWithWindowsToolStripMenuItem
            // 
            this.startWithWindowsToolStripMenuItem.CheckOnClick = true;
            this.startWithWindowsToolStripMenuItem.Name = "startWithWindowsToolStripMenuItem";
            this.startWithWindowsToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.startWithWindowsToolStripMenuItem.Text = "Start With Windows";
            this.startWithWindowsToolStripMenuItem.CheckedChanged += new System.EventHandler(this.startWithWindowsToolStripMenuItem_CheckedChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(187, 6);
            // 
            // colorSettingsToolStripMenuItem
            // 
            this.colorSettingsToolStripMenuItem.Name = "colorSettingsToolStripMenuItem";
            this.colorSettingsToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.colorSettingsToolStripMenuItem.Text = "Color Settings...";
            this.colorSettingsToolStripMenuItem.Click += new System.EventHandler(this.colorSettingsToolStripMenuItem_Click);
            // 
            // shortcutsToolStripMenuItem
            // 
            this.shortcutsToolStripMenuItem.Name = "shortcutsToolStripMenuItem";
            this.shortcutsToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.shortcutsToolStripMenuItem.Text = "Hints and Tips...";
            this.shortcutsToolStripMenuItem.Click += new System.EventHandler(this.shortcutsToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(187, 6);
            // 
            // homepageToolStripMenuItem
            // 
            this.homepageToolStripMenuItem.Name = "homepageToolStripMenuItem";
            this.homepageToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.homepageToolStripMenuItem.Text = "Homepage...";
            this.homepageToolStripMenuItem.Click += new System.EventHandler(this.homepageToolStripMenuItem_Click);
            // 
            // donateToolStripMenuItem
            // 
            this.donateToolStripMenuItem.Name = "donateToolStripMenuItem";
            this.donateToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.donateToolStripMenuItem.Text = "Donate...";
            this.donateToolStripMenuItem.Click += new System.EventHandler(this.donateToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(187, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // FormMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMain";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "WindowShades";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
