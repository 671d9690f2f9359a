using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fence.Controls
{
    /// <summary>
    /// Base of the program's windows (Main, Register, SwitchSet): a fixed window without the
    /// system buttons, with its own close button in the top right corner, and the start timer
    /// that the derived forms enable in their InitializeComponent.
    /// </summary>
    public class FenceForm : Form
    {
        #region Элементы формы
        /// <summary>
        /// Start timer. It exists before the derived InitializeComponent runs, which enables it.
        /// </summary>
        protected Timer tStart;

        /// <summary>
        /// The form's own close button.
        /// </summary>
        private FenceButton bClose;
        #endregion

        /// <summary>
        /// Конструктор
        /// </summary>
        public FenceForm()
        {
            tStart = new Timer();
            tStart.Tick += tStart_Tick;

            // The caption keeps the window's text; closing goes through the own close button.
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;

            // Added first, so it stays above the controls the derived form adds.
            bClose = new FenceButton();
            bClose.Name = "bClose";
            bClose.Text = "×";
            bClose.TabStop = false;
            bClose.Cursor = Cursors.Hand;
            bClose.Size = new Size(22, 22);
            bClose.StateCommon.Back.Color1 = Color.White;
            bClose.StateCommon.Border.Color1 = Color.Gray;
            bClose.StateCommon.Content.ShortText.Color1 = Color.DimGray;
            bClose.StateCommon.Content.ShortText.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            bClose.StateTracking.Back.Color1 = Color.FromArgb(178, 191, 233);
            bClose.Click += bClose_Click;
            Controls.Add(bClose);
        }

        #region Системные события
        /// <summary>
        /// What the form's own close button does. By default it closes the form.
        /// </summary>
        protected virtual void ButtonCloseClick()
        {
            Close();
        }

        /// <summary>
        /// The start timer's tick. By default it only stops the timer.
        /// </summary>
        protected virtual void tStart_Tick(object sender, EventArgs e)
        {
            tStart.Stop();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // The close button keeps to the top right corner whatever size the form is given.
            bClose.Location = new Point(ClientSize.Width - bClose.Width - 4, 4);
            base.OnLayout(levent);
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            ButtonCloseClick();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                tStart.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
