namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Named text colors used for default styles. No value for grayButtonText is shown anywhere in the
    /// code, so it is the plain CSS color its name gives ("gray", known to _NamedNativeColor).
    /// </summary>
    internal static class _Colors
    {
        public const string grayButtonText = "gray";
    }
}
