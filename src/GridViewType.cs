namespace GallaRen
{
    /// <summary>
    /// The grid views that a layout command selects.
    /// </summary>
    public enum GridViewType
    {
        FullScreen,
        Grid_2x2,
        Grid_3x2,
        Grid_3x3,
        Grid_4x4
    }
}
