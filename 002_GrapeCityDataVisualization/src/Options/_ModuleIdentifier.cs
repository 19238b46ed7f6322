namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// The namespace prefix that turns an option class name, such as "_PlotOption", into the full
    /// name of its type.
    /// </summary>
    public static class _ModuleIdentifier
    {
        public const string @Default = "GrapeCity.DataVisualization.Options.";
    }
}
