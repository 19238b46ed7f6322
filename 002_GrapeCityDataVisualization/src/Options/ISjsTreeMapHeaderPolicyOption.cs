namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Settings of the tree map header policy.
    /// </summary>
    public interface ISjsTreeMapHeaderPolicyOption : IOption
    {
        /// <summary>
        /// Whether the headers of the tree map nodes are shown.
        /// </summary>
        bool showHeader { get; set; }
    }
}
