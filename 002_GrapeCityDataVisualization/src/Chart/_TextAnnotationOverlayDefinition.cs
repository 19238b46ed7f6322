/*
 * Defines text annotation overlays. The constructor hands the plot definition and option to the
 * base class, together with an overlay legend symbol view builder. _buildOverlayView picks an
 * overlay view class from the option's point path and from the kind of plot view. A view is built
 * only for "text-points" options whose pointPath is neither null nor empty. The path is parsed
 * first as a coordinate-value expression and, only if that fails, as a list of data-point path
 * expressions. Every case that matches nothing returns null. Legend items come from a
 * _TextAnnotationOverlayLegendItemsBuilder.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization;
    using GrapeCity.DataVisualization.Options;

    public class _TextAnnotationOverlayDefinition : _BaseAnnotationOverlayDefinition<ITextGroupOverlayOption>
    {
        public _TextAnnotationOverlayDefinition(IPlotDefinition plotDefinition, ITextGroupOverlayOption option)
            : base(plotDefinition, option, new _OverlayLegendSymbolViewBuilder())
        {
        }

        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            ITextGroupOverlayOption option = this._option;
            if (option.type == "text-points")
            {
                string expression = option.pointPath;
                if (expression != null)
                {
                    if (expression != "")
                    {
                        // A successful coordinate parse settles the branch: the data-point parse
                        // is then never tried, even when no view fits the plot view.
                        ICoordinateValueExpression coordinateExpression = _CoordinateValueExpressionBuilder._defaultBuilder._build(expression);
                        if (coordinateExpression != null)
                        {
                            // Coordinate-based views are built only for cartesian plot views that
                            // are not text cartesian views. A text cartesian plot with a
                            // coordinate path therefore gets null.
                            if (!(plotView is ITextCartesianPlotView))
                            {
                                if (plotView is ICartesianPlotView)
                                {
                                    return new _TextAnnotationCoordinateValueCartesianOverlayView<ICartesianPlotView, ITextGroupOverlayOption, _TextAnnotationOverlayDefinition>(plotView as ICartesianPlotView, this, coordinateExpression);
                                }
                            }
                        }
                        else
                        {
                            List<IDataPointPointPathExpression> dataExpression = _DataPointPointPathExpressionBuilder._defaultBuilder._build(expression);
                            if (dataExpression != null)
                            {
                                // The text cartesian test comes before the general cartesian one,
                                // so a plot view matching both interfaces gets the text-specific
                                // data-point view.
                                if (plotView is ITextCartesianPlotView)
                                {
                                    return new _TextAnnotationDataPointTextCartesianOverlayView<ITextCartesianPlotView, ITextGroupOverlayOption, _TextAnnotationOverlayDefinition>(plotView as ITextCartesianPlotView, this, dataExpression);
                                }
                                else if (plotView is ICartesianPlotView)
                                {
                                    return new _TextAnnotationDataPointCartesianOverlayView<ICartesianPlotView, ITextGroupOverlayOption, _TextAnnotationOverlayDefinition>(plotView as ICartesianPlotView, this, dataExpression);
                                }
                            }
                        }
                    }
                }
            }
            // Null means this option and plot view combination gets no overlay view.
            return null;
        }

        public override IOverlayLegendItemsBuilder _getLegendItemsBuilder()
        {
            return new _TextAnnotationOverlayLegendItemsBuilder();
        }
    }
}
