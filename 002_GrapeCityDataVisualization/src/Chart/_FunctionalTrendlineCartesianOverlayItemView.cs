/*
 * Fits a functional trendline to the points of one cartesian overlay slice, then draws it as a
 * polyline with an optional label showing the equation and R². initialize runs the base setup and
 * then _prepareTrendline, which fits the trendline and sorts the x values. It also extends the
 * curve toward each cartesian group's x domain and the forecast periods, and samples it into
 * ___xs/___ys. _layoutContent re-samples those points against the group view and builds
 * _linePolyline, which _drawView, _renderLabel and _hitTest all read. Those three do nothing until
 * layout has produced a polyline with more than one point.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _FunctionalTrendlineCartesianOverlayItemView
        <TOption, TDefinition, TOwnerView> :
        _BaseTrendlineCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, IFunctionalTrendlineCartesianOverlayItemView
        where TOption : class, ITrendlineOverlayOption
        where TDefinition : class, ITrendlineDefinition
        where TOwnerView : class, ITrendlineCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Built in _layoutContent and null before it; _hasLines checks it before any drawing,
        /// labelling or hit testing.
        /// </summary>
        private IPolylineShape _linePolyline;
        private readonly _FunctionalTrendline _functionalTrendline;
        private readonly ITrendlineForecastOption _forecast;
        /// <summary>
        /// Fitted function from the last successful _prepareTrendline; when it is null, layout and
        /// labels are skipped.
        /// </summary>
        private IFunction _function;
        /// <summary>
        /// R² from the same fit; the label is built only when both it and _function are set.
        /// </summary>
        private _RSquare _rSquare;
        /// <summary>
        /// Cached label, shared by _renderLabel and _getExpressionsLabelView.
        /// </summary>
        private IExpressionsLabelView _expressionsLabel;

        public _FunctionalTrendlineCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView,
             _CartesianOverlayDataSlice slice, _FunctionalTrendline trendLine, ITrendlineForecastOption forecast)
            : base(overlayView, overlayGroupView, slice)
        {
            this._functionalTrendline = trendLine;
            this._forecast = forecast;
        }

        public override void initialize()
        {
            base.initialize();
            this._prepareTrendline();
        }

        public void _prepareTrendline()
        {
            // Cleared first so that, after a refit, _getExpressionsLabelView builds a label from
            // the new function instead of returning the old one.
            this._expressionsLabel = null;
            var trendLine = this._functionalTrendline;
            if (trendLine == null)
            {
                return;
            }
            // Without a trendline or extractable data the method returns before fitting, and no
            // samples are produced.
            var pointsData = this._extractData(this._slice());
            if (pointsData == null)
            {
                return;
            }
            List<double?> ysData = null;
            var xs = pointsData.xs;
            var xsData = xs;
            var ys = pointsData.ys;
            ysData = ys;
            // The fit receives the raw x list together with nullable y values.
            trendLine._fit(xsData, ysData);
            this._function = trendLine._getFunction();

            if (this._function != null)
            {
                // Converts the x values to non-null doubles, passing 0 as the fallback, so they
                // can be sorted and extended.
                var xsData2 = TypeScript.ArrayExtension.map(xsData, x => _Utility._toNonNullNumber(x, 0));
                this._rSquare = trendLine._getRSquare();
                // Ascending sort, e.g. [3, 1, 2] becomes [1, 2, 3]; the domain steps read index 0
                // and the last index as the current minimum and maximum.
                TypeScript.ArrayExtension.sort(xsData2, (a, b) => a - b);
                IPolyline line = null;
                List<double> ys2 = null;
                // y values are computed after sorting so each stays paired with the x at the same
                // index.
                ys2 = TypeScript.ArrayExtension.map(xsData2, x => this._getFunctionValue(x));
                // Order matters: the forecast step reads the ends after this step may have moved
                // them. With xs [1..5], a domain min of 0 and a backward period of 2, 0 is
                // prepended first and then -2.
                this._calculateOutsideDomainStartAndEnd(this._function, xsData2, ys2);
                this._calculateInsideDomainStartAndEnd(this._function, xsData2, ys2);
                // Samples between the points, passing the x axis log base when that axis is
                // logarithmic.
                var interpolator = new _FunctionalSimpleInterpolator(this._function, 50, this._getLogBase());
                line = interpolator.interpolate(xsData2, ys2);
                // Stored for _layoutContent, which reworks them against the group view.
                this.___xs = line._xs;
                this.___ys = line._ys;
            }
        }

        private void _calculateOutsideDomainStartAndEnd(IFunction function, List<double> xsData2, List<double> ys2)
        {
            // Every group is checked, so several groups can each prepend or append a point.
            foreach (var cartesianGroupData in this._owner._getCartesianPlotView()._getCartesianPlotDataModel()._getCartesianGroupsData())
            {
                var dim = _CalculateDimensionDomain._calculateDomain(cartesianGroupData._x());
                var minDomain = dim._min;
                var maxDomain = dim._max;
                IPoint domainStart = null;
                if (minDomain != null)
                {
                    // A start point is added only when the domain minimum lies left of the first x
                    // and the function has a value there.
                    if ((double)minDomain.Value < TypeScript.ArrayExtension.get(xsData2, 0))
                    {
                        domainStart = this._calculatePoint(function, (double)minDomain.Value);
                    }
                    if (domainStart != null)
                    {
                        TypeScript.ArrayExtension.unshift(xsData2, domainStart.x);
                        TypeScript.ArrayExtension.unshift(ys2, domainStart.y);
                    }
                }

                // Likewise, an end point is added only when the domain maximum lies right of the
                // last x.
                if (maxDomain != null && (double)maxDomain.Value > TypeScript.ArrayExtension.get(xsData2, xsData2.Count - 1))
                {
                    var domainEnd = this._calculatePoint(function, (double)maxDomain.Value);
                    if (domainEnd != null)
                    {
                        TypeScript.ArrayExtension.push(xsData2, domainEnd.x);
                        TypeScript.ArrayExtension.push(ys2, domainEnd.y);
                    }
                }
            }
        }

        private void _calculateInsideDomainStartAndEnd(IFunction function, List<double> xsData2, List<double> ys2)
        {
            var forecast = this._forecast;
            // A missing forecast or period counts as 0. The start and end x are then the current
            // first and last x, added again as extra points. With ends 1 and 5, backward 2 and
            // forward 3, the new ends are -1 and 8.
            var xOffset =  forecast?.backwardPeriod ?? 0;
            var xOffset2 = forecast?.forwardPeriod ?? 0;
            var domainStart = TypeScript.ArrayExtension.get(xsData2, 0) - xOffset;
            var domainEnd = TypeScript.ArrayExtension.get(xsData2, xsData2.Count - 1) + xOffset2;
            var ysStart = this._calculatePoint(function, domainStart);
            if (ysStart != null)
            {
                TypeScript.ArrayExtension.unshift(xsData2, ysStart.x);
                TypeScript.ArrayExtension.unshift(ys2, ysStart.y);
            }

            var ysEnd = this._calculatePoint(function, domainEnd);
            if (ysEnd != null)
            {
                TypeScript.ArrayExtension.push(xsData2, ysEnd.x);
                TypeScript.ArrayExtension.push(ys2, ysEnd.y);
            }
        }

        private IPoint _calculatePoint(IFunction function, double x)
        {
            // For logarithmic and power functions x goes through _toFixed before evaluation, so
            // the returned point carries the adjusted x.
            if (function is _Logarithmic || function is _Power)
            {
                var pointReportAccuracy = 53;
                x= _Utility._toFixed(x, pointReportAccuracy, true);
            }
            var y = function.y(x);
            // When the function gives no y at x, callers add no point.
            if (!y.HasValue)
            {
                return null;
            }
            return DrawingFactory.buildPoint(x, y.Value);
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            if (this._function != null)
            {
                // Re-samples using the group view and the definition's density. The results
                // replace ___xs/___ys, so label layout later uses these points.
                var polylineInterpolator = new _CartesianFunctionalPointInterpolator(
                    this._function,
                    this._overlayGroupView._getCartesianGroupView(),
                    this._getDefinition()._getDensity());

                var polyline = polylineInterpolator.interpolate(this.___xs, this.___ys);
                this.___xs = polyline._xs;
                this.___ys = polyline._ys;
                // Converts the sampled values into the shape that drawing and hit testing use.
                this._linePolyline =_CartesianTrendlineVisualizer._visualize(this._overlayGroupView._getCartesianGroupView(), polyline._xs, polyline._ys);
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (this._hasLines())
            {
                // Reads the drawn coordinates back from the polyline shape, not from ___xs/___ys.
                var xsData = TypeScript.ArrayExtension.map(_ShapeUtil._getShapePoints(this._linePolyline), x => x.x);
                var ysData = TypeScript.ArrayExtension.map(_ShapeUtil._getShapePoints(this._linePolyline), x => x.y);
                render.drawLines(xsData, ysData, null, null);
            }
        }

        /// <summary>
        /// Each call creates a new manager bound to the current cartesian group view.
        /// </summary>
        public _AttachmentAgentManager _getAttachmentAgentManager() =>
            new _AttachmentAgentManager(new _CartesianPlotCoordinatePointAttachmentAgent(this._overlayGroupView._getCartesianGroupView()));

        protected override void _renderLabel(IRender render, IRenderContext context)
        {
            if (this._hasLines())
            {
                IExpressionsLabelView label = null;
                label = this._getExpressionView();
                // Stored so _getExpressionsLabelView returns the label that was actually rendered.
                this._expressionsLabel = label;
                label?._layout(render, _ShapeUtil._getShapePoints(this._linePolyline), this.___xs, this.___ys);
                label?._render(render, context);
            }
        }
        private IExpressionsLabelView _getExpressionView()
        {
            if (this._function != null && this._rSquare != null)
            {
                // Uses a default text option when none is configured.
                var text = this._getOption().text ?? new _TrendlineTextOption();
                var expressions = new List<Expression>();
                // The equation comes first, then R², when both are enabled.
                if (text.equation)
                {
                    TypeScript.ArrayExtension.push(expressions, this._function.expression());
                }
                if (text.rSquaredValue)
                {
                    TypeScript.ArrayExtension.push(expressions, this._rSquare.expression());
                }

                var plugins = this._owner._getCartesianPlotView()._getPlotDefinition()._plotConfigOption.plugins;
                PluginCollection collection = this._owner._getCartesianPlotView()._getPlotDefinition()._pluginCollection;
                // The built-in plugin collection can supply a custom label view; if it returns
                // null, the default label view is used.
                IExpressionsLabelView customLabelView = _BuildInOverlayTrendlineExpressionPluginCollection._defaultBuildInOverlayTrendlineExpressionPlugins()._overlayTrendlineExpression(this, expressions, text, plugins, collection);
                if (customLabelView != null)
                {
                    return customLabelView;
                }
                return new _ExpressionsLabelView(this, expressions, text);
            }
            return null;
        }
        private double? _getLogBase()
        {
            // Only the x axis decides whether a log base is used.
            var axis = this._overlayGroupView._getCartesianGroupView()._xAxisView();
            if (_CartesianLogAxisSupport._isLogAxis(axis))
            {
                return _CartesianLogAxisSupport._getLogBase(axis);
            }
            return null;
        }

        private bool _hasLines()
        {
            if (this._linePolyline != null)
            {
                return _ShapeUtil._getShapePoints(this._linePolyline).Count > 1;
            }
            return false;
        }

        /// <summary>
        /// A hit requires a matching z level, a stroke containing the point, and passing the
        /// prediction when one is given.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel != currentZLevel)
            {
                return null;
            }
            if (this._hasLines())
            {
                if (_ShapeUtil._shapeStrokeContainsPoint(this._linePolyline, point))
                {
                    var hitInfo = new HitTestResult(point, this, this, Options.ElementType.Overlay, null);

                    if (prediction == null || prediction.predicate(hitInfo))
                    {
                        return hitInfo;
                    }
                    return null;
                }
            }
            return null;
        }

        public IExpressionsLabelView _getExpressionsLabelView()
        {
            // Built on first request. When no label can be built it stays null, so the next call
            // tries again.
            if (this._expressionsLabel == null)
                this._expressionsLabel = this._getExpressionView();
            return this._expressionsLabel;
        }

        /// <summary>
        /// Evaluates the fitted function at a sorted data x, producing the y paired with it in
        /// _prepareTrendline.
        /// </summary>
        private double _getFunctionValue(double a) => (double)this._function.y(a).Value;
    }
}
