namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Mixes horizontal values (Left, Right) with vertical ones (Top, Bottom, Middle). Center is
    /// the zero default.
    /// </summary>
    public enum AnnotationAlign
    {
        Center,//'center',
        Left,//'left',
        Right,//'right',
        Middle,//'middle',
        Top,//'top',
        Bottom//'bottom',
    }
}
