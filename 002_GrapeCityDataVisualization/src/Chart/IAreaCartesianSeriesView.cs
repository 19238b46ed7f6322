/*
 * Declares an area series view in a Cartesian chart. It combines series, area-shape and
 * style-option contracts, and its point views are ISymbolCartesianPointView. It exposes the
 * series' IShape list, finds the IShapeSegment at an IPoint, reports a segment length, and
 * traverses split series areas.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAreaCartesianSeriesView : ICartesianSeriesView,
        IAreaSeriesGraphicShapeView,
        GrapeCity.DataVisualization.Options.IWithDataPointStyleOption,
        GrapeCity.DataVisualization.Options.IWithSelectedStyleOption,
        GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption,
        IWithPointViews<ISymbolCartesianPointView>
    {
        System.Collections.Generic.List<IShape> _shapes();

        IShapeSegment _findSegment(IPoint point);

        double _getAreaSeriesSegmentLength();

        /// <summary>
        /// TContext must be a reference type implementing ITraverseContext. The caller's context
        /// object is passed through to the callback for each
        /// ICrossPointSplitSeriesArea&lt;IXyLocation&gt; the implementation visits.
        /// </summary>
        void _traverseAreaSeriesSegment<TContext>(ITraverseCallbackWithContextAndIndex<ICrossPointSplitSeriesArea<IXyLocation>, TContext> callback, TContext context) where TContext : class, ITraverseContext;
    }
}
