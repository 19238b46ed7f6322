/*
 * Declares a series shape view for line-aspect series that renders a list of curve segments, all
 * of one location type, with a render and context.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    public interface ILineSeriesGraphicShapeView<TLocation> : ISeriesGraphicShapeView where TLocation : class, IXyLocation
    {
        void _renderSeriesGraphicShape(IRender render, IRenderContext context, List<ILineAspectSeriesCurveSegment<TLocation>> seriesShape);
    }
}
