/*
 * Lays out, draws and hit-tests one point of a parallel series as a square symbol centred on a
 * location that subclasses compute through _calculateLocation. Layout clears the cached location,
 * calls _getLocation (which computes and caches it), hides the point when the location is null or
 * NaN, and otherwise sets _rect and _symbolDefinition. Drawing and hit testing both build a symbol
 * from _rect, the symbol definition and _getStyle, so they depend on layout having run first.
 * Until then _rect is null: drawing does nothing, contains returns false and _shape is an empty
 * rectangle.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    abstract public class _BaseSymbolParallelPointView<TOwnerView, TPointDataModel>:
        _BaseParallelPointView<TOwnerView, TPointDataModel>,
        ISymbolParallelPointView, IGraphicsShape1
        where TOwnerView : IParallelSeriesView
        where TPointDataModel : IParallelPointData
    {
        public _BaseSymbolParallelPointView(TOwnerView seriesView, IParallelCategoryValueModel categoryValue, TPointDataModel pointDataModel, IPointStyleBuilder pointStyleBuilder)
            : base(seriesView, categoryValue, pointDataModel, pointStyleBuilder)
        {
            // The location cache starts empty, so the first _getLocation call runs
            // _calculateLocation.
            _location = null;
        }

        public IRegion _getClippingRegion()
        {
            return this._getClipping();
        }

        #region ISymbolParallelPointView

        /// <summary>
        /// The view is its own graphics shape, so _drawView ends up calling _drawShape on this same
        /// object.
        /// </summary>
        public IGraphicsShape1 _getGraphicsShape()
        {
            return this;
        }

        /// <summary>
        /// The empty shape name is the last fallback passed to the symbol definition policy, after
        /// the style and legend shapes.
        /// </summary>
        public string _getDefaultShape()
        {
            return "";
        }

        public IRectangle _getRect()
        {
            return _rect;
        }

        public void _setRect(IRectangle value)
        {
            _rect = value;
        }

        public ISymbolDefinition _getSymbolDef()
        {
            return _symbolDefinition;
        }

        /// <summary>
        /// The style is rebuilt on each call, and the external data point style is applied last so
        /// it overrides the calculated values.
        /// </summary>
        public IStyle _getStyle(IRenderContext context)
        {
            var style = _calculateStyle(context);
            this._applyDataPointExternalStyle(style);
            return style;
        }

        /// <summary>
        /// Nothing is drawn until layout has set both the rectangle and the symbol definition.
        /// </summary>
        public void _drawShape(IRender render, IRenderContext context)
        {
            if (_getRect() == null || _getSymbolDef() == null)
            {
                return;
            }
            var symbol = _getSymbolDef().createSymbol(_getRect(), _getStyle(context), null, null);
            if (symbol != null)
            {
                // The transform is saved before the symbol renders and restored afterwards, so
                // transform changes made while drawing the symbol stay local to it.
                render.beginTransform();
                _StyleUtility._clearStyle(render);
                symbol.render(render, context);
                render.restoreTransform();
            }
        }
        #endregion

        #region methods

        /// <summary>
        /// Symbols are drawn only when the plot option "symbols" is true; a missing value counts as
        /// false.
        /// </summary>
        protected bool _showSymbol()
        {
            return _Utility._toNonNullBoolean(
                _getPlotView()._getDefinition()._plotConfigOption.symbols, false);
        }

        #endregion



        #region members

        /// <summary>
        /// Built lazily by _getStyle1 and kept afterwards.
        /// </summary>
        IStyle _style;
        /// <summary>
        /// Cached result of _calculateLocation; layout resets it to null.
        /// </summary>
        IPoint _location;
        /// <summary>
        /// Square symbol bounds set during layout; null before layout or when the point is hidden.
        /// </summary>
        IRectangle _rect;
        ISymbolDefinition _symbolDefinition;

        #endregion


        #region abstract methods

        /// <summary>
        /// Returns the centre of the symbol in plot coordinates, or null when the point cannot be
        /// placed; null or NaN coordinates hide the point.
        /// </summary>
        abstract protected IPoint _calculateLocation();

        #endregion

        /// <summary>
        /// When the shape encoding is an aggregate-field encoding, this point's aggregate of that
        /// field becomes the data value used to pick a symbol; otherwise null is passed. The
        /// default policy then chooses among the plot's symbol definition providers, using the
        /// style shape, the legend shape and the empty default shape.
        /// </summary>
        private ISymbolDefinition _getSymbolDefinition()
        {
            var plotDefinition = _getParallelSeriesView()._getParallelPlotView()._getDefinition() as IParallelPlotDefinition;

            DataValueType dataValueType = null;
            IEncodingLegendDefinition shapeEncodingDefinition = plotDefinition._getEncodingsDefinition()._getShapeEncodingDefinition();
            if ((shapeEncodingDefinition as IAggregateFieldEncodingLegendDefinition) != null)
            {
                var shapeEncoding = shapeEncodingDefinition as IAggregateFieldEncodingLegendDefinition;
                dataValueType = _getAggregateValue(shapeEncoding._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._getDataField(), shapeEncoding._getAggregateFieldLegendEncodingDefinition()._aggregate);
            }

            return SymbolDefinitionGetPolicy.defaultSymbolDefinitionGetPolicy()
                .getSymbolDefinition(plotDefinition._getSymbolDefinitionProviderList(),
                    dataValueType, _getStyleSymbolShape(), _getLegendShape(), _getDefaultShape());
        }

        #region overrides
        /// <summary>
        /// Returns the four corners clockwise from top-left. A zero or negative width or height is
        /// raised to 2 on the copied rectangle, so _rect itself is left unchanged.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations()
        {
            var pts = new List<IPoint>();
            IRectangle rect = _getBoundingRectangle();
            if (rect.width <= 0)
            {
                rect.width = 2;
            }
            if (rect.height <= 0)
            {
                rect.height = 2;
            }
            pts.push(DrawingFactory.buildPoint(rect.left, rect.top));
            pts.push(DrawingFactory.buildPoint(rect.right, rect.top));
            pts.push(DrawingFactory.buildPoint(rect.right, rect.bottom));
            pts.push(DrawingFactory.buildPoint(rect.left, rect.bottom));
            return pts;
        }

        /// <summary>
        /// The cache is cleared after the base layout, and before the location is read again, so a
        /// location from an earlier layout is never reused.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);

            _location = null;
            _afterShapeChanged();

            IPoint point = _getLocation();
            if (point == null || double.IsNaN(point.x) || double.IsNaN(point.y))
            {
                _visible = false;
                return;
            }

            var size = _getLegendSize();
            var symbolSizeFactor = _getStyleSymbolSize();
            // The symbol size is the style size, scaled by the legend size when there is one. For
            // example, a style size of 8 and a legend size of 1.5 give 12, so the point (50,40)
            // yields the rectangle (44,34,12,12). Without a legend size the side is 8.
            var symbolSize = !size.HasValue ? symbolSizeFactor : symbolSizeFactor * size.Value;
            _visible = true;
            this._rect = DrawingFactory.buildRectangle(point.x - symbolSize / 2.0, point.y - symbolSize / 2.0, symbolSize, symbolSize);
            _symbolDefinition = _getSymbolDefinition();
        }

        public override IPoint _getLocation()
        {
            if (_location != null)
            {
                return _location;
            }
            var location = _calculateLocation();
            this._location = location;
            return location;
        }

        /// <summary>
        /// When a symbol can be built, hits follow the symbol's own outline, using a fresh
        /// _RenderContext for the style; otherwise the whole rectangle counts.
        /// </summary>
        public override bool contains(IPoint point)
        {
            var rect = _getRect();
            if (!(rect != null))
            {
                return false;
            }
            if (this._getSymbolDef() != null)
            {
                var symbol = _getSymbolDef().createSymbol(rect, this._getStyle(new _RenderContext()), null, null);
                if (symbol != null)
                {
                    return symbol.contains(point);
                }
            }
            return rect.contains(point);
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (_showSymbol())
            {
                _getGraphicsShape()._drawShape(render, context);
            }
        }

        /// <summary>
        /// Points on other z levels never hit. The point's layout list view is tested first, and
        /// its result wins. Otherwise a DataPoint result is returned only if the prediction, when
        /// given, accepts it.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }
            if (contains(point))
            {
                var layoutView = _pointLayoutListView();

                var result = layoutView == null ? null : layoutView._hitTest(point, currentZLevel, prediction);
                if (result != null)
                {
                    return result;
                }
                result = new HitTestResult(point, this, this, ElementType.DataPoint, null);
                if (prediction != null)
                {
                    if (prediction == null || !prediction.predicate(result))
                    {
                        return null;
                    }
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Returns a copy, so callers such as _createAdornerLocations can change it without moving
        /// the symbol.
        /// </summary>
        public IRectangle _getBoundingRectangle()
        {
            if (_getRect() == null)
            {
                return null;
            }
            return _getRect().clone();
        }

        /// <summary>
        /// Builds the rectangle shape from the centre of _rect, or a zero-size shape at the origin
        /// when there is no layout yet.
        /// </summary>
        public override IShape _shape()
        {
            var bounds = _getRect();
            if (bounds != null)
            {
                var center = bounds.center;
                return new _RectangleShape(center.x, center.y, bounds.width, bounds.height, 0);
            }
            else
            {
                return new _RectangleShape(0, 0, 0, 0, 0);
            }
        }

        #endregion

        private IStyle _curveSegmentStyle;

        /// <summary>
        /// Built once from the plot definition's curve segment style policy. If the definition does
        /// not provide such a policy, the result stays null and is looked up again on the next
        /// call.
        /// </summary>
        public IStyle _getCurveSegmentStyle()
        {
            if (_curveSegmentStyle == null)
            {
                var definition = _getParallelSeriesView()._getParallelPlotView()._getDefinition() as IWithCurveSegmentStylePolicy;
                _curveSegmentStyle = definition?._getCurveSegmentStylePolicy()._buildCurveSegmentStyle(this);
            }
            return _curveSegmentStyle;
        }

        /// <summary>
        /// Starts from an empty style and applies this point's internal style once; later calls
        /// return the same object.
        /// </summary>
        public IStyle _getStyle1()
        {
            if (_style == null)
            {
                _style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                this._applySymbolPointSegmentStyle(_style);
            }
            return _style;
        }

        protected virtual void _applySymbolPointSegmentStyle(IStyle style)
        {
            _OptionUtility._applyDataPointStyleOption(style, this._internalStyle());
        }

        /// <summary>
        /// Null when no location can be computed, for example before the point can be placed on its
        /// axis.
        /// </summary>
        public double? _getX()
        {
            IPoint point = _getLocation();
            if (point == null)
            {
                return null;
            }
            return point.x;
        }

        public double? _getY()
        {
            IPoint point = _getLocation();
            if (point == null)
            {
                return null;
            }
            return point.y;
        }
    }
}
