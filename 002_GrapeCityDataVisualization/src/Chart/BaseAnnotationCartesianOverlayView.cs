/*
 * Builds annotation overlay item views for Cartesian plots, anchored either to data points or to a
 * coordinate value. The abstract data-point base filters the owner's point views through path
 * expressions. It pairs each matched Cartesian point with the overlay group view of its series'
 * group and calls a subclass factory to make the item. Lookup walks the same filtered points and
 * keeps only the items whose overlay view is this one. The ellipse and image classes supply the
 * factories; their coordinate-value forms bind a coordinate value instead of a point view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using System.Text.Json;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Drawing;
    using GrapeCity.DataVisualization.Chart.CSharp;
    using GrapeCity.DataVisualization.Chart.Styles;
    using GrapeCity.DataVisualization.Common;
    using GrapeCity.DataVisualization.Chart.Themes;
    using GrapeCity.DataVisualization.Chart.Geographic;
    using GrapeCity.DataVisualization.Expressions;
    using GrapeCity.DataVisualization.Chart.Axes;
    using GrapeCity.DataVisualization.Chart.Options;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.Chart.Annotations;

    /// <summary>
    /// Base for shape annotations tied to data points; subclasses decide only which item view type
    /// is created per matched point.
    /// </summary>
    public abstract class _BaseShapeAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition>
    where TOwnerView : class, ICartesianPlotView
    where TOption : class, IAnnotationOverlayOption
    where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        /// <summary>
        /// The list reference passed in is stored as is, so later changes to that list change which
        /// points match on the next build or lookup.
        /// </summary>
        protected readonly List<IDataPointPointPathExpression> _dataPointPointPathExpressions;

        protected abstract IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICartesianPointView pointView, ICartesianOverlayGroupView overlayGroupView);

        public _BaseShapeAnnotationDataPointCartesianOverlayView(TOwnerView ownerView, TDefinition definition, List<IDataPointPointPathExpression> dataPointPointPathExpressions)
        : base(ownerView, definition)
        {
            this._dataPointPointPathExpressions = dataPointPointPathExpressions;
        }

        /// <summary>
        /// Runs the base build first, then creates one item view per matched Cartesian point;
        /// points of other view types are skipped even if an expression matched them.
        /// </summary>
        public override void _buildOverlayItemViews()
        {
            base._buildOverlayItemViews();

            foreach(var pointView in this._pointViews())
            {
                if(!(pointView is ICartesianPointView)) continue;

                var pntView = pointView as ICartesianPointView;
                // May be null when no overlay group view shares the point's group, and that null
                // is handed on to the factory unchanged.
                var groupView = this._findGroupView(pntView);
                var overlayItemView = this._createOverlayItemView(pntView, groupView);
            }
        }

        /// <summary>
        /// Returns the first overlay group view whose Cartesian group is the same object as the
        /// point's series group, compared by reference through interface equality, or null if none
        /// matches.
        /// </summary>
        private ICartesianOverlayGroupView _findGroupView(ICartesianPointView pointView)
        {
            foreach(var groupView in this._getGroupViews())
            {
                if(!(groupView._getCartesianGroupView() == pointView._getCartesianSeriesView()._getCartesianGroupView()))
                {
                    continue;
                }
                else
                {
                    return groupView;
                }
            }

            return null;
        }

        /// <summary>
        /// Yields the item only when this view owns it; the as cast also gives null when an owned
        /// item is not a shape annotation item view.
        /// </summary>
        protected IShapeAnnotationCartesianOverlayItemView _isChild(IOverlayItemView overlayItemView)
        {
            if(overlayItemView._getOverlayView() == this)
            {
                return overlayItemView as IShapeAnnotationCartesianOverlayItemView;
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the list on each call by scanning the points that currently match, not a cached
        /// set. An item attached to a point that no longer matches is therefore left out.
        /// </summary>
        public override List<IAnnotationOverlayItemView> _getAnnotationOverlayItemViews()
        {
            var result = new List<IAnnotationOverlayItemView>();

            foreach(var pointView in this._pointViews())
            {
                if(!(pointView is ICartesianPointView)) continue;

                // A point can carry items from several overlays, so the ownership check below
                // keeps only this overlay's items.
                foreach(var overlayItemView in (pointView as ICartesianPointView)._overlayItemViews())
                {
                    var child = this._isChild(overlayItemView);
                    if(child != null)
                    {
                        result.push(child);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Keeps the owner's point views in their original order, passing each expression the index
        /// and total count. Example: with five points and an expression matching only the last
        /// index, j = 4 and count = 5 give a single result.
        /// </summary>
        protected List<IPointView> _pointViews()
        {
            var result = new List<IPointView>();

            // The count is read once before the loop, so every expression sees the same total for
            // a pass.
            var pointViews = this._owner._getPointViews();
            var count = pointViews.Count;
            for(int j = 0; j < count; j++)
            {
                if(this._beMatchedByDataPointPointPathExpressions(pointViews[j], j, count))
                {
                    result.push(pointViews[j]);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true as soon as any expression matches, so the expressions act as an OR. An
        /// empty expression list matches no point, and then no items are built or returned.
        /// </summary>
        private bool _beMatchedByDataPointPointPathExpressions(IPointView pointView, int i, int l)
        {
            foreach(var expression in this._dataPointPointPathExpressions)
            {
                if(expression._isMatched(pointView, i, l))
                {
                    return true;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Ellipse annotation placed by a coordinate value rather than by data points.
    /// </summary>
    public class _EllipseAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseShapeAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition>
    where TOwnerView : class, ICartesianPlotView
    where TOption : class, IEllipseOverlayOption
    where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _EllipseAnnotationCoordinateValueCartesianOverlayView(TOwnerView ownerView, TDefinition definition, ICoordinateValueExpression coordinateValueExpression)
        : base(ownerView, definition, coordinateValueExpression)
        {
        }

        /// <summary>
        /// The item is created first and then bound to the coordinate value, so it is only usable
        /// after that bind.
        /// </summary>
        protected override IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICoordinateValue coordinateValue, ICartesianOverlayGroupView overlayGroupView)
        {
            var result = new _EllipseAnnotationCoordinateValueCartesianOverlayItemView<TOption, TDefinition, _EllipseAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView);
            result._bindCoordinateValue(coordinateValue);

            return result;
        }
    }

    /// <summary>
    /// Ellipse annotation created once per matched Cartesian data point.
    /// </summary>
    public class _EllipseAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseShapeAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition>
    where TOwnerView : class, ICartesianPlotView
    where TOption : class, IEllipseOverlayOption
    where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _EllipseAnnotationDataPointCartesianOverlayView(TOwnerView ownerView, TDefinition definition, List<IDataPointPointPathExpression> dataPointPointPathExpressions)
        : base(ownerView, definition, dataPointPointPathExpressions)
        {
        }

        protected override IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICartesianPointView pointView, ICartesianOverlayGroupView overlayGroupView)
        {
            // The point view is given to the item's constructor and then bound again through
            // _bindPointView; both steps are kept here.
            var result = new _EllipseAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, _EllipseAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, pointView);
            result._bindPointView(pointView);

            return result;
        }
    }

    /// <summary>
    /// Image annotation placed by a coordinate value, built the same way as the ellipse form with
    /// an image item view.
    /// </summary>
    public class _ImageAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseShapeAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition>
    where TOwnerView : class, ICartesianPlotView
    where TOption : class, IImageOverlayOption
    where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _ImageAnnotationCoordinateValueCartesianOverlayView(TOwnerView ownerView, TDefinition definition, ICoordinateValueExpression coordinateValueExpression)
        : base(ownerView, definition, coordinateValueExpression)
        {
        }

        /// <summary>
        /// The item is bound to the coordinate value before it is returned, matching the ellipse
        /// coordinate-value factory.
        /// </summary>
        protected override IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICoordinateValue coordinateValue, ICartesianOverlayGroupView overlayGroupView)
        {
            var result = new _ImageAnnotationCoordinateValueCartesianOverlayItemView<TOption, TDefinition, _ImageAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView);
            result._bindCoordinateValue(coordinateValue);

            return result;
        }
    }

    /// <summary>
    /// Image annotation created once per matched Cartesian data point, mirroring the ellipse
    /// data-point view.
    /// </summary>
    public class _ImageAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseShapeAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition>
    where TOwnerView : class, ICartesianPlotView
    where TOption : class, IImageOverlayOption
    where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _ImageAnnotationDataPointCartesianOverlayView(TOwnerView ownerView, TDefinition definition, List<IDataPointPointPathExpression> dataPointPointPathExpressions)
        : base(ownerView, definition, dataPointPointPathExpressions)
        {
        }

        protected override IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICartesianPointView pointView, ICartesianOverlayGroupView overlayGroupView)
        {
            // As in the ellipse form, the point view goes to the constructor and is then bound
            // again before the item is returned.
            var result = new _ImageAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, _ImageAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, pointView);
            result._bindPointView(pointView);

            return result;
        }
    }
}
