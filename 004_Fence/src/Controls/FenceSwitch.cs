using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Fence.Engine.Entities;

namespace Fence.Controls
{
    /// <summary>
    /// Обработчик изменения состояния переключателя
    /// </summary>
    public delegate void CheckedChangedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Names shown on the switch's two buttons.
    /// </summary>
    public enum FenceSwitchButtonNames
    {
        OnOff
    }

    /// <summary>
    /// Переключатель из двух кнопок (вкл./выкл.). The pressed button shows the state; in the Unset
    /// state neither is pressed. Setting State raises CheckedChanged when the state changes,
    /// SetState does not.
    /// </summary>
    public class FenceSwitch : UserControl
    {
        #region Служебные переменные
        private KryptonCheckButton bOn;
        private KryptonCheckButton bOff;
        private SwitchState _state = SwitchState.Off;
        private FenceSwitchButtonNames _buttonsNames = FenceSwitchButtonNames.OnOff;
        private int _buttonsWidth = 55;
        #endregion

        /// <summary>
        /// Raised when State changes by the user's click or by setting State.
        /// </summary>
        public event CheckedChangedEventHandler CheckedChanged;

        /// <summary>
        /// Конструктор
        /// </summary>
        public FenceSwitch()
        {
            bOn = CreateButton("bOn", "Вкл.");
            bOff = CreateButton("bOff", "Выкл.");
            bOn.Click += bOn_Click;
            bOff.Click += bOff_Click;
            Controls.Add(bOn);
            Controls.Add(bOff);
            Size = new Size(_buttonsWidth * 2, 22);
            ShowState();
        }

        #region Свойства
        /// <summary>
        /// Состояние переключателя. Setting a new value raises CheckedChanged.
        /// </summary>
        public SwitchState State
        {
            get { return _state; }
            set
            {
                if (_state == value)
                {
                    return;
                }

                SetState(value);
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Text of the On button.
        /// </summary>
        public string ButtonOnText
        {
            get { return bOn.Text; }
            set { bOn.Text = value; }
        }

        /// <summary>
        /// Text of the Off button.
        /// </summary>
        public string ButtonOffText
        {
            get { return bOff.Text; }
            set { bOff.Text = value; }
        }

        /// <summary>
        /// The pair of names on the buttons; setting it puts that pair's texts on them.
        /// </summary>
        public FenceSwitchButtonNames ButtonsNames
        {
            get { return _buttonsNames; }
            set
            {
                _buttonsNames = value;
                ButtonOnText = "Вкл.";
                ButtonOffText = "Выкл.";
            }
        }

        /// <summary>
        /// Width of each button in pixels.
        /// </summary>
        public int ButtonsWidth
        {
            get { return _buttonsWidth; }
            set
            {
                _buttonsWidth = value;
                PerformLayout();
            }
        }
        #endregion

        #region Методы
        /// <summary>
        /// Sets the state without raising CheckedChanged.
        /// </summary>
        public void SetState(SwitchState state)
        {
            _state = state;
            ShowState();
        }

        private void ShowState()
        {
            bOn.Checked = _state == SwitchState.On;
            bOff.Checked = _state == SwitchState.Off;
        }

        private KryptonCheckButton CreateButton(string name, string text)
        {
            KryptonCheckButton button = new KryptonCheckButton();
            button.Name = name;
            button.Text = text;
            button.TabStop = false;
            button.Cursor = Cursors.Hand;
            button.StateCommon.Back.Color1 = Color.White;
            button.StateCommon.Back.Color2 = Color.FromArgb(225, 225, 225);
            button.StateCommon.Border.Color1 = Color.FromArgb(160, 160, 160);
            button.StateCommon.Content.ShortText.Color1 = Color.DimGray;
            button.StateCommon.Content.ShortText.Font = new Font("Tahoma", 8.25F);
            button.StateTracking.Back.Color2 = Color.FromArgb(178, 191, 233);
            button.StateCheckedNormal.Back.Color1 = Color.FromArgb(45, 62, 123);
            button.StateCheckedNormal.Back.Color2 = Color.FromArgb(45, 62, 123);
            button.StateCheckedNormal.Content.ShortText.Color1 = Color.White;
            button.StateCheckedTracking.Back.Color1 = Color.FromArgb(45, 62, 123);
            button.StateCheckedTracking.Back.Color2 = Color.FromArgb(45, 62, 123);
            button.StateCheckedTracking.Content.ShortText.Color1 = Color.White;
            button.StateCheckedPressed.Back.Color1 = Color.FromArgb(45, 62, 123);
            button.StateCheckedPressed.Back.Color2 = Color.FromArgb(45, 62, 123);
            button.StateCheckedPressed.Content.ShortText.Color1 = Color.White;
            return button;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            // On on the left, Off on the right, each ButtonsWidth wide and as high as the switch.
            bOn.SetBounds(0, 0, _buttonsWidth, Height);
            bOff.SetBounds(_buttonsWidth, 0, _buttonsWidth, Height);
            base.OnLayout(e);
        }
        #endregion

        #region События
        private void bOn_Click(object sender, EventArgs e)
        {
            // The click has toggled the button itself; the state decides what is shown.
            ShowState();
            State = SwitchState.On;
        }

        private void bOff_Click(object sender, EventArgs e)
        {
            ShowState();
            State = SwitchState.Off;
        }
        #endregion
    }
}
