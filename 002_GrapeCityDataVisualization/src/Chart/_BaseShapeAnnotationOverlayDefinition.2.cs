/*
 * Decides which overlay view, if any, a shape annotation gets for a plot view by parsing the
 * option's pointPath, then hands the parsed result to a derived class to create the view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseShapeAnnotationOverlayDefinition<TOption>
        : _BaseAnnotationOverlayDefinition<TOption>
        where TOption : class, GrapeCity.DataVisualization.Options.IAnnotationOverlayOption
    {
        public _BaseShapeAnnotationOverlayDefinition(IPlotDefinition plotDefinition, TOption option, ILegendSymbolViewBuilder legendSymbolViewBuilder)
            : base(plotDefinition, option, legendSymbolViewBuilder) { }

        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            // Text cartesian plot views are checked before the general cartesian case and never
            // get a shape annotation overlay.
            if (plotView is ITextCartesianPlotView)
            {
                return null;
            }

            if (plotView is ICartesianPlotView)
            {
                var pointPath = this._option.pointPath;
                // A null or empty pointPath yields no overlay.
                if (pointPath != null && pointPath != "")
                {
                    // The coordinate-value parse is tried first; only when it returns null is the
                    // path parsed as data point point path expressions, so a path both builders
                    // accept takes the coordinate-value route.
                    var copdinateValueExpression = _CoordinateValueExpressionBuilder._defaultBuilder._build(pointPath);
                    if (copdinateValueExpression != null)
                    {
                        return this._createOverlayViewFromCoordinateValueExpression(plotView as ICartesianPlotView, copdinateValueExpression);
                    }

                    var dataPointPointPathExpressions = _DataPointPointPathExpressionBuilder._defaultBuilder._build(pointPath);
                    if (dataPointPointPathExpressions != null)
                    {
                        return this._createOverlayViewFromDataPointPointPathExpressions(plotView as ICartesianPlotView, dataPointPointPathExpressions);
                    }
                }
            }

            // Non-cartesian plots and paths that neither builder accepts end here with null.
            return null;
        }

        protected abstract IOverlayView _createOverlayViewFromCoordinateValueExpression(ICartesianPlotView plotView, ICoordinateValueExpression coordinateValueExpression);

        protected abstract IOverlayView _createOverlayViewFromDataPointPointPathExpressions(ICartesianPlotView plotView, System.Collections.Generic.List<IDataPointPointPathExpression> dataPointPointPathExpressions);
    }
}
