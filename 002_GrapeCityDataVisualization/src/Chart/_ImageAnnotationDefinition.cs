/*
 * Defines the image overlay annotation for a plot and supplies its legend support: a legend symbol
 * builder and a legend items builder. It chooses which Cartesian view to create, a
 * coordinate-value view or a data-point view, depending on the expression kind the base provides.
 * Both views are closed over this definition type.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    public class _ImageAnnotationDefinition : _BaseShapeAnnotationOverlayDefinition<IImageOverlayOption>
    {
        public _ImageAnnotationDefinition(
            IPlotDefinition plotDefinition,
            IImageOverlayOption option) : 
            base(plotDefinition, option, new _OverlayImageLegendSymbolViewBuilder())
        {
        }

        public override IOverlayLegendItemsBuilder _getLegendItemsBuilder()
        {
            return new _ImageOverlayLegendItemsBuilder();
        }

        /// <summary>
        /// This definition passes itself as the view's definition, so the view reads its option
        /// from this object.
        /// </summary>
        protected override IOverlayView _createOverlayViewFromCoordinateValueExpression(ICartesianPlotView plotView, ICoordinateValueExpression coordinateValueExpression)
        {
            return new _ImageAnnotationCoordinateValueCartesianOverlayView<ICartesianPlotView, IImageOverlayOption, _ImageAnnotationDefinition>(plotView, this, coordinateValueExpression);
        }

        protected override IOverlayView _createOverlayViewFromDataPointPointPathExpressions(ICartesianPlotView plotView, List<IDataPointPointPathExpression> dataPointPointPathExpressions)
        {
            return new _ImageAnnotationDataPointCartesianOverlayView<ICartesianPlotView, IImageOverlayOption, _ImageAnnotationDefinition>(plotView, this, dataPointPointPathExpressions);
        }
    }

    internal class _OverlayImageLegendSymbolViewBuilder : ILegendSymbolViewBuilder
    {
        public IEqualityComparer<IPlotConfigOption> _plotConfigOptionUsageEqualityComparer { get; private set; }

        public _OverlayImageLegendSymbolViewBuilder()
        {
            // The comparer is left null, and the setter is private, so it stays null for the
            // builder's whole life.
            this._plotConfigOptionUsageEqualityComparer = null;
        }

        public ILegendSymbolView _buildLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            return new _OverlayImageSymbol(legendItemView);
        }
    }
}
