// Stand-in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit): KryptonLabel and KryptonLinkLabel.
// Written from Fence's callers: a plain WinForms Label that sizes itself to its text, takes its colour
// and font from the palette, and draws the disabled colour the palette gives.

using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// A label that sizes itself to its text, on a transparent background.
    /// </summary>
    public class KryptonLabel : Label
    {
        public KryptonLabel()
        {
            AutoSize = true;
            BackColor = Color.Transparent;
            StateCommon = new PaletteContent(UpdateLook);
            StateDisabled = new PaletteContent(UpdateLook);
            Values = new ContentValues(this, UpdateLook);
        }

        public PaletteMode PaletteMode { get; set; }

        public PaletteContent StateCommon { get; }

        public PaletteContent StateDisabled { get; }

        public ContentValues Values { get; }

        /// <summary>
        /// Text colour while enabled; Color.Empty keeps ForeColor.
        /// </summary>
        internal virtual Color EnabledColor
        {
            get { return StateCommon.ShortText.Color1; }
        }

        /// <summary>
        /// Text font while enabled; null keeps Font.
        /// </summary>
        internal virtual Font EnabledFont
        {
            get { return StateCommon.ShortText.Font; }
        }

        internal void UpdateLook()
        {
            if (!EnabledColor.IsEmpty)
            {
                ForeColor = EnabledColor;
            }
            if (EnabledFont != null)
            {
                Font = EnabledFont;
            }
            Image = Values.Image;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color disabled = StateDisabled.ShortText.Color1;
            if (Enabled || disabled.IsEmpty)
            {
                base.OnPaint(e);
                return;
            }

            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, disabled, TextFormatFlags.Left | TextFormatFlags.Top);
        }
    }

    /// <summary>
    /// A label that acts as a link: a hand cursor and LinkClicked on a click. The link is never
    /// marked visited, so OverrideNotVisited applies over StateCommon while enabled.
    /// </summary>
    public class KryptonLinkLabel : KryptonLabel
    {
        public KryptonLinkLabel()
        {
            Cursor = Cursors.Hand;
            OverrideNotVisited = new PaletteContent(UpdateLook);
        }

        public event EventHandler LinkClicked;

        public PaletteContent OverrideNotVisited { get; }

        internal override Color EnabledColor
        {
            get { return OverrideNotVisited.ShortText.Color1.IsEmpty ? base.EnabledColor : OverrideNotVisited.ShortText.Color1; }
        }

        internal override Font EnabledFont
        {
            get { return OverrideNotVisited.ShortText.Font ?? base.EnabledFont; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            LinkClicked?.Invoke(this, EventArgs.Empty);
        }
    }
}
