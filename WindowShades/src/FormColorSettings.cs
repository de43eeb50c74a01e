/*
 * Provides a topmost editor for a WindowShade's color and opacity, using four ColorTrackBar
 * sliders and a ColorMap that work in either HSV or RGB, depending on the selected color-space
 * tab. Each user edit goes from a slider's or the map's change handler into the shared shade
 * object and then through ApplyColor, which compares shade with the lastSavedShade snapshot to set
 * the Save button and then raises ShadeChanged. Save raises ShadeSaved and takes a new snapshot.
 * The settingSliders flag is the shared guard: code that moves the sliders itself raises it, so
 * the change handlers keep the controls in step without writing back into shade. An eye-dropper
 * thread samples the screen pixel under the mouse while the owning FormMain reports the left
 * button held, and marshals each sample onto the window's thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace WindowShades {
  public class FormColorSettings : Form {
    private IContainer components;
    private Panel panel1;
    private Panel panel2;
    private Panel panel3;
    private Button saveButton;
    private Label label2;
    private Label label1;
    private Button toggleButton;
    private Button eyeDropperButton;
    private ImageList imageList1;
    private ToolTip toggleToolTip;
    private ToolTip eyeDropperToolTip;
    private SmoothTableLayoutPanel smoothTableLayoutPanel1;
    private GroupBox opacityGroupBox;
    private ColorPicker.ColorTrackBar opacityColorTrackBar;
    private GroupBox valueBlueGroupBox;
    private ColorPicker.ColorTrackBar valueBlueColorTrackBar;
    private GroupBox saturationGreenGroupBox;
    private ColorPicker.ColorTrackBar saturationGreenColorTrackBar;
    private GroupBox hueRedGroupBox;
    private ColorPicker.ColorTrackBar hueRedColorTrackBar;
    private ColorPicker.ColorMap colorMap;
    private SplitContainer splitContainer2;
    private Label label4;
    private TabControl colorSpaceTabControl;
    private TabPage hsvTabPage;
    private TabPage rgbTabPage;
    private SplitContainer splitContainer1;
    private Label label3;
    private TabControl spectrumTabControl;
    private TabPage visibleTabPage;
    private TabPage blackbodyTabPage;
    /// <summary>
    /// Raised while code, not the user, sets slider values. The change handlers still update the
    /// linked controls, but they skip writing into shade and calling ApplyColor.
    /// </summary>
    private bool settingSliders;
    /// <summary>
    /// Kept so that a mouse press is ignored while an earlier sampling thread is still alive.
    /// </summary>
    private Thread eyeDropperThread;
    /// <summary>
    /// Assigned in the Load handler from Owner and null until then, so SetWindowTitle and the eye
    /// dropper must not run before Load.
    /// </summary>
    private FormMain owner;
    /// <summary>
    /// Snapshot that ApplyColor compares with shade to decide whether Save is enabled. It is
    /// retaken by the Shade setter and by saveButton_Click.
    /// </summary>
    private WindowShade lastSavedShade = new WindowShade();
    /// <summary>
    /// The live object that the handlers edit in place and that the Shade getter returns, so
    /// ShadeChanged listeners read current values from it.
    /// </summary>
    private WindowShade shade = new WindowShade();
    /// <summary>
    /// Builds no controls, so every control field stays null; only the public constructor produces
    /// a working form.
    /// </summary>
    private FormColorSettings () {
    }
    /// <summary>
    /// Builds the controls, restores the saved tab selections, lays out the sliders for the chosen
    /// color space from the given shade, and finally installs a clone through Shade. Inside this
    /// constructor, shade names the parameter; the field still holds a default WindowShade until
    /// Shade is assigned at the end.
    /// </summary>
    public FormColorSettings ( WindowShade shade ) {
      InitializeComponent();
      SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
      DoubleBuffered = true;
      toggleToolTip.SetToolTip(toggleButton, "Click to toggle the overlay.");
      eyeDropperToolTip.SetToolTip(eyeDropperButton, "Keep the left mouse button pressed to sample colors.");
      // The SelectedIndexChanged handler is already attached by InitializeComponent, so restoring
      // the index may run it against the still-default field. The block below then reloads the
      // sliders from the parameter. The fallback block runs only when TryAgain returns false.
      if (!TryUtilities.TryAgain(delegate() {
        colorSpaceTabControl.SelectedIndex = Properties.Settings.Default.FormColorSettingsColorSpaceSelectedIndex;
        spectrumTabControl.SelectedIndex = Properties.Settings.Default.FormColorSettingsSpectrumSelectedIndex;
      })) {
        colorSpaceTabControl.TabIndex = 0;
        spectrumTabControl.TabIndex = 0;
      }
      // Mode and Value changes happen under the guard, so the ValueChanged handlers only keep the
      // linked controls in step and write nothing into shade. The map's Mode is set after the
      // guard is lowered.
      if (colorSpaceTabControl.SelectedTab == hsvTabPage) {
        hueRedGroupBox.Text = "Hue";
        saturationGreenGroupBox.Text = "Saturation";
        valueBlueGroupBox.Text = "Value";
        settingSliders = true;
        hueRedColorTrackBar.Mode = ColorPicker.ColorSliderMode.Hue;
        saturationGreenColorTrackBar.Mode = ColorPicker.ColorSliderMode.Saturation;
        valueBlueColorTrackBar.Mode = ColorPicker.ColorSliderMode.Value;
        hueRedColorTrackBar.Value = shade.Hue;
        saturationGreenColorTrackBar.Value = shade.Saturation;
        valueBlueColorTrackBar.Value = shade.Value;
        settingSliders = false;
        colorMap.Mode = ColorPicker.ColorMapMode.HSV;
      } else {
        hueRedGroupBox.Text = "Red";
        saturationGreenGroupBox.Text = "Green";
        valueBlueGroupBox.Text = "Blue";
        settingSliders = true;
        hueRedColorTrackBar.Mode = ColorPicker.ColorSliderMode.Red;
        saturationGreenColorTrackBar.Mode = ColorPicker.ColorSliderMode.Green;
        valueBlueColorTrackBar.Mode = ColorPicker.ColorSliderMode.Blue;
        // In RGB mode the three sliders hold the R, G and B bytes of the shade's color rather than
        // its HSV components.
        Color color = shade.ToColor();
        hueRedColorTrackBar.Value = color.R;
        saturationGreenColorTrackBar.Value = color.G;
        valueBlueColorTrackBar.Value = color.B;
        settingSliders = false;
        colorMap.Mode = ColorPicker.ColorMapMode.RGB;
      }
      Icon = Properties.Resources.Monitor;
      // Assigning through Shade rather than the field also loads the opacity slider, takes
      // lastSavedShade and greys Save, so the form opens with no unsaved changes.
      Shade = shade.Clone();
    }
    /// <summary>
    /// The getter returns the live edited object. The setter stores the reference as given and
    /// pushes its color and opacity into the sliders under the guard. It then retakes
    /// lastSavedShade, so a freshly assigned shade counts as saved and Save is disabled.
    /// </summary>
    public WindowShade Shade {
      get {
        return shade;
      }
      set {
        shade = value;
        settingSliders = true;
        if (colorSpaceTabControl.SelectedTab == hsvTabPage) {
          hueRedColorTrackBar.Value = shade.Hue;
          saturationGreenColorTrackBar.Value = shade.Saturation;
          valueBlueColorTrackBar.Value = shade.Value;
        } else {
          Color color = shade.ToColor();
          hueRedColorTrackBar.Value = color.R;
          saturationGreenColorTrackBar.Value = color.G;
          valueBlueColorTrackBar.Value = color.B;
        }
        opacityColorTrackBar.Value = shade.Opacity;
        settingSliders = false;
        lastSavedShade = shade.Clone();
        saveButton.Enabled = false;
        saveButton.BackColor = SystemColors.Control;
      }
    }
    /// <summary>
    /// Called after each user-driven write into shade. Save is enabled and highlighted when shade
    /// differs from lastSavedShade by WindowShade's != operator, and greyed otherwise. ShadeChanged
    /// is raised in both cases, so listeners see every edit, including one that returns to the
    /// saved values.
    /// </summary>
    private void ApplyColor () {
      if (shade != lastSavedShade) {
        saveButton.Enabled = true;
        saveButton.BackColor = Color.GreenYellow;
      } else {
        saveButton.Enabled = false;
        saveButton.BackColor = SystemColors.Control;
      }
      OnShadeChanged();
    }
    /// <summary>
    /// Shows in the title whether the overlay is on. This needs owner to be set, so it is first
    /// called from the Load handler and again on each OverlayToggled.
    /// </summary>
    private void SetWindowTitle () {
      if (owner.IsOverlayVisible) {
        Text = "Color Settings";
      } else {
        Text = "Color Settings [Note: The overlay is toggled off]";
      }
    }
    /// <summary>
    /// Takes an object so the eye-dropper thread can call it. Off the window's thread it queues
    /// itself with BeginInvoke, which returns without waiting, so the cast to Cursor runs on the
    /// window's thread; passing anything other than a Cursor throws there.
    /// </summary>
    private void SetCursor ( object obj ) {
      if (InvokeRequired) {
        BeginInvoke(new MethodInvoker(delegate() {
          SetCursor(obj);
        }));
        return;
      }
      Cursor = (Cursor)obj;
    }
    /// <summary>
    /// ShadeSaved listeners run before the snapshot is retaken, so they still see Save enabled.
    /// Afterwards shade and lastSavedShade match and Save is greyed. The closing prompt also calls
    /// this on a Yes answer.
    /// </summary>
    private void saveButton_Click ( object sender, EventArgs e ) {
      OnShadeSaved();
      lastSavedShade = shade.Clone();
      saveButton.Enabled = false;
      saveButton.BackColor = SystemColors.Control;
    }
    /// <summary>
    /// Prompts only when the user closes the window while Save is enabled. Yes saves then closes,
    /// No closes and drops the edits, and Cancel, the default button, keeps the window open. The
    /// tab indices are written to settings on every pass, including when the close was cancelled.
    /// </summary>
    private void FormOptions_FormClosing ( object sender, FormClosingEventArgs e ) {
      if (e.CloseReason == CloseReason.UserClosing && saveButton.Enabled) {
        DialogResult dialogResult = MessageBox.Show("Do you want to save changes before closing this window?", "Options Unsaved", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
        if (dialogResult == DialogResult.Yes) {
          saveButton_Click(this, EventArgs.Empty);
        } else if (dialogResult == DialogResult.Cancel) {
          e.Cancel = true;
        }
      }
      TryUtilities.TryAgain(delegate() {
        Properties.Settings.Default.FormColorSettingsColorSpaceSelectedIndex = colorSpaceTabControl.SelectedIndex;
        Properties.Settings.Default.FormColorSettingsSpectrumSelectedIndex = spectrumTabControl.SelectedIndex;
        Properties.Settings.Default.Save();
      });
    }
    /// <summary>
    /// In HSV mode this slider is hue. Its value is pushed as ModeValueHue into the other two
    /// sliders and the map even while the guard is up, so programmatic loads keep them in step too.
    /// Only user changes then copy all four sliders into shade and call ApplyColor.
    /// </summary>
    private void hueRedColorTrackBar_ValueChanged ( object sender, EventArgs e ) {
      if (colorSpaceTabControl.SelectedTab == hsvTabPage) {
        saturationGreenColorTrackBar.ModeValueHue = hueRedColorTrackBar.Value;
        valueBlueColorTrackBar.ModeValueHue = hueRedColorTrackBar.Value;
        colorMap.ModeValueHue = hueRedColorTrackBar.Value;
        if (!settingSliders) {
          shade.Hue = hueRedColorTrackBar.Value;
          shade.Saturation = saturationGreenColorTrackBar.Value;
          shade.Value = valueBlueColorTrackBar.Value;
          shade.Opacity = opacityColorTrackBar.Value;
          ApplyColor();
        }
      } else {
        // In RGB mode this slider is red, and the three channel sliders are converted to HSV to
        // position the map. s and v go to the map's Percent properties as returned and into shade
        // multiplied by 100, so an s of 0.5 becomes a shade.Saturation of 50. The guard is saved
        // and restored rather than forced false, so a call made while a loader holds it up does
        // not lower it early. Any PositionChanged raised by these sets returns at its guard check.
        double h, s, v;
        ColorPicker.ColorUtilities.ColorToHSV(Color.FromArgb((int)hueRedColorTrackBar.Value, (int)saturationGreenColorTrackBar.Value, (int)valueBlueColorTrackBar.Value), out h, out s, out v);
        bool temp = settingSliders;
        settingSliders = true;
        colorMap.ModeValueHue = h;
        colorMap.SaturationPercent = s;
        colorMap.ValuePercent = v;
        settingSliders = temp;
        if (!settingSliders) {
          shade.Hue = h;
          shade.Saturation = s * 100;
          shade.Value = v * 100;
          shade.Opacity = opacityColorTrackBar.Value;
          ApplyColor();
        }
      }
    }
    /// <summary>
    /// Same shape as the hue handler. In HSV mode the saturation slider's ValuePercent feeds the
    /// value slider's ModeValuePercent and the map's SaturationPercent before the guarded commit.
    /// In RGB mode the slider is green and the color is reconverted from all three channels.
    /// </summary>
    private void saturationGreenColorTrackBar_ValueChanged ( object sender, EventArgs e ) {
      if (colorSpaceTabControl.SelectedTab == hsvTabPage) {
        valueBlueColorTrackBar.ModeValuePercent = saturationGreenColorTrackBar.ValuePercent;
        colorMap.SaturationPercent = saturationGreenColorTrackBar.ValuePercent;
        if (!settingSliders) {
          shade.Hue = hueRedColorTrackBar.Value;
          shade.Saturation = saturationGreenColorTrackBar.Value;
          shade.Value = valueBlueColorTrackBar.Value;
          shade.Opacity = opacityColorTrackBar.Value;
          ApplyColor();
        }
      } else {
        double h, s, v;
        ColorPicker.ColorUtilities.ColorToHSV(Color.FromArgb((int)hueRedColorTrackBar.Value, (int)saturationGreenColorTrackBar.Value, (int)valueBlueColorTrackBar.Value), out h, out s, out v);
        bool temp = settingSliders;
        settingSliders = true;
        colorMap.ModeValueHue = h;
        colorMap.SaturationPercent = s;
        colorMap.ValuePercent = v;
        settingSliders = temp;
        if (!settingSliders) {
          shade.Hue = h;
          shade.Saturation = s * 100;
          shade.Value = v * 100;
          shade.Opacity = opacityColorTrackBar.Value;
          ApplyColor();
        }
      }
    }
    /// <summary>
    /// Mirror of the saturation handler: in HSV mode the value slider's ValuePercent feeds the
    /// saturation slider and the map. In RGB mode blue triggers the same reconversion.
    /// colorMap_PositionChanged relies on this handler to commit a map move, because it sets this
    /// slider last and outside the guard.
    /// </summary>
    private void valueBlueColorTrackBar_ValueChanged ( object sender, EventArgs e ) {
      if (colorSpaceTabControl.SelectedTab == hsvTabPage) {
        saturationGreenColorTrackBar.ModeValuePercent = valueBlueColorTrackBar.ValuePercent;
        colorMap.ValuePercent = valueBlueColorTrackBar.ValuePercent;
        if (!settingSliders) {
          shade.Hue = hueRedColorTrackBar.Value;
          shade.Saturation = saturationGreenColorTrackBar.Value;
          shade.Value = valueBlueColorTrackBar.Value;
          shade.Opacity = opacityColorTrackBar.Value;
          ApplyColor();
        }
      } else {
        double h, s, v;
        ColorPicker.ColorUtilities.ColorToHSV(Color.FromArgb((int)hueRedColorTrackBar.Value, (int)saturationGreenColorTrackBar.Value, (int)valueBlueColorTrackBar.Value), out h, out s, out v);
        bool temp = settingSliders;
        settingSliders = true;
        colorMap.ModeValueHue = h;
        colorMap.SaturationPercent = s;
        colorMap.ValuePercent = v;
        settingSliders = temp;
        if (!settingSliders) {
          shade.Hue = h;
          shade.Saturation = s * 100;
          shade.Value = v * 100;
          shade.Opacity = opacityColorTrackBar.Value;
          ApplyColor();
        }
      }
    }
    /// <summary>
    /// Opacity feeds no other control, so nothing happens while the guard is up. Otherwise shade is
    /// rebuilt from all four sliders, recomputing HSV from the channels in RGB mode, just as the
    /// color handlers do.
    /// </summary>
    private void opacityColorTrackBar_ValueChanged ( object sender, EventArgs e ) {
      if (colorSpaceTabControl.SelectedTab == hsvTabPage) {
        if (!settingSliders) {
          shade.Hue = hueRedColorTrackBar.Value;
          shade.Saturation = saturationGreenColorTrackBar.Value;
          shade.Value = valueBlueColorTrackBar.Value;
          shade.Opacity = opacityColorTrackBar.Value;
          ApplyColor();
        }
      } else {
        if (!settingSliders) {
          double h, s, v;
          ColorPicker.ColorUtilities.ColorToHSV(Color.FromArgb((int)hueRedColorTrackBar.Value, (int)saturationGreenColorTrackBar.Value, (int)valueBlueColorTrackBar.Value), out h, out s, out v);
          shade.Hue = h;
          shade.Saturation = s * 100;
          shade.Value = v * 100;
          shade.Opacity = opacityColorTrackBar.Value;
          ApplyColor();
        }
      }
    }
    /// <summary>
    /// The guard check comes first, so map moves caused by the slider handlers do not echo back
    /// into the sliders. In HSV mode the map changes only saturation and value and leaves the hue
    /// slider alone.
    /// </summary>
    private void colorMap_PositionChanged ( object sender, EventArgs e ) {
      if (settingSliders) {
        return;
      }
      if (colorSpaceTabControl.SelectedTab == hsvTabPage) {
        // Saturation is set under the guard and value outside it, so only the value slider's
        // handler commits. That handler reads the already updated saturation slider, and
        // ApplyColor runs once per map move.
        settingSliders = true;
        saturationGreenColorTrackBar.ValuePercent = colorMap.SaturationPercent;
        settingSliders = false;
        valueBlueColorTrackBar.ValuePercent = colorMap.ValuePercent;
      } else {
        // The map's Saturation and Value are divided by 100 for HSVToColor, the reverse of the
        // scaling by 100 in the slider handlers. Red and green are set under the guard and blue
        // outside it, so the blue handler's reconversion makes the single commit.
        Color color = ColorPicker.ColorUtilities.HSVToColor(colorMap.ModeValueHue, colorMap.Saturation / 100, colorMap.Value / 100);
        settingSliders = true;
        hueRedColorTrackBar.Value = color.R;
        saturationGreenColorTrackBar.Value = color.G;
        settingSliders = false;
        valueBlueColorTrackBar.Value = color.B;
      }
    }
    /// <summary>
    /// Sampling starts only on a left press, and a press is ignored while an earlier sampling
    /// thread is still alive. The try covers creating and starting the thread; exceptions thrown
    /// inside the thread's delegate are not caught here.
    /// </summary>
    private void eyeDropperButton_MouseDown ( object sender, MouseEventArgs e ) {
      try {
        if (e.Button != MouseButtons.Left) {
          return;
        } else if (eyeDropperThread != null && eyeDropperThread.IsAlive) {
          return;
        }
        // Runs off the window's thread. It sets the cross cursor through SetCursor, records
        // whether the overlay was visible, hides it, and then samples the pixel under the mouse on
        // each pass while owner reports the left button down. The loop has no delay; each
        // synchronous Invoke of a sample sets its pace.
        eyeDropperThread = new Thread(delegate() {
          SetCursor(Cursors.Cross);
          bool previouslyVisible = owner.IsOverlayVisible;
          owner.HideOverlay();
          while (owner.IsLeftMouseButtonDown) {
            Color color = ColorPicker.EyeDropperUtility.GetPixelAtMousePosition();
            // The sliders, the shade and the guard belong to the window's thread, so each sample
            // is applied there.
            Invoke(new MethodInvoker(delegate() {
              // Sliders are set under the guard: hue by Value, and saturation and value by
              // ValuePercent from the s and v that ColorToHSV returns. shade is then read back
              // from the sliders' Value, so it matches what they show, and ApplyColor runs once
              // per sample.
              if (colorSpaceTabControl.SelectedTab == hsvTabPage) {
                double h, s, v;
                ColorPicker.ColorUtilities.ColorToHSV(color, out h, out s, out v);
                settingSliders = true;
                hueRedColorTrackBar.Value = h;
                saturationGreenColorTrackBar.ValuePercent = s;
                valueBlueColorTrackBar.ValuePercent = v;
                settingSliders = false;
                shade.Hue = hueRedColorTrackBar.Value;
                shade.Saturation = saturationGreenColorTrackBar.Value;
                shade.Value = valueBlueColorTrackBar.Value;
                shade.Opacity = opacityColorTrackBar.Value;
                ApplyColor();
              } else {
                // The channel bytes go into the sliders under the guard. shade is then derived
                // from the slider values, with s and v multiplied by 100 as in the slider
                // handlers.
                settingSliders = true;
                hueRedColorTrackBar.Value = color.R;
                saturationGreenColorTrackBar.Value = color.G;
                valueBlueColorTrackBar.Value = color.B;
                settingSliders = false;
                double h, s, v;
                ColorPicker.ColorUtilities.ColorToHSV(Color.FromArgb((int)hueRedColorTrackBar.Value, (int)saturationGreenColorTrackBar.Value, (int)valueBlueColorTrackBar.Value), out h, out s, out v);
                shade.Hue = h;
                shade.Saturation = s * 100;
                shade.Value = v * 100;
                shade.Opacity = opacityColorTrackBar.Value;
                ApplyColor();
              }
            }));
          }
          // Once the button is released, the overlay is shown again only if it was visible when
          // sampling began, and the cursor is reset.
          if (previouslyVisible) {
            owner.ShowOverlay();
          }
          SetCursor(Cursors.Default);
        });
        // A background thread does not keep the process alive if the window closes during
        // sampling.
        eyeDropperThread.IsBackground = true;
        eyeDropperThread.Start();
      } catch {
      }
    }
    /// <summary>
    /// Only forwards to owner; this form keeps no overlay state of its own.
    /// </summary>
    private void toggleButton_Click ( object sender, EventArgs e ) {
      owner.ToggleOverlay();
    }
    /// <summary>
    /// The form must be shown with a FormMain as Owner, because SetWindowTitle dereferences owner
    /// straight away. The anonymous OverlayToggled handler keeps the title in step with the
    /// overlay's visibility for the life of the subscription.
    /// </summary>
    private void FormColorSettings_Load ( object sender, EventArgs e ) {
      owner = Owner as FormMain;
      SetWindowTitle();
      owner.OverlayToggled += delegate(object _sender, EventArgs _e) {
        SetWindowTitle();
      };
    }
    /// <summary>
    /// Raised from ApplyColor after each user edit, whether or not the edit leaves unsaved changes.
    /// The sender is this form, and Shade holds the values.
    /// </summary>
    public event EventHandler ShadeChanged;
    private void OnShadeChanged () {
      if (ShadeChanged != null) {
        ShadeChanged(this, EventArgs.Empty);
      }
    }
    /// <summary>
    /// Raised only from saveButton_Click, including when the user answers Yes in the closing
    /// prompt.
    /// </summary>
    public event EventHandler ShadeSaved;
    private void OnShadeSaved () {
      if (ShadeSaved != null) {
        ShadeSaved(this, EventArgs.Empty);
      }
    }
    /// <summary>
    /// Relabels and remodes the three color sliders and reloads them from the field shade in the
    /// new color space. The slider loads run under the guard, so they write nothing into shade and
    /// leave Save as it was. The map's Mode is switched after the guard is lowered.
    /// </summary>
    private void colorSpaceTabControl_SelectedIndexChanged ( object sender, EventArgs e ) {
      if (colorSpaceTabControl.SelectedTab == hsvTabPage) {
        hueRedGroupBox.Text = "Hue";
        saturationGreenGroupBox.Text = "Saturation";
        valueBlueGroupBox.Text = "Value";
        settingSliders = true;
        hueRedColorTrackBar.Mode = ColorPicker.ColorSliderMode.Hue;
        saturationGreenColorTrackBar.Mode = ColorPicker.ColorSliderMode.Saturation;
        valueBlueColorTrackBar.Mode = ColorPicker.ColorSliderMode.Value;
        hueRedColorTrackBar.Value = shade.Hue;
        saturationGreenColorTrackBar.Value = shade.Saturation;
        valueBlueColorTrackBar.Value = shade.Value;
        settingSliders = false;
        colorMap.Mode = ColorPicker.ColorMapMode.HSV;
      } else {
        hueRedGroupBox.Text = "Red";
        saturationGreenGroupBox.Text = "Green";
        valueBlueGroupBox.Text = "Blue";
        settingSliders = true;
        hueRedColorTrackBar.Mode = ColorPicker.ColorSliderMode.Red;
        saturationGreenColorTrackBar.Mode = ColorPicker.ColorSliderMode.Green;
        valueBlueColorTrackBar.Mode = ColorPicker.ColorSliderMode.Blue;
        Color color = shade.ToColor();
        hueRedColorTrackBar.Value = color.R;
        saturationGreenColorTrackBar.Value = color.G;
        valueBlueColorTrackBar.Value = color.B;
        settingSliders = false;
        colorMap.Mode = ColorPicker.ColorMapMode.RGB;
      }
    }
    /// <summary>
    /// Disposing components releases imageList1 and the two ToolTips created on it; base.Dispose
    /// handles the control tree.
    /// </summary>
    protected override void Dispose ( bool disposing ) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// Builds the layout. A bottom strip holds two hint labels and the toggle, eye-dropper and Save
    /// buttons. Above it, a two-column table shows the map on the left and the hue/red,
    /// saturation/green, value/blue and opacity sliders stacked on the right. Layout stays
    /// suspended until every control is configured.
    /// </summary>
    private void InitializeComponent () {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormColorSettings));
      this.panel1 = new System.Windows.Forms.Panel();
      this.panel3 = new System.Windows.Forms.Panel();
      this.toggleButton = new System.Windows.Forms.Button();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.eyeDropperButton = new System.Windows.Forms.Button();
      this.saveButton = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.panel2 = new System.Windows.Forms.Panel();
      this.toggleToolTip = new System.Windows.Forms.ToolTip(this.components);
      this.eyeDropperToolTip = new System.Windows.Forms.ToolTip(this.components);
      this.smoothTableLayoutPanel1 = new WindowShades.SmoothTableLayoutPanel();
      this.splitContainer2 = new System.Windows.Forms.SplitContainer();
      this.label4 = new System.Windows.Forms.Label();
      this.colorSpaceTabControl = new System.Windows.Forms.TabControl();
      this.hsvTabPage = new System.Windows.Forms.TabPage();
      this.rgbTabPage = new System.Windows.Forms.TabPage();
      this.opacityGroupBox = new System.Windows.Forms.GroupBox();
      this.opacityColorTrackBar = new ColorPicker.ColorTrackBar();
      this.valueBlueGroupBox = new System.Windows.Forms.GroupBox();
      this.valueBlueColorTrackBar = new ColorPicker.ColorTrackBar();
      this.saturationGreenGroupBox = new System.Windows.Forms.GroupBox();
      this.saturationGreenColorTrackBar = new ColorPicker.ColorTrackBar();
      this.hueRedGroupBox = new System.Windows.Forms.GroupBox();
      this.hueRedColorTrackBar = new ColorPicker.ColorTrackBar();
      this.colorMap = new ColorPicker.ColorMap();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.label3 = new System.Windows.Forms.Label();
      this.spectrumTabControl = new System.Windows.Forms.TabControl();
      this.visibleTabPage = new System.Windows.Forms.TabPage();
      this.blackbodyTabPage = new System.Windows.Forms.TabPage();
      this.panel1.SuspendLayout();
      this.panel3.SuspendLayout();
      this.panel2.SuspendLayout();
      this.smoothTableLayoutPanel1.SuspendLayout();
      this.splitContainer2.Panel1.SuspendLayout();
      this.splitContainer2.Panel2.SuspendLayout();
      this.splitContainer2.SuspendLayout();
      this.colorSpaceTabControl.SuspendLayout();
      this.opacityGroupBox.SuspendLayout();
      this.valueBlueGroupBox.SuspendLayout();
      this.saturationGreenGroupBox.SuspendLayout();
      this.hueRedGroupBox.SuspendLayout();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.spectrumTabControl.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.panel3);
      this.panel1.Controls.Add(this.label2);
      this.panel1.Controls.Add(this.label1);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      // Bottom strip, 40 pixels high; panel2 is docked to fill everything above it.
      this.panel1.Location = new System.Drawing.Point(0, 323);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(574, 40);
      this.panel1.TabIndex = 6;
      // 
      // panel3
      // 
      this.panel3.AutoSize = true;
      // The three buttons dock Right inside this auto-sized panel. The last one added docks first,
      // so Save sits at the far right with the eye dropper and toggle to its left, matching their
      // Locations of 68, 34 and 0.
      this.panel3.Controls.Add(this.toggleButton);
      this.panel3.Controls.Add(this.eyeDropperButton);
      this.panel3.Controls.Add(this.saveButton);
      this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
      this.panel3.Location = new System.Drawing.Point(444, 0);
      this.panel3.Name = "panel3";
      this.panel3.Padding = new System.Windows.Forms.Padding(0, 0, 3, 3);
      this.panel3.Size = new System.Drawing.Size(130, 40);
      this.panel3.TabIndex = 9;
      // 
      // toggleButton
      // 
      this.toggleButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.toggleButton.Dock = System.Windows.Forms.DockStyle.Right;
      this.toggleButton.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      // Index 1 is the entry keyed Monitor.ico, and the eye-dropper button uses index 0, keyed
      // EyeDropper.png.
      this.toggleButton.ImageIndex = 1;
      this.toggleButton.ImageList = this.imageList1;
      this.toggleButton.Location = new System.Drawing.Point(0, 0);
      this.toggleButton.Name = "toggleButton";
      this.toggleButton.Size = new System.Drawing.Size(34, 37);
      this.toggleButton.TabIndex = 13;
      this.toggleButton.UseVisualStyleBackColor = false;
      this.toggleButton.Click += new System.EventHandler(this.toggleButton_Click);
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "EyeDropper.png");
      this.imageList1.Images.SetKeyName(1, "Monitor.ico");
      // 
      // eyeDropperButton
      // 
      this.eyeDropperButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.eyeDropperButton.Dock = System.Windows.Forms.DockStyle.Right;
      this.eyeDropperButton.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.eyeDropperButton.ImageIndex = 0;
      this.eyeDropperButton.ImageList = this.imageList1;
      this.eyeDropperButton.Location = new System.Drawing.Point(34, 0);
      this.eyeDropperButton.Name = "eyeDropperButton";
      this.eyeDropperButton.Size = new System.Drawing.Size(34, 37);
      this.eyeDropperButton.TabIndex = 12;
      this.eyeDropperButton.UseVisualStyleBackColor = false;
      // Wired to MouseDown rather than Click, so sampling starts on press and runs while the
      // button is held.
      this.eyeDropperButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.eyeDropperButton_MouseDown);
      // 
      // saveButton
      // 
      this.saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.saveButton.Dock = System.Windows.Forms.DockStyle.Right;
      // Save starts disabled; it is enabled only in ApplyColor.
      this.saveButton.Enabled = false;
      this.saveButton.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.saveButton.Location = new System.Drawing.Point(68, 0);
      this.saveButton.Name = "saveButton";
      this.saveButton.Size = new System.Drawing.Size(59, 37);
      this.saveButton.TabIndex = 11;
      this.saveButton.Text = "Save";
      this.saveButton.UseVisualStyleBackColor = false;
      this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(1, 18);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(275, 13);
      this.label2.TabIndex = 11;
      this.label2.Text = "• Hold the escape key down to force the program to exit.";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(1, 3);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(252, 13);
      this.label1.TabIndex = 10;
      this.label1.Text = "• Press the escape key three times to reset settings.";
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.smoothTableLayoutPanel1);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel2.Location = new System.Drawing.Point(0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(574, 323);
      this.panel2.TabIndex = 7;
      // 
      // toggleToolTip
      // 
      this.toggleToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
      this.toggleToolTip.ToolTipTitle = "WindowShades";
      // 
      // eyeDropperToolTip
      // 
      this.eyeDropperToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
      this.eyeDropperToolTip.ToolTipTitle = "Eye Dropper";
      // 
      // smoothTableLayoutPanel1
      // 
      this.smoothTableLayoutPanel1.ColumnCount = 2;
      // Column 1 holds the color-space selector in row 0 and the four sliders in rows 1 to 4.
      // Column 0 holds the spectrum selector in row 0 and the map, which SetRowSpan later
      // stretches over rows 1 to 4.
      this.smoothTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.smoothTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.smoothTableLayoutPanel1.Controls.Add(this.splitContainer2, 1, 0);
      this.smoothTableLayoutPanel1.Controls.Add(this.opacityGroupBox, 1, 4);
      this.smoothTableLayoutPanel1.Controls.Add(this.valueBlueGroupBox, 1, 3);
      this.smoothTableLayoutPanel1.Controls.Add(this.saturationGreenGroupBox, 1, 2);
      this.smoothTableLayoutPanel1.Controls.Add(this.hueRedGroupBox, 1, 1);
      this.smoothTableLayoutPanel1.Controls.Add(this.colorMap, 0, 1);
      this.smoothTableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 0);
      this.smoothTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.smoothTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.smoothTableLayoutPanel1.Name = "smoothTableLayoutPanel1";
      this.smoothTableLayoutPanel1.RowCount = 5;
      // Row 0 sizes to its content, and rows 1 to 4 share the remaining height in quarters.
      this.smoothTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.smoothTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.smoothTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.smoothTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.smoothTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.smoothTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.smoothTableLayoutPanel1.Size = new System.Drawing.Size(574, 323);
      this.smoothTableLayoutPanel1.TabIndex = 0;
      // 
      // splitContainer2
      // 
      this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
      this.splitContainer2.IsSplitterFixed = true;
      this.splitContainer2.Location = new System.Drawing.Point(290, 3);
      this.splitContainer2.Name = "splitContainer2";
      // 
      // splitContainer2.Panel1
      // 
      this.splitContainer2.Panel1.Controls.Add(this.label4);
      // 
      // splitContainer2.Panel2
      // 
      this.splitContainer2.Panel2.Controls.Add(this.colorSpaceTabControl);
      this.splitContainer2.Size = new System.Drawing.Size(281, 27);
      this.splitContainer2.SplitterDistance = 65;
      this.splitContainer2.TabIndex = 28;
      // Hidden, so the user cannot switch color space here; the selected tab comes only from the
      // saved setting or the default index 0.
      this.splitContainer2.Visible = false;
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(1, 7);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(68, 13);
      this.label4.TabIndex = 1;
      this.label4.Text = "Color Space:";
      // 
      // colorSpaceTabControl
      // 
      this.colorSpaceTabControl.Controls.Add(this.hsvTabPage);
      this.colorSpaceTabControl.Controls.Add(this.rgbTabPage);
      this.colorSpaceTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.colorSpaceTabControl.Location = new System.Drawing.Point(0, 0);
      this.colorSpaceTabControl.Name = "colorSpaceTabControl";
      this.colorSpaceTabControl.SelectedIndex = 0;
      this.colorSpaceTabControl.Size = new System.Drawing.Size(212, 27);
      this.colorSpaceTabControl.TabIndex = 30;
      // Switching tabs re-lays out the sliders in colorSpaceTabControl_SelectedIndexChanged. The
      // handler is attached here, before the constructor restores the saved index.
      this.colorSpaceTabControl.SelectedIndexChanged += new System.EventHandler(this.colorSpaceTabControl_SelectedIndexChanged);
      // 
      // hsvTabPage
      // 
      this.hsvTabPage.Location = new System.Drawing.Point(4, 22);
      this.hsvTabPage.Name = "hsvTabPage";
      this.hsvTabPage.Padding = new System.Windows.Forms.Padding(3);
      this.hsvTabPage.Size = new System.Drawing.Size(204, 1);
      this.hsvTabPage.TabIndex = 0;
      this.hsvTabPage.Text = "HSV";
      this.hsvTabPage.UseVisualStyleBackColor = true;
      // 
      // rgbTabPage
      // 
      this.rgbTabPage.Location = new System.Drawing.Point(4, 22);
      this.rgbTabPage.Name = "rgbTabPage";
      this.rgbTabPage.Padding = new System.Windows.Forms.Padding(3);
      this.rgbTabPage.Size = new System.Drawing.Size(204, 1);
      this.rgbTabPage.TabIndex = 1;
      this.rgbTabPage.Text = "RGB";
      this.rgbTabPage.UseVisualStyleBackColor = true;
      // 
      // opacityGroupBox
      // 
      this.opacityGroupBox.Controls.Add(this.opacityColorTrackBar);
      this.opacityGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.opacityGroupBox.Location = new System.Drawing.Point(290, 252);
      this.opacityGroupBox.Name = "opacityGroupBox";
      this.opacityGroupBox.Size = new System.Drawing.Size(281, 68);
      this.opacityGroupBox.TabIndex = 24;
      this.opacityGroupBox.TabStop = false;
      this.opacityGroupBox.Text = "Opacity";
      // 
      // opacityColorTrackBar
      // 
      this.opacityColorTrackBar.Dock = System.Windows.Forms.DockStyle.Fill;
      this.opacityColorTrackBar.Location = new System.Drawing.Point(3, 16);
      // The opacity slider keeps this mode in both color spaces; only the three color sliders
      // change mode at run time.
      this.opacityColorTrackBar.Mode = ColorPicker.ColorSliderMode.Opacity;
      this.opacityColorTrackBar.Name = "opacityColorTrackBar";
      this.opacityColorTrackBar.Size = new System.Drawing.Size(275, 49);
      this.opacityColorTrackBar.TabIndex = 0;
      this.opacityColorTrackBar.ValueChanged += new System.EventHandler(this.opacityColorTrackBar_ValueChanged);
      // 
      // valueBlueGroupBox
      // 
      this.valueBlueGroupBox.Controls.Add(this.valueBlueColorTrackBar);
      this.valueBlueGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.valueBlueGroupBox.Location = new System.Drawing.Point(290, 180);
      this.valueBlueGroupBox.Name = "valueBlueGroupBox";
      this.valueBlueGroupBox.Size = new System.Drawing.Size(281, 66);
      this.valueBlueGroupBox.TabIndex = 23;
      this.valueBlueGroupBox.TabStop = false;
      this.valueBlueGroupBox.Text = "Value";
      // 
      // valueBlueColorTrackBar
      // 
      this.valueBlueColorTrackBar.Dock = System.Windows.Forms.DockStyle.Fill;
      this.valueBlueColorTrackBar.Location = new System.Drawing.Point(3, 16);
      this.valueBlueColorTrackBar.Mode = ColorPicker.ColorSliderMode.Value;
      this.valueBlueColorTrackBar.Name = "valueBlueColorTrackBar";
      this.valueBlueColorTrackBar.Size = new System.Drawing.Size(275, 47);
      this.valueBlueColorTrackBar.TabIndex = 0;
      this.valueBlueColorTrackBar.ValueChanged += new System.EventHandler(this.valueBlueColorTrackBar_ValueChanged);
      // 
      // saturationGreenGroupBox
      // 
      this.saturationGreenGroupBox.Controls.Add(this.saturationGreenColorTrackBar);
      this.saturationGreenGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.saturationGreenGroupBox.Location = new System.Drawing.Point(290, 108);
      this.saturationGreenGroupBox.Name = "saturationGreenGroupBox";
      this.saturationGreenGroupBox.Size = new System.Drawing.Size(281, 66);
      this.saturationGreenGroupBox.TabIndex = 22;
      this.saturationGreenGroupBox.TabStop = false;
      this.saturationGreenGroupBox.Text = "Saturation";
      // 
      // saturationGreenColorTrackBar
      // 
      this.saturationGreenColorTrackBar.Dock = System.Windows.Forms.DockStyle.Fill;
      this.saturationGreenColorTrackBar.Location = new System.Drawing.Point(3, 16);
      this.saturationGreenColorTrackBar.Mode = ColorPicker.ColorSliderMode.Saturation;
      this.saturationGreenColorTrackBar.Name = "saturationGreenColorTrackBar";
      this.saturationGreenColorTrackBar.Size = new System.Drawing.Size(275, 47);
      this.saturationGreenColorTrackBar.TabIndex = 0;
      this.saturationGreenColorTrackBar.ValueChanged += new System.EventHandler(this.saturationGreenColorTrackBar_ValueChanged);
      // 
      // hueRedGroupBox
      // 
      this.hueRedGroupBox.Controls.Add(this.hueRedColorTrackBar);
      this.hueRedGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.hueRedGroupBox.Location = new System.Drawing.Point(290, 36);
      this.hueRedGroupBox.Name = "hueRedGroupBox";
      this.hueRedGroupBox.Size = new System.Drawing.Size(281, 66);
      this.hueRedGroupBox.TabIndex = 21;
      this.hueRedGroupBox.TabStop = false;
      this.hueRedGroupBox.Text = "Hue";
      // 
      // hueRedColorTrackBar
      // 
      this.hueRedColorTrackBar.Dock = System.Windows.Forms.DockStyle.Fill;
      this.hueRedColorTrackBar.Location = new System.Drawing.Point(3, 16);
      // The hue/red slider gets no Mode here; the constructor sets one before loading any value.
      this.hueRedColorTrackBar.Name = "hueRedColorTrackBar";
      this.hueRedColorTrackBar.Size = new System.Drawing.Size(275, 47);
      this.hueRedColorTrackBar.TabIndex = 0;
      this.hueRedColorTrackBar.ValueChanged += new System.EventHandler(this.hueRedColorTrackBar_ValueChanged);
      // 
      // colorMap
      // 
      this.colorMap.Dock = System.Windows.Forms.DockStyle.Fill;
      this.colorMap.Location = new System.Drawing.Point(3, 36);
      this.colorMap.Name = "colorMap";
      this.smoothTableLayoutPanel1.SetRowSpan(this.colorMap, 4);
      this.colorMap.Size = new System.Drawing.Size(281, 284);
      this.colorMap.TabIndex = 25;
      // Map moves reach the sliders through colorMap_PositionChanged.
      this.colorMap.PositionChanged += new System.EventHandler(this.colorMap_PositionChanged);
      // 
      // splitContainer1
      // 
      this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
      this.splitContainer1.IsSplitterFixed = true;
      this.splitContainer1.Location = new System.Drawing.Point(3, 3);
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.label3);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.spectrumTabControl);
      this.splitContainer1.Size = new System.Drawing.Size(281, 27);
      this.splitContainer1.SplitterDistance = 52;
      this.splitContainer1.TabIndex = 27;
      // Also hidden. Beyond restoring and saving its index, nothing in the form reads
      // spectrumTabControl.
      this.splitContainer1.Visible = false;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(1, 7);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(55, 13);
      this.label3.TabIndex = 1;
      this.label3.Text = "Spectrum:";
      // 
      // spectrumTabControl
      // 
      this.spectrumTabControl.Controls.Add(this.visibleTabPage);
      this.spectrumTabControl.Controls.Add(this.blackbodyTabPage);
      this.spectrumTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.spectrumTabControl.Location = new System.Drawing.Point(0, 0);
      this.spectrumTabControl.Name = "spectrumTabControl";
      this.spectrumTabControl.SelectedIndex = 0;
      this.spectrumTabControl.Size = new System.Drawing.Size(225, 27);
      this.spectrumTabControl.TabIndex = 30;
      // 
      // visibleTabPage
      // 
      this.visibleTabPage.Location = new System.Drawing.Point(4, 22);
      this.visibleTabPage.Name = "visibleTabPage";
      this.visibleTabPage.Padding = new System.Windows.Forms.Padding(3);
      this.visibleTabPage.Size = new System.Drawing.Size(217, 1);
      this.visibleTabPage.TabIndex = 0;
      this.visibleTabPage.Text = "Visible";
      this.visibleTabPage.UseVisualStyleBackColor = true;
      // 
      // blackbodyTabPage
      // 
      this.blackbodyTabPage.Location = new System.Drawing.Point(4, 22);
      this.blackbodyTabPage.Name = "blackbodyTabPage";
      this.blackbodyTabPage.Padding = new System.Windows.Forms.Padding(3);
      this.blackbodyTabPage.Size = new System.Drawing.Size(217, 1);
      this.blackbodyTabPage.TabIndex = 1;
      this.blackbodyTabPage.Text = "Black Body";
      this.blackbodyTabPage.UseVisualStyleBackColor = true;
      // 
      // FormColorSettings
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(574, 363);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.MinimumSize = new System.Drawing.Size(419, 315);
      this.Name = "FormColorSettings";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Color Settings";
      // TopMost keeps this window above non-topmost windows, including the screen content sampled
      // by the eye dropper.
      this.TopMost = true;
      // FormClosing runs the unsaved-changes prompt and the settings save; Load captures owner and
      // sets the title.
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormOptions_FormClosing);
      this.Load += new System.EventHandler(this.FormColorSettings_Load);
      // PerformLayout follows ResumeLayout(false) for the containers holding auto-sized labels, so
      // their sizes are settled before the form's first layout pass.
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.panel3.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.smoothTableLayoutPanel1.ResumeLayout(false);
      this.splitContainer2.Panel1.ResumeLayout(false);
      this.splitContainer2.Panel1.PerformLayout();
      this.splitContainer2.Panel2.ResumeLayout(false);
      this.splitContainer2.ResumeLayout(false);
      this.colorSpaceTabControl.ResumeLayout(false);
      this.opacityGroupBox.ResumeLayout(false);
      this.valueBlueGroupBox.ResumeLayout(false);
      this.saturationGreenGroupBox.ResumeLayout(false);
      this.hueRedGroupBox.ResumeLayout(false);
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel1.PerformLayout();
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.ResumeLayout(false);
      this.spectrumTabControl.ResumeLayout(false);
      this.ResumeLayout(false);

    }
  }
}
