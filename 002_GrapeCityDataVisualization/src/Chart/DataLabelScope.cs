namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Scope names a data label option can carry in its scope string (written from the legend
    /// symbol view, which picks the text style of the label that serves all or the points).
    /// </summary>
    public static class DataLabelScope
    {
        public const string all = "all";
        public const string point = "point";
    }
}
