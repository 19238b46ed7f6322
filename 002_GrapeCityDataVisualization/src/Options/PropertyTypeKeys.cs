namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Keys that <see cref="__PropertyTypeAttribute"/> pairs its values with.
    /// </summary>
    public static class PropertyTypeKeys
    {
        public const string Convert = "convert";
    }
}
