/*
 * Base for an area series shape bounded by an upper run and a lower run of locations. It answers
 * neighbour queries along either run, walks the points and the pieces, and exposes the outline as
 * the upper run followed by the lower run reversed. Subclasses only supply how the two runs are
 * split into pieces. That factory runs on the first request for the pieces, and its result is
 * cached in a field and reused afterwards.
 */
#nullable enable

using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseSeriesArea<TLocation, TSeriesAreaPiece> : ISeriesArea, IAreaSeriesSegment<TLocation>, IWithLocations<TLocation> where TLocation : class, IXyLocation where TSeriesAreaPiece : class, ISeriesAreaPiece
    {
        private readonly IAreaSeriesGraphicShapeView _seriesView;
        protected readonly IReadOnlyList<TLocation> _upperPoints;
        protected readonly IReadOnlyList<TLocation> _lowerPoints;
        /// <summary>
        /// Null until the first call of _getSeriesAreaPieces, which fills it from the subclass
        /// factory.
        /// </summary>
        protected List<TSeriesAreaPiece>? _seriesAreaPieces;

        public _BaseSeriesArea(IAreaSeriesGraphicShapeView owner, List<TLocation> upperPoints, List<TLocation> lowerPoints)
        {
            _seriesView = owner;
            _seriesAreaPieces = null;
            _upperPoints = upperPoints;
            _lowerPoints = lowerPoints;
        }

        public IAreaSeriesGraphicShapeView _getSeriesView()
        {
            return _seriesView;
        }

        /// <summary>
        /// Finds the location before the given one by object identity, searching the upper run
        /// first and then the lower run. With cyclic set the index wraps, so in a run of 4 index 0
        /// gives (0 + 4 - 1) % 4 = 3. Without it, a point at index 0 of the upper run falls through
        /// to the lower-run search, and null is returned if nothing precedes it there either.
        /// </summary>
        public IXyLocation? _getPrePoint(IXyLocation? point, bool cyclic)
        {
            var upperIndex = findIndex(point, _upperPoints);
            if (upperIndex > -1)
            {
                if (cyclic)
                {
                    return _upperPoints[(upperIndex + _upperPoints.Count - 1) % _upperPoints.Count];
                }
                else if (upperIndex > 0)
                {
                    return _upperPoints[upperIndex - 1];
                }
            }

            var lowerIndex = findIndex(point, _lowerPoints);
            if (lowerIndex > -1)
            {
                if (cyclic)
                {
                    return _lowerPoints[(lowerIndex + _lowerPoints.Count - 1) % _lowerPoints.Count];
                }
                else if (lowerIndex > 0)
                {
                    return _lowerPoints[lowerIndex - 1];
                }
            }
            return null;
        }

        /// <summary>
        /// Mirrors _getPrePoint but searches each run from the end, so for a location listed twice
        /// the last occurrence is used; cyclically, index 3 in a run of 4 wraps to (3 + 1) % 4 = 0.
        /// </summary>
        public IXyLocation? _getNextPoint(IXyLocation? point, bool cyclic)
        {
            var upperIndex = findLastIndex(point, _upperPoints);
            if (upperIndex > -1)
            {
                if (cyclic)
                {
                    return _upperPoints[(upperIndex + 1) % _upperPoints.Count];
                }
                else if (upperIndex < _upperPoints.Count - 1)
                {
                    return _upperPoints[upperIndex + 1];
                }
            }

            var lowerIndex = findLastIndex(point, _lowerPoints);
            if (lowerIndex > -1)
            {
                if (cyclic)
                {
                    return _lowerPoints[(lowerIndex + 1) % _lowerPoints.Count];
                }
                else if (lowerIndex < _lowerPoints.Count - 1)
                {
                    return _lowerPoints[lowerIndex + 1];
                }
            }
            return null;
        }

        public void _traverseAreaPiece<TContext>(ITraverseCallbackWithContextAndIndex<ISeriesAreaPiece, TContext> callback, TContext? context) where TContext : class, ITraverseContext
        {
            List<TSeriesAreaPiece> seriesAreaPieces = _getSeriesAreaPieces();
            for (var index = 0; index < seriesAreaPieces.Count; index++)
            {
                callback(seriesAreaPieces[index], index, context);
                // The cancel flag is checked after each callback, so the piece that sets it is
                // still processed and only the later pieces are skipped.
                if (context != null && context._cancel)
                {
                    break;
                }
            }
        }

        public void _traverseUpperPoint(ITraverseCallback<TLocation> callback)
        {
            for (var i = 0; i < _upperPoints.Count; i++)
            {
                callback(_upperPoints[i]);
            }
        }

        public double _getUpperPointsLength()
        {
            return _upperPoints.Count;
        }

        public void _traverseLowerPoint(ITraverseCallback<TLocation> callback)
        {
            for (var i = 0; i < _lowerPoints.Count; i++)
            {
                callback(_lowerPoints[i]);
            }
        }

        public double _getLowerPointsLength()
        {
            return _lowerPoints.Count;
        }

        /// <summary>
        /// Upper locations come in stored order, then lower locations from last to first, so the
        /// lower run is walked back toward the start of the upper run.
        /// </summary>
        public IReadOnlyList<TLocation> _getLocations()
        {
            return _upperPoints.concat(_lowerPoints.slice().reverse());
        }

        /// <summary>
        /// Called by _getSeriesAreaPieces only while the cached list is null, with the two runs
        /// given at construction.
        /// </summary>
        protected abstract List<TSeriesAreaPiece> _createSeriesAreaPieces(IReadOnlyList<TLocation> upperPoints, IReadOnlyList<TLocation> lowerPoints);

        protected List<TSeriesAreaPiece> _getSeriesAreaPieces()
        {
            if (_seriesAreaPieces == null)
            {
                _seriesAreaPieces = _createSeriesAreaPieces(_upperPoints, _lowerPoints);
            }
            return _seriesAreaPieces;
        }

        private int findIndex(IXyLocation? a, IReadOnlyList<TLocation> b)
        {
            for (var i = 0; i < b.Count; i++)
            {
                if (equals(a, b[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        private int findLastIndex(IXyLocation? a, IReadOnlyList<TLocation> b)
        {
            for (var i = b.Count - 1; i >= 0; i--)
            {
                if (equals(a, b[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The operands are interfaces, so this compares references: two distinct location objects
        /// with equal coordinates do not match.
        /// </summary>
        private bool equals(IXyLocation? a, IXyLocation? b)
        {
            return a == b;
        }
    }
}
