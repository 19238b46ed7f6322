/*
 * Represents one rankflow node as a rectangle that is assigned from outside through _setRect. At
 * construction the raw value is converted to a number. Location, shape, visibility, hit testing
 * and adorner corners are all derived from that rectangle, and null or empty-sized rectangles are
 * treated as not laid out. The rectangle's center is cached as the location and cleared whenever
 * the shape changes, so each layout pass recomputes it. Curve segment style and the data label
 * option are built once and reused. Per-render style is recomputed on every call, with external
 * data point style applied on top.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RankflowNodeView<TOwnerView> : _BaseParallelPointView<IRankflowPlotDefinition, TOwnerView, IPointStyleBuilder>,
        IWithDataPointStyleOption,  IWithSelectedStyleOption, IWithUnselectedStyleOption,  IRankflowNodeView
        where TOwnerView : class, IRankflowFlowView, IWithDefinition<IRankflowPlotDefinition>
    {
        /// <summary>
        /// Cached data label option, assigned only in _getTextOption on its first call.
        /// </summary>
        private IDataLabelOption _dataLabelOption;
        /// <summary>
        /// Cached curve segment style, built on the first call to _getCurveSegmentStyle.
        /// </summary>
        private IStyle _style;
        /// <summary>
        /// Cached center of _rect; null means the next _getLocation call recomputes it.
        /// </summary>
        private IPoint _point;
        /// <summary>
        /// Node rectangle set by _setRect; while it is null the node is invisible, undrawn,
        /// unhittable and has no location or shape.
        /// </summary>
        private IRectangle _rect;
        
        public _RankflowNodeView(TOwnerView flowView, IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel) : base(flowView, categoryValue, pointDataModel)
        {
            var value = _getValue();
            
            // Replaces the stored value with its numeric form so the node works with numbers, e.g.
            // a raw true becomes 1.
            value._updatevalue(_getNumberValue(value.rawValue));
            
            _point = null;
        }
        protected override IPointStyleBuilder _createStyleBuilder()
        {
            return new _PointWithSeriesStyleBuilder<_RankflowNodeView<TOwnerView>>();
        }

        /// <summary>
        /// Numbers pass through, booleans map to 1 or 0, and null or any other type yields null.
        /// </summary>
        private double? _getNumberValue(DataValueType v)
        {
            if (v == null)
            {
                return null;
            }
            if (_DataValueTypeUtility._isNumber(v))
            {
                return _DataValueTypeUtility._toNumber(v);
            }
            if (_DataValueTypeUtility._isBoolean(v))
            {
                return _DataValueTypeUtility._toBool(v) ? 1 : 0;
            }
            return null;
        }

        //IRankflowNodeView
        public IGraphicsShape1 _getGraphicsShape()
        {
            // The node is its own graphics shape, so _drawView reaches _drawShape through the
            // IGraphicsShape1 interface.
            return this;
        }

        //IRankflowNodeView
        public IRectangle _getRect()
        {
            return _rect;
        }

        //IRankflowNodeView
        public void _setRect(IRectangle value)
        {
            _rect = value;
        }

        //IRankflowNodeView
        public IStyle _getStyle(IRenderContext context)
        {
            // Computed style comes first and external data point style is applied afterwards, so
            // the external settings override it.
            var styles = _calculateStyle(context);

            //IWithDataPointStyleOption
            _applyDataPointExternalStyle(styles);

            return styles;
        }
        
        //IRankflowNodeView
        public IRegion _getClippingRegion()
        {
            return _getClipping();
        }

        //IRankflowNodeView
        public void _drawShape(IRender render, IRenderContext context)
        {
            var rect = _getRect();
            // Returns before beginTransform, so no transform is left open when there is no
            // rectangle.
            if (rect == null)
            {
                return;
            }

            render.beginTransform();

            // Clears first so style left on the render by an earlier shape does not leak into this
            // node.
            _StyleUtility._clearStyle(render);
            _StyleUtility._applyStyle(render, _getStyle(context));

            // Draws only if something would be visible: a non-transparent fill or a positive
            // stroke width.
            if (_ColorUtility._isTransparent(render.fill) == false ||
                render.strokeWidth != null && render.strokeWidth > 0)
            {
                var strokeWidth = _Utility._toNonNullNumber(render.strokeWidth, 0);
                // Insets by half the stroke so the stroke stays inside the node rectangle; e.g.
                // left 10, top 20, width 40, height 30 and stroke 4 give drawRect(12, 22, 36, 26).
                render.drawRect(rect.left + strokeWidth / 2, rect.top + strokeWidth / 2, rect.width - strokeWidth, rect.height - strokeWidth, null, null);
            }
                
            // Pairs with beginTransform above.
            render.restoreTransform();
        }

        protected override List<IPoint> _createAdornerLocations()
        {
            IRectangle rect;
            var locations = new List<IPoint>();

            // Works on a copy, so enlarging a degenerate size below does not change the node's own
            // rectangle.
            rect = this._getBoundingRectangle().clone();

            // A zero or negative width or height is replaced by 2, which gives adorners a small
            // area to mark.
            if (rect.width <= 0)
            {
                rect.width = 2;
            }

            if (rect.height <= 0)
            {
                rect.height = 2;
            }
            
            // Corners are added in the order top-left, top-right, bottom-right, bottom-left.
            locations.push(DrawingFactory.buildPoint(rect.left, rect.top));
            locations.push(DrawingFactory.buildPoint(rect.right, rect.top));
            locations.push(DrawingFactory.buildPoint(rect.right, rect.bottom));
            locations.push(DrawingFactory.buildPoint(rect.left, rect.bottom));
            return locations;
        }

        public override IPoint _getLocation()
        {
            if (_point != null)
            {
                return _point;
            }

            // This local shadows the _rect field.
            var _rect = this._getRect();
            if (_rect == null)
            {
                return null;
            }
            var center = _rect.center;

            // The value stays cached until _afterShapeChanged clears it.
            _point = center;

            return center;
        }
        
        public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
        {
            var dataLabelContent = this._dataLabel();
            // A rankflow label view is used only when label content exists and the option is
            // rankflow-typed; otherwise the base view is created.
            if (dataLabelContent != null)
            {
                if (option is IRankflowPlotConfigTextOption)
                {
                    return new _RankflowNodeDataLabelView<_RankflowNodeView<TOwnerView>, IRankflowPlotConfigTextOption>(this, dataLabelContent, option as IRankflowPlotConfigTextOption);
                }
            }
            
            return base._createDataLabelView(option);
        }

        public override bool _isVisible()
        {
            var rect = this._getRect();
            // Visible only with a rectangle of positive width and height, and only if the base
            // check also passes.
            if (rect != null)
            {
                if (rect.width <= 0)
                {
                    return false;
                }
                if (rect.height <= 0)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return base._isVisible();
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);

            // Layout can move the rectangle, so the cached location is invalidated afterwards.
            _afterShapeChanged();
        }
        
        protected override void _afterShapeChanged()
        {
            base._afterShapeChanged();
            _point = null;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            _getGraphicsShape()._drawShape(render, context);
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Hit tests only answer at the node's own z-level.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }

            if (_contains(point.x, point.y))
            {
                // Data labels inside the node are tested first and take precedence over the node
                // itself.
                var dataLabelHit = _pointLayoutListView()?._hitTest(point, currentZLevel, prediction);
                if (dataLabelHit != null)
                {
                    return dataLabelHit;
                }
                
                var pointHitRT = this._createPointHitTestResult(point, null);
                // A prediction that rejects the node's result turns the hit into a miss.
                if (prediction != null)
                {
                    if (!prediction.predicate(pointHitRT))
                    {
                        return null;
                    }
                }
                return pointHitRT;
            }

            return null;
        }

        /// <summary>
        /// Delegates measuring to the data label view when it is a rankflow label view; otherwise
        /// returns null.
        /// </summary>
        public IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            var view = _dataLabelView();
            if (view is IRankflowLabelView)
            {
                return (view as IRankflowLabelView)._measure(render, suggestedSize);
            }
            return null;
        }

        public override IDataLabelOption _getTextOption()
        {
            // Built on first use: a rankflow-typed option goes through the clone marker, and any
            // other option comes from the definition's clone method.
            if (_dataLabelOption == null)
            {
                var dataLabelOption = _getDataLabelOptionFromDataLabelDefinition();
                if (dataLabelOption is IRankflowPlotConfigTextOption)
                {
                    _dataLabelOption = _RankflowPlotConfigTextOptionCloneMarker._rankflowPlotConfigTextOptionCloneMarker._cloneOf(dataLabelOption as IRankflowPlotConfigTextOption);
                }
                else
                {
                    _dataLabelOption = _getDataLabelDefinition()._cloneOfDataLabelOption();
                }

                // Missing style, format and text style get empty option objects, so readers of the
                // option need no null checks on them.
                if (_dataLabelOption.style == null)
                {
                    _dataLabelOption.style = new _StyleOption();
                }
                if (_dataLabelOption.format == null)
                {
                    _dataLabelOption.format = new _FormatOption();
                }
                if (_dataLabelOption.textStyle == null)
                {
                    _dataLabelOption.textStyle = new _TextStyleOption();
                }
            }
            return _dataLabelOption;
        }

        public override IShape _shape()
        {
            var rect = _getRect();
            
            if (rect == null)
            {
                return null;
            }

            // The shape is built from the rectangle's center and size.
            return new _RectangleShape(rect.center.x, rect.center.y, rect.width, rect.height, 0);
        }
        
        public IRectangle _getBoundingRectangle()
        {
            var rect = _getRect();
            if (rect == null)
            {
                return null;
            }
            return rect.clone();
        }

        public IStyle _getCurveSegmentStyle()
        {
            // Built once by the definition's curve segment style policy, with this node passed in.
            if (_style == null)
            {
                _style = _getDefinition()._getCurveSegmentStylePolicy()._buildCurveSegmentStyle(this);
            }

            return _style;
        }

        public double? _getX()
        {
            // Returns null when no rectangle is set yet, because _getLocation returns null then;
            // _getY behaves the same.
            var pt = _getLocation();
            if (pt == null)
            {
                return null;
            }
            return pt.x;
        }

        public double? _getY()
        {
            var pt = _getLocation();
            if (pt == null)
            {
                return null;
            }
            return pt.y;
        }

        public override bool _contains(double x, double y)
        {
            var point = DrawingFactory.buildPoint(x, y);
            var rect = _getRect();
            if (rect == null)
            {
                return false;
            }
            // Containment is tested against the node rectangle only, not against its data labels.
            return rect.contains(point);
        }
    }
}
