// Stand-in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit): KryptonRadioButton, KryptonCheckBox,
// KryptonTextBox, KryptonComboBox and KryptonDateTimePicker. Written from Fence's callers: the plain
// WinForms controls, taking their colour and font from the palette.

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// A radio button; the radio buttons of one container exclude each other.
    /// </summary>
    public class KryptonRadioButton : RadioButton
    {
        public KryptonRadioButton()
        {
            AutoSize = true;
            BackColor = Color.Transparent;
            StateCommon = new PaletteContent(UpdateLook);
            Values = new ContentValues(this, UpdateLook);
            Size = GetPreferredSize(Size.Empty);
        }

        public PaletteMode PaletteMode { get; set; }

        public PaletteContent StateCommon { get; }

        public ContentValues Values { get; }

        private void UpdateLook()
        {
            if (!StateCommon.ShortText.Color1.IsEmpty)
            {
                ForeColor = StateCommon.ShortText.Color1;
            }
            if (StateCommon.ShortText.Font != null)
            {
                Font = StateCommon.ShortText.Font;
            }
            Image = Values.Image;
        }

        // Mono's RadioButton does not follow AutoSize by itself, so the size is kept to the preferred one here.
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (AutoSize)
            {
                Size size = GetPreferredSize(Size.Empty);
                width = size.Width;
                height = size.Height;
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Size = GetPreferredSize(Size.Empty);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Size = GetPreferredSize(Size.Empty);
        }
    }

    /// <summary>
    /// A check box.
    /// </summary>
    public class KryptonCheckBox : CheckBox
    {
        public KryptonCheckBox()
        {
            AutoSize = true;
            BackColor = Color.Transparent;
            StateCommon = new PaletteContent(UpdateLook);
            Values = new ContentValues(this, UpdateLook);
        }

        public PaletteMode PaletteMode { get; set; }

        public PaletteContent StateCommon { get; }

        public ContentValues Values { get; }

        private void UpdateLook()
        {
            if (!StateCommon.ShortText.Color1.IsEmpty)
            {
                ForeColor = StateCommon.ShortText.Color1;
            }
            if (StateCommon.ShortText.Font != null)
            {
                Font = StateCommon.ShortText.Font;
            }
            Image = Values.Image;
        }
    }

    /// <summary>
    /// A text box. A border that is drawn is a single line; the border colours are kept as values.
    /// </summary>
    public class KryptonTextBox : TextBox
    {
        public KryptonTextBox()
        {
            StateCommon = new PaletteState(UpdateLook);
        }

        public PaletteMode PaletteMode { get; set; }

        public PaletteState StateCommon { get; }

        private void UpdateLook()
        {
            if (StateCommon.Content.Font != null)
            {
                Font = StateCommon.Content.Font;
            }
            PaletteBorder border = StateCommon.Border;
            if (border.DrawBordersSet.HasValue || border.Draw != InheritBool.Inherit)
            {
                BorderStyle = border.Draw == InheritBool.False || border.DrawBorders == 0 ? BorderStyle.None : BorderStyle.FixedSingle;
            }
        }
    }

    /// <summary>
    /// A combo box. The box takes its text colour and font from StateActive while it has the focus and
    /// from StateNormal otherwise, then from StateCommon; the item and border values are kept as values.
    /// </summary>
    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        private bool _active;

        public KryptonComboBox()
        {
            StateCommon = new PaletteComboBoxState(UpdateLook);
            StateNormal = new PaletteComboBoxState(UpdateLook);
            StateActive = new PaletteComboBoxState(UpdateLook);
            StateTracking = new PaletteComboBoxState(UpdateLook);
        }

        public PaletteMode PaletteMode { get; set; }

        public PaletteComboBoxState StateCommon { get; }

        public PaletteComboBoxState StateNormal { get; }

        public PaletteComboBoxState StateActive { get; }

        public PaletteComboBoxState StateTracking { get; }

        private void UpdateLook()
        {
            PaletteState[] chain = { _active ? StateActive.ComboBox : StateNormal.ComboBox, StateCommon.ComboBox };
            Color color = PaletteChain.Pick(chain, s => s.Content.Color1, Color.Empty, Color.Empty);
            Font font = PaletteChain.Pick(chain, s => s.Content.Font, null, null);
            if (!color.IsEmpty)
            {
                ForeColor = color;
            }
            if (font != null && !font.Equals(Font))
            {
                Font = font;
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            _active = true;
            UpdateLook();
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            _active = false;
            UpdateLook();
            base.OnLeave(e);
        }

        // The palette applies as it is set, so nothing waits for EndInit.
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// A date and time picker. Its font comes from StateActive while it has the focus and from
    /// StateNormal otherwise, then from StateCommon. Value takes any DateTime: one before MinDate
    /// (the code keeps times of day on the date 0001-01-02) is shown moved on by whole days.
    /// </summary>
    public class KryptonDateTimePicker : DateTimePicker
    {
        private bool _active;
        private int _dayShift;
        private bool _setting;

        public KryptonDateTimePicker()
        {
            StateCommon = new PaletteState(UpdateLook);
            StateNormal = new PaletteState(UpdateLook);
            StateActive = new PaletteState(UpdateLook);
        }

        public PaletteMode PaletteMode { get; set; }

        public PaletteState StateCommon { get; }

        public PaletteState StateNormal { get; }

        public PaletteState StateActive { get; }

        /// <summary>
        /// The date the drop-down calendar marks as today (kept as a value).
        /// </summary>
        public DateTime CalendarTodayDate { get; set; } = DateTime.Today;

        public new DateTime Value
        {
            get { return base.Value.AddDays(-_dayShift); }
            set
            {
                DateTime old = Value;
                _setting = true;
                try
                {
                    _dayShift = value < MinDate ? (MinDate.Date - value.Date).Days : 0;
                    base.Value = value.AddDays(_dayShift);
                }
                finally
                {
                    _setting = false;
                }
                if (old != value)
                {
                    OnValueChanged(EventArgs.Empty);
                }
            }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            if (!_setting)
            {
                base.OnValueChanged(eventargs);
            }
        }

        private void UpdateLook()
        {
            PaletteState[] chain = { _active ? StateActive : StateNormal, StateCommon };
            Font font = PaletteChain.Pick(chain, s => s.Content.Font, null, null);
            if (font != null && !font.Equals(Font))
            {
                Font = font;
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            _active = true;
            UpdateLook();
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            _active = false;
            UpdateLook();
            base.OnLeave(e);
        }
    }
}
