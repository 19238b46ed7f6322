// Copies kept out of the build, moved unchanged from ISeriesCurveSegment.3.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 序列曲线片段
    /// </summary>
    public interface ISeriesCurveSegment<TLocation> : IWithContains, IWithLocations<TLocation> where TLocation : class, IXyLocation
    {
        IStyle _getStyle();
        void _drawShape(IRender render, IRenderContext context);
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public interface IAreaSeriesSegment<TLocation> : IWithLocations<TLocation> where TLocation : class, IXyLocation
    {
        void _traverseUpperPoint(ITraverseCallback<TLocation> callback);

        double _getUpperPointsLength();

        void _traverseLowerPoint(ITraverseCallback<TLocation> callback);

        double _getLowerPointsLength();
    }
}
