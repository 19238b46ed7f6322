namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Values a data point view hands out (written from the legend symbol view, which falls back
    /// to the shape named none when no point view gives a default shape).
    /// </summary>
    public static class DataPointViewValueInterface
    {
        public static class Shape
        {
            public const string none = "none";
        }
    }
}
