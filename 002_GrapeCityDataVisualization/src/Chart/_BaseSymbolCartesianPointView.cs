/*
 * A base view for one cartesian data point drawn as a symbol that fills a rectangle. The
 * rectangle, set by _setRect or the animation methods, drives drawing, hit testing, the bounding
 * and outline rectangles, the shape and the point lists from _getXs and _getYs. Each layout
 * rebuilds the symbol definition from the plot's shape encoding, the style shape and the legend
 * shape, then drops the cached symbol. Drawing goes through a displayable pipeline that holds this
 * view, and queryInterface hands that pipeline out for "IDisplayable".
 */
using TSMath = GrapeCity.DataVisualization.TypeScript.Math;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseSymbolCartesianPointView<TOwnerView>:
        _BaseCartesianPointView<ICartesianPlotDefinition,TOwnerView,ICartesianPointData,IPointStyleBuilder>,
        ISymbolCartesianPointView, IWithSymbolStyleOption, IDisplayable
        where TOwnerView : class, ICartesianSeriesView,IWithDefinition<ICartesianPlotDefinition>
    {
        /// <summary>
        /// Symbol built on demand by _getCachedSymbol for _contains; it is set back to null by
        /// _setScale, _setRect and _layoutContent so it is rebuilt with the current scale,
        /// rectangle and definition.
        /// </summary>
        private ISymbol _cachedSymbol;
        /// <summary>
        /// Pipeline holding only this view; _drawView flushes it, _hitTest asks it whether a point
        /// is inside, and queryInterface returns it for "IDisplayable".
        /// </summary>
        private readonly _DisplayablePipeLine _displayablePipeLine;
        /// <summary>
        /// Coordinate value of the point; _getX and _getY return null while it is unset.
        /// </summary>
        private IPoint _coordinateValue;
        private IStyle _curveSegmentStyle;
        /// <summary>
        /// Unscaled symbol rectangle; _drawShape and _getCachedSymbol multiply it by _getScale
        /// before creating a symbol, while the bounding rectangle, _shape and the ripple symbols
        /// use it as it is.
        /// </summary>
        private IRectangle _symbolRect;
        /// <summary>
        /// Assigned in _layoutContent, so before the first layout it is null and _drawShape draws
        /// nothing while the ripple methods return null.
        /// </summary>
        private ISymbolDefinition _symbolDef;

        public _BaseSymbolCartesianPointView(TOwnerView plotView,ICartesianPointData data,int index) : base(plotView,data,index)
        {
            // The pipeline is given this view as its only member.
            _displayablePipeLine = new _DisplayablePipeLine(new IDisplayable[]{ this });
        }
    
        public override void _setScale(double value)
        {
            base._setScale(value);
            // The cached symbol was created with the old scale, so it is dropped and rebuilt on
            // next use.
            _cachedSymbol = null;
        }
    
        protected override IPointStyleBuilder _createStyleBuilder()
        {
            return new _PointWithSymbolSeriesStyleBuilder<_BaseSymbolCartesianPointView<TOwnerView>>();
        }
    
        private ISymbol _getCachedSymbol()
        {
            // When no definition exists yet the cache stays null, the build is tried again on the
            // next call, and _contains falls back to a rectangle test.
            if(_cachedSymbol == null)
            {
                var symbolDef = _getSymbolDef();
                if (symbolDef != null)
                {
                    // A new render context is used for the style because no caller context is
                    // available here.
                    _cachedSymbol = symbolDef.createSymbol(_RectangleUtility._scaleRectangle(_getRect(), _getScale()), _getStyle(new _RenderContext()));
                }
            }
            return _cachedSymbol;
        }
    
        public IGraphicsShape1 _getGraphicsShape() {
            return this;
        }
    
        public string _getDefaultShape()
        {
            // Passed as the default shape argument to the symbol definition policy in
            // _buildSymbolDefinition.
            return "";
        }
    
        public IRectangle _getRect()
        {
            return this._symbolRect;
        }
    
        public void _setRect(IRectangle value)
        {
            this._symbolRect = value;
            // A new rectangle makes the cached symbol's geometry stale, so the cache is cleared.
            _cachedSymbol = null;
        }
    
        // symbol shape definition
        public ISymbolDefinition _getSymbolDef()
        {
            return this._symbolDef;
        }
    
        public IStyle _getStyle1()
        {
            return _getStyle(new _RenderContext());
        }
    
        public IStyle _getStyle(IRenderContext context)
        {
            // The computed style then gets the data point's external style applied on top of it.
            var style= _calculateStyle(context);
            _applyDataPointExternalStyle(style);
            return style;
        }
    
        // clip symbol shape's region
        public IRegion _getClippingRegion()
        {
            return _getClipping();
        }
    
        public void _drawShape(IRender render, IRenderContext context)
        {
            // Nothing is drawn until a rectangle has been set and layout has built a symbol
            // definition.
            if (_getRect() == null || _getSymbolDef() == null)
            {
                return;
            }
    
            // A new symbol is created for each draw, styled with the caller's context, instead of
            // reusing the cached one.
            var symbol = _getSymbolDef().createSymbol(_RectangleUtility._scaleRectangle(_getRect(), _getScale()), _getStyle(context));
            if (symbol != null)
            {
                // The transform is saved around the symbol's rendering, and the style is cleared
                // before restoring it, so later drawing does not inherit this symbol's state.
                render.beginTransform();
    
                symbol.render(render, context);
    
                _StyleUtility._clearStyle(render);
    
                render.restoreTransform();
            }
        }
    
        public IAnimationViewCache _getCache()
        {
            return new _SymbolCartesianPointAnimationViewCache(this);
        }
    
        public void _runUpdateAnimation(IAnimationViewCache from,IAnimationViewCache to, double scale)
        {
            // Entering animation: the target rectangle is shrunk about its center by scale.
            // Example: a 20x10 target centered at (50,50) with scale 0.5 gives a 10x5 rectangle at
            // left 45, top 47.5; max keeps a negative scale from producing negative sizes.
            if (from == null && !(to == null))
            {
                if (!(to is ISymbolCartesianPointAnimationViewCache)) return;
                    var rectTo = ((ISymbolCartesianPointAnimationViewCache)to)._getRect();
    
                var center = rectTo.center;
                var width = TSMath.max(rectTo.width*scale, 0);
                var height = TSMath.max(rectTo.height*scale, 0);
                _symbolRect = DrawingFactory.buildRectangle(center.x-width/2, center.y-height/2, width, height);
                _afterShapeChanged();
                return;
            }
            // Leaving animation: the rectangle is left unchanged.
            if (from != null && to == null)
            {
                return;
            }
            // Both caches present: the rectangle is interpolated from the old to the new one by
            // scale; caches of another type end the step without change.
            if (from != null && to != null)
            {
                if (!(from is ISymbolCartesianPointAnimationViewCache)) return;
                    if (!(to is ISymbolCartesianPointAnimationViewCache)) return;
                        var cacheFrom = from as ISymbolCartesianPointAnimationViewCache;
                var cacheTo = to as ISymbolCartesianPointAnimationViewCache;
                _symbolRect= InterpolationHelper.InterpolateRectangle(cacheFrom._getRect(), cacheTo._getRect(), scale);
                _afterShapeChanged();
            }
    
        }
        /// <summary>
        /// Resizes the origin rectangle about its center by a factor; 1.5 on a 20x10 rectangle
        /// gives 30x15 with the same center.
        /// </summary>
        public void _runPercentageScaleAnimation(IAnimationViewCache origin, double percentage)
        {
            if (!(origin is ISymbolCartesianPointAnimationViewCache)) return;
    
            var rect = (origin as ISymbolCartesianPointAnimationViewCache)._getRect();
            var center = rect.center;
            var width = TSMath.max(rect.width * percentage, 0);
            var height = TSMath.max(rect.height * percentage, 0);
            _symbolRect= DrawingFactory.buildRectangle(center.x-width/2, center.y-height/2, width, height);
            _afterShapeChanged();
        }
        /// <summary>
        /// Adds pixel to both width and height about the center; -30 on a 20x10 rectangle clamps
        /// both to 0.
        /// </summary>
        public void _runPixelScaleAnimation(IAnimationViewCache origin, double pixel)
        {
            if (!(origin is ISymbolCartesianPointAnimationViewCache)) return;
    
            var rect = (origin as ISymbolCartesianPointAnimationViewCache)._getRect();
            var center = rect.center;
            var width = TSMath.max(rect.width + pixel, 0);
            var height = TSMath.max(rect.height + pixel, 0);
            _symbolRect= DrawingFactory.buildRectangle(center.x-width/2, center.y-height/2, width, height);
            _afterShapeChanged();
        }
        /// <summary>
        /// Builds a ring from the symbol at the current rectangle and the symbol at a rectangle
        /// resized by percentage about the same center; here the sizes are not clamped at zero and
        /// the rectangle is not scaled by _getScale.
        /// </summary>
        public ISymbol _getRippleSymbolByPercentage(double percentage)
        {
            var rect = _getRect();
            var symbol = _getSymbolDef();
            if (rect == null || symbol == null)
            {
                return null;
            }
    
            var style = _getStyle(new _RenderContext());
            var center = rect.center;
            var width = rect.width * percentage;
            var height = rect.height * percentage;
            var rectZoomed = DrawingFactory.buildRectangle(center.x - width / 2, center.y - height / 2, width, height);
    
            return _AnimationSymbolUtility._buildSymbolRingSymbol(symbol.createSymbol(rect, style), symbol.createSymbol(rectZoomed, style));
        }
        /// <summary>
        /// Same ring as _getRippleSymbolByPercentage, but the zoomed rectangle grows by pixel in
        /// width and height, so 4 on a 20x10 rectangle gives 24x14.
        /// </summary>
        public ISymbol _getRippleSymbolByPixel(double pixel)
        {
            var rect = _getRect();
            var symbol = _getSymbolDef();
            if (rect == null || symbol == null)
            {
                return null;
            }
    
            var style = _getStyle(new _RenderContext());
            var center = rect.center;
            var width = rect.width + pixel;
            var height = rect.height + pixel;
            var rectZoomed = DrawingFactory.buildRectangle(center.x - width / 2, center.y - height / 2, width, height);
    
            return _AnimationSymbolUtility._buildSymbolRingSymbol(symbol.createSymbol(rect, style), symbol.createSymbol(rectZoomed, style));
    
        }
    
        public override IQueryInterface queryInterface(string name)
        {
            // Only the "IDisplayable" request is answered by the pipeline; every other name goes
            // to the base class.
            if (name == "IDisplayable") return _displayablePipeLine;
    
            return base.queryInterface(name);
        }
    
        /// <summary>
        /// An aggregate value is computed only when the shape encoding is an aggregate-field legend
        /// encoding, otherwise null goes to the policy, which chooses the definition from the
        /// plot's provider list, that value, the style shape, the legend shape and the default
        /// shape.
        /// </summary>
        private ISymbolDefinition _buildSymbolDefinition()
        {
            DataValueType aggregateValue = null;
            var encodingDefinition = _getDefinition()._getGenericEncodingsDefinition()._getShapeEncodingDefinition();
            if (encodingDefinition is IAggregateFieldEncodingLegendDefinition)
            {
                var shapeEncodingDefinition = encodingDefinition as IAggregateFieldEncodingLegendDefinition;
                aggregateValue = _getAggregateValue(shapeEncodingDefinition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(), shapeEncodingDefinition._getAggregateFieldLegendEncodingDefinition()._aggregate);
            }
            string shape = _getStyleSymbolShape();
            string legendShape = _getLegendShape();
            var defaultShape = _getDefaultShape();
            return _SymbolDefinitionGetPolicy.defaultSymbolDefinitionGetPolicy().getSymbolDefinition(_getDefinition()._getSymbolDefinitionProviderList(),aggregateValue,shape,legendShape,defaultShape);
        }
        /// <summary>
        /// A null list triggers _updatePoints, which fills both the x and y lists from the
        /// rectangle.
        /// </summary>
        public override List<double> _getXs()
        {
            if (_xs == null)
            {
                _updatePoints();
            }
            
            return _xs;
        }
    
        public override List<double> _getYs()
        {
            if (_ys == null)
            {
                _updatePoints();
            }
            
            return _ys;
        }
    
        /// <summary>
        /// After the base layout, the definition is rebuilt and the cache dropped so the next
        /// symbol matches the new encodings, then listeners of shape changes are notified.
        /// </summary>
        protected override void _layoutContent(IRender render,IRenderContext context)
        {
            base._layoutContent(render, context);
            this._symbolDef = _buildSymbolDefinition();
            this._cachedSymbol = null;
            _afterShapeChanged();
        }
        /// <summary>
        /// With no rectangle both point lists are set empty; otherwise the points come from
        /// createPtsFromRect called with the rectangle and 12.
        /// </summary>
        private void _updatePoints()
        {
            var rect = _getRect();
            if (rect == null)
            {
                _setXs(new List<double>());
                _setYs(new List<double>());
                return;
            }
    
            var pts = _GraphicsUtility.createPtsFromRect(rect, 12);
            _setYs(pts._ys);
            _setXs(pts._xs);
        }

        public void _draw(IRender render, IRenderContext context)
        {
            // The symbol is drawn only when the owner series shows symbols.
            if (_getShowSymbol())
            {
                _getGraphicsShape()._drawShape(render, context);
            }
        }

        public bool _cutOff()
        {
            return false;
        }
        public override List<double?> _getYValues(bool isDisplayed)
        {
            // For displayed values, a single-value point yields its display value and a range
            // point its upper display value; other data and non-displayed requests go to the base
            // class.
            if (isDisplayed)
            {
                var data = _data;
                if (data is ICartesianValuePointData)
                {
                    return new List<double?> { _displayValue() };
                }
                if (data is ICartesianRangeValuePointData)
                {
                    return new List<double?> { _displayUpper() };
                }
            }
           return base._getYValues(isDisplayed);
        }
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only points on the current z level take part; inside the point, a hit from the
            // layout list view wins, otherwise a point result is made and the prediction may
            // reject it.
            if (_zLevel != currentZLevel) { return null; }
            if (_displayablePipeLine.contains(point))
            {
                var pointLayoutListView = _pointLayoutListView();
                var hitTestResult=pointLayoutListView != null ?pointLayoutListView._hitTest(point, currentZLevel, prediction):null;
                if (hitTestResult != null)
                {
                    return hitTestResult;
                }
                
                hitTestResult = _createPointHitTestResult(point, null);
                if (prediction != null&&!prediction.predicate(hitTestResult))
                    return null;
                
                return hitTestResult;
            }
            return null;
        }
    
        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Drawing is delegated to the pipeline built in the constructor.
            _displayablePipeLine._flush(render, context);
        }

        /// <summary>
        /// The data point's external style is applied to the base style here as well.
        /// </summary>
        public override IStyle _calculateStyle(IRenderContext context)
        {
            var style= base._calculateStyle(context);
            _applyDataPointExternalStyle(style);
            return style;
        }

        public override IRectangle _getBoundingRectangle()
        {
            // Without a rectangle there is no bounding rectangle; otherwise a clone of the symbol
            // rectangle is returned.
            if (_getRect() == null) { return null; }
            return _getRect().clone();
        }
        public override IRectangle _getOutlineRectangle()
        {
            return _getBoundingRectangle();
        }
        /// <summary>
        /// Corners run clockwise from top-left; a width or height of zero or less is replaced by
        /// 24, and a rectangle is expected to be set.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations()
        {
            var list = new List<IPoint>();
            var lastRect = _getBoundingRectangle();
            if (lastRect.width <= 0)
            {
                lastRect.width = 24;
            }
            if (lastRect.height <= 0)
            {
                lastRect.height = 24;
            }
            list.push(DrawingFactory.buildPoint(lastRect.left, lastRect.top));
            list.push(DrawingFactory.buildPoint(lastRect.right, lastRect.top));
            list.push(DrawingFactory.buildPoint(lastRect.right, lastRect.bottom));
            list.push(DrawingFactory.buildPoint(lastRect.left, lastRect.bottom));
            return list;
        }
    
        protected override IRectangle _pointsRect()
        {
            return _getBoundingRectangle();
        }
    
        /// <summary>
        /// The shape is centered on the rectangle with a rotation of 0; without a rectangle it is a
        /// zero-sized shape at the origin.
        /// </summary>
        public override IShape _shape()
        {
            var rect = _getRect();
            if (rect != null)
            {
                var center = rect.center;
                return new _RectangleShape(center.x, center.y, rect.width, rect.height, 0);
            }
            else
            {
                return new _RectangleShape(0,0,0,0,0);
            }
        }
    
        /// <summary>
        /// The scaled cached symbol gives the exact outline test; when no symbol can be built, the
        /// unscaled rectangle is tested instead.
        /// </summary>
        public override bool _contains(double x, double y)
        {
            var rect = _getRect();
            if (rect == null) { return false; }
            var symbol = _getCachedSymbol();
            if (symbol != null)
            {
                return symbol.contains(DrawingFactory.buildPoint(x, y));
            }
            return _GeometricUtility._pointInRectangle(rect.left,rect.top,rect.width,rect.height,x,y);
        }

        public override bool _isVisible()
        {
            // Points whose value lies outside the axes range are hidden whatever the base class
            // decides.
            if (valueIsOutOfAxesRange)
            {
                return false;
            }

            return base._isVisible();
        }
    
        public IPoint _getCoordinateValue()
        {
            return _coordinateValue;
        }
    
        public void _setCoordinateValue(IPoint value)
        {
            _coordinateValue = value;
        }
    
        /// <summary>
        /// Built once by the plot's curve segment style policy and kept for later calls.
        /// </summary>
        public IStyle _getCurveSegmentStyle()
        {
            if (this._curveSegmentStyle == null)
            {
                this._curveSegmentStyle = _getDefinition()._getCurveSegmentStylePolicy()._buildCurveSegmentStyle(this);
            }
            return this._curveSegmentStyle;
        }
    
        public double? _getX()
        {
            if (_coordinateValue == null)
            {
                return null;
            }
            return _coordinateValue.x;
        }
    
        public double? _getY()
        {
            if (_coordinateValue == null)
            {
                return null;
            }
            return _coordinateValue.y;
        }
    
        /// <summary>
        /// The symbol style options come from the point, selected, unselected or hover style option
        /// in turn, and each is null when that option is missing.
        /// </summary>
        public IStyleOption _getSymbolStyleOption()
        {
            var pointStyle = _getDataPointStyleOption();
            if (pointStyle == null) { return null; }
            return pointStyle.symbolStyle;
        }
    
        public IStyleOption _getSelectedSymbolStyleOption()
        {
            var selectedStyle = _getSelectedStyleOption();
            if (selectedStyle == null) { return null; }
            return selectedStyle.symbolStyle;
        }
        public IStyleOption _getUnselectedSymbolStyleOption()
        {
            var unselectedStyle = _getUnselectedStyleOption();
            if (unselectedStyle == null) { return null; }
            return unselectedStyle.symbolStyle;
        }
        public IStyleOption _getHoverSymbolStyleOption()
        {
            var plotView = _getPlotView();
            // The hover style is taken from the plot view, not from the point.
            var hoverStyle =plotView._getHoverStyleOption();
            if (hoverStyle == null) { return null; }
            return hoverStyle.symbolStyle;
        }
        public bool _getShowSymbol()
        {
            // Symbol visibility is decided by the owner series.
            return _owner._getShowSymbol();
        }
    }
}
