#region Using Directives

using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinToolbars;
using UtilNET.Properties;

#endregion

namespace UtilNET
{
    /// <summary>
    /// A companion class that holds and dispatches to the desktop alert control.
    /// </summary>
    public class NotasDesktopAlert : IDisposable
    {
        /// <summary>
        /// A flag set when the user asks to postpone the alerts.
        /// </summary>
        public bool PararNotas;

        #region string constants

        private static readonly string linkFormatString = @"<a><span style=""font-weight:{1}_x003B_"">{0}</span><br/></a>";
        private static readonly string linkFormatStringMultiLine = @"<a><span style=""color:_x0023_{2}_x003B__x0020_font-weight:normal_x003B_"">{0}</span><br/><span style=""color:_x0023_{3}_x003B_"">{1}</span><br/></a>";

        #endregion string constants

        #region member variables...

        private Form form;
        /// <summary>
        /// Starts at (-1, -1) so the first alert uses the control's default screen position. Once
        /// any alert has closed, its top-left corner is stored here and later alerts open at that
        /// spot.
        /// </summary>
        private System.Drawing.Point lastLocation = new System.Drawing.Point(-1, -1);
        public UltraDesktopAlert desktopAlert;
        private IconManager iconManager;
        private Stream notifySound;
        private PopupMenuTool popupMenuTool;
        #endregion member variables...

        public NotasDesktopAlert(Form form, PopupMenuTool popupMenuTool)
        {
            this.form = form;
            this.popupMenuTool = popupMenuTool;
            this.desktopAlert = new UltraDesktopAlert();
            // The icon manager is obtained per form and is disposed together with this object.
            this.iconManager = IconManager.GetInstance(this.form);

            this.desktopAlert.UseAppStyling = false;

            this.InitializeDesktopAlert();
            this.HookEvents(true);
        }

        /// <summary>
        /// Gets the notify sound.
        /// </summary>
        private Stream NotifySound
        {
            get
            {
                if (this.notifySound == null)
                {
                    // Builds the name "Sounds.NOTIFY.WAV". The resource is looked up relative to
                    // the form type's namespace, so the form and the embedded sound must live in
                    // matching namespaces.
                    string manifestResourceName = string.Format("{0}.{1}.{2}", "Sounds", "NOTIFY", "WAV");
                    Type type = this.form.GetType();
                    this.notifySound = type.Module.Assembly.GetManifestResourceStream(type, manifestResourceName);
                }

                // The same stream is handed to every alert, so it is rewound each time. Otherwise
                // the second alert would start reading at the end of the sound.
                this.notifySound.Position = 0;

                return this.notifySound;
            }
        }

        /// <summary>
        /// Manages the hooking and unhooking of events.
        /// </summary>	
        /// <param name="hook">
        /// If true, the events are hooked. Otherwise they are unhooked.
        /// </param>		
        private void HookEvents(bool hook)
        {
            if (hook)
            {
                this.desktopAlert.DesktopAlertLinkClicked += new DesktopAlertLinkClickedHandler(this.OnLinkClicked);
                this.desktopAlert.DesktopAlertClosing += new DesktopAlertClosingHandler(this.OnDesktopAlertClosing);
                this.desktopAlert.AlertButtonClicked += new AlertButtonClickedHandler(this.OnAlertButtonClicked);

                if (null != this.popupMenuTool)
                {
                    // The menu handlers are hooked only when a popup menu tool is supplied. This
                    // matches the drop-down button being visible only in that case.
                    this.popupMenuTool.ToolbarsManager.ToolClick += new ToolClickEventHandler(this.OnToolClick);
                    this.desktopAlert.DropDownButtonClicked += new DropDownButtonClickedHandler(this.OnDropDownButtonClicked);
                }
            }
            else
            {
                this.desktopAlert.DesktopAlertLinkClicked -= new DesktopAlertLinkClickedHandler(this.OnLinkClicked);
                this.desktopAlert.DesktopAlertClosing -= new DesktopAlertClosingHandler(this.OnDesktopAlertClosing);
                this.desktopAlert.AlertButtonClicked -= new AlertButtonClickedHandler(this.OnAlertButtonClicked);

                if (null != this.popupMenuTool)
                {
                    this.popupMenuTool.ToolbarsManager.ToolClick -= new ToolClickEventHandler(this.OnToolClick);
                    this.desktopAlert.DropDownButtonClicked -= new DropDownButtonClickedHandler(this.OnDropDownButtonClicked);
                }
            }
        }

        /// <summary>
        /// Initializes the desktop alert.
        /// </summary>
        private void InitializeDesktopAlert()
        {
            // We set the colors to ControlText which adapts to the display.

            this.desktopAlert.CaptionAppearance.ForeColor = SystemColors.ControlText;
            this.desktopAlert.CaptionHotTrackAppearance.ForeColor = SystemColors.ControlText;

            System.Drawing.Icon icon = Resources.Nota_32;
            this.desktopAlert.Appearance.Image = icon.ToBitmap();
            this.desktopAlert.ImageSize = icon.Size;
            this.desktopAlert.AnimationStyleShow = AnimationStyle.Fade;
            this.desktopAlert.AnimationStyleAutoClose = AnimationStyle.Fade;

            this.desktopAlert.ButtonImageSize = new System.Drawing.Size(16, 16);
            UltraDesktopAlertButton button = this.desktopAlert.AlertButtons.Add("leer");
            button.ToolTipText = Util.LS("Marcar como leído");
            button.Appearance.Image = Resources.Leido.ToBitmap();

            UltraDesktopAlertButton snoozeButton = this.desktopAlert.AlertButtons.Add("snooze");
            snoozeButton.ToolTipText = String.Format(Util.LS("No volver a mostrar en {0} minutos(s)"), Util.Sesion.MinProgAlertas);
            snoozeButton.Appearance.Image = Resources.Reminder_32.ToBitmap();

            // Show the drop button if there is a popup menu tool.
            this.desktopAlert.DropDownButtonVisible = null != this.popupMenuTool ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;
        }

        /// <summary>
        /// Shows a new info window in the desktop alert.
        /// </summary>
        /// <param name="nota">The note.</param>
        public void OnReminderDue(Note nota, Util.Sesion.DATA_ALERTA dat)
        {
            // Every new alert clears the postpone request. A caller that reads PararNotas after
            // showing an alert sees it set only if snooze is clicked later.
            this.PararNotas = false;

            Color line1ForeColor = Color.Black;
            Color line2ForeColor = Color.Black;

            UltraDesktopAlertShowWindowInfo info = new UltraDesktopAlertShowWindowInfo();
            dbGest.Documentos doc=new dbGest.Documentos(dat.cnn , dat.idDocumento );
            string t = doc.Descripcion;
            if (!string.IsNullOrEmpty(t))
            {
                t += Environment.NewLine;
            }
            t += "[ " + System.IO.Path.GetFileName(doc.NomDocumento) + " ]";
            info.Caption = FormatLink(t, true);
            info.Text = FormatLink(" ", nota.Description, line1ForeColor, line2ForeColor);
            // The key comes from the note's DataKey. Alerts are told apart by this key, and the
            // alert data travels separately in Data so the click handlers can recover the
            // document.
            info.Key = nota.DataKey.ToString();
            info.Data = dat;

            // A negative coordinate means no alert has closed yet. A window that closed at a
            // negative position, such as on a monitor left of the primary one, also falls back to
            // the default placement.
            if (this.lastLocation.X >= 0 && this.lastLocation.Y >= 0)
            {
                info.ScreenPosition = ScreenPosition.Manual;
                info.ScreenLocation = this.lastLocation;
            }

            // Assigns a sound only when the stream has already been loaded. The getter is not used
            // to load it here.
            if (this.notifySound != null)
                info.Sound = NotifySound;

            DesktopAlertButtonsCollection allButtons = this.desktopAlert.AlertButtons;
            DesktopAlertVisibleButtonsCollection buttons = info.VisibleAlertButtons;
            // Shows only the read and snooze buttons on each window, whatever else exists in the
            // control's collection.
            buttons.Clear();
            buttons.Add(allButtons["leer"]);
            buttons.Add(allButtons["snooze"]);

            this.desktopAlert.Show(info);
        }

        /// <summary>
        /// Called when a link within the desktop alert window has been clicked.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnLinkClicked(object sender, DesktopAlertLinkClickedEventArgs e)
        {
            if (e.LinkType == DesktopAlertLinkType.Caption || e.LinkType == DesktopAlertLinkType.Text)
            {
                // Data is only set by OnReminderDue, so a failed cast or a non-positive id means
                // there is no document to open. The click is then ignored.
                Util.Sesion.DATA_ALERTA dat = e.WindowInfo.Data as Util.Sesion.DATA_ALERTA;
                if (dat != null && dat.idDocumento > 0)
                {
                    // Opening the document also marks the alert as read, before the editor is
                    // shown.
                    dbGest.LeeAlerta(dat.cnn, dat.idDocumento);
                    Util.EditarAlerta(dat.cnn, dat.idDocumento);
                }
            }
        }

        /// <summary>
        /// Called when a desktop alert is closing.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Event arguments</param>
        private void OnDesktopAlertClosing(object sender, DesktopAlertClosingEventArgs e)
        {
            // we'll keep track of the last location in which a window closes so we can
            // open the next window at the same location
            this.lastLocation = e.WindowInfo.Bounds.Location;
        }

        /// <summary>
        /// Called after a button on the window is clicked.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Event arguments</param>
        private void OnAlertButtonClicked(object sender, AlertButtonClickedEventArgs e)
        {
            // Keys are lower-cased so that "Leer" or "SNOOZE" from a menu tool match the helper's
            // cases.
            string buttonKey = e.Button.Key.ToLower();

            Util.Sesion.DATA_ALERTA dat = e.WindowInfo.Data as Util.Sesion.DATA_ALERTA;
            // The helper decides whether the window stays open. Unknown keys close it.
            e.CloseWindow = this.ButtonClickHelper(buttonKey, dat);
        }

        /// <summary>
        /// Called before the popup is shown allowing the dropdown to be configured.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event arguments</param>
        private void OnDropDownButtonClicked(object sender, DropDownButtonClickedEventArgs e)
        {
            // we'll sotre the window handle in the tag so we can use it later when closing the window
            this.popupMenuTool.Tag = e.WindowInfo;

            // popup the menu at drop down button
            Rectangle buttonRect = e.ButtonScreenRect;
            Point p = buttonRect.Location;
            // Offsets the point to the button's bottom-right corner, e.g. a 16x16 button at (100,
            // 50) gives (116, 66).
            p.Offset(buttonRect.Width, buttonRect.Height);
            this.popupMenuTool.ShowPopup(p, buttonRect, DropDownPosition.Default, e.WindowInfo.DesktopAlertWindow);
        }

        /// <summary>
        /// Called after a tool has been clicked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event arguments</param>
        private void OnToolClick(object sender, ToolClickEventArgs e)
        {
            string buttonKey = e.Tool.Key.ToLower();

            // see if the event was raised from the popup window
            UltraDesktopAlertWindowInfo info = this.popupMenuTool.Tag as UltraDesktopAlertWindowInfo;
            // A tool click with no remembered window does not run the helper. In that case Close
            // is reached only if IsOpen accepts a null info.
            bool closeWindow = true;
            if (info != null)
            {
                Util.Sesion.DATA_ALERTA dat = info.Data as Util.Sesion.DATA_ALERTA;
                closeWindow = this.ButtonClickHelper(buttonKey, dat);
            }

            // close the window
            if (closeWindow && this.desktopAlert.IsOpen(info))
                this.desktopAlert.Close(info);
        }

        /// <summary>
        /// Handles the click of an alert button either in the actual window or from a menu.
        /// </summary>
        /// <param name="buttonKey">It is one of the keys associated to buttons exposed by default in the window.</param>
        /// <returns>Indicates whether the window should be closed or not.</returns>
        private bool ButtonClickHelper(string buttonKey, Util.Sesion.DATA_ALERTA dat)
        {
            bool closeWindow = true;

            switch (buttonKey)
            {
                case "leer":
                    // Only a positive document id is recorded as read. Either way the window
                    // closes.
                    if (dat != null && dat.idDocumento > 0)
                        dbGest.LeeAlerta(dat.cnn, dat.idDocumento);
                    break;
                case "snooze":
                    // Snooze only raises the flag and closes this window. Honouring the delay of
                    // MinProgAlertas minutes is up to whoever reads PararNotas.
                    this.PararNotas = true;
                    break;
                case "tasks":
                    // Tasks, mail and find keep the window open. The helper gives them no other
                    // handling.
                    closeWindow = false;
                    break;
                case "mail":
                    closeWindow = false;
                    break;
                case "find":
                    closeWindow = false;
                    break;
                default:
                    break;
            }

            return closeWindow;
        }

        /// <summary>
        /// Wraps the text in a font tag.
        /// </summary>
        /// <param name="text">The original text.</param>
        /// <param name="bold">A flag indicating whether bold is to be applied to the text.</param>
        /// <returns>The formatted text.</returns>
        public static string FormatLink(string text, bool bold)
        {
            return string.Format(linkFormatString, text, bold ? "bold" : "normal");
        }

        /// <summary>
        /// Wraps the text in a font tag.
        /// </summary>
        /// <param name="line1Text">The original text (1st line).</param>
        /// <param name="line2Text">The original text (2nd line).</param>
        /// <param name="line1ForeColor">The text fore color for the 1st line.</param>
        /// <param name="line2ForeColor">The text fore color for the 2nd line.</param>
        /// <returns>The formatted text.</returns>
        public static string FormatLink(string line1Text, string line2Text, Color line1ForeColor, Color line2ForeColor)
        {
            // ToArgb includes the alpha byte, so for opaque colours the "x6" format gives eight
            // hex digits, e.g. black becomes ff000000.
            string hexColorLine1 = line1ForeColor.ToArgb().ToString("x6");
            string hexColorLine2 = line2ForeColor.ToArgb().ToString("x6");
            return string.Format(linkFormatStringMultiLine, line1Text, line2Text, hexColorLine1, hexColorLine2);
        }

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            // Unhooks first so no handler runs on this object while its sound and icon manager are
            // being released. The ToolClick handler on the shared toolbars manager would otherwise
            // keep this object reachable.
            this.HookEvents(false);

            if (this.notifySound != null)
            {
                // The stream is set to null afterwards, so a second Dispose skips it.
                this.notifySound.Close();
                this.notifySound.Dispose();
                this.notifySound = null;
            }

            if (this.iconManager != null)
            {
                this.iconManager.Dispose();
                this.iconManager = null;
            }
        }

        #endregion
    }
}
