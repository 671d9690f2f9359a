// Stand-in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit): the palette enums that Fence uses.
// Written from Fence's callers. The designer files also store some values as plain numbers
// (PaletteColorStyle 2, 14 and 47, PaletteBackStyle 40, PaletteMode 9); any number casts to these enums.

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// How a background or text is coloured. SolidRectangular is drawn with Color1 alone; every
    /// other style is drawn as a vertical gradient from Color1 to Color2 when Color2 is set.
    /// </summary>
    public enum PaletteColorStyle
    {
        Inherit,
        Dashed,
        RoundedRectangularVertical,
        RoundedTopLeftWhite,
        SolidRectangular,
        Switch25
    }

    /// <summary>
    /// The edges of a border that are drawn.
    /// </summary>
    [System.Flags]
    public enum PaletteDrawBorders
    {
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8,
        All = Top | Bottom | Left | Right
    }

    /// <summary>
    /// Whether a palette value is on, off or taken from the next palette state.
    /// </summary>
    public enum InheritBool
    {
        Inherit,
        True,
        False
    }

    /// <summary>
    /// How a palette image is placed (kept as a value).
    /// </summary>
    public enum PaletteImageStyle
    {
        Inherit
    }

    /// <summary>
    /// How a text that does not fit is cut (kept as a value).
    /// </summary>
    public enum PaletteTextTrim
    {
        Inherit
    }

    /// <summary>
    /// Vertical placement of a text (kept as a value).
    /// </summary>
    public enum PaletteRelativeAlign
    {
        Near
    }

    /// <summary>
    /// Background style of a grid (kept as a value; the callers only store a number).
    /// </summary>
    public enum PaletteBackStyle
    {
    }

    /// <summary>
    /// The colour scheme a control asks for (kept as a value; the palette values the code sets are drawn).
    /// </summary>
    public enum PaletteMode
    {
        Custom,
        Office2007Black,
        Office2007Blue,
        Office2007Silver,
        ProfessionalOffice2003,
        ProfessionalSystem
    }
}
