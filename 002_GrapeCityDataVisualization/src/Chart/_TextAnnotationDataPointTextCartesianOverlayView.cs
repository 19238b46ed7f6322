/*
 * Overlay view that attaches text annotations to the data points matched by a list of data-point
 * path expressions. Matching walks groups, series and points in order with a running index, and
 * the result is cached on first request. _buildOverlayItemViews creates one item view per matched
 * point, but only when the overlay type is "text". Item views are found later by scanning each
 * matched point's overlay item views for those that belong to this view. useData initializes each
 * one and runs its conditional format rules, and the bounding rectangle is the union of the
 * visible items' boxes.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Json;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    /// <summary>
    /// _TextAnnotationDataPointTextCartesianOverlayView
    /// </summary>
    public class _TextAnnotationDataPointTextCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseAnnotationOverlayView<TOwnerView, TOption, TDefinition>, IBoxBounded
        where TOwnerView : class, ITextCartesianPlotView
        where TOption : class, ITextGroupOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        /// <summary>
        /// Filled on first use by _getMatchedPointViews; no code in this class resets it.
        /// </summary>
        private List<ITextCartesianPointView> _matchedPoints;

        /// <summary>
        /// A point must satisfy every one of these expressions to be matched.
        /// </summary>
        protected readonly List<IDataPointPointPathExpression> _dataPointPointPathExpressions;

        /// <inheritdoc/>
        public _TextAnnotationDataPointTextCartesianOverlayView(TOwnerView plotView, TDefinition definition, List<IDataPointPointPathExpression> dataPointPointPathExpressions) : base(plotView, definition)
        {
            this._dataPointPointPathExpressions = dataPointPointPathExpressions;
        }

        /// <inheritdoc/>
        protected List<ITextCartesianPointView> _getMatchedPointViews()
        {
            if (this._matchedPoints == null)
            {
                this._matchedPoints = _getMatchedPoints();
            }
            return this._matchedPoints;
        }

        private List<ITextCartesianPointView> _getMatchedPoints()
        {
            var matchedPoints = new List<ITextCartesianPointView>();
            // fromDataIndex counts every point view visited, matched or not, so it is the point's
            // flat position across all groups and series. With two series of three points each,
            // the first point of the second series gets index 3.
            var fromDataIndex = 0;
            // The total from _getCartesianPointViews is passed to every expression together with
            // the running index.
            var pointViewCount = _owner._getCartesianPointViews().Count;

            foreach (var groupView in _owner._getGroupViews())
            {
                foreach (var seriesView in groupView._getSeriesViews())
                {
                    foreach (var pointView in seriesView._getPointViews())
                    {
                        if (this._isMatched(pointView, fromDataIndex, pointViewCount))
                        {
                            matchedPoints.push(pointView);
                        }

                        fromDataIndex += 1;
                    }
                }
            }

            return matchedPoints;
        }

        private bool _isMatched(IPointView pointView, int fromDataIndex, int pointViewCount)
        {
            // Stops at the first expression that fails; an empty expression list matches every
            // point.
            foreach (var dataPointPointPathExpression in this._dataPointPointPathExpressions)
            {
                if (!dataPointPointPathExpression._isMatched(pointView, fromDataIndex, pointViewCount))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// _createOverlayItemView
        /// </summary>
        /// <inheritdoc/>
        protected IAnnotationOverlayItemView _createOverlayItemView(ITextCartesianPointView pointView)
        {
            // The cast selects the private overload that does the building.
            return this._createOverlayItemView((ICartesianPointView)pointView);
        }

        /// <inheritdoc/>
        private IAnnotationOverlayItemView _createOverlayItemView(ICartesianPointView pointView)
        {
            // Any other overlay type gets no item view.
            if (this._type() == "text")
            {
                return new _TextAnnotationDataPointTextCartesianOverlayItemView<TOption, TDefinition, _TextAnnotationDataPointTextCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, pointView);
            }

            return null;
        }

        /// <inheritdoc/>
        public override void _buildOverlayItemViews()
        {
            foreach (var point in this._getMatchedPointViews())
            {
                // The returned view is not kept here; _getAnnotationOverlayItemViews finds item
                // views through each point's _overlayItemViews.
                _createOverlayItemView(point);
            }
        }

        /// <inheritdoc/>
        public override void useData()
        {
            foreach (var item in _getAnnotationOverlayItemViews())
            {
                // initialize runs before the rules so that each rule run starts from the option's
                // values.
                item.initialize();
                item._runConditionalFormatRules();
            }
        }

        /// <inheritdoc/>
        public override List<IAnnotationOverlayItemView> _getAnnotationOverlayItemViews()
        {
            // Rebuilt on every call from the cached matched points.
            var annotations = new List<IAnnotationOverlayItemView>();

            foreach (var point in this._getMatchedPointViews())
            {
                foreach (var itemView in point._overlayItemViews())
                {
                    var annotationView = _isChild(itemView);
                    if (annotationView != null)
                    {
                        annotations.push(annotationView);
                    }
                }
            }

            return annotations;
        }
        /// <inheritdoc/>
        protected IAnnotationOverlayItemView _isChild(IOverlayItemView overlayItemView)
        {
            // Reference comparison: only item views whose overlay view is this exact instance
            // count as children.
            if (overlayItemView._getOverlayView() == this)
            {
                return overlayItemView as IAnnotationOverlayItemView;
            }

            return null;
        }

        /// <inheritdoc/>
        public IRectangle _getBoundingRectangle()
        {
            var rects = new List<IRectangle>();
            foreach (var annotationView in this._getAnnotationOverlayItemViews())
            {
                // Hidden items and items without a bounded box are left out of the union.
                if (annotationView._isVisible())
                {
                    if (annotationView.queryInterface("IBoxBounded") is IBoxBounded _boundingRect)
                    {
                        rects.push(_boundingRect._getBoundingRectangle());
                    }
                }
            }

            if (rects.Count > 0)
            {
                // Null is returned below when no visible item reports a box.
                return _RectangleUtility._unionOfRectangles(rects.ToArray());
            }

            return null;
        }

        /// <inheritdoc/>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IBoxBounded")
            {
                // Answers the bounded-box query with this view packed by _BoxBounded; other names
                // go to the base class.
                return _BoxBounded._pack(this);
            }

            return base.queryInterface(name);
        }
    }
}
