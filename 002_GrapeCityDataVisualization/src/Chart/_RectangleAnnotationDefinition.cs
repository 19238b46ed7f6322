/*
 * Definition for rectangle annotation overlays. It supplies the legend symbol and legend item
 * builders, and it chooses which Cartesian overlay view to create depending on whether the
 * annotation is positioned by a coordinate value expression or by data point path expressions.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RectangleAnnotationDefinition :_BaseShapeAnnotationOverlayDefinition<IRectangleOverlayOption>
    {
        /// <summary>
        /// A rectangle legend symbol builder is handed to the base at construction, so each
        /// definition has its own builder instance.
        /// </summary>
        public _RectangleAnnotationDefinition(IPlotDefinition plotDefinition, IRectangleOverlayOption option)
            : base(plotDefinition, option, new _RectangleOverlayLegendSymbolViewBuilder())
        {
        }

        /// <summary>
        /// Returns a new legend items builder on every call; nothing is cached.
        /// </summary>
        public override IOverlayLegendItemsBuilder _getLegendItemsBuilder()
        {
            return new _RectangleOverlayLegendItemsBuilder();
        }

        /// <summary>
        /// The view is built with this definition and its rectangle option type, so its items read
        /// their options through this definition.
        /// </summary>
        protected override IOverlayView _createOverlayViewFromCoordinateValueExpression(ICartesianPlotView plotView, ICoordinateValueExpression coordinateValueExpression)
        {
            return new _RectangleAnnotationCoordinateValueCartesianOverlayView<ICartesianPlotView, IRectangleOverlayOption, _RectangleAnnotationDefinition>(plotView, this, coordinateValueExpression);
        }

        /// <summary>
        /// Used for annotations tied to data points; the list of path expressions is passed through
        /// unchanged.
        /// </summary>
        protected override IOverlayView _createOverlayViewFromDataPointPointPathExpressions(ICartesianPlotView plotView, List<IDataPointPointPathExpression> dataPointPointPathExpressions)
        {
            return new _RectangleAnnotationDataPointCartesianOverlayView<ICartesianPlotView, IRectangleOverlayOption, _RectangleAnnotationDefinition>(plotView, this, dataPointPointPathExpressions);
        }
    }
}
