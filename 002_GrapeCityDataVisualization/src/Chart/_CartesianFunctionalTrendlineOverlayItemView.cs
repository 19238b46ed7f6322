/*
 * Fits a functional trendline to one overlay data slice and draws the fitted curve as a polyline
 * over a Cartesian plot. Preparation, run from initialize, fits the trendline and samples the
 * fitted function at the sorted data x values. It then extends those points to each group's x
 * domain and by the forecast periods, and interpolates them into ___xs/___ys. Layout re-samples
 * those arrays at the overlay density and turns them into a polyline shape, which drawing, hit
 * testing and the equation/R² label all read. Until layout has built that shape, drawing and the
 * after-render label do nothing and hit testing returns null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _CartesianFunctionalTrendlineOverlayItemView : _CartesianTrendlineOverlayItemView, IFunctionalTrendlineCartesianOverlayItemView
    {
        /// <summary>
        /// Built in _layoutContent; stays null while there is no fitted function, which keeps
        /// _hasLine false.
        /// </summary>
        private IPolylineShape _polyline;
        private readonly _FunctionalTrendline _trendLine;
        private readonly ITrendlineForecastOption _forecast;
        /// <summary>
        /// The fitted function; it gates layout and label building.
        /// </summary>
        private IFunction _function;
        private _RSquare _rsquare;
        /// <summary>
        /// Cached label view: cleared at the start of each preparation, replaced on every
        /// after-render, and built lazily by _getExpressionsLabelView otherwise.
        /// </summary>
        private IExpressionsLabelView _expressionsLabelView;

        public _CartesianFunctionalTrendlineOverlayItemView(ITrendlineCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice, _FunctionalTrendline trendLine, ITrendlineForecastOption forecast) : base(overlayView, overlayGroupView, slice)
        {
            this._trendLine = trendLine;
            this._forecast = forecast;
        }

        public override void initialize()
        {
            base.initialize();
            this._prepareTrendline();
        }

        public void _prepareTrendline()
        {
            this._expressionsLabelView = null;
            if (this._trendLine == null)
            {
                return;
            }
            var xyPoints = this._extractData(this._slice());
            if (xyPoints == null)
            {
                return;
            }

            var originalXValues = xyPoints.xs;
            List<double?> originalYValues;
            List<double> xValues;
            List<double> yValues;
            var _trendLine = this._trendLine;

            originalYValues = xyPoints.ys;

            // The fit must run before the function, the R² value and any value are read, because
            // all depend on the fitted coefficients.
            _trendLine._fit(originalXValues, originalYValues);
            var function = _trendLine._getFunction();
            this._function = function;
            if (function != null)
            {
                // Null x values become 0, so they are sampled and drawn at x = 0.
                xValues = originalXValues.map(a => a == null ? 0 : (double)a);
                this._rsquare = _trendLine._getRSquare();
                // Ascending order is required because _bufferX and _bufferY treat the first and
                // last elements as the ends of the line.
                xValues.sort((a, b) => a - b);
                // The y values come from the fitted function rather than from the original data,
                // so every point lies on the curve.
                yValues = xValues.map(a => this._getFunctionValue(a));
                // Order matters: the forecast periods are measured from the ends left by the
                // domain extension. For example, data x 2..8, a group domain of 0..10, backward 1
                // and forward 2 give ends 0 and 10, then -1 and 12.
                this._bufferX(function, xValues, yValues);
                this._bufferY(function, xValues, yValues);
                // The interpolator receives the x-axis log base, or null for a linear axis.
                var interpolator = new FunctionalSimpleInterpolator(function, 1, this._getXAxisLogBase());
                var polyline = interpolator.interpolate(xValues, yValues);
                this.___xs = polyline._xs;
                this.___ys = polyline._ys;
            }
        }

        /// <summary>
        /// Stretches the sampled line to each group's x domain. Each group is compared against the
        /// current ends, so a later group only adds a point where its domain reaches beyond ends
        /// already added. Both lists are changed in place.
        /// </summary>
        void _bufferX(IFunction function, List<double> xValues, List<double> yValues)
        {
            IPoint _startPointOnXAxis;
            foreach (var cartesianGroupData in this._cartesianTrendlineOverlayView()._getCartesianPlotView()._getCartesianPlotDataModel()._getCartesianGroupsData())
            {
                var xDomain = _CalculateDimensionDomain._calculateDomain(cartesianGroupData._x());
                var xMin = xDomain._min;
                var xMax = xDomain._max;
                // x >= x.min
                if (xMin != null)
                {
                    if (xMin.Value < xValues[0])
                    {
                        _startPointOnXAxis = this._getPointOnXAxis(function, xMin.Value);
                        if (_startPointOnXAxis != null)
                        {
                            xValues.unshift(_startPointOnXAxis.x);
                            yValues.unshift(_startPointOnXAxis.y);
                        }
                    }
                }
                // x <= x.max
                if (xMax != null && xMax.Value > xValues[xValues.Count - 1])
                {
                    var point = this._getPointOnXAxis(function, xMax.Value);
                    if (point != null)
                    {
                        xValues.push(point.x);
                        yValues.push(point.y);
                    }
                }
            }
        }

        /// <summary>
        /// Extends the line in x by the forecast periods, adding one point at each end. With no
        /// forecast option both periods are 0, so the added points repeat the x of the existing
        /// ends.
        /// </summary>
        void _bufferY(IFunction function, List<double> xValues, List<double> yValues)
        {
            IPoint startPointOnXAxis = null, endPointOnXAxis;

            var _backwardPeriodValue = this._forecast != null ? this._forecast.backwardPeriod : 0;
            var _forwardPeriodValue = this._forecast != null ? this._forecast.forwardPeriod : 0;
            double minX = xValues[0] - _backwardPeriodValue;
            double maxX = xValues[xValues.Count - 1] + _forwardPeriodValue;

            // A point is skipped whenever the function has no value there; the lists stay the same
            // length either way.
            startPointOnXAxis = this._getPointOnXAxis(function, minX);
            if (startPointOnXAxis != null)
            {
                xValues.unshift(startPointOnXAxis.x);
                yValues.unshift(startPointOnXAxis.y);
            }
            endPointOnXAxis = this._getPointOnXAxis(function, maxX);
            if (endPointOnXAxis != null)
            {
                xValues.push(endPointOnXAxis.x);
                yValues.push(endPointOnXAxis.y);
            }
        }

        /// <summary>
        /// Every function except logarithmic and power has x passed through _Utility._toFixed with
        /// precision 10 first; those two keep x as given. Returns null when the function gives no
        /// y, which callers use to skip the point.
        /// </summary>
        IPoint _getPointOnXAxis(IFunction function, double x)
        {
            if (!(function is _Logarithmic || function is _Power))
            {
                const double _precision = 10;
                x = _Utility._toFixed(x, _precision, false);
            }
            // y = f(x);
            var y = function.y(x);
            if (y != null)
            {
                return DrawingFactory.buildPoint((double)x, (double)y);
            }
            return null;
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            if (this._function != null)
            {
                // 将曲线函数按固定距离分形为若干段，获取拟合对应的一系列曲线点。
                var interpolator = new CartesianFunctionalPointInterpolator(this._function, this._overlayGroupView._getCartesianGroupView(), this._cartesianTrendlineOverlayView()._trendlineOverlayDefinition()._getDensity());
                // The denser arrays replace ___xs/___ys, so the label layout in _afterRender
                // receives these points rather than the prepared ones.
                var polyline = interpolator.interpolate(this.___xs, this.___ys);
                this.___xs = polyline._xs;
                this.___ys = polyline._ys;
                // The visualizer turns the data-space points into a shape through the group view.
                this._polyline = _CartesianTrendlineVisualizer._visualize(this._overlayGroupView._getCartesianGroupView(), polyline._xs, polyline._ys);
            }
        }

        /// <summary>
        /// Draws the shape's points as one connected line, with both optional arguments null.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (this._hasLine())
            {
                // xs为曲线x值的数组  ys为曲线y值的数组
                var xs = (_ShapeUtil._getShapePoints(this._polyline)).map(it => it.x);
                var ys = (_ShapeUtil._getShapePoints(this._polyline)).map(it => it.y);
                render.drawLines(xs, ys, null, null);
            }
        }

        /// <summary>
        /// Creates a new manager on each call, holding one agent tied to the group view's
        /// coordinate space.
        /// </summary>
        public _AttachmentAgentManager _getAttachmentAgentManager()
        {
            return new _AttachmentAgentManager(new _AttachmentAgent[]{ new _CartesianPlotCoordinatePointAttachmentAgent(this._overlayGroupView._getCartesianGroupView()) });
        }

        /// <summary>
        /// Rebuilds the label on every render, replacing the cached one. It lays out the label
        /// against both the shape points and the data-space arrays.
        /// </summary>
        protected override void _afterRender(IRender render, IRenderContext context)
        {
            IExpressionsLabelView expressionsLabelView = null;

            if (this._hasLine())
            {
                expressionsLabelView = this._buildExpressionsLabelView();
                this._expressionsLabelView = expressionsLabelView;

                if (expressionsLabelView != null)
                {
                    expressionsLabelView._layout(render, _ShapeUtil._getShapePoints(this._polyline), this.___xs, this.___ys);
                    expressionsLabelView._render(render, context);
                }
            }
        }

        /// <summary>
        /// Returns null until both the function and R² exist. A missing text option falls back to a
        /// default _TrendlineTextOption. The equation comes before R², and either is left out when
        /// its flag is off. A view from the built-in plugin collection takes precedence; the
        /// default label view is used only when that gives null.
        /// </summary>
        IExpressionsLabelView _buildExpressionsLabelView()
        {
            if (this._function != null && this._rsquare != null)
            {
                var option = this._cartesianTrendlineOverlayView()._trendlineOverlayDefinition()._getTrendlineOverlayOption().text ?? new _TrendlineTextOption(null, null);
                var expressions = new List<Expression>();
                if (option.equation)
                {
                    expressions.push(this._function.expression());
                }
                if (option.rSquaredValue)
                {
                    expressions.push(this._rsquare.expression());
                }
                var trendlinePlugins = this._owner._getCartesianPlotView()._getDefinition()._plotConfigOption.plugins;
                var pluginCollection = this._owner._getCartesianPlotView()._getDefinition()._pluginCollection;
                var expressionsLabelView = _BuildInOverlayTrendlineExpressionPluginCollection._defaultBuildInOverlayTrendlineExpressionPlugins()._overlayTrendlineExpression(this, expressions, option, trendlinePlugins, pluginCollection);
                if (expressionsLabelView != null)
                {
                    return expressionsLabelView;
                }
                return new _ExpressionsLabelView(this, expressions, option);
            }
            return null;
        }

        /// <summary>
        /// Null means the x axis is not logarithmic.
        /// </summary>
        double? _getXAxisLogBase()
        {
            var xAxis = this._overlayGroupView._getCartesianGroupView()._xAxisView();
            if (_CartesianLogAxisSupport._isLogAxis(xAxis))
            {
                return _CartesianLogAxisSupport._getLogBase(xAxis);
            }
            return null;
        }

        /// <summary>
        /// A line needs at least two shape points.
        /// </summary>
        bool _hasLine()
        {
            return this._polyline != null && _ShapeUtil._getShapePoints(this._polyline).Count > 1;
        }

        /// <summary>
        /// Hits only at this item's z-level and only on the line's stroke. When a prediction is
        /// given and its predicate rejects the result, the hit is discarded.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }
            if (this._hasLine())
            {
                if (_ShapeUtil._shapeStrokeContainsPoint(this._polyline, point))
                {
                    var hitTestResult = new HitTestResult(point, this, this, ElementType.TrendLineOverlayItem, null);
                    if (prediction != null && (prediction == null || !prediction.predicate(hitTestResult)))
                    {
                        return null;
                    }
                    return hitTestResult;
                }
            }
            return null;
        }

        /// <summary>
        /// When the build gives null, nothing is cached and the next call tries again.
        /// </summary>
        public IExpressionsLabelView _getExpressionsLabelView()
        {
            if (this._expressionsLabelView == null)
            {
                this._expressionsLabelView = this._buildExpressionsLabelView();
            }
            return this._expressionsLabelView;
        }

        /// <summary>
        /// Used to sample the fitted curve at each sorted x during preparation.
        /// </summary>
        double _getFunctionValue(double a)
        {
            return (double)_function.y(a);
        }
    }
}
