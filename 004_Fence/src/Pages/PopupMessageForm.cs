using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Fence.Pages
{
    /// <summary>
    /// Всплывающее окно серверного сообщения: shows a message the server sent, with its header.
    /// </summary>
    public partial class PopupMessageForm : TrayPopupForm
    {
        /// <summary>
        /// Gap in pixels between the message and the button, and below the button.
        /// </summary>
        private const int BUTTON_MARGIN = 12;

        /// <summary>
        /// Set each time the popup closes: Main waits on it before it shows the next server message.
        /// </summary>
        private readonly EventWaitHandle _closedEvent = new EventWaitHandle(false, EventResetMode.AutoReset, @"Local\84AFCA7D-92B5-48cb-A5FC-024D2521FE83");

        /// <summary>
        /// Заголовок сообщения
        /// </summary>
        public string Header
        {
            get { return lHeader.Text; }
            set { lHeader.Text = value; }
        }

        /// <summary>
        /// Текст сообщения
        /// </summary>
        public string Message
        {
            get { return lMessage.Text; }
            set
            {
                // The window grows with the text; the position is set after it.
                lMessage.Text = value;
                lMessage.Height = TextRenderer.MeasureText(value, lMessage.Font, new Size(lMessage.Width, 0), TextFormatFlags.WordBreak).Height;
                bOK.Top = lMessage.Bottom + BUTTON_MARGIN;
                ClientSize = new Size(ClientSize.Width, bOK.Bottom + BUTTON_MARGIN);
            }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public PopupMessageForm()
        {
            InitializeComponent();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (!Visible)
                _closedEvent.Set();
        }
    }
}
