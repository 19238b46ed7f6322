/*
 * Text annotation overlay that ties text items to selected data points of a text Cartesian plot.
 * Points are matched against the path expressions while walking groups, series and points with one
 * running index, and the matched list is cached on first use. _buildOverlayItemViews creates a
 * text item view for each matched point. Those item views are later found again through each
 * point's overlay item list, by their owning overlay view. useData initializes the items and runs
 * their conditional formatting, and their visible boxes are unioned for bounding queries.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 文本注解 关联数据点 笛卡尔坐标图形实现
    /// </summary>
    /// <typeparam name="TOwnerView"></typeparam>
    /// <typeparam name="TOption"></typeparam>
    public class _TextAnnotationDataPointTextCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseAnnotationOverlayView<TOwnerView, TOption, TDefinition>, IBoxBounded
        where TOwnerView : class, ITextCartesianPlotView
        where TOption : class, ITextGroupOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        /// <summary>
        /// Cache filled by _getMatchedPointViews; nothing in this class resets it, so it reflects
        /// the points present at the first call.
        /// </summary>
        private List<ITextCartesianPointView> _matchedPointViews;
        protected readonly List<IDataPointPointPathExpression> _dataPointPointPathExpressions ;

        public _TextAnnotationDataPointTextCartesianOverlayView
        (
            TOwnerView plotView,
            TDefinition definition,
            List<IDataPointPointPathExpression> dataPointPointPathExpressions
        )
            : base(plotView, definition)
        {
            this._dataPointPointPathExpressions = dataPointPointPathExpressions;
        }

        protected List<ITextCartesianPointView> _getMatchedPointViews()
        {
            if (this._matchedPointViews == null)
            {
                this._matchedPointViews = _getMatchedPointViews_1();
            }
            return this._matchedPointViews;
        }

        /// <summary>
        /// The running index counts every point across all groups and series, matched or not. For
        /// example, with two series of three points each, the first point of the second series gets
        /// index 3.
        /// </summary>
        private List<ITextCartesianPointView> _getMatchedPointViews_1()
        {
            // all point count
            var allPointCount = this._owner._getPointViewCount();
            // point index in all 
            int pointIndexInAll = 0;
            // result
            var result = new List<ITextCartesianPointView>();

            // traverse all points and determine whether they are matched
            foreach (var groupView in this._owner._getGroupViews())
            {
                foreach (var dataSeriesView in groupView._getSeriesViews())
                {
                    foreach (var pointView in dataSeriesView._getPointViews())
                    {
                        // if point is not matched, continue
                        if (this._isNotMatchedOrNotIn(pointView, pointIndexInAll, allPointCount))
                        {
                            pointIndexInAll++;
                            continue;
                        }

                        // matched
                        result.push(pointView);

                        // make point index add
                        pointIndexInAll++;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns false as soon as any expression matches, so the expressions act as an OR; an
        /// empty list matches no point.
        /// </summary>
        private bool _isNotMatchedOrNotIn(IPointView pointView, int pointIndex, int pointCount)
        {
            foreach (var pathExp in this._dataPointPointPathExpressions)
            {
                if (pathExp._isMatched(pointView, pointIndex, pointCount))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only the overlay type "text" produces an item view; any other type yields null.
        /// </summary>
        protected IAnnotationOverlayItemView _createOverlayItemView(ITextCartesianPointView pointView)
        {
            if(this._type() == "text")
            {
                return new _TextAnnotationDataPointTextCartesianOverlayItemView<TOption
                    , TDefinition
                    , _TextAnnotationDataPointTextCartesianOverlayView<TOwnerView, TOption, TDefinition>
                >(this,pointView);
            }

            return null;
        }

        /// <summary>
        /// The returned view is not kept here; _getAnnotationOverlayItemViews finds it again
        /// through the point's _overlayItemViews().
        /// </summary>
        public override void _buildOverlayItemViews()
        {
            foreach(var pointView in this._getMatchedPointViews())
            {
                this._createOverlayItemView(pointView);
            }
        }

        /// <summary>
        /// Each item is initialized before its conditional format rules run.
        /// </summary>
        public override void useData()
        {
            foreach(var itemView in this._getAnnotationOverlayItemViews())
            {
                itemView.initialize();

                itemView._runConditionalFormatRules();
            }
        }

        /// <summary>
        /// Builds a new list on every call from the matched points, keeping only the items whose
        /// overlay view is this one.
        /// </summary>
        public override List<IAnnotationOverlayItemView> _getAnnotationOverlayItemViews()
        {
            var result = new List<IAnnotationOverlayItemView>();
            foreach(var pointView in this._getMatchedPointViews())
            {
                foreach(var itemView in pointView._overlayItemViews())
                {
                    var childView = this._isChild(itemView);
                    if(childView != null)
                    {
                        result.push(childView);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Compares by reference against this; returns null for items of other overlays and for
        /// items that are not annotation item views.
        /// </summary>
        protected IAnnotationOverlayItemView _isChild(IOverlayItemView overlayItemView)
        {
            if(overlayItemView._getOverlayView() == this as IAnnotationOverlayView)
            {
                return overlayItemView as IAnnotationOverlayItemView;
            }

            return null;
        }

        public IRectangle _getBoundingRectangle()
        {
            var rects = new List<IRectangle>();

            foreach(var itemView in this._getAnnotationOverlayItemViews())
            {
                if(!itemView._isVisible())
                {
                    continue;
                }

                // Hidden items and items that do not answer the BoxBounded query are left out of
                // the union.
                var boundedView = itemView.queryInterface(_QueryInterface.BoxBounded) as IBoxBounded;
                if(boundedView != null)
                {
                    rects.push(boundedView._getBoundingRectangle());
                }
            }
            if(rects.Count > 0)
            {
                return _RectangleUtility._unionOfRectangles(rects.toArray());
            }

            // Null when no visible item supplies a box.
            return null;
        }

        /// <summary>
        /// The BoxBounded query is answered with a snapshot of the current union from
        /// _BoxBounded._pack, which is null when there is no box; other names go to the base view.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if(name == _QueryInterface.BoxBounded)
            {
                return _BoxBounded._pack(this);
            }

            return base.queryInterface(name);
        }
    }
}
