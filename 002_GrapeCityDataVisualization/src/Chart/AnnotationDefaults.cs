namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Default names read by the cluster data label container view: connector is the interface name it
    /// answers to in queryInterface (the one its sibling label containers answer to), and content is the
    /// text put before the value when the label option gives no template (none, as in the other copies).
    /// </summary>
    internal static class AnnotationDefaults
    {
        public const string connector = "IDataLabelContainerView";
        public const string content = "";
    }
}
