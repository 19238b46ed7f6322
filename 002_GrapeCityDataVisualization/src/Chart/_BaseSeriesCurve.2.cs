/*
 * Keeps the ordered symbol points of one line series curve and builds its curve segments lazily
 * through the abstract _createCurveSegments, caching the list on first use. Neighbour lookups find
 * a point by reference identity and step to the point before or after it, wrapping around at the
 * ends when asked to be cyclic. The two traversal methods pass each segment or point to a callback
 * with its index, and stop early when the context's cancel flag is set.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseSeriesCurve<TOwnerView, TSymbolPoint, TSeriesCurveSegment> :
        ISeriesCurve
        where TOwnerView : ILineSeriesGraphicShapeView
        where TSymbolPoint : ISymbolPoint
        where TSeriesCurveSegment : ISeriesCurveSegment
    {
        private readonly TOwnerView _owner;
        private readonly List<TSymbolPoint> _symbolPoints;
        /// <summary>
        /// Stays null until _getSeriesCurveSegments first builds the list. _setSeriesCurveSegments
        /// can replace it, or reset it to null so that the list is rebuilt.
        /// </summary>
        private List<TSeriesCurveSegment> _seriesCurveSegments = null;

        public _BaseSeriesCurve(TOwnerView owner, List<TSymbolPoint> pointViews)
        {
            this._owner = owner;
            this._symbolPoints = pointViews;
        }

        protected abstract List<TSeriesCurveSegment> _createCurveSegments(List<TSymbolPoint> pointViews);

        public ILineSeriesGraphicShapeView _getSeriesShapeView()
        {
            return (ILineSeriesGraphicShapeView)this._owner;
        }

        /// <summary>
        /// Looks up the first occurrence of the point. If the point is not in the list, or it is
        /// the first point and cyclic is false, the result is null. An empty list always yields -1
        /// from the lookup, so the modulo below never divides by zero.
        /// </summary>
        public ISymbolPoint _getPrePoint(ISymbolPoint point, bool cyclic)
        {
            var index = _findIndex(point);
            if (index > -1)
            {
                if (cyclic)
                {
                    // Adding Count before subtracting 1 keeps the index non-negative. For example,
                    // index 0 of 5 points gives (0+5-1)%5 = 4, the last point.
                    return (ISymbolPoint)this._symbolPoints[(int)((index + this._symbolPoints.Count - 1) % this._symbolPoints.Count)];
                }
                else if (index > 0)
                {
                    return (ISymbolPoint)this._symbolPoints[(int)(index - 1)]; ;
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike _getPrePoint, this uses the last occurrence of the point, so a point that appears
        /// twice steps forward from its later position. Cyclic wrapping takes index 4 of 5 points
        /// to (4+1)%5 = 0.
        /// </summary>
        public ISymbolPoint _getNextPoint(ISymbolPoint point, bool cyclic)
        {
            var index = _findLastIndex(point);
            if (index > -1)
            {
                if (cyclic)
                {
                    return (ISymbolPoint)this._symbolPoints[(int)(index + 1) % this._symbolPoints.Count];
                }
                else if (index < this._symbolPoints.Count - 1)
                {
                    return (ISymbolPoint)this._symbolPoints[(int)(index + 1)]; ;
                }
            }

            return null;
        }

        public void _traverseCurveSegment<TContext>(ITraverseSeriesCurveSegmentCallBack<ISeriesCurveSegment, TContext> callback, TContext context)
            where TContext : ITraverseContext
        {
            var elements = this._getSeriesCurveSegments();
            for (int i = 0; i < elements.Count; i++)
            {
                // The callback still runs for the element during which cancel is set; the loop
                // stops only after it returns. A null context never cancels.
                callback(elements[i], i, context);

                if (context != null && context._cancel)
                    break;
            }
        }

        public double _getSeriesCurveSegmentLength()
        {
            // Asking for the length builds the segments if they do not exist yet.
            return _getSeriesCurveSegments().Count;
        }

        public void _traversePoint<TContext>(ITraverseXyLocationCallBack<IXyLocation, TContext> callback, TContext context)
            where TContext : ITraverseContext
        {
            for (int i = 0; i < this._symbolPoints.Count; i++)
            {
                callback(this._symbolPoints[i], i, context);

                if (context != null && context._cancel)
                    break;
            }
        }

        public double _getPointsLength()
        {
            return this._symbolPoints.Count;
        }

        /// <summary>
        /// The segments are created from _symbolPoints on first access only; later calls return the
        /// cached list.
        /// </summary>
        protected List<TSeriesCurveSegment> _getSeriesCurveSegments()
        {
            if (this._seriesCurveSegments == null)
            {
                this._seriesCurveSegments = this._createCurveSegments(this._symbolPoints);
            }

            return this._seriesCurveSegments;
        }

        protected void _setSeriesCurveSegments(List<TSeriesCurveSegment> value)
        {
            this._seriesCurveSegments = value;
        }

        protected List<TSymbolPoint> _getSymbolPoints()
        {
            return this._symbolPoints;
        }

        private double _findIndex(ISymbolPoint a)
        {
            for (int i = 0; i < this._symbolPoints.Count; i++)
            {
                if (this._isSame(a, this._symbolPoints[i]))
                {
                    return i;
                }
            }

            return -1;
        }

        private double _findLastIndex(ISymbolPoint a)
        {
            for (int i = this._symbolPoints.Count - 1; i >= 0; i--)
            {
                if (this._isSame(a, this._symbolPoints[i]))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Because the operands are typed as an interface, == compares references, so two distinct
        /// points with equal coordinates never match.
        /// </summary>
        private bool _isSame(ISymbolPoint a, ISymbolPoint b)
        {
            return a == b;
        }
    }
}
