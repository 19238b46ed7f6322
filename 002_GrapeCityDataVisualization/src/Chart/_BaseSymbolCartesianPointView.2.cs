/*
 * Models a Cartesian chart point drawn as a symbol inside a stored rectangle. Each layout resolves
 * a symbol definition from the plot's shape encoding and symbol providers. The rectangle then
 * drives drawing, hit-testing, bounds, adorner corners and the sampled x/y outline. The animation
 * methods rewrite that rectangle from cached snapshots, and every such rewrite is followed by
 * _afterShapeChanged. Styles come from the base calculation with the data point's external style
 * applied on top.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The view is also its own graphics shape, so drawing, containment and animation all read and
    /// write the same rect and symbolDef fields.
    /// </summary>
    public class _BaseSymbolCartesianPointView : _BaseCartesianPointView<
            ICartesianSeriesView,
            ICartesianPointData
        >,
        ISymbolCartesianPointView
    {
        /// <summary>
        /// Returning this makes _draw route to this view's own _drawShape.
        /// </summary>
        public IGraphicsShape1 _getGraphicsShape()
        {
            return this;
        }

        /// <summary>
        /// This empty string is passed as the default shape, the last shape candidate given to the
        /// symbol definition policy in _getSymbolDefinition.
        /// </summary>
        public string _getDefaultShape()
        {
            return string.Empty;
        }

        /// <summary>
        /// rect holds the unscaled symbol bounds. Drawing and symbol containment scale it by
        /// _scale, while bounds, shape and the xs/ys outline use it as stored.
        /// </summary>
        public IRectangle _getRect()
        {
            return this.rect;
        }
        public void _setRect(IRectangle value)
        {
            this.rect = value;
        }

        public ISymbolDefinition _getSymbolDef()
        {
            return this.symbolDef;
        }

        private readonly DisplayablePipeLine displayableComponent;

        public IStyle _getStyle(IRenderContext context)
        {
            var style = _calculateStyle(context);
            _applyDataPointExternalStyle(style);
            return style;
        }
        /// <summary>
        /// Nothing is drawn until layout has produced both a rect and a symbol definition. The
        /// symbol is built on the rect scaled by _scale.
        /// </summary>
        public void _drawShape(IRender render, IRenderContext context)
        {
            if (this._getRect() == null || this._getSymbolDef() == null)
                return;
            var symbol = this._getSymbolDef().createSymbol(
                _RectangleUtility._scaleRectangle(this._getRect(), this._scale),
                this._getStyle(context));
            if (symbol != null)
            {
                // The transform is saved before the style is cleared and the symbol renders, then
                // restored, so state set while drawing this symbol does not carry over to later
                // drawing on the same render.
                render.beginTransform();
                _StyleUtility._clearStyle(render);
                symbol.render(render, context);
                render.restoreTransform();
            }
        }

        public IAnimationViewCache _getCache()
        {
            return new _SymbolCartesianPointAnimationViewCache(this);
        }
        /// <summary>
        /// There are three cases. On add (no from), the rect grows from the target's centre to the
        /// target size times scale; e.g. a 10x20 target centred at (50,50) with scale 0.5 gives a
        /// 5x10 rect at left 47.5, top 45. On delete, the rect is left unchanged. On update, the
        /// rect is interpolated between the two cached rects. Caches of another type leave the rect
        /// unchanged.
        /// </summary>
        public void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale)
        {
            if (from == null && to != null)
            {//add Anim
                if (!(to is ISymbolCartesianPointAnimationViewCache))
                    return;
                var toRect = (to as ISymbolCartesianPointAnimationViewCache)._getRect();
                var toRectCenter = toRect.center;
                // Clamping at zero keeps a negative scale from producing a rectangle with negative
                // size.
                var width = System.Math.Max(toRect.width * scale, 0);
                var height = System.Math.Max(toRect.height * scale, 0);
                this._setRect(DrawingFactory.buildRectangle(
                    toRectCenter.x - width / 2,
                    toRectCenter.y - height / 2,
                    width,
                    height));
                this._afterShapeChanged();
                return;
            }
            else if (from != null && to == null)
            {//delete Anim
                return;
            }
            else if (from != null && to != null)
            {
                if (!(from is ISymbolCartesianPointAnimationViewCache))
                    return;
                if (!(to is ISymbolCartesianPointAnimationViewCache))
                    return;
                var fromRect = from as ISymbolCartesianPointAnimationViewCache;
                var toRect = to as ISymbolCartesianPointAnimationViewCache;
                this._setRect(_AnimationInterpolationUtility._interpolateRectangle(fromRect._getRect(), toRect._getRect(), scale));
                this._afterShapeChanged();
                return;
            }
            return;
        }
        /// <summary>
        /// Scales the origin rect about its centre. For example, a 10x10 origin centred at (20,20)
        /// with percentage 1.5 becomes 15x15 at left 12.5, top 12.5.
        /// </summary>
        public void _runPercentageScaleAnimation(IAnimationViewCache origin, double percentage)
        {
            if (origin is ISymbolCartesianPointAnimationViewCache)
            {
                var originRect = (origin as ISymbolCartesianPointAnimationViewCache)._getRect();
                var center = originRect.center;
                var width = System.Math.Max(originRect.width * percentage, 0);
                var height = System.Math.Max(originRect.height * percentage, 0);
                this._setRect(DrawingFactory.buildRectangle(
                    center.x - width / 2,
                    center.y - height / 2,
                    width,
                    height)
                    );
                this._afterShapeChanged();
            }
            return;
        }
        /// <summary>
        /// Adds pixel to both width and height, so each side moves out by pixel/2. For example,
        /// 10x10 plus 4 becomes 14x14. A negative pixel shrinks the rect, and the clamp stops at
        /// zero size.
        /// </summary>
        public void _runPixelScaleAnimation(IAnimationViewCache origin, double pixel)
        {
            if (origin is ISymbolCartesianPointAnimationViewCache)
            {
                var originRect = (origin as ISymbolCartesianPointAnimationViewCache)._getRect();
                var center = originRect.center;
                var width = System.Math.Max(originRect.width + pixel, 0);
                var height = System.Math.Max(originRect.height + pixel, 0);
                this._setRect(DrawingFactory.buildRectangle(
                    center.x - width / 2,
                    center.y - height / 2,
                    width,
                    height)
                    );
                this._afterShapeChanged();
            }
            return;
        }
        /// <summary>
        /// Builds a ring from the symbol at the current rect and the same symbol on a rect scaled
        /// about its centre. The view's rect is not changed, and unlike the animation methods the
        /// size is not clamped. The style comes from a fresh _RenderContext because no render
        /// context is at hand.
        /// </summary>
        public ISymbol _getRippleSymbolByPercentage(double percentage)
        {
            var rect = this._getRect();
            var symbolDef = this._getSymbolDef();
            if (rect == null || symbolDef == null)
                return null;

            var style = this._getStyle(new _RenderContext());
            var width = rect.width * percentage;
            var height = rect.height * percentage;
            var center = rect.center;
            var newRect = DrawingFactory.buildRectangle(
                center.x - width / 2,
                center.y - height / 2,
                width,
                height);

            return _AnimationSymbolUtility._buildSymbolRingSymbol(
                symbolDef.createSymbol(rect, style),
                symbolDef.createSymbol(newRect, style)
                );
        }
        /// <summary>
        /// This works like _getRippleSymbolByPercentage, except the second rect's width and height
        /// are the current ones plus pixel.
        /// </summary>
        public ISymbol _getRippleSymbolByPixel(double pixel)
        {
            var rect = this._getRect();
            var symbolDef = this._getSymbolDef();
            if (rect == null || symbolDef == null)
                return null;
            var style = this._getStyle(new _RenderContext());
            var width = rect.width + pixel;
            var height = rect.height + pixel;
            var center = rect.center;
            var newRect = DrawingFactory.buildRectangle(
                center.x - width / 2,
                center.y - height / 2,
                width,
                height);
            return _AnimationSymbolUtility._buildSymbolRingSymbol(
                symbolDef.createSymbol(rect, style),
                symbolDef.createSymbol(newRect, style)
                );
        }
        /// <summary>
        /// Requests for the displayable interface get the displayable component, which both drawing
        /// (_drawView) and hit-testing go through. Every other name goes to the base.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == __Names.queryInterface_displayable)
            {
                return this.displayableComponent;
            }
            else
            {
                return base.queryInterface(name);
            }
        }


        private ISymbolDefinition symbolDef;
        /// <summary>
        /// A data value type is produced only when the shape encoding is an aggregate-field legend
        /// definition. It is the _getAggregateValue of that field under its aggregate. Any other
        /// shape encoding yields null.
        /// </summary>
        private DataValueType _getSymbolLegendDataValueType()
        {
            var plot = base._getCartesianPlotView()._getCartesianPlotDefinition();

            var encodingsDefinition = plot._getGenericEncodingsDefinition();
            var legendDefinition = encodingsDefinition._getShapeEncodingDefinition();

            DataValueType valueType_symbol = null;
            if (legendDefinition is IAggregateFieldEncodingLegendDefinition)
            {
                var legendDefinition_symbol = legendDefinition as IAggregateFieldEncodingLegendDefinition;
                valueType_symbol = this._getAggregateValue(legendDefinition_symbol._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._getDataField(), legendDefinition_symbol._getAggregateFieldLegendEncodingDefinition()._aggregate);
            }
            return valueType_symbol;
        }
        /// <summary>
        /// Collects every candidate input for the symbol choice: the style's symbol shape, the
        /// legend shape, the empty default shape and the aggregated data value type. These go to
        /// the default policy together with the plot's symbol definition providers.
        /// </summary>
        private ISymbolDefinition _getSymbolDefinition()
        {
            var legendShape = this._getStyleSymbolShape();

            var shape = this._getLegendShape();
            var defaultShape = this._getDefaultShape();
            var plot = base._getCartesianPlotView()._getCartesianPlotDefinition();
            var datavalue = this._getSymbolLegendDataValueType();

            return SymbolDefinitionGetPolicy.defaultSymbolDefinitionGetPolicy()
            .getSymbolDefinition(
                plot._getSymbolDefinitionProviderList(),
                datavalue,
                legendShape,
                shape,
                defaultShape);
        }
        /// <summary>
        /// The list is built lazily from the current rect on first request. Once set, it is
        /// returned as stored without being rebuilt here.
        /// </summary>
        public override List<double> _getXs()
        {
            if (this._xs == null)
                this.__buildXsYs();
            return this._xs;
        }
        public override List<double> _getYs()
        {
            if (this._ys == null)
                this.__buildXsYs();
            return this._ys;
        }
        /// <summary>
        /// The symbol definition is resolved again on every layout, after the base layout runs.
        /// _afterShapeChanged then reports the new shape.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);

            this.symbolDef = this._getSymbolDefinition();
            this._afterShapeChanged();
        }
        /// <summary>
        /// With no rect, both lists are set empty rather than left null, so _getXs/_getYs do not
        /// rebuild them on every call.
        /// </summary>
        private void __buildXsYs()
        {
            var rect = this._getRect();
            if (rect == null)
            {
                this._setXs(new List<double>());
                this._setYs(new List<double>());
                return;
            }
            // The outline points come from the unscaled rect through createPtsFromRect with an
            // argument of 12.
            var polyline = _GraphicsUtility.createPtsFromRect(rect, 12);
            this._setYs(polyline._ys);
            this._setXs(polyline._xs);
        }
        public void _draw(IRender render, IRenderContext context)
        {
            if (this.showSymbol())
            {
                this._getGraphicsShape()._drawShape(render, context);
            }
        }
        /// <summary>
        /// Returns false without a rect. Otherwise it prefers the symbol's own geometry on the
        /// scaled rect, and falls back to the plain unscaled rect when there is no definition or
        /// the definition yields no symbol.
        /// </summary>
        public bool _contains(IPoint point)
        {
            var rect = this._getRect();
            if (rect == null) return false;
            var symbolDef = this._getSymbolDef();
            if (symbolDef != null)
            {
                var symbol = symbolDef.createSymbol(_RectangleUtility._scaleRectangle(this._getRect(), this._scale),
                                 this._getStyle(new _RenderContext()));
                if (symbol != null)
                {
                    return symbol.contains(point);
                }
            }

            return rect.contains(point);
        }
        public bool _cutOff()
        {
            return false;
        }
        /// <summary>
        /// For displayed values, a single-value point reports its display value, and a range point
        /// reports only its displayed upper value. Other data kinds, and all non-displayed
        /// requests, use the base values.
        /// </summary>
        public override List<double?> _getYValues(bool isDisplayed)
        {
            if (isDisplayed)
            {
                switch (this._data)
                {

                    case ICartesianValuePointData _:
                        {
                            return new List<double?>
                            {
                                this._displayValue()
                            };
                        }
                    case ICartesianRangeValuePointData _:
                        {
                            return new List<double?>
                            {
                                this._displayUpper()
                            };
                        }
                    default:
                        break;
                }
            }
            return base._getYValues(isDisplayed);
        }
        /// <summary>
        /// A point on another z level never hits. Inside the displayable component, a hit on the
        /// point's overlay list takes precedence. Otherwise a DataPoint result naming this view is
        /// returned, unless the prediction rejects it.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel) return null;
            if (this.displayableComponent.contains(point))
            {
                var overlaysComponent = this._pointLayoutListView();
                var overlayHitTestResult = overlaysComponent?._hitTest(point, currentZLevel, prediction);
                if (overlayHitTestResult != null)
                {
                    return overlayHitTestResult;
                }

                var result = new HitTestResult(
                    point,
                    this,
                    this,
                    ElementType.DataPoint);
                if (prediction != null && (!prediction.predicate(result)))
                {
                    return null;
                }
                return result;
            }
            return null;
        }
        protected override void _drawView(IRender render, IRenderContext context)
        {
            this.displayableComponent._flush(render, context);
        }
        public override IStyle _calculateStyle(IRenderContext context)
        {
            var style = base._calculateStyle(context);
            _applyDataPointExternalStyle(style);
            return style;
        }
        /// <summary>
        /// Returns a clone, so callers such as _createAdornerLocations can change the result
        /// without moving the stored rect.
        /// </summary>
        public override IRectangle _getBoundingRectangle()
        {
            if (this._getRect() == null)
                return null;
            return this._getRect().clone();
        }
        public override IRectangle _getOutlineRectangle()
        {

            var rect = this._getBoundingRectangle();

            return rect;
        }
        /// <summary>
        /// A zero or negative width or height is widened to 24 so the four adorners do not collapse
        /// onto one spot. Corners are added in this order: top-left, top-right, bottom-left,
        /// bottom-right.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations()
        {
            var bbx = this._getBoundingRectangle();
            var locations = new List<IPoint>();
            if (bbx.width <= 0)
            {
                bbx.width = 24;
            }
            if (bbx.height <= 0)
            {
                bbx.height = 24;
            }
            locations.push(DrawingFactory.buildPoint(bbx.left, bbx.top));
            locations.push(DrawingFactory.buildPoint(bbx.right, bbx.top));
            locations.push(DrawingFactory.buildPoint(bbx.left, bbx.bottom));
            locations.push(DrawingFactory.buildPoint(bbx.right, bbx.bottom));
            return locations;
        }
        protected override IRectangle _pointsRect()
        {
            return this._getBoundingRectangle();
        }
        public IRegion _getClippingRegion()
        {
            return _getClipping();
        }

        /// <summary>
        /// The shape is described by the rect's centre and size, with a final argument of 0.
        /// Without a rect, an all-zero shape is returned.
        /// </summary>
        public override IShape _shape()
        {
            var rect = this._getRect();
            if (rect != null)
            {
                var center = rect.center;
                return new _RectangleShape(
                    center.x,
                    center.y,
                    rect.width,
                    rect.height,
                    0);
            }
            return new _RectangleShape(0, 0, 0, 0, 0);
        }
        /// <summary>
        /// A point whose value lies outside the axes' range is hidden whatever the base visibility
        /// says.
        /// </summary>
        public override bool _isVisible()
        {
            if (this.valueIsOutOfAxesRange)
            {
                return false;
            }
            return base._isVisible();
        }

        #region ISymbolCartesianPointView
        private IPoint _coordinateValue;
        private IStyle _style;

        public IPoint _getCoordinateValue()
        {
            return this._coordinateValue;
        }
        public void _setCoordinateValue(IPoint value)
        {
            this._coordinateValue = value;
        }

        private IStyle _curveSegmentStyle;

        /// <summary>
        /// Built once from the plot's curve segment style policy and then reused for the life of
        /// this view.
        /// </summary>
        public IStyle _getCurveSegmentStyle()
        {
            if (this._curveSegmentStyle == null)
            {
                this._curveSegmentStyle = this._getCartesianPlotView()._getCartesianPlotDefinition()._getCurveSegmentStylePolicy()._buildCurveSegmentStyle(this);
            }
            return this._curveSegmentStyle;
        }

        private IRectangle rect;


        /// <summary>
        /// Built once from an empty base style with the internal data point style options applied,
        /// then cached. Later changes to the internal style are not picked up.
        /// </summary>
        public IStyle _getStyle1()
        {
            if (this._style == null)
            {
                this._style = _StyleUtility._buildStyle(null);
                this._applySymbolPointSegmentStyle(this._style);
            }

            return this._style;
        }
        /// <summary>
        /// Subclasses override this to apply other segment style options to the cached style.
        /// </summary>
        protected virtual void _applySymbolPointSegmentStyle(IStyle style)
        {
            _OptionUtility._applyDataPointStyleOption(style, this._internalStyle());
        }
        /// <summary>
        /// Returns null until a coordinate value has been set. _getY behaves the same way.
        /// </summary>
        public double? _getX()
        {
            if (this._coordinateValue == null)
                return null;
            return this._coordinateValue.x;
        }

        public double? _getY()
        {
            if (this._coordinateValue == null)
                return null;
            return this._coordinateValue.y;
        }
        #endregion ISymbolCartesianPointView
    }
}
