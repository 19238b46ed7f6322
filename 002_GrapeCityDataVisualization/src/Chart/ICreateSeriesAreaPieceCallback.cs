/*
 * Callback that builds an area piece from upper and lower points and two cross points.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// All three type arguments must be reference types; the owner is a series area and points are
    /// xy locations.
    /// </summary>
    public delegate TSeriesAreaPiece ICreateSeriesAreaPieceCallback<TOwner, TLocation, TSeriesAreaPiece>(TOwner owner, List<TLocation> upperPoints, List<TLocation> lowerPoints, IPoint crossPoint1, IPoint crossPoint2)
        where TOwner : class, ISeriesArea
        where TLocation : class, IXyLocation
        where TSeriesAreaPiece : class, ISeriesAreaPiece;
}
