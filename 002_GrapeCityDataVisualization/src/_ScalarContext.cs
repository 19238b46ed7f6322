using GrapeCity.DataVisualization.Chart;

internal class _ScalarContext : _TraverseContext, INumberTraverseContext, ITraverseContext {
    public double value { get; set; }

    /// <summary>
    /// The constructor sets value explicitly, so each new context starts from dp.d(0).
    /// </summary>
    public _ScalarContext() {
        this.value = dp.d(0);
    }
}
