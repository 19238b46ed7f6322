/*
 * Declares the factory delegate that builds one area piece for a series area from its upper and
 * lower point lists and two crossing points.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public delegate TSeriesAreaPiece ICreateSeriesAreaPieceCallback<TOwner, TLocation, TSeriesAreaPiece>(TOwner owner,
		List<TLocation> upperPoints, List<TLocation> lowerPoints, IPoint crossPoint1, IPoint crossPoint2)
		where TOwner : ISeriesArea
		where TLocation : IXyLocation
		where TSeriesAreaPiece : ISeriesAreaPiece;
}
