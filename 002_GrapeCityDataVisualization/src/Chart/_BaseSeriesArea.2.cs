/*
 * Holds the upper and lower boundary points of one area series segment and answers neighbour and
 * traversal queries over them. Subclasses decide how the boundary is split into pieces through
 * _createSeriesAreaPieces, which runs lazily on first request and is cached. Neighbour lookups
 * match points by reference, searching the upper list before the lower one. The full-outline
 * traversal walks the upper points forward, then the lower points backward. Each traversal stops
 * once the context's _cancel flag is set after a callback.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using Math = System.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseSeriesArea<TLocation, TSeriesAreaPiece> : ISeriesArea, IAreaSeriesSegment, ISeriesSegment where TLocation : IXyLocation
        where TSeriesAreaPiece : ISeriesAreaPiece
    {
        /// <summary>
        /// Sentinel index for a point that is not found; indices are doubles, so "&gt; Unmatched"
        /// means found.
        /// </summary>
        private const double Unmatched = -1;

        private readonly IAreaSeriesGraphicShapeView owner;
        protected readonly List<TLocation> _upperPoints;
        protected readonly List<TLocation> _lowerPoints;
        /// <summary>
        /// Null until first requested through _getSeriesAreaPieces.
        /// </summary>
        protected List<TSeriesAreaPiece> _seriesAreaPieces;

        protected abstract List<TSeriesAreaPiece> _createSeriesAreaPieces(List<TLocation> upperPoints, List<TLocation> lowerPoints);

        public _BaseSeriesArea(IAreaSeriesGraphicShapeView owner, List<TLocation> upperPoints, List<TLocation> lowerPoints)
        {
            this.owner = owner;
            this._upperPoints = upperPoints;
            this._lowerPoints = lowerPoints;
            this._seriesAreaPieces = null;
        }

        public IAreaSeriesGraphicShapeView _getSeriesView()
        {
            return owner;
        }

        /// <summary>
        /// Finds the first occurrence of the point, upper list first. Without cyclic, a match at
        /// index 0 gives nothing from that list, and the lower list is tried before returning null.
        /// </summary>
        public IXyLocation _getPrePoint(IXyLocation point, bool cyclic)
        {
            var upperIndex = getIndex(point, _upperPoints);
            if (upperIndex > Unmatched)
            {
                if (cyclic)
                {
                    // Cyclic wrap: with 5 points, index 0 gives (0 - 1 + 5) % 5 = 4, the last
                    // point.
                    return _upperPoints.get(((int)upperIndex - 1 + _upperPoints.Count) % _upperPoints.Count);
                }
                if (upperIndex > 0)
                {
                    return _upperPoints.get((int)upperIndex - 1);
                }
            }

            var lowerIndex = getIndex(point, _lowerPoints);
            if (lowerIndex > Unmatched)
            {
                if (cyclic)
                {
                    return _lowerPoints.get(((int)lowerIndex - 1 + _lowerPoints.Count) % _lowerPoints.Count);
                }
                if (lowerIndex > 0)
                {
                    return _lowerPoints.get((int)lowerIndex - 1);
                }
            }
            return null;
        }

        /// <summary>
        /// Mirror of _getPrePoint using the last occurrence, so a location present twice uses its
        /// later index. With cyclic, index 4 of 5 wraps to (4 + 1) % 5 = 0.
        /// </summary>
        public IXyLocation _getNextPoint(IXyLocation point, bool cyclic)
        {
            var upperIndex = getLastIndex(point, _upperPoints);
            if (upperIndex > Unmatched)
            {
                if (cyclic)
                {
                    return _upperPoints.get(((int)upperIndex + 1) % _upperPoints.Count);
                }

                // Without cyclic, a match at the end of the upper list falls through to a search
                // of the lower list.
                if (upperIndex < _upperPoints.Count - 1)
                {
                    return _upperPoints.get((int)upperIndex + 1);
                }
            }

            var lwoerIndex = getLastIndex(point, _lowerPoints);
            if (lwoerIndex > Unmatched)
            {
                if (cyclic)
                {
                    return _lowerPoints.get(((int)lwoerIndex + 1) % _lowerPoints.Count);
                }
                if (lwoerIndex < _lowerPoints.Count - 1)
                {
                    return _lowerPoints.get((int)lwoerIndex + 1);
                }
            }

            return null;
        }

        /// <summary>
        /// Pieces are created on first traversal if needed.
        /// </summary>
        public void _traverseAreaPiece<TContext>(ITraverseSeriesAreaPieceCallBack<ISeriesAreaPiece, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            var seriesAreaPieces = this._getSeriesAreaPieces();
            for (var i = 0; i < seriesAreaPieces.Count; i++)
            {
                callback(seriesAreaPieces.get(i), i, context);
                // Checked after each callback, so the callback that sets _cancel still completes;
                // a null context never stops the loop.
                if (context != null && context._cancel)
                {
                    break;
                }
            }
        }

        public void _traverseUpperPoint<TContext>(ITraverseXyLocationCallBack<IXyLocation, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            for (int i = 0; i < _upperPoints.Count; i++)
            {
                callback(_upperPoints.get((int)i), i, context);
                if (context != null && context._cancel)
                {
                    break;
                }
            }
        }

        public double _getUpperPointsLength()
        {
            return _upperPoints.Count;
        }

        public void _traverseLowerPoint<TContext>(ITraverseXyLocationCallBack<IXyLocation, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            for (int i = 0; i < _lowerPoints.Count; ++i)
            {
                callback(_lowerPoints.get((int)i), i, context);
                if (context != null && context._cancel)
                {
                    break;
                }
            }
        }

        public double _getLowerPointsLength()
        {
            return _lowerPoints.Count;
        }

        public void _traversePoint<TContext>(ITraverseXyLocationCallBack<IXyLocation, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            // The lower list is copied before reversing, so _lowerPoints keeps its order. For
            // example, upper [A,B] and lower [C,D] give A, B, D, C.
            var points = _upperPoints.concat(_lowerPoints.slice().reverse());
            for (int i = 0; i < points.Count; ++i)
            {
                callback(points.get((int)i), i, context);
                if (context != null && context._cancel)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Always upper count plus lower count, though it builds the combined list to get it.
        /// </summary>
        public double _getPointsLength()
        {
            return _upperPoints.concat(_lowerPoints.slice().reverse()).Count;
        }

        /// <summary>
        /// Lazy creation; later calls return the same list without rebuilding it.
        /// </summary>
        protected List<TSeriesAreaPiece> _getSeriesAreaPieces()
        {
            if (this._seriesAreaPieces == null)
            {
                this._seriesAreaPieces = _createSeriesAreaPieces(this._upperPoints, this._lowerPoints);
            }
            return this._seriesAreaPieces;
        }

        private double getIndex(IXyLocation point, List<TLocation> points)
        {
            for (var i = 0; i < points.Count; ++i)
            {
                if (isMatch(point, points.get(i)))
                {
                    return i;
                }
            }
            return Unmatched;
        }

        private double getLastIndex(IXyLocation point, List<TLocation> points)
        {
            for (var i = points.Count - 1; i >= 0; --i)
            {
                if (isMatch(point, points.get(i)))
                {
                    return i;
                }
            }
            return Unmatched;
        }

        /// <summary>
        /// Reference equality on the interface type, so two distinct locations with equal
        /// coordinates do not match.
        /// </summary>
        private bool isMatch(IXyLocation a, IXyLocation b)
        {
            return a == b;
        }
    }
}
