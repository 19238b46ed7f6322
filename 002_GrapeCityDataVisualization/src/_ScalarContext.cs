using GrapeCity.DataVisualization.Chart;

internal class _ScalarContext : _TraverseContext, v, ITraverseContext {
    public double a { get; set; }

    /// <summary>
    /// The constructor sets a explicitly, so each new context starts from dp.d(0).
    /// </summary>
    public _ScalarContext() {
        this.a = dp.d(0);
    }
}
