namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Query-interface names the waterfall legend rules answer (the same names _IncreaseRule/_DecreaseRule answer).
    /// </summary>
    internal static class _InternalQueryInterfaceNames
    {
        public const string _objectModelType = "ICustomLegendItemRule";
        public const string _plugin = "IPlugin";
        public const string _customLegendItemRuleBuilder = "ICustomLegendItemRuleBuilder";
    }
}
