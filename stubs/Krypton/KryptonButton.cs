// Stand-in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit): KryptonButton, KryptonCheckButton
// and KryptonCheckSet. Written from Fence's callers: a WinForms Button (so an IButtonControl for
// AcceptButton/CancelButton) that draws its background, border, image and text from the palette state
// that fits the moment (disabled, pressed, tracking, checked, normal), falling back to StateCommon.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// A button drawn from palette states.
    /// </summary>
    public class KryptonButton : Button, IButtonControl
    {
        private bool _tracking;
        private bool _pressed;

        public KryptonButton()
        {
            BackColor = Color.Transparent;
            StateCommon = new PaletteState(UpdateLook);
            StateDisabled = new PaletteState(UpdateLook);
            StateNormal = new PaletteState(UpdateLook);
            StatePressed = new PaletteState(UpdateLook);
            StateTracking = new PaletteState(UpdateLook);
            OverrideDefault = new PaletteState(UpdateLook);
            OverrideFocus = new PaletteState(UpdateLook);
            Values = new ContentValues(this, UpdateLook);
        }

        public PaletteMode PaletteMode { get; set; }

        public PaletteState StateCommon { get; }

        public PaletteState StateDisabled { get; }

        public PaletteState StateNormal { get; }

        public PaletteState StatePressed { get; }

        public PaletteState StateTracking { get; }

        /// <summary>
        /// Applies over StateNormal while the button is the form's default button.
        /// </summary>
        public PaletteState OverrideDefault { get; }

        /// <summary>
        /// Applies over StateNormal while the button has the focus.
        /// </summary>
        public PaletteState OverrideFocus { get; }

        public ContentValues Values { get; }

        internal bool IsPressed
        {
            get { return _pressed && _tracking; }
        }

        internal bool IsTracking
        {
            get { return _tracking; }
        }

        internal void UpdateLook()
        {
            if (StateCommon.Content.ShortText.Font != null)
            {
                Font = StateCommon.Content.ShortText.Font;
            }
            Invalidate();
        }

        /// <summary>
        /// The palette state for the moment, or null when the plain normal state applies.
        /// </summary>
        internal virtual PaletteState CurrentState()
        {
            if (!Enabled)
            {
                return StateDisabled;
            }
            if (IsPressed)
            {
                return StatePressed;
            }
            if (IsTracking)
            {
                return StateTracking;
            }
            return null;
        }

        /// <summary>
        /// The states to take values from, the first one first.
        /// </summary>
        private List<PaletteState> Chain()
        {
            List<PaletteState> chain = new List<PaletteState>();
            PaletteState state = CurrentState();
            if (state == null)
            {
                if (Focused)
                {
                    chain.Add(OverrideFocus);
                }
                if (IsDefault)
                {
                    chain.Add(OverrideDefault);
                }
                state = StateNormal;
            }
            chain.Add(state);
            chain.Add(StateCommon);
            return chain;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            List<PaletteState> chain = Chain();
            Color back1 = PaletteChain.Pick(chain, s => s.Back.Color1, Color.Empty, SystemColors.Control);
            Color back2 = PaletteChain.Pick(chain, s => s.Back.Color2, Color.Empty, back1);
            PaletteColorStyle style = PaletteChain.Pick(chain, s => s.Back.ColorStyle, PaletteColorStyle.Inherit, PaletteColorStyle.Inherit);
            Color border = PaletteChain.Pick(chain, s => s.Border.Color1, Color.Empty, SystemColors.ControlDark);
            PaletteDrawBorders sides = PaletteChain.Pick(chain, s => s.Border.DrawBordersSet, null, PaletteDrawBorders.All).Value;
            InheritBool draw = PaletteChain.Pick(chain, s => s.Border.Draw, InheritBool.Inherit, InheritBool.True);
            int rounding = PaletteChain.Pick(chain, s => s.Border.RoundingSet, null, 0).Value;
            Color text = PaletteChain.Pick(chain, s => s.Content.ShortText.Color1, Color.Empty, Enabled ? ForeColor : SystemColors.GrayText);
            Font font = PaletteChain.Pick(chain, s => s.Content.ShortText.Font, null, Font);

            Graphics g = e.Graphics;
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            using (GraphicsPath path = Outline(r, sides, rounding))
            using (Brush brush = PaletteChain.IsGradient(back1, back2, style)
                ? (Brush)new LinearGradientBrush(ClientRectangle, back1, back2, LinearGradientMode.Vertical)
                : new SolidBrush(back1))
            {
                g.FillPath(brush, path);
            }
            if (draw != InheritBool.False)
            {
                using (Pen pen = new Pen(border))
                {
                    DrawEdges(g, pen, r, sides, rounding);
                }
            }

            // Image and text side by side, centred together.
            Image image = Values.Image;
            Size textSize = string.IsNullOrEmpty(Text) ? Size.Empty : TextRenderer.MeasureText(g, Text, font);
            int gap = image != null && textSize.Width > 0 ? 3 : 0;
            int x = Math.Max(0, (Width - ((image != null ? image.Width : 0) + gap + textSize.Width)) / 2);
            if (image != null)
            {
                int y = (Height - image.Height) / 2;
                if (Enabled)
                {
                    g.DrawImage(image, x, y, image.Width, image.Height);
                }
                else
                {
                    ControlPaint.DrawImageDisabled(g, image, x, y, Color.Transparent);
                }
                x += image.Width + gap;
            }
            if (textSize.Width > 0)
            {
                TextRenderer.DrawText(g, Text, font, new Rectangle(x, 0, Width - x, Height), text, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
        }

        /// <summary>
        /// The outline of the button; a corner is rounded when both its edges are drawn.
        /// </summary>
        private static GraphicsPath Outline(Rectangle r, PaletteDrawBorders sides, int radius)
        {
            bool[] round = RoundCorners(sides, radius);
            int d = radius * 2;
            GraphicsPath path = new GraphicsPath();
            if (round[0]) path.AddArc(r.Left, r.Top, d, d, 180, 90); else path.AddLine(r.Left, r.Top, r.Left, r.Top);
            if (round[1]) path.AddArc(r.Right - d, r.Top, d, d, 270, 90); else path.AddLine(r.Right, r.Top, r.Right, r.Top);
            if (round[2]) path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90); else path.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);
            if (round[3]) path.AddArc(r.Left, r.Bottom - d, d, d, 90, 90); else path.AddLine(r.Left, r.Bottom, r.Left, r.Bottom);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Draws the edges asked for, with the rounded corners of Outline.
        /// </summary>
        private static void DrawEdges(Graphics g, Pen pen, Rectangle r, PaletteDrawBorders sides, int radius)
        {
            bool[] round = RoundCorners(sides, radius);
            int d = radius * 2;
            int tl = round[0] ? radius : 0, tr = round[1] ? radius : 0, br = round[2] ? radius : 0, bl = round[3] ? radius : 0;
            if ((sides & PaletteDrawBorders.Top) != 0) g.DrawLine(pen, r.Left + tl, r.Top, r.Right - tr, r.Top);
            if ((sides & PaletteDrawBorders.Right) != 0) g.DrawLine(pen, r.Right, r.Top + tr, r.Right, r.Bottom - br);
            if ((sides & PaletteDrawBorders.Bottom) != 0) g.DrawLine(pen, r.Left + bl, r.Bottom, r.Right - br, r.Bottom);
            if ((sides & PaletteDrawBorders.Left) != 0) g.DrawLine(pen, r.Left, r.Top + tl, r.Left, r.Bottom - bl);
            if (round[0]) g.DrawArc(pen, r.Left, r.Top, d, d, 180, 90);
            if (round[1]) g.DrawArc(pen, r.Right - d, r.Top, d, d, 270, 90);
            if (round[2]) g.DrawArc(pen, r.Right - d, r.Bottom - d, d, d, 0, 90);
            if (round[3]) g.DrawArc(pen, r.Left, r.Bottom - d, d, d, 90, 90);
        }

        /// <summary>
        /// Top-left, top-right, bottom-right, bottom-left: rounded or not.
        /// </summary>
        private static bool[] RoundCorners(PaletteDrawBorders sides, int radius)
        {
            bool top = (sides & PaletteDrawBorders.Top) != 0, bottom = (sides & PaletteDrawBorders.Bottom) != 0;
            bool left = (sides & PaletteDrawBorders.Left) != 0, right = (sides & PaletteDrawBorders.Right) != 0;
            bool on = radius > 0;
            return new[] { on && top && left, on && top && right, on && bottom && right, on && bottom && left };
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _tracking = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _tracking = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _pressed = true;
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Invalidate();
            base.OnLostFocus(e);
        }
    }

    /// <summary>
    /// A button that stays pressed: a click checks it, or toggles it when it is in no check set
    /// (in a set a click never unchecks it, so the set keeps one checked button).
    /// </summary>
    public class KryptonCheckButton : KryptonButton
    {
        private bool _checked;

        public KryptonCheckButton()
        {
            StateCheckedNormal = new PaletteState(UpdateLook);
            StateCheckedPressed = new PaletteState(UpdateLook);
            StateCheckedTracking = new PaletteState(UpdateLook);
        }

        public PaletteState StateCheckedNormal { get; }

        public PaletteState StateCheckedPressed { get; }

        public PaletteState StateCheckedTracking { get; }

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value)
                {
                    return;
                }
                _checked = value;
                Invalidate();
                if (CheckSet != null)
                {
                    CheckSet.ButtonCheckedChanged(this);
                }
            }
        }

        /// <summary>
        /// The check set the button belongs to, if any.
        /// </summary>
        internal KryptonCheckSet CheckSet { get; set; }

        internal override PaletteState CurrentState()
        {
            if (!Enabled || !_checked)
            {
                return base.CurrentState();
            }
            if (IsPressed)
            {
                return StateCheckedPressed;
            }
            if (IsTracking)
            {
                return StateCheckedTracking;
            }
            return StateCheckedNormal;
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = CheckSet != null || !_checked;
            base.OnClick(e);
        }
    }

    /// <summary>
    /// The check buttons of a KryptonCheckSet, in the order they were added.
    /// </summary>
    public class KryptonCheckButtonCollection : Collection<KryptonCheckButton>
    {
        private readonly KryptonCheckSet _owner;

        internal KryptonCheckButtonCollection(KryptonCheckSet owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, KryptonCheckButton item)
        {
            base.InsertItem(index, item);
            item.CheckSet = _owner;
        }
    }

    /// <summary>
    /// Keeps exactly one of its check buttons checked and tells when that button changes.
    /// </summary>
    public class KryptonCheckSet : Component, ISupportInitialize
    {
        private KryptonCheckButton _checkedButton;

        public KryptonCheckSet(IContainer container)
        {
            container.Add(this);
            CheckButtons = new KryptonCheckButtonCollection(this);
        }

        /// <summary>
        /// Raised when CheckedButton changes, by a click or by code.
        /// </summary>
        public event EventHandler CheckedButtonChanged;

        public KryptonCheckButtonCollection CheckButtons { get; }

        public KryptonCheckButton CheckedButton
        {
            get { return _checkedButton; }
            set
            {
                if (_checkedButton == value)
                {
                    return;
                }
                // Set first: checking and unchecking the buttons below calls back into the set.
                _checkedButton = value;
                foreach (KryptonCheckButton button in CheckButtons)
                {
                    button.Checked = button == value;
                }
                CheckedButtonChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Position of CheckedButton in CheckButtons, or -1 when none is checked.
        /// </summary>
        public int CheckedIndex
        {
            get { return _checkedButton == null ? -1 : CheckButtons.IndexOf(_checkedButton); }
        }

        internal void ButtonCheckedChanged(KryptonCheckButton button)
        {
            if (button.Checked)
            {
                CheckedButton = button;
            }
            else if (button == _checkedButton)
            {
                _checkedButton = null;
                CheckedButtonChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        // The buttons are checked as they are set, so nothing waits for EndInit.
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
