/*
 * Represents a rankflow node as a rectangle. The stored rectangle drives drawing, hit testing,
 * visibility, the shape, the adorner corners and a lazily cached center location that supplies X
 * and Y. Layout clears that cached location through the shape-change hook, so it is recomputed
 * from the current rectangle. When the label definition supplies a rankflow text option, data
 * labels use a rankflow-specific label view and a cloned option, and measuring delegates to that
 * view.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RankflowNodeView : _BaseParallelPointView<IRankflowFlowView, IParallelPointData>,
        IRankflowNodeView,
        IParallelPointView,
        IPointView,
        IView,
        IQueryInterface,
        IHoverView,
        IAdornerSelectingView,
        ISelectingView,
        IIdentityView,
        ISupportConditionalFormattingRuleView,
        ISupportLegendColorView,
        ISupportLegendShapeView,
        ISupportLegendSizeView,
        ISupportLegendLightnessView,
        ISupportLegendBackgroundColorView,
        ISupportConditionalFormattingRuleActionPropertyAccessor,
        IAnimationView,
        IViewModel,
        IModel,
        IWithDataPointStyleOption,
        IWithSelectedStyleOption,
        IWithUnselectedStyleOption,
        ISymbolPoint,
        IXyLocation,
        IRectangleViewMetrics,
        IBoundingRectangle,
        IGraphicsShapeView,
        IRectangleGraphicsShape1,
        IGraphicsShape1,
        IWithStyle
    {
        /// <summary>
        /// Built on the first call to _getTextOption and reused afterwards.
        /// </summary>
        IDataLabelOption _labelOption;
        IStyle _style;
        /// <summary>
        /// Cached center of _rect; reset to null in _afterShapeChanged.
        /// </summary>
        IPoint _location;
        IRectangle _rect;

        public IGraphicsShape1 _getGraphicsShape()
        {
            return this;
        }

        public IRectangle _getRect()
        {
            return _rect;
        }

        public void _setRect(IRectangle value)
        {
            _rect = value;
        }

        /// <summary>
        /// Builds a new style on every call, then layers the external data-point style over the
        /// computed one.
        /// </summary>
        public IStyle _getStyle(IRenderContext context)
        {
            var style = _calculateStyle(context);
            _applyDataPointExternalStyle(style);
            return style;
        }

        /// <summary>
        /// Does nothing until a rectangle has been assigned.
        /// </summary>
        public void _drawShape(IRender render, IRenderContext context)
        {
            var r = _rect;
            if (r == null)
            {
                return;
            }

            render.beginTransform();

            _StyleUtility._clearStyle(render);

            _StyleUtility._applyStyle(render, _getStyle(context));

            // Skips drawing when the fill is transparent and there is no positive stroke. The
            // rectangle is inset by half the stroke width on each side, so the stroke stays inside
            // _rect: a 100×40 rect at 0,0 with stroke 4 is drawn at 2,2 with size 96×36.
            double? strokeWidth = render.strokeWidth;
            if (!_ColorUtility._isTransparent(render.fill) || (strokeWidth.HasValue && strokeWidth > 0)) {
                double margin = _Utility._toNonNullNumber(render.strokeWidth, 0);
                
                render.drawRect(r.left + margin/2, r.top + margin/2, r.width - margin, r.height - margin, null, null);
            }

            // Pairs with beginTransform above, so style changes do not leak to later drawing.
            render.restoreTransform();
        }

        protected override List<IPoint> _createAdornerLocations()
        {
            // Works on a copy, so the size adjustment below does not touch the node's own
            // rectangle.
            IRectangle r = _getBoundingRectangle().clone();
            var result = new List<IPoint>();
            // A zero or negative side is set to 2 before the corners are read, so the adorners are
            // not all placed on one point.
            if (r.width <= 0) r.width = 2;
            if (r.height <= 0) r.height = 2;
            // Corners are added top-left, top-right, bottom-right, bottom-left.
            result.push(DrawingFactory.buildPoint(r.left, r.top));
            result.push(DrawingFactory.buildPoint(r.right, r.top));
            result.push(DrawingFactory.buildPoint(r.right, r.bottom));
            result.push(DrawingFactory.buildPoint(r.left, r.bottom));

            return result;
        }

        /// <summary>
        /// The center is computed once and cached. With no rectangle it returns null and caches
        /// nothing.
        /// </summary>
        public override IPoint _getLocation()
        {
            if (_location != null)
            {
                return _location;
            }

            var r = _rect;
            if (r == null)
            {
                return null;
            }

            var loc = r.center;
            _location = loc;
            return loc;
        }

        public override bool contains(IPoint point)
        {
            var r = _rect;
            if (r == null)
            {
                return false;
            }

            return r.contains(point);
        }

        public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
        {
            var dataLabelContent = _dataLabel();
            if (dataLabelContent != null && option is IRankflowPlotConfigTextOption)
            {
                return new _RankflowNodeDataLabelView(this, dataLabelContent, (IRankflowPlotConfigTextOption)option);
            }

            return base._createDataLabelView(option);
        }

        /// <summary>
        /// Hidden when there is no rectangle or either side is not positive; only then does the
        /// base visibility check apply.
        /// </summary>
        public override bool _isVisible()
        {
            var r = _rect;
            if (r == null)
            {
                return false;
            }

            if (r.height <= 0)
            {
                return false;
            }

            if (r.width <= 0)
            {
                return false;
            }

            return base._isVisible();
        }

        /// <summary>
        /// Ends with _afterShapeChanged, so a location cached before layout is dropped.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);
            _afterShapeChanged();
        }

        protected override void _afterShapeChanged()
        {
            base._afterShapeChanged();
            _location = null;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            _getGraphicsShape()._drawShape(render, context);
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Returns null on another z-level or outside the rectangle. Nested point layout views
            // get the first chance, and the node's own result can still be rejected by the
            // prediction.
            if(_zLevel != currentZLevel)
            {
                return null;
            }

            if (!contains(point))
            {
                return null;
            }

            var pointLayoutListView = _pointLayoutListView();
            var result = pointLayoutListView == null ? null : pointLayoutListView._hitTest(point, currentZLevel, prediction);
            if (result != null)
            {
                return result;
            }

            result = new HitTestResult(point, this, this, ElementType.rankflowNode, null);
            if(prediction != null && (!prediction.predicate(result)))
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Returns null unless the data label view is a rankflow label view.
        /// </summary>
        public IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            var view = _dataLabelView(null);
            if (view is IRankflowLabelView)
            {
                return ((IRankflowLabelView)view)._measure(render, suggestedSize);
            }

            return null;
        }

        /// <summary>
        /// Built once. A rankflow option from the definition is cloned with the rankflow clone
        /// marker; otherwise the definition's generic option clone is used.
        /// </summary>
        public override IDataLabelOption _getTextOption()
        {
            if (_labelOption == null)
            {
                var optionFromDefinition = _getDataLabelOptionFromDataLabelDefinition();
                if (optionFromDefinition is IRankflowPlotConfigTextOption)
                {
                    _labelOption = _RankflowPlotConfigTextOptionCloneMarker._rankflowPlotConfigTextOptionCloneMarker._cloneOf((IRankflowPlotConfigTextOption)optionFromDefinition);
                }
                else
                {
                    _labelOption = _getDataLabelDefinition()._cloneOfDataLabelOption();
                }

                // Missing style, format and text style parts are filled with empty options, so
                // callers can set their properties directly.
                if (_labelOption.style == null)
                {
                    _labelOption.style = new _StyleOption();
                }

                if (_labelOption.format == null)
                {
                    _labelOption.format = new _FormatOption();
                }

                if (_labelOption.textStyle == null)
                {
                    _labelOption.textStyle = new _TextStyleOption();
                }
            }

            return _labelOption;
        }

        public override IShape _shape()
        {
            var r = _rect;
            if (r == null)
            {
                return null;
            }

            // The shape is centered on the rectangle's center with the same width and height.
            return new _RectangleShape(
                r.center.x,
                r.center.y,
                r.width,
                r.height,
                0
            );
        }

        /// <summary>
        /// Returns a copy, so callers can change it without moving the node.
        /// </summary>
        public IRectangle _getBoundingRectangle()
        {
            var r = _rect;
            if (r == null)
            {
                return null;
            }

            return r.clone();
        }

        /// <summary>
        /// Unlike _getStyle, this style is built once from the internal data-point style and then
        /// cached.
        /// </summary>
        public IStyle _getStyle1()
        {
            if (_style == null)
            {
                _style = _StyleUtility._buildStyle();
                _OptionUtility._applyDataPointStyleOption(_style, _internalStyle());
            }

            return _style;
        }

        /// <summary>
        /// X and Y are null while no rectangle exists, because they come from the cached center.
        /// </summary>
        public double? _getX()
        {
            var loc = _getLocation();
            if (loc == null)
            {
                return null;
            }

            return loc.x;
        }

        public double? _getY()
        {
            var loc = _getLocation();
            if (loc == null)
            {
                return null;
            }

            return loc.y;
        }
    }
}
