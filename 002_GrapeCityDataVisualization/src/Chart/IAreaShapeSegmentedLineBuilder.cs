/*
 * Declares a builder that makes an ISegmentedLine from one ISeriesAreaPiece, its point list and
 * two cross points.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAreaShapeSegmentedLineBuilder
    {
        ISegmentedLine _buildAreaShapeSegmentedLine<TLocation>(ISeriesAreaPiece seriesAreaPiece, System.Collections.Generic.List<TLocation> points, IPoint crossPoint1, IPoint crossPoint2) where TLocation : class, IXyLocation;
    }
}
