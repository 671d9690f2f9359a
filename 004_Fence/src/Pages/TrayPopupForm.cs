using System;
using System.Drawing;
using System.Windows.Forms;
using Fence.Controls;
using Fence.Engine.Modules;

namespace Fence.Pages
{
    /// <summary>
    /// Base of the tray popups (OpenFromTray, RunFilterFromTray, StopFilterFromTray, AllowResource,
    /// PopupMessageForm). Main creates each popup once and shows it again and again, so closing a
    /// popup only hides it.
    /// </summary>
    public class TrayPopupForm : FenceForm
    {
        /// <summary>
        /// Gap in pixels between the popup and the taskbar or the screen edge.
        /// </summary>
        private const int TRAY_MARGIN = 8;

        /// <summary>
        /// Конструктор
        /// </summary>
        public TrayPopupForm()
        {
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
        }

        /// <summary>
        /// Puts the popup next to the tray, at the end of the taskbar that Taskbar reports. Where
        /// the taskbar cannot be asked (no user32/shell32, as under Mono), or it reports no bounds,
        /// the popup goes to the bottom right corner of the working area.
        /// </summary>
        public void SetPositionNearTray()
        {
            Taskbar taskbar = null;
            try
            {
                taskbar = new Taskbar();
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }

            if (taskbar == null || taskbar.Bounds.IsEmpty)
            {
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                Left = area.Right - Width - TRAY_MARGIN;
                Top = area.Bottom - Height - TRAY_MARGIN;
                return;
            }

            // The tray is at the right end of a horizontal taskbar and at the bottom end of a
            // vertical one.
            Rectangle bar = taskbar.Bounds;
            switch (taskbar.Position)
            {
                case TaskbarPosition.Top:
                    Left = bar.Right - Width - TRAY_MARGIN;
                    Top = bar.Bottom + TRAY_MARGIN;
                    break;
                case TaskbarPosition.Left:
                    Left = bar.Right + TRAY_MARGIN;
                    Top = bar.Bottom - Height - TRAY_MARGIN;
                    break;
                case TaskbarPosition.Right:
                    Left = bar.Left - Width - TRAY_MARGIN;
                    Top = bar.Bottom - Height - TRAY_MARGIN;
                    break;
                default:
                    Left = bar.Right - Width - TRAY_MARGIN;
                    Top = bar.Top - Height - TRAY_MARGIN;
                    break;
            }
        }

        /// <summary>
        /// Checks the password typed into the box with AppData; a wrong one is told and selected.
        /// A check that could not be made has already told the user why.
        /// </summary>
        protected bool CheckPassword(TextBox box)
        {
            bool passwordValid;
            Cursor = Cursors.WaitCursor;
            bool passwordChecked = AppData.CheckPassword(box.Text, out passwordValid);
            Cursor = Cursors.Default;

            if (passwordChecked && !passwordValid)
            {
                MessageForm.Show("Неверный пароль.", Text, MessageFormIcon.Warning, MessageFormButtons.OK);
                box.SelectAll();
            }

            return passwordChecked && passwordValid;
        }

        /// <summary>
        /// The popups' cancel button: a popup is not modal, so the button closes it itself.
        /// </summary>
        protected void bCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing by the user or by Main's Close() only hides the popup, so that Main can show it
        /// again. Closing for the program's exit goes on.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }

            base.OnFormClosing(e);
        }
    }
}
