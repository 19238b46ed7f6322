/*
 * Declares the factory delegate that builds a curve segment for a series curve from a list of
 * symbol points and a style.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public delegate TSeriesCurveSegment ICreateSeriesCurveSegmentCallback<TSymbolPoint, TSeriesCurveSegment>(ISeriesCurve seriesCurve,
		List<TSymbolPoint> pointViews, IStyle style)
		where TSymbolPoint : ISymbolPoint;
}
