/*
 * Base for shape annotation definitions that picks which overlay view to build from the option's
 * pointPath. Text Cartesian plots and plots that are not Cartesian get no view. The path is first
 * parsed as a coordinate value expression. Only if that parse returns null is it parsed as
 * data-point path expressions. Each successful parse goes to its own abstract factory, which the
 * subclass implements.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseShapeAnnotationOverlayDefinition<TOption> : _BaseAnnotationOverlayDefinition<TOption> where TOption : class, IAnnotationOverlayOption
    {
        protected abstract IOverlayView _createOverlayViewFromCoordinateValueExpression(ICartesianPlotView plotView, ICoordinateValueExpression coordinateValueExpression);

        protected abstract IOverlayView _createOverlayViewFromDataPointPointPathExpressions(ICartesianPlotView plotView, List<IDataPointPointPathExpression> dataPointPointPathExpressions);

        public _BaseShapeAnnotationOverlayDefinition(IPlotDefinition plotDefinition, TOption option, ILegendSymbolViewBuilder legendSymbolViewBuilder) : base(plotDefinition, option, legendSymbolViewBuilder)
        {
        }

        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            // Checked before the Cartesian test, so a text plot gets no overlay even if it also
            // implements the Cartesian plot interface.
            if (plotView is ITextCartesianPlotView)
            {
                return null;
            }
            if (plotView is ICartesianPlotView)
            {
                var pointPath = this._option.pointPath;
                // A null or empty path falls through to the final null, so no overlay view is
                // built.
                if (pointPath != null && pointPath != "")
                {
                    // The coordinate form is tried first, so a path that both builders accept is
                    // treated as a coordinate expression.
                    var coordinateValueExpression = _CoordinateValueExpressionBuilder._defaultBuilder._build(pointPath);
                    if (coordinateValueExpression != null)
                    {
                        return this._createOverlayViewFromCoordinateValueExpression(plotView as ICartesianPlotView, coordinateValueExpression);
                    }
                    var dataPointPointPathExpressions = _DataPointPointPathExpressionBuilder._defaultBuilder._build(pointPath);
                    if (dataPointPointPathExpressions != null)
                    {
                        return this._createOverlayViewFromDataPointPointPathExpressions(plotView as ICartesianPlotView, dataPointPointPathExpressions);
                    }
                }
            }
            // Also reached when neither builder can parse the path.
            return null;
        }
    }
}
