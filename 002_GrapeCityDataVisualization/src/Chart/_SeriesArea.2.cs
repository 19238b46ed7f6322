/*
 * Splits an area between an upper and a lower line into pieces wherever the two lines cross. Each
 * upper segment is tested against each lower segment for a crossing. At each accepted crossing,
 * the points since the previous crossing become one piece. The remaining points become a final
 * piece. Pieces are built through a callback supplied by the caller.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SeriesArea<TLocation, TSeriesAreaPiece> : _BaseSeriesArea<TLocation, TSeriesAreaPiece>, ICrossPointSplitSeriesArea
   where TLocation : class, IXyLocation
   where TSeriesAreaPiece : class, ISeriesAreaPiece
    {
        /// <summary>
        /// Receives the owner, the upper and lower locations of one piece, and the crossing points
        /// before and after it.
        /// </summary>
        private readonly ICreateSeriesAreaPieceCallback<ICrossPointSplitSeriesArea, TLocation, TSeriesAreaPiece> _createSeriesAreaPieceCallback;

        public _SeriesArea(IAreaSeriesGraphicShapeView owner, List<TLocation> upperPoints, List<TLocation> lowerPoints, ICreateSeriesAreaPieceCallback<ICrossPointSplitSeriesArea, TLocation, TSeriesAreaPiece> createSeriesAreaPieceCallback)
            : base(owner, upperPoints, lowerPoints)
        {
            _createSeriesAreaPieceCallback = createSeriesAreaPieceCallback;
        }

        protected override List<TSeriesAreaPiece> _createSeriesAreaPieces(
            List<TLocation> upperPoints,
            List<TLocation> lowerPoints)
        {
            var seriesAreas = new List<TSeriesAreaPiece>();

            // Locations with a null or NaN coordinate are dropped here, so these lists can be
            // shorter than the inputs they came from.
            var upperPointsCache = upperPoints.map(a => this._createPoint(a)).filter(a => a != null);
            var lowerPointsCache = lowerPoints.map(a => this._createPoint(a)).filter(a => a != null);

            // Splitting is attempted only when no lower point reports a negative range.
            // Otherwise the loops are skipped and a single piece spans every point, with both
            // crossing points null.
            var hasNegativeRange = lowerPoints.some(a => a is IRangeAreaPoint item && item._hasNegativeRange());

            // First upper and lower index not yet placed in a piece; both move past each crossing
            // that is accepted.
            var areaStart1 = 0;
            var areaStart2 = 0;

            // Crossing that ends the previous piece; it stays null until the first split, so the
            // first piece has no left crossing.
            IPoint crossPoint1 = null;

            if (!hasNegativeRange)
            {
                for (var index1 = 0; index1 < upperPoints.Count - 1; index1++)
                {
                    for (var index2 = 0; index2 < lowerPoints.Count - 1; index2++)
                    {
                        //p1  p2
                        //p3  p4
                        var p1 = upperPointsCache.get(index1);
                        var p2 = upperPointsCache.get(index1 + 1);
                        var p3 = lowerPointsCache.get(index2);
                        var p4 = lowerPointsCache.get(index2 + 1);

                        var crossPoint2 = _AlgorithmUtils._getCrossPoint(p1, p2, p3, p4);
                        if (crossPoint2 != null)
                        {
                            // Crossings at the start vertex of either segment are ignored. A
                            // vertex shared by two segments is the end of one and the start of the
                            // next, so this keeps one crossing from splitting the area twice.
                            if (!crossPoint2.equalsWith(p1) && !crossPoint2.equalsWith(p3))
                            {
                                var ut = new List<TLocation>();
                                var lt = new List<TLocation>();
                                for (var i1 = areaStart1; i1 <= index1; i1++)
                                {
                                    ut.push(upperPoints.get(i1));
                                }
                                for (var i2 = areaStart2; i2 <= index2; i2++)
                                {
                                    lt.push(lowerPoints.get(i2));
                                }

                                // Example: with three upper and three lower points, suppose the
                                // first segments cross at c. The piece gets upper[0] and lower[0],
                                // with bounds (null, c). Both starts then become 1.
                                var areaPiece = _createSeriesAreaPiece(this, ut, lt, crossPoint1, crossPoint2);

                                seriesAreas.push(areaPiece);

                                crossPoint1 = crossPoint2;

                                areaStart1 = index1 + 1;
                                areaStart2 = index2 + 1;
                            }
                        }
                    }
                }
            }

            var ut1 = new List<TLocation>();
            var lt1 = new List<TLocation>();
            for (var t1 = areaStart1; t1 < upperPoints.Count; t1++)
            {
                ut1.push(upperPoints.get(t1));
            }
            for (var t2 = areaStart2; t2 <= lowerPoints.Count - 1; t2++)
            {
                lt1.push(lowerPoints.get(t2));
            }

            // Final piece: all points from the last split to the end, bounded by the last crossing
            // (or null if there was none) and null. In the example above, it is upper[1..2] and
            // lower[1..2] with bounds (c, null).
            var seriesArea = _createSeriesAreaPiece(this, ut1, lt1, crossPoint1, null);

            seriesAreas.push(seriesArea);

            return seriesAreas;
        }

        protected TSeriesAreaPiece _createSeriesAreaPiece(ICrossPointSplitSeriesArea owner, List<TLocation> upperPoints, List<TLocation> lowerPoints, IPoint crossPoint1, IPoint crossPoint2)
        {
            return _createSeriesAreaPieceCallback(owner, upperPoints, lowerPoints, crossPoint1, crossPoint2);
        }

        /// <summary>
        /// Returns null when either coordinate is null or NaN, which marks the point as unusable
        /// for crossing tests.
        /// </summary>
        private IPoint _createPoint(IXyLocation a)
        {
            var x = a._getX();
            var y = a._getY();

            if (x != null && y != null && !Functions.isNaN(x) && !Functions.isNaN(y))
                return DrawingFactory.buildPoint((double)x, (double)y);

            return null;
        }
    }
}
