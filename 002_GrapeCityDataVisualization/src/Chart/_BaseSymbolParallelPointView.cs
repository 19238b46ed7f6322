/*
 * Draws one symbol for a parallel-plot point and places it at a location that each subclass
 * computes. Layout clears the cached location, then asks for it again. If it gets a real
 * coordinate pair, it picks a symbol definition and builds a square `_rect` centred on that point;
 * otherwise it marks the point invisible. Drawing, hit testing, `_shape` and the adorner corners
 * all read `_rect` and `_symbolDef`, so until layout has set them they draw nothing and hit
 * nothing. The symbol style getters for the normal, selected, unselected and hover states each
 * return the `symbolStyle` of the matching option.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.Components.ArrayUtilityFunctions;
using static GrapeCity.DataVisualization.TypeScript.Functions;
using PI = GrapeCity.DataVisualization.TypeScript.Math.MathConstants;
using LN = GrapeCity.DataVisualization.TypeScript.Math.MathConstants.Ln;
using Z = GrapeCity.DataVisualization.TypeScript.Math.MathConstants.Sqrt;
using GrapeCity.DataVisualization.Serialization;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseSymbolParallelPointView<TOwnerView> : _BaseParallelPointView<IParallelPlotDefinition, TOwnerView, IPointStyleBuilder>, ISymbolParallelPointView
        where TOwnerView : class, IParallelSeriesView, IWithDefinition<IParallelPlotDefinition>
    {
        public _BaseSymbolParallelPointView(TOwnerView seriesView, IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel) : base(seriesView, categoryValue, pointDataModel)
        {
            // Starting with no cached location makes the first `_getLocation` call run
            // `_calculateLocation`.
            _location = null;
        }

        protected override IPointStyleBuilder _createStyleBuilder()
        {
            return new _PointWithSymbolSeriesStyleBuilder<_BaseSymbolParallelPointView<TOwnerView>>();
        }

        #region 接口IGraphicsShapeView实现

        public IGraphicsShape1 _getGraphicsShape()
        {
            return this;
        }

        /// <summary>
        /// If the plot's shape encoding is an aggregate legend encoding, this point's aggregated
        /// value of that field is passed on; otherwise the value stays null. The default policy
        /// then chooses the definition from the plot's provider list, the style symbol shape, the
        /// legend shape and the fixed "Circle" fallback.
        /// </summary>
        private ISymbolDefinition _getSymbolDef1()
        {
            var parallelPlotDefinition = this._getParallelSeriesView()._getParallelPlotView()._getPlotDefinition() as IParallelPlotDefinition;

            var shapeEncoding = parallelPlotDefinition._getEncodingsDefinition()._getShapeEncodingDefinition();

            DataValueType value = null;

            if (shapeEncoding is IAggregateFieldEncodingLegendDefinition)
            {
                var aggregateLegendEncoding = shapeEncoding as IAggregateFieldEncodingLegendDefinition;

                value = _getAggregateValue(aggregateLegendEncoding._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(), aggregateLegendEncoding._getAggregateFieldLegendEncodingDefinition()._aggregate);
            }

            var styleSymbolShape = _getStyleSymbolShape();

            var legendShape = _getLegendShape();

            var defaultShape = _getDefaultShape();

            return _SymbolDefinitionGetPolicy.defaultSymbolDefinitionGetPolicy().getSymbolDefinition(parallelPlotDefinition._getSymbolDefinitionProviderList(), value, styleSymbolShape, legendShape, defaultShape);
        }

        public string _getDefaultShape()
        {
            return "Circle";
        }

        #endregion

        #region 各点样式

        /// <summary>
        /// Holds the curve segment style once `_getCurveSegmentStyle` has built it; nothing in this
        /// class resets it.
        /// </summary>
        private IStyle _style;

        #endregion

        #region 布局

        /// <summary>
        /// The symbol's square, written by `_layoutContent` or `_setRect`; it is null before the
        /// first successful layout.
        /// </summary>
        IRectangle _rect;

        /// <summary>
        /// Chosen by `_getSymbolDef1` during layout; `_contains` and `_drawShape` use it to build
        /// the actual symbol.
        /// </summary>
        ISymbolDefinition _symbolDef;

        public IRectangle _getRect()
        {
            return this._rect;
        }

        public void _setRect(IRectangle value)
        {
            this._rect = value;
        }

        public ISymbolDefinition _getSymbolDef()
        {
            return this._symbolDef;
        }

        /// <summary>
        /// Returns the four corners of the bounding rectangle: top-left, top-right, bottom-left and
        /// bottom-right, in that order.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations()
        {
            var locations = new List<IPoint>();

            IRectangle boundingRectangle;

            boundingRectangle = this._getBoundingRectangle();
            // A zero or negative width or height is set to 2 before the corners are read, so a
            // collapsed 0×0 symbol is treated as 2×2.
            if (boundingRectangle.width <= 0)
            {
                boundingRectangle.width = 2;
            }
            if (boundingRectangle.height <= 0)
            {
                boundingRectangle.height = 2;
            }
            locations.push(DrawingFactory.buildPoint(boundingRectangle.left, boundingRectangle.top));
            locations.push(DrawingFactory.buildPoint(boundingRectangle.right, boundingRectangle.top));
            locations.push(DrawingFactory.buildPoint(boundingRectangle.left, boundingRectangle.bottom));
            locations.push(DrawingFactory.buildPoint(boundingRectangle.right, boundingRectangle.bottom));

            return locations;
        }

        /// <summary>
        /// Runs the base layout first, then reads the location and only then clears the cache.
        /// Clearing it means later calls such as `_getX` or `_getY` recompute the location instead
        /// of reusing this one.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);

            var location = this._getLocation();

            this._location = null;

            this._afterShapeChanged();

            // If there is no location, or either coordinate is NaN, the point is hidden; `_rect`
            // and `_symbolDef` keep whatever values they had before.
            if (location == null || isNaN(location.x) || isNaN(location.y))
            {
                _visible = false;
            }
            else
            {
                var shapeSizeInLegend = _getLegendSize();
                var shapeSize = _getStyleSymbolSize();
                // The legend size, when present, scales the style symbol size. For example, a
                // symbol size of 10 with a legend size of 1.5 gives 15, and a null legend size
                // leaves it at 10.
                var size = shapeSizeInLegend == null ? shapeSize : shapeSize * shapeSizeInLegend.Value;

                _visible = true;
                _symbolDef = _getSymbolDef1();
                // Centres a size×size square on the location. For example, location (100, 50) with
                // size 10 gives left 95, top 45, width 10 and height 10.
                this._rect = DrawingFactory.buildRectangle(location.x - size / 2, location.y - size / 2, size, size);
            }
        }

        IPoint _location;

        /// <summary>
        /// Caches the result of `_calculateLocation`. A null result is stored as null, so every
        /// later call tries the calculation again until it returns a point.
        /// </summary>
        public override IPoint _getLocation()
        {
            if (_location != null)
            {
                return _location;
            }
            var pt = _calculateLocation();
            _location = pt;
            return pt;
        }

        /// <summary>
        /// Subclasses map the point's value to a pixel position; returning null makes layout hide
        /// the point.
        /// </summary>
        protected abstract IPoint _calculateLocation();

        #endregion

        #region 绘制

        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (this._getShowSymbol())
            {
                this._getGraphicsShape()._drawShape(render,context);
            }
        }

        #endregion

        #region 命中测试

        /// <summary>
        /// Only points on the current z level respond. Inside the symbol, a hit on the point's
        /// label layer wins; otherwise the point's own result is returned, unless the prediction
        /// rejects it.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel) return null;

            if (_contains(point.x, point.y))
            {
                var pointLabelLayerView = this._pointLayoutListView();
                var hitTestLabelLayerResult = pointLabelLayerView == null ? null : pointLabelLayerView._hitTest(point, currentZLevel, prediction);
                if (hitTestLabelLayerResult != null) return hitTestLabelLayerResult;

                var hitTestResult = _createPointHitTestResult(point, null);
                if (prediction != null && prediction.predicate(hitTestResult) == false)
                    return null;
                return hitTestResult;
            }
            return null;
        }

        public IRectangle _getBoundingRectangle()
        {
            if (this._rect == null)
            {
                return null;
            }

            return this._rect.clone();
        }

        /// <summary>
        /// The shape is built from the centre, width and height of `_rect`; before layout it is an
        /// all-zero rectangle.
        /// </summary>
        public override IShape _shape()
        {
            var rect = this._rect;
            if (rect != null)
            {
                var pt = rect.center;
                return new _RectangleShape(pt.x, pt.y, rect.width, rect.height, 0);
            }
            else
            {
                return new _RectangleShape(0, 0, 0, 0, 0);
            }
        }

        /// <summary>
        /// When a symbol definition exists and yields a symbol, that symbol's own outline decides
        /// the hit, using a style computed with a fresh `_RenderContext`. Otherwise the test falls
        /// back to the plain rectangle, and with no rectangle nothing is hit.
        /// </summary>
        public override bool _contains(double x, double y)
        {
            var pt = DrawingFactory.buildPoint(x, y);
            var boundingRect = this._rect;
            if (boundingRect == null)
            {
                return false;
            }

            if (this._symbolDef != null)
            {
                var symbol = this._symbolDef.createSymbol(boundingRect, this._getStyle(new _RenderContext()), null, null);
                if (symbol != null)
                {
                    return symbol.contains(pt);
                }
            }
            return boundingRect.contains(pt);
        }


        #endregion

        #region 接口ISupportLineParallelPoint,ILineParallelAxisLayout实现

        /// <summary>
        /// Built lazily from the definition's curve segment style policy on first use, then reused.
        /// </summary>
        public IStyle _getCurveSegmentStyle()
        {
            if (this._style == null)
            {
                this._style = _getDefinition()._getCurveSegmentStylePolicy()._buildCurveSegmentStyle(this);
            }
            return this._style;
        }


        #endregion

        #region IChartPointView

        // IChartPointView

        public double? _getX()
        {
            // `_getX` and `_getY` go through `_getLocation`, so they may trigger a location
            // calculation; they return null when there is no location.
            var loc = this._getLocation();
            if (loc == null)
            {
                return null;
            }
            return loc.x;
        }

        public double? _getY()
        {
            var loc = this._getLocation();
            if (loc == null)
            {
                return null;
            }
            return loc.y;
        }

        #endregion

        #region 标记符相关

        public IStyle _getStyle(IRenderContext context)
        {
            var result = null as IStyle;

            // The computed style is passed to `_applyDataPointExternalStyle` before it is
            // returned.
            result = this._calculateStyle(context);
            this._applyDataPointExternalStyle(result);

            return result;
        }

        public IRegion _getClippingRegion()
        {
            return this._getClipping();
        }

        public void _drawShape(IRender render, IRenderContext context)
        {
            // Nothing is drawn until layout has set both the rectangle and the symbol definition.
            if (this._rect == null || this._symbolDef == null)
            {
                return;
            }

            // The symbol is drawn in the rectangle after scaling it by the point's scale. The
            // render's style is cleared before rendering, and the transform is restored
            // afterwards.
            var rect = _RectangleUtility._scaleRectangle(this._rect, this._getScale());
            var style = this._getStyle(context);
            var symbol = this._symbolDef.createSymbol(rect, style, null, null);
            if (symbol != null)
            {
                render.beginTransform();

                _StyleUtility._clearStyle(render);
                symbol.render(render, context);

                render.restoreTransform();
            }
        }

        public bool _getShowSymbol()
        {
            // Whether the symbol is shown is decided by the owning series view, not per point.
            return this._owner._getShowSymbol();
        }

        #endregion

        #region IWithDataPointStyleOption, IWithSelectedStyleOption, IWithUnselectedStyleOption实现

        /// <summary>
        /// This getter and the three below it return the `symbolStyle` of their state's option, or
        /// null when that option is absent.
        /// </summary>
        public IStyleOption _getSymbolStyleOption()
        {
            var dataPointStyleOption = this._getDataPointStyleOption();
            if (dataPointStyleOption == null)
            {
                return null;
            }

            return dataPointStyleOption.symbolStyle;
        }

        public IStyleOption _getSelectedSymbolStyleOption()
        {
            var selectionStyleOption = this._getSelectedStyleOption();
            if (selectionStyleOption == null)
            {
                return null;
            }

            return selectionStyleOption.symbolStyle;
        }

        public IStyleOption _getUnselectedSymbolStyleOption()
        {
            var selectionStyleOption = this._getUnselectedStyleOption();
            if (selectionStyleOption == null)
            {
                return null;
            }

            return selectionStyleOption.symbolStyle;
        }

        public IStyleOption _getHoverSymbolStyleOption()
        {
            var dataPointStyleOption = this._getPlotView()._getHoverStyleOption();
            if (dataPointStyleOption == null)
            {
                return null;
            }

            return dataPointStyleOption.symbolStyle;
        }

        #endregion
    }
}
