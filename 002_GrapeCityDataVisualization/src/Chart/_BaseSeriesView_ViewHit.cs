namespace GrapeCity.DataVisualization.Chart
{
    partial class _BaseSeriesView<TDefinition,TOwnerView,TData,TPointView>
    {
        public virtual IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            return null;
        }
    }
}
