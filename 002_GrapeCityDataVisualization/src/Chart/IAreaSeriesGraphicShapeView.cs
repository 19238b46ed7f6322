/*
 * Declares the graphic-shape part of an area series. It traverses ISeriesAreaPiece items with a
 * caller context, renders a list of those pieces through an IRender and IRenderContext, and
 * supplies the builder that turns a piece into a segmented line.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAreaSeriesGraphicShapeView : ISeriesGraphicShapeView
    {
        void _traverseAreaPiece<TContext>(ITraverseCallbackWithContextAndIndex<ISeriesAreaPiece, TContext> callback, TContext context) where TContext : class, ITraverseContext;

        void _renderSeriesGraphicShape(IRender render, IRenderContext context, System.Collections.Generic.List<ISeriesAreaPiece> seriesShape);

        IAreaShapeSegmentedLineBuilder _getAreaShapeSegmentedLineBuilder();
    }
}
