// Stand-in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit): the palette state objects that
// Fence's controls expose (StateCommon, StateNormal, Override..., Back, Border, ShortText, Values).
// Written from Fence's callers. Each object tells its control when a value changes, so that the
// control can redraw; a colour that is Color.Empty, a font that is null or an enum that is Inherit
// means "not set here, take it from the next state".

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// Background of a palette state.
    /// </summary>
    public class PaletteBack
    {
        private readonly Action _changed;
        private Color _color1 = Color.Empty;
        private Color _color2 = Color.Empty;
        private PaletteColorStyle _colorStyle;
        private PaletteImageStyle _imageStyle;
        private Image _image;

        internal PaletteBack(Action changed)
        {
            _changed = changed;
        }

        public Color Color1
        {
            get { return _color1; }
            set { _color1 = value; _changed(); }
        }

        public Color Color2
        {
            get { return _color2; }
            set { _color2 = value; _changed(); }
        }

        public PaletteColorStyle ColorStyle
        {
            get { return _colorStyle; }
            set { _colorStyle = value; _changed(); }
        }

        public PaletteImageStyle ImageStyle
        {
            get { return _imageStyle; }
            set { _imageStyle = value; _changed(); }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; _changed(); }
        }
    }

    /// <summary>
    /// Border of a palette state.
    /// </summary>
    public class PaletteBorder
    {
        private readonly Action _changed;
        private Color _color1 = Color.Empty;
        private Color _color2 = Color.Empty;
        private PaletteColorStyle _colorStyle;
        private PaletteDrawBorders? _drawBorders;
        private PaletteImageStyle _imageStyle;
        private int? _rounding;
        private InheritBool _draw;

        internal PaletteBorder(Action changed)
        {
            _changed = changed;
        }

        public Color Color1
        {
            get { return _color1; }
            set { _color1 = value; _changed(); }
        }

        public Color Color2
        {
            get { return _color2; }
            set { _color2 = value; _changed(); }
        }

        public PaletteColorStyle ColorStyle
        {
            get { return _colorStyle; }
            set { _colorStyle = value; _changed(); }
        }

        /// <summary>
        /// Edges to draw; all of them until set.
        /// </summary>
        public PaletteDrawBorders DrawBorders
        {
            get { return _drawBorders ?? PaletteDrawBorders.All; }
            set { _drawBorders = value; _changed(); }
        }

        public PaletteImageStyle ImageStyle
        {
            get { return _imageStyle; }
            set { _imageStyle = value; _changed(); }
        }

        /// <summary>
        /// Corner radius in pixels.
        /// </summary>
        public int Rounding
        {
            get { return _rounding ?? 0; }
            set { _rounding = value; _changed(); }
        }

        public InheritBool Draw
        {
            get { return _draw; }
            set { _draw = value; _changed(); }
        }

        internal PaletteDrawBorders? DrawBordersSet
        {
            get { return _drawBorders; }
        }

        internal int? RoundingSet
        {
            get { return _rounding; }
        }
    }

    /// <summary>
    /// Colours and font of a text (ShortText).
    /// </summary>
    public class PaletteText
    {
        private readonly Action _changed;
        private Color _color1 = Color.Empty;
        private Color _color2 = Color.Empty;
        private PaletteColorStyle _colorStyle;
        private Font _font;
        private PaletteImageStyle _imageStyle;
        private PaletteTextTrim _trim;
        private PaletteRelativeAlign _textV;

        internal PaletteText(Action changed)
        {
            _changed = changed;
        }

        public Color Color1
        {
            get { return _color1; }
            set { _color1 = value; _changed(); }
        }

        public Color Color2
        {
            get { return _color2; }
            set { _color2 = value; _changed(); }
        }

        public PaletteColorStyle ColorStyle
        {
            get { return _colorStyle; }
            set { _colorStyle = value; _changed(); }
        }

        public Font Font
        {
            get { return _font; }
            set { _font = value; _changed(); }
        }

        public PaletteImageStyle ImageStyle
        {
            get { return _imageStyle; }
            set { _imageStyle = value; _changed(); }
        }

        public PaletteTextTrim Trim
        {
            get { return _trim; }
            set { _trim = value; _changed(); }
        }

        public PaletteRelativeAlign TextV
        {
            get { return _textV; }
            set { _textV = value; _changed(); }
        }
    }

    /// <summary>
    /// Content of a palette state: its text, and the shortcuts Color1/Font to that text
    /// that the input controls use, plus the padding of grid headers.
    /// </summary>
    public class PaletteContent
    {
        private readonly Action _changed;
        private Padding? _padding;

        internal PaletteContent(Action changed)
        {
            _changed = changed;
            ShortText = new PaletteText(changed);
        }

        public PaletteText ShortText { get; }

        public Color Color1
        {
            get { return ShortText.Color1; }
            set { ShortText.Color1 = value; }
        }

        public Font Font
        {
            get { return ShortText.Font; }
            set { ShortText.Font = value; }
        }

        public Padding Padding
        {
            get { return _padding ?? Padding.Empty; }
            set { _padding = value; _changed(); }
        }

        internal Padding? PaddingSet
        {
            get { return _padding; }
        }
    }

    /// <summary>
    /// One state of a control (normal, pressed, checked, ...): background, border and content.
    /// </summary>
    public class PaletteState
    {
        internal PaletteState(Action changed)
        {
            Back = new PaletteBack(changed);
            Border = new PaletteBorder(changed);
            Content = new PaletteContent(changed);
        }

        public PaletteBack Back { get; }

        public PaletteBorder Border { get; }

        public PaletteContent Content { get; }
    }

    /// <summary>
    /// One state of a combo box: the box itself and the items of its list.
    /// </summary>
    public class PaletteComboBoxState
    {
        internal PaletteComboBoxState(Action changed)
        {
            ComboBox = new PaletteState(changed);
            Item = new PaletteState(changed);
        }

        public PaletteState ComboBox { get; }

        public PaletteState Item { get; }
    }

    /// <summary>
    /// One state of a grid: its background, data cells and column headers.
    /// </summary>
    public class PaletteGridState
    {
        private readonly Action _changed;
        private PaletteBackStyle _backStyle;

        internal PaletteGridState(Action changed)
        {
            _changed = changed;
            Background = new PaletteBack(changed);
            DataCell = new PaletteState(changed);
            HeaderColumn = new PaletteState(changed);
        }

        public PaletteBackStyle BackStyle
        {
            get { return _backStyle; }
            set { _backStyle = value; _changed(); }
        }

        public PaletteBack Background { get; }

        public PaletteState DataCell { get; }

        public PaletteState HeaderColumn { get; }
    }

    /// <summary>
    /// Look of a border edge line.
    /// </summary>
    public class PaletteBorderEdge
    {
        private readonly Action _changed;
        private Color _color1 = Color.Empty;
        private PaletteImageStyle _imageStyle;
        private int _width = 1;

        internal PaletteBorderEdge(Action changed)
        {
            _changed = changed;
        }

        public Color Color1
        {
            get { return _color1; }
            set { _color1 = value; _changed(); }
        }

        public PaletteImageStyle ImageStyle
        {
            get { return _imageStyle; }
            set { _imageStyle = value; _changed(); }
        }

        /// <summary>
        /// Thickness of the line in pixels.
        /// </summary>
        public int Width
        {
            get { return _width; }
            set { _width = value; _changed(); }
        }
    }

    /// <summary>
    /// The values a control shows. Text is the control's own Text.
    /// </summary>
    public class ContentValues
    {
        private readonly Control _owner;
        private readonly Action _changed;
        private string _extraText = string.Empty;
        private Image _image;
        private Color _imageTransparentColor = Color.Empty;

        internal ContentValues(Control owner, Action changed)
        {
            _owner = owner;
            _changed = changed;
        }

        public string Text
        {
            get { return _owner.Text; }
            set { _owner.Text = value; }
        }

        /// <summary>
        /// Second text of the control (kept as a value).
        /// </summary>
        public string ExtraText
        {
            get { return _extraText; }
            set { _extraText = value; _changed(); }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; _changed(); }
        }

        /// <summary>
        /// Colour of the image that is drawn transparent (kept as a value).
        /// </summary>
        public Color ImageTransparentColor
        {
            get { return _imageTransparentColor; }
            set { _imageTransparentColor = value; _changed(); }
        }
    }

    /// <summary>
    /// Picks a value along a chain of palette states, the first state first.
    /// </summary>
    internal static class PaletteChain
    {
        public static T Pick<T>(IEnumerable<PaletteState> chain, Func<PaletteState, T> value, T unset, T fallback)
        {
            foreach (PaletteState state in chain)
            {
                T v = value(state);
                if (!EqualityComparer<T>.Default.Equals(v, unset))
                {
                    return v;
                }
            }

            return fallback;
        }

        /// <summary>
        /// True when a background is drawn as a gradient rather than with Color1 alone.
        /// </summary>
        public static bool IsGradient(Color color1, Color color2, PaletteColorStyle style)
        {
            return !color2.IsEmpty && color2 != color1 && style != PaletteColorStyle.SolidRectangular;
        }
    }
}
