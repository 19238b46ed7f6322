/*
 * Lays out, draws and hit-tests one point of a parallel plot as a symbol. Layout clears the cached
 * location and asks the subclass's `_calculateLocation` for a new one. If both coordinates are
 * numbers, it builds a square of the symbol size centred on that location and resolves the symbol
 * definition; if not, it hides the point. Drawing, containment, the bounding box and the shape all
 * read that stored rectangle and definition, so they only reflect a layout that succeeded. The
 * location stays cached until the next layout, and the curve segment style is built once on first
 * use and then reused.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseSymbolParallelPointView<TOwnerView>
        : _BaseParallelPointView<IParallelPlotDefinition, TOwnerView, IPointStyleBuilder>,
            ISymbolParallelPointView, IWithSymbolStyleOption, IGraphicsShape1
        where TOwnerView : class, IParallelSeriesView, IWithDefinition<IParallelPlotDefinition>
    {
        public _BaseSymbolParallelPointView(
            TOwnerView seriesView,
            IParallelCategoryValueModel categoryValue,
            IParallelPointData pointDataModel)
            : base(seriesView, categoryValue, pointDataModel)
        {
            _location = null;
        }

        /// <summary>
        /// Subclasses return the point's position in plot coordinates, or null, which makes
        /// `_layoutContent` mark the point invisible.
        /// </summary>
        protected abstract IPoint _calculateLocation();

        protected override IPointStyleBuilder _createStyleBuilder()
        {
            // The builder is typed to this class, which implements `IWithSymbolStyleOption`
            // through the symbol style option getters below.
            return new _PointWithSymbolSeriesStyleBuilder<_BaseSymbolParallelPointView<TOwnerView>>();
        }

        #region ISymbolParallelPointView
        public IGraphicsShape1 _getGraphicsShape()
        {
            return this;
        }
        /// <summary>
        /// Passed last to the symbol definition lookup in `_createSymbolDefinition`, after the
        /// style shape and the legend shape.
        /// </summary>
        public string _getDefaultShape() => "Circle";

        public IRectangle _getRect()
        {
            return _rectangle;
        }
        public void _setRect(IRectangle value)
        {
            _rectangle = value;
        }

        public ISymbolDefinition _getSymbolDef()
        {
            return _symbolDefinition;
        }

        public IStyle _getStyle(IRenderContext context)
        {
            // The data point's external style is applied to the calculated style afterwards, so
            // each call rebuilds both in that order.
            var style = _calculateStyle(context);
            _applyDataPointExternalStyle(style);
            return style;
        }

        public IRegion _getClippingRegion()
        {
            return _getClipping();
        }

        public void _drawShape(IRender render, IRenderContext context)
        {
            // Both fields are set only by a layout that found a valid location, so nothing is
            // drawn before then.
            if (_rectangle == null || _symbolDefinition == null)
            {
                return;
            }

            // The stored rectangle is scaled by `_scale` only for drawing; `_contains` tests
            // against the unscaled rectangle.
            var symbol = _symbolDefinition.createSymbol(_RectangleUtility._scaleRectangle(_rectangle, _scale), _getStyle(context));
            if (symbol != null)
            {
                // The symbol renders between `beginTransform` and `restoreTransform`, after the
                // render style has been cleared, so it starts from a cleared style.
                render.beginTransform();
                _StyleUtility._clearStyle(render);
                symbol.render(render, context);
                render.restoreTransform();
            }
        }

        public bool _getShowSymbol()
        {
            // This explicit cast throws `InvalidCastException` if the owner does not implement
            // `IWithShowSymbol`; `_drawView` relies on the same cast.
            return ((IWithShowSymbol)_owner)._getShowSymbol();
        }
        #endregion

        #region private

        private ISymbolDefinition _symbolDefinition;
        private IStyle _curveSegmentStyle = null;
        private IPoint _location;
        private IRectangle _rectangle;

        /// <summary>
        /// Resolves the symbol through the default policy from the plot's provider list. The
        /// aggregate value is computed only when the shape encoding is an aggregate-field legend
        /// encoding; otherwise null is passed.
        /// </summary>
        private ISymbolDefinition _createSymbolDefinition()
        {
            var plotView = _getParallelSeriesView()._getParallelPlotView();
            var plotDefinition = plotView._getPlotDefinition() as IParallelPlotDefinition;

            DataValueType aggregateValue = null;
            IEncodingLegendDefinition shapeEncoding = plotDefinition._getEncodingsDefinition()._getShapeEncodingDefinition();
            if (shapeEncoding is IAggregateFieldEncodingLegendDefinition aggregateLegendDef)
            {
                aggregateValue = _getAggregateValue(aggregateLegendDef._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(),
                    aggregateLegendDef._getAggregateFieldLegendEncodingDefinition()._aggregate);
            }

            string symbolShape = _getStyleSymbolShape();
            string lengendShape = _getLegendShape();
            string defaultShape = _getDefaultShape();
            var symbolDefinition = _SymbolDefinitionGetPolicy.defaultSymbolDefinitionGetPolicy().getSymbolDefinition(plotDefinition._getSymbolDefinitionProviderList(), aggregateValue, symbolShape, lengendShape, defaultShape);
            return symbolDefinition;
        }

        /// <summary>
        /// Returns the four corners in the order left-top, right-top, right-bottom, left-bottom. It
        /// works on a clone from `_getBoundingRectangle`, so the size fixes below never change the
        /// stored rectangle. It expects layout to have set that rectangle.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations()
        {
            List<IPoint> res = new List<IPoint>();

            IRectangle bbox = _getBoundingRectangle();
            // A width or height of zero or less is replaced by 2, so a collapsed symbol still gets
            // distinct adorner corners.
            if (bbox.width <= 0)
            {
                bbox.width = 2;
            }

            if (bbox.height <= 0)
            {
                bbox.height = 2;
            }

            res.push(DrawingFactory.buildPoint(bbox.left, bbox.top));
            res.push(DrawingFactory.buildPoint(bbox.right, bbox.top));
            res.push(DrawingFactory.buildPoint(bbox.right, bbox.bottom));
            res.push(DrawingFactory.buildPoint(bbox.left, bbox.bottom));

            return res;
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);

            // Clearing the cache makes `_getLocation` recompute against the axes as they are in
            // this layout pass.
            _location = null;
            var pointLocation = _getLocation();

            if (pointLocation != null && !Functions.isNaN(pointLocation.x) && !Functions.isNaN(pointLocation.y))
            {
                var legendSizeScale = _getLegendSize();
                // With a style symbol size of 10 and a legend size scale of 1.5, the size is 15.
                // The rectangle then starts at (x − 7.5, y − 7.5) and is 15 × 15. Without a legend
                // scale, the style size is used as is.
                var size = legendSizeScale == null ? _getStyleSymbolSize() : _getStyleSymbolSize() * (double)legendSizeScale;

                _symbolDefinition = _createSymbolDefinition();
                _rectangle = DrawingFactory.buildRectangle(pointLocation.x - size / 2, pointLocation.y - size / 2, size, size);
                _visible = true;

                // `_afterShapeChanged` runs only when a new rectangle was built.
                _afterShapeChanged();
            }
            else
            {
                // Only visibility changes here; `_rectangle` and `_symbolDefinition` keep the
                // values from the last successful layout.
                _visible = false;
            }
        }

        public override IPoint _getLocation()
        {
            // A null result is not cached, so when no location can be found every call runs
            // `_calculateLocation` again.
            if (_location != null)
            {
                return _location;
            }

            var location = _calculateLocation();
            _location = location;
            return location;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (((IWithShowSymbol)_owner)._getShowSymbol())
            {
                _getGraphicsShape()._drawShape(render, context);
            }
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Points on another z level never match. Inside this point's area, the point layout
            // list view, if any, is asked first and its result takes precedence.
            if (_zLevel != currentZLevel)
            {
                return null;
            }
            if (_contains(point.x, point.y))
            {
                var pointLayoutView = _pointLayoutListView();
                IHitTestResult htr1 = (pointLayoutView == null) ? null : pointLayoutView._hitTest(point, currentZLevel, prediction);
                if (htr1 != null)
                {
                    return htr1;
                }

                var htr = _createPointHitTestResult(point, null);
                // With no prediction, the point's own result is accepted; otherwise it is returned
                // only if the predicate accepts it.
                if (prediction != null)
                {
                    if (!prediction.predicate(htr))
                    {
                        return null;
                    }
                }

                return htr;
            }

            return null;
        }

        public IRectangle _getBoundingRectangle()
        {
            // A clone is returned so callers such as `_createAdornerLocations` can change it
            // without touching the stored rectangle.
            return _getRect() == null ? null : _getRect().clone();
        }

        public override IShape _shape()
        {
            var rect = _getRect();
            if (rect != null)
            {
                var center = rect.center;
                // The shape is given by its centre and size plus a trailing 0. Without a
                // rectangle, an all-zero shape at the origin is returned instead.
                return new _RectangleShape(center.x, center.y, rect.width, rect.height, 0);
            }
            else
            {
                return new _RectangleShape(0, 0, 0, 0, 0);
            }
        }

        public IStyle _getCurveSegmentStyle()
        {
            // Built from the definition's curve segment style policy on first request; nothing
            // shown here resets it.
            if (_curveSegmentStyle == null)
            {
                _curveSegmentStyle = _getDefinition()._getCurveSegmentStylePolicy()._buildCurveSegmentStyle(this);
            }
            return _curveSegmentStyle;
        }

        public double? _getX()
        {
            // Null when no location can be calculated, for example when no axis matches.
            var res = _getLocation();
            if (res == null)
            {
                return null;
            }

            return res.x;
        }

        public double? _getY()
        {
            var res = _getLocation();
            if (res == null)
            {
                return null;
            }

            return res.y;
        }

        public override bool _contains(double x, double y)
        {
            var point = DrawingFactory.buildPoint(x, y);
            var r = _getRect();

            if (r == null)
            {
                return false;
            }

            // When the definition yields a symbol, its own outline decides containment, styled
            // through a fresh `_RenderContext`. Otherwise the plain rectangle is tested.
            if( _getSymbolDef() != null)
            {
                var symbol = _getSymbolDef().createSymbol(r, _getStyle(new _RenderContext()));
                if( symbol != null)
                {
                    return symbol.contains(point);
                }
            }

            return r.contains(point);
        }

        public IStyleOption _getSymbolStyleOption()
        {
            // Each symbol style getter returns the `symbolStyle` of its option, or null when that
            // option is missing.
            var o = _getDataPointStyleOption();
            if (o == null)
            {
                return null;
            }
            return o.symbolStyle;
        }

        public IStyleOption _getSelectedSymbolStyleOption()
        {
            var o = _getSelectedStyleOption();
            if (o == null)
            {
                return null;
            }
            return o.symbolStyle;
        }

        public IStyleOption _getUnselectedSymbolStyleOption()
        {
            var o = _getUnselectedStyleOption();
            if (o == null)
            {
                return null;
            }
            return o.symbolStyle;
        }

        public IStyleOption _getHoverSymbolStyleOption()
        {
            // The hover option comes from the plot view, not from this point's own style options.
            var o = _getPlotView()._getHoverStyleOption();
            if (o == null)
            {
                return null;
            }
            return o.symbolStyle;
        }
        #endregion
    }
}
