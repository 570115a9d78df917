namespace Galralio.Core.Enums;

/// <summary>
/// Explicit values 0 to 7. The low two bits pick the alignment (Start, Center, End or Fill), and
/// adding 4 sets expand. For example, CenterAndExpand 5 = Center 1 + 4.
/// </summary>
public enum HLayoutOptions
{
    /// <summary> Aligns the descendant at the beginning of the layout parent's container. </summary>
    Start = 0,

    /// <summary> Center the descendant within the layout parent's container. </summary>
    Center = 1,

    /// <summary> Aligns the descendant at the end of the layout parent's container. </summary>
    End = 2,

    /// <summary> Grow the descendant to fill the layout parent's container. </summary>
    Fill = 3,

    /// <summary> Aligns the descendant at the beginning of the layout parent's container allowing it to expand. </summary>
    StartAndExpand = 4,

    /// <summary> Center the descendant within the layout parent's container allowing it to expand. </summary>
    CenterAndExpand = 5,

    /// <summary> Aligns the descendant at the end of the layout parent's container allowing it to expand. </summary>
    EndAndExpand = 6,

    /// <summary> Grow the descendant to fill the layout parent's container allowing it to expand. </summary>
    FillAndExpand = 7,
}
