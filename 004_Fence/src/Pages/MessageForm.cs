using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Fence.Controls;
using Fence.Engine.Entities;
using Fence.Properties;

namespace Fence.Pages
{
    /// <summary>
    /// Значок окна сообщения
    /// </summary>
    public enum MessageFormIcon
    {
        Information,
        Error,
        Question,
        Warning
    }

    /// <summary>
    /// Кнопки окна сообщения
    /// </summary>
    public enum MessageFormButtons
    {
        OK,
        YesNo
    }

    /// <summary>
    /// Окно сообщения: a small modal window with an icon, the text, an optional second text with
    /// details, and the buttons "ОК" or "Да"/"Нет". It is shown on the calling thread, so the
    /// engine's worker threads can show it too.
    /// </summary>
    public partial class MessageForm : Form
    {
        #region Константы
        private const int TEXT_MAX_WIDTH = 360;
        private const int MARGIN = 12;
        private const int BUTTON_SPACING = 8;
        private const int MIN_WIDTH = 260;
        #endregion

        /// <summary>
        /// Конструктор
        /// </summary>
        private MessageForm(string text, string caption, MessageFormIcon icon, MessageFormButtons buttons, string extra)
        {
            InitializeComponent();

            Text = caption;
            pbIcon.Image = GetIcon(icon).ToBitmap();

            lText.Text = text;
            lText.Size = MeasureText(lText);
            int bottom = Math.Max(pbIcon.Bottom, lText.Bottom);
            int right = lText.Right;

            // The details go under the text, in smaller grey letters.
            if (!String.IsNullOrEmpty(extra))
            {
                lExtra.Text = extra;
                lExtra.Location = new Point(lText.Left, bottom + BUTTON_SPACING);
                lExtra.Size = MeasureText(lExtra);
                lExtra.Visible = true;
                bottom = lExtra.Bottom;
                right = Math.Max(right, lExtra.Right);
            }

            FenceButton[] shown;
            if (buttons == MessageFormButtons.YesNo)
            {
                shown = new[] { bYes, bNo };
                bOK.Visible = false;
                AcceptButton = bYes;
                CancelButton = bNo;
                // Without a close button the answer is always Yes or No.
                ControlBox = false;
            }
            else
            {
                shown = new[] { bOK };
                bYes.Visible = false;
                bNo.Visible = false;
                AcceptButton = bOK;
                CancelButton = bOK;
            }

            // The buttons sit in a row at the bottom right.
            int buttonsWidth = shown.Length * bOK.Width + (shown.Length - 1) * BUTTON_SPACING;
            int width = Math.Max(MIN_WIDTH, Math.Max(right + MARGIN, buttonsWidth + 2 * MARGIN));
            int left = width - MARGIN - buttonsWidth;
            int top = bottom + 2 * MARGIN;
            foreach (FenceButton button in shown)
            {
                button.Location = new Point(left, top);
                left += button.Width + BUTTON_SPACING;
            }

            ClientSize = new Size(width, top + bOK.Height + MARGIN);
        }

        #region Методы
        /// <summary>
        /// Shows the message and returns the button pressed.
        /// </summary>
        /// <param name="text">Текст сообщения</param>
        /// <param name="caption">Заголовок окна</param>
        /// <param name="icon">Значок</param>
        /// <param name="buttons">Кнопки</param>
        /// <param name="extra">Second text, with details</param>
        public static DialogResult Show(string text, string caption, MessageFormIcon icon, MessageFormButtons buttons = MessageFormButtons.OK, string extra = null)
        {
            using (MessageForm form = new MessageForm(text, caption, icon, buttons, extra))
            {
                return form.ShowDialog();
            }
        }

        /// <summary>
        /// Offers an update: Yes downloads it, No declines it.
        /// </summary>
        public static DialogResult ShowUpdate(UpdateInfo updateInfo)
        {
            return Show(
                String.Format(Resources.S200502, updateInfo.Version),
                Resources.S200500,
                MessageFormIcon.Question,
                MessageFormButtons.YesNo,
                "Загрузить и установить обновление?"
            );
        }

        private static Icon GetIcon(MessageFormIcon icon)
        {
            switch (icon)
            {
                case MessageFormIcon.Error:
                    return SystemIcons.Error;
                case MessageFormIcon.Question:
                    return SystemIcons.Question;
                case MessageFormIcon.Warning:
                    return SystemIcons.Warning;
                default:
                    return SystemIcons.Information;
            }
        }

        /// <summary>
        /// Size of a label's text wrapped at TEXT_MAX_WIDTH.
        /// </summary>
        private static Size MeasureText(Label label)
        {
            return TextRenderer.MeasureText(label.Text, label.Font, new Size(TEXT_MAX_WIDTH, 0), TextFormatFlags.WordBreak);
        }

        private void StyleButton(FenceButton button)
        {
            button.Size = new Size(80, 26);
            button.Cursor = Cursors.Hand;
            button.StateCommon.Back.Color1 = Color.White;
            button.StateCommon.Back.Color2 = Color.FromArgb(224, 224, 224);
            button.StateCommon.Back.ColorStyle = PaletteColorStyle.RoundedTopLeftWhite;
            button.StateCommon.Border.Color1 = Color.FromArgb(160, 160, 160);
            button.StateCommon.Content.ShortText.Font = new Font("Tahoma", 9F);
            button.StateTracking.Back.Color2 = Color.FromArgb(178, 191, 233);
            button.OverrideFocus.Back.Color2 = Color.FromArgb(178, 191, 233);
        }
        #endregion
    }
}
