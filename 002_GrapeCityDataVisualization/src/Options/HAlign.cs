namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Left is zero, so an unset alignment is Left, not Center.
    /// </summary>
    public enum HAlign
    {
        Left,//"left",
        Center,//"center",
        Right, //"right",
    }
}
