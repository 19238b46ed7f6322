namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Query-interface names plugins answer: the names of the plugin interfaces they implement, as the other plot plugins answer them.
    /// </summary>
    internal static class _PluginQueryNameKeys
    {
        public const string _plotPluginName = nameof(IPlugin);
        public const string _plotDefinitionBuilderName = nameof(IPlotDefinitionBuilder);
        public const string _pointVisibilityPolicyName_default = nameof(IPointVisibilityPolicyBuilder);
        public const string _pointVisibilityPolicy = nameof(IPointVisibilityPolicy);
    }
}
