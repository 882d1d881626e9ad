/// <summary>
/// Layer names with explicit values, from Windows at 0 to Bottom at 7.
/// </summary>
public enum LayerString
{
    Windows = 0,
    PreWindows = 1,
    Top = 2,
    Menus = 3,
    OverDefault2 = 4,
    OverDefault = 5,
    Default = 6,
    Bottom = 7
}
