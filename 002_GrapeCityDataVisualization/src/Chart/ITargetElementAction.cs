namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The target must be a reference type implementing IView.
    /// </summary>
    internal interface ITargetElementAction<TView> : ICalculationEngineProxy where TView : class, IView
    {
        void _apply(TView target);
    }
}
