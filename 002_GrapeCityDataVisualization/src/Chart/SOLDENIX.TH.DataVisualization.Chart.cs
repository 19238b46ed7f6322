/*
 * Builds ellipse annotations for cartesian plots. A generic base view picks the owner's point
 * views that match any of its data point path expressions. It pairs each picked view with the
 * overlay group view sharing its series' cartesian group view, then asks a subclass to create an
 * item view. It later finds its items again by scanning each point's overlay items for ones whose
 * overlay view is itself. The ellipse definition ties this base to ellipse views and legend
 * builders, the style builder copies set values from the annotation style, and the positioned
 * ellipse draws and hit-tests an ellipse inset by its stroke width.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{

    public abstract class _BaseShapeAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition>, IAnnotationCartesianOverlayView, IAnnotationOverlayView, IOverlayView, IView, IQueryInterface, IPlotAdditionView, IModelView, IViewWithHitTest, IViewModel, IModel, IIdentityView, ICartesianOverlayView, IBoxBounded
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, IAnnotationOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        /// <summary>
        /// A point view belongs to this overlay when at least one of these expressions matches it,
        /// so an empty list selects no points at all.
        /// </summary>
        protected readonly List<IDataPointPointPathExpression> _dataPointPointPathExpressions;

        /// <summary>
        /// Called once per matched cartesian point view; groupView is null when no overlay group
        /// shares the point's series group view, and the return value is ignored by
        /// _buildOverlayItemViews.
        /// </summary>
        protected abstract IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICartesianPointView pointView, ICartesianOverlayGroupView overlayGroupView);

        public _BaseShapeAnnotationDataPointCartesianOverlayView(TOwnerView ownerView, TDefinition definition, List<IDataPointPointPathExpression> dataPointPointPathExpressions) : base(ownerView, definition)
        {
            this._dataPointPointPathExpressions = dataPointPointPathExpressions;
        }

        public override void _buildOverlayItemViews()
        {
            ICartesianPointView pointView = default;
            ICartesianOverlayGroupView groupView = default;

            // The base build runs before any per-point item views are created.
            base._buildOverlayItemViews();
            var self = this;
            foreach (var _pointView in _pointViews())
            {
                // Point views that passed the expression match but are not cartesian are skipped
                // here, just as in _getAnnotationOverlayItemViews.
                if (!(_pointView is ICartesianPointView))
                {
                    continue;
                }
                pointView = _pointView as ICartesianPointView;
                groupView = self.findGroupView(pointView);
                self._createOverlayItemView(pointView, groupView);
            }
        }

        private ICartesianOverlayGroupView findGroupView(ICartesianPointView pointView)
        {
            foreach (var groupView in this._getGroupViews())
            {
                // The object casts force reference identity rather than any overloaded equality;
                // the first group view whose cartesian group is the same instance wins.
                if ((object)groupView._getCartesianGroupView() == (object)pointView._getCartesianSeriesView()._getCartesianGroupView())
                {
                    return groupView;
                }
            }
            return null;
        }

        protected IShapeAnnotationCartesianOverlayItemView _isChild(IOverlayItemView overlayItemView)
        {
            // Identity with this overlay excludes items that other overlays attached to the same
            // point; an item owned here that is not a shape item becomes null and is dropped by
            // the caller.
            if ((object)overlayItemView._getOverlayView() == (object)this)
            {
                return overlayItemView as IShapeAnnotationCartesianOverlayItemView;
            }
            return null;
        }

        /// <summary>
        /// The list is rebuilt on every call from the point views' current overlay items, so it
        /// reflects whatever item views exist at that moment.
        /// </summary>
        public override List<IAnnotationOverlayItemView> _getAnnotationOverlayItemViews()
        {
            var ret = new List<IAnnotationOverlayItemView>();
            foreach (var pointView in this._pointViews())
            {
                if (pointView is ICartesianPointView)
                {
                    foreach (var overlayItemView in (pointView as ICartesianPointView)._overlayItemViews())
                    {
                        var shapeOverlayItemView = this._isChild(overlayItemView);
                        if (shapeOverlayItemView != null)
                        {
                            ret.push(shapeOverlayItemView);
                        }
                    }
                }
            }
            return ret;
        }

        protected List<IPointView> _pointViews()
        {
            List<IPointView> pointViews;
            int pointViewsLength, i;
            var ret = new List<IPointView>();
            // Every point view of the owning plot is tested, and the result keeps the owner's
            // order.
            pointViews = this._owner._getPointViews();
            pointViewsLength = pointViews.Count;
            for (i = 0; i < pointViewsLength; i++)
            {
                // Each expression receives the point's index and the total count as well as the
                // point, so with five points the last is tested as index 4 of length 5.
                if (this.isChild(pointViews[i], i, pointViewsLength))
                {
                    ret.push(pointViews[i]);
                }
            }
            return ret;
        }

        private bool isChild(IPointView dataPoint, int index, int length)
        {
            // Stops at the first matching expression; the order of expressions changes only how
            // many get evaluated, never the result.
            foreach (var expression in this._dataPointPointPathExpressions)
            {
                if (expression._isMatched(dataPoint, index, length))
                {
                    return true;
                }
            }
            return false;
        }
    }

    public class _EllipseAnnotationDefinition : _BaseShapeAnnotationOverlayDefinition<IEllipseOverlayOption>
    {
        public _EllipseAnnotationDefinition(IPlotDefinition plotDefinition, IEllipseOverlayOption option)
            : base(plotDefinition, option, new _EllipseOverlaySymbolViewBuilder())
        {
        }

        public override IOverlayLegendItemsBuilder _getLegendItemsBuilder()
        {
            return new _EllipseOverlayLegendItemsBuilder();
        }

        protected override IOverlayView _createOverlayViewFromCoordinateValueExpression(ICartesianPlotView plotView, ICoordinateValueExpression coordinateValueExpression)
        {
            return new _EllipseAnnotationCoordinateValueCartesianOverlayView<ICartesianPlotView, IEllipseOverlayOption, _EllipseAnnotationDefinition>(plotView, this, coordinateValueExpression);
        }

        protected override IOverlayView _createOverlayViewFromDataPointPointPathExpressions(ICartesianPlotView plotView, List<IDataPointPointPathExpression> dataPointPointPathExpressions)
        {
            return new _EllipseAnnotationDataPointCartesianOverlayView<ICartesianPlotView, IEllipseOverlayOption, _EllipseAnnotationDefinition>(plotView, this, dataPointPointPathExpressions);
        }
    }

    internal class _EllipseOverlaySymbolViewBuilder : ILegendSymbolViewBuilder
    {
        public IEqualityComparer<IPlotConfigOption> _plotConfigOptionUsageEqualityComparer { get; private set; }

        public _EllipseOverlaySymbolViewBuilder()
        {
            // This builder never supplies a usage comparer; the property is always null.
            _plotConfigOptionUsageEqualityComparer = null;
        }

        public ILegendSymbolView _buildLegendSymbolView(ILegendItemView legendItem, IPlotDefinition definition)
        {
            // Legend items whose data is not an overlay legend item data model get no symbol,
            // signalled by null.
            if (legendItem._data is IOverlayLegendItemDataModel)
            {
                var legendSymbolStyleBuilder = (legendItem._data as IOverlayLegendItemDataModel)._getLegendSymbolStyleBuilder();
                return new _OverlayEllipseSymbol(legendItem, legendSymbolStyleBuilder);
            }
            return null;
        }
    }

    internal class _OverlayEllipseLegendSymbolStyleBuilder : ILegendSymbolStyleBuilder
    {
        private readonly IStyle annotationStyle;

        public _OverlayEllipseLegendSymbolStyleBuilder(IStyle style)
        {
            this.annotationStyle = style;
        }

        public IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbol, IRenderContext renderContext, bool highlight)
        {
            IStyle style;
            // Starts from a style built with every argument null, then copies over only the
            // annotation values that are set, so unset stroke, fill or dash stay empty.
            style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            if (this.annotationStyle.stroke != null)
            {
                style.stroke = this.annotationStyle.stroke;
            }
            if (this.annotationStyle.fill != null)
            {
                style.fill = this.annotationStyle.fill;
            }
            if (this.annotationStyle.strokeDasharray != null)
            {
                style.strokeDasharray = this.annotationStyle.strokeDasharray;
            }
            if (this.annotationStyle.strokeWidth.HasValue)
            {
                style.strokeWidth = this.annotationStyle.strokeWidth.Value;
            }
            else
            {
                // An unset annotation stroke width falls back to 1, so the legend symbol always
                // gets an outline width.
                style.strokeWidth = 1;
            }
            return style;
        }
    }

    public class _PositionEllipseAnnotation : _PositionRectangleAnnotation
    {
        public _PositionEllipseAnnotation()
        {
        }

        /// <summary>
        /// Draws only when the transform info is anchored and has a connection point; otherwise
        /// nothing is rendered.
        /// </summary>
        protected override void _renderAnnotation(IRender render, IRenderContext context)
        {
            double strokeWidth;

            var matrixTransformInfo = this._getMatrixTransformInfo() as IAnchoredTransformInfo;
            if (matrixTransformInfo != null)
            {
                if (matrixTransformInfo._getConnectionPoint() != null)
                {
                    render.beginTransform();
                    strokeWidth = this._strokeWidth();
                    // The centre is the box midpoint and each radius is shrunk by half the stroke
                    // width so the stroke stays inside the box; for left 10, width 40 and stroke 2
                    // the centre x is 30 and the x radius is 19.
                    render.drawEllipse(matrixTransformInfo._getLeft() + matrixTransformInfo._getWidth() / 2, matrixTransformInfo._getTop() + matrixTransformInfo._getHeight() / 2, (matrixTransformInfo._getWidth() - strokeWidth) / 2, (matrixTransformInfo._getHeight() - strokeWidth) / 2, null, this._matrix);
                    render.restoreTransform();
                }
            }
        }

        public override bool _contains(double x, double y)
        {
            var pt = DrawingFactory.buildPoint(x, y);
            // The hit point is mapped through the inverse of the matrix used for drawing,
            // overwriting pt in place, so the test runs in the ellipse's untransformed space.
            if (this._matrix != null)
            {
                _MatrixUtility._transformPoint(this._matrix.invert(), pt, pt);
            }
            var matrixTransformInfo = this._getMatrixTransformInfo() as IAnchoredTransformInfo;
            if (matrixTransformInfo != null && matrixTransformInfo._getConnectionPoint() != null)
            {
                var strokeWidth = this._strokeWidth();
                // Uses the same centre and radii as _renderAnnotation, so the hit region follows
                // the drawn ellipse path rather than the full bounding box.
                return _GeometricUtility._pointInEllipse(matrixTransformInfo._getLeft() + matrixTransformInfo._getWidth() / 2, matrixTransformInfo._getTop() + matrixTransformInfo._getHeight() / 2, (matrixTransformInfo._getWidth() - strokeWidth) / 2, (matrixTransformInfo._getHeight() - strokeWidth) / 2, pt.x, pt.y);
            }
            // Without an anchored connection point nothing is drawn, so nothing can be hit.
            return false;
        }
    }
}
