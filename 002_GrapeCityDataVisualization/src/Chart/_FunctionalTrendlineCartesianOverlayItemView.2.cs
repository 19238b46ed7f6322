/*
 * Fits a functional trendline to one overlay's data slice and draws it as a polyline on a
 * Cartesian plot. During initialization the fitted function is sampled at the sorted x values, the
 * range is widened to every group's x domain and then by the forecast periods, and the result is
 * interpolated into ___xs and ___ys. Layout interpolates those points again through the group view
 * and builds the shape, which drawing, hit testing and label rendering all read. The label view
 * shows the equation and R² text, and is cached in a field that is cleared on refit, replaced on
 * each label render and otherwise created on first request.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _FunctionalTrendlineCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseTrendlineCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, ITrendlineCartesianOverlayItemView, ICartesianOverlayItemView, IOverlayItemView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IFunctionalTrendlineCartesianOverlayItemView where TOption : class, GrapeCity.DataVisualization.Options.ITrendlineOverlayOption where TDefinition : class, ITrendlineDefinition where TOwnerView : class, ITrendlineCartesianOverlayView, IWithDefinition<TDefinition>, GrapeCity.DataVisualization.Options.IWithOption<TOption>
    {
        /// <summary>
        /// Set only in _layoutContent; while it is null, _hasVisibleLine is false, so drawing, hit
        /// testing and label rendering do nothing.
        /// </summary>
        private IPolylineShape _trendlineShape;
        private readonly _FunctionalTrendline _trendline;
        private readonly GrapeCity.DataVisualization.Options.ITrendlineForecastOption _forecast;
        /// <summary>
        /// Stays at its previous value when there is no trendline or no extracted data; it gates
        /// both layout and label creation.
        /// </summary>
        private IFunction _function;
        /// <summary>
        /// A label is built only when both this and the function are set.
        /// </summary>
        private _RSquare _rSquare;
        private IExpressionsLabelView _expressionsLabelView;
        public _FunctionalTrendlineCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice, _FunctionalTrendline trendLine, GrapeCity.DataVisualization.Options.ITrendlineForecastOption forecast) : base(overlayView, overlayGroupView, slice)
        {
            _trendline = trendLine;
            _forecast = forecast;
        }
        public override void initialize()
        {
            base.initialize();
            _prepareTrendline();
        }
        public void _prepareTrendline()
        {
            // Cleared so that _getExpressionsLabelView does not hand back a label built for an
            // earlier fit.
            _expressionsLabelView = null;
            var trendLine = this._trendline;
            if (trendLine == null) return;
            IXyPoints extractedData = _extractData(_slice());
            if (extractedData == null) return;
            var xs = extractedData.xs;
            var ys = extractedData.ys;
            // Fitting must happen before the function and R² are read from the trendline.
            trendLine._fit(xs, ys);
            this._function = trendLine._getFunction();
            if (_function != null)
            {
                // Null x values count as 0, so [3, null, 2] becomes [3, 0, 2].
                List<double> zxs = ArrayExtension.map(xs, a => _Utility._toNonNullNumber(a, 0));
                _rSquare = trendLine._getRSquare();
                // Adjustment and Interpolation treat the first and last entries as the minimum and
                // maximum x, so the ascending sort must come first.
                ArrayExtension.sort(zxs, (a, b) => a - b);
                // The y values are taken from the fitted function, not from the raw data, so the
                // points lie on the curve.
                List<double> zys = ArrayExtension.map(zxs, x => this._calculateY(x));
                // With zxs [1, 2, 3], a group domain of 0 to 5 adds (0, f(0)) at the front and (5,
                // f(5)) at the end.
                Adjustment(_function, zxs, zys);
                // Continuing the example, a backward period of 2 and a forward period of 1 then
                // add f(-2) at the front and f(6) at the end.
                Interpolation(_function, zxs, zys);
                // The x axis log base is passed when that axis is logarithmic, and null otherwise.
                var interpolator = new _FunctionalSimpleInterpolator(this._function, dp.d(52), this._getLogBase());
                IPolyline polyline = interpolator.interpolate(zxs, zys);
                // Kept in fields so that _layoutContent can convert them to plot space.
                ___xs = polyline._xs;
                ___ys = polyline._ys;
            }
        }
        void Adjustment(IFunction function, List<double> zxs, List<double> zys)
        {
            // Every group of the plot is read, not only this overlay's group, so the line spans
            // the combined x domain.
            List<ICartesianGroupData> zDataGroupCollection = this._owner._getCartesianPlotView()._getCartesianPlotDataModel()._getCartesianGroupsData();
            foreach (ICartesianGroupData zData in zDataGroupCollection)
            {
                var domain = _CalculateDimensionDomain._calculateDomain(zData._x());
                var minX = domain._min;
                var maxX = domain._max;
                // Each group is compared with the current ends, which may already have been
                // extended by an earlier group, so each group adds at most one point per side. A
                // group whose domain has no minimum or maximum is skipped on that side.
                if (minX.HasValue && minX.Value < ArrayExtension.@get(zxs, 0))
                {
                    var zPoint = this._getFunctionPoint(function, minX.Value);
                    if (zPoint != null)
                    {
                        ArrayExtension.unshift(zxs, zPoint.x);
                        ArrayExtension.unshift(zys, zPoint.y);
                    }
                }
                if (maxX.HasValue && maxX.Value > ArrayExtension.@get(zxs, zxs.Count - 1))
                {
                    var zPoint = this._getFunctionPoint(function, maxX.Value);
                    if (zPoint != null)
                    {
                        ArrayExtension.push(zxs, zPoint.x);
                        ArrayExtension.push(zys, zPoint.y);
                    }
                }
            }
        }

        void Interpolation(IFunction function, List<double> zxs, List<double> zys)
        {
            // With no forecast option both periods are 0, and points are still added at the
            // existing ends, repeating the first and last x values.
            double nTension = this._forecast != null ? this._forecast.backwardPeriod : 0;
            double nTolerance = this._forecast != null ? this._forecast.forwardPeriod : 0;
            var minX = ArrayExtension.@get(zxs, 0) - nTension;
            var maxX = ArrayExtension.@get(zxs, zxs.Count - 1) + nTolerance;
            var zPoint = this._getFunctionPoint(function, minX);
            if (zPoint != null)
            {
                ArrayExtension.unshift(zxs, zPoint.x);
                ArrayExtension.unshift(zys, zPoint.y);
            }
            zPoint = this._getFunctionPoint(function, maxX);
            if (zPoint != null)
            {
                ArrayExtension.push(zxs, zPoint.x);
                ArrayExtension.push(zys, zPoint.y);
            }
        }
        IPoint _getFunctionPoint(IFunction function, double dV0)
        {
            // For logarithmic and power functions x is raised to at least dp.d(53), and the
            // returned point carries the raised x rather than the one requested.
            if (function is _Logarithmic || function is _Power)
            {
                dV0 = System.Math.Max(dV0, dp.d(53));
            }
            var result = function.y(dV0);
            // An undefined result yields null, and callers then skip adding that point.
            if (!result.HasValue)
            {
                return null;
            }
            return DrawingFactory.buildPoint(dV0, result.Value);
        }
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            if (_function != null)
            {
                // Uses the definition's density and the group view, turning the data-space points
                // into the drawn line.
                var interpolator = new _CartesianFunctionalPointInterpolator(this._function, this._overlayGroupView._getCartesianGroupView(), this._getDefinition()._getDensity());
                IPolyline polyline = interpolator.interpolate(___xs, ___ys);
                // Overwrites the data-space points, so a later layout interpolates points that
                // were already interpolated.
                ___xs = polyline._xs;
                ___ys = polyline._ys;
                _trendlineShape = _CartesianTrendlineVisualizer._visualize(this._overlayGroupView._getCartesianGroupView(), polyline._xs, polyline._ys, null);
            }
        }
        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (this._hasVisibleLine())
            {
                // The shape's points are fetched once for x and once for y, and the two lists are
                // drawn as one open line.
                List<double> xCoords = ArrayExtension.map(_ShapeUtil._getShapePoints(this._trendlineShape), (IPoint a) => a.x);
                List<double> yCoords = ArrayExtension.map(_ShapeUtil._getShapePoints(this._trendlineShape), (IPoint a) => a.y);
                render.drawLines(xCoords, yCoords, null, null);
            }
        }
        public _AttachmentAgentManager _getAttachmentAgentManager()
        {
            // A single agent based on the group's plot coordinates.
            _AttachmentAgent[] result = new _AttachmentAgent[] { new _CartesianPlotCoordinatePointAttachmentAgent(this._overlayGroupView._getCartesianGroupView()) };
            return new _AttachmentAgentManager(result);
        }
        protected override void _renderLabel(IRender render, IRenderContext context)
        {
            // When no line is visible, the cached label view is left as it was.
            IExpressionsLabelView expressionsLabelView = null;
            if (this._hasVisibleLine())
            {
                expressionsLabelView = this._createExpressionsLabelView();
                _expressionsLabelView = expressionsLabelView;
                if (expressionsLabelView != null)
                {
                    // The label is positioned from the drawn shape points together with the
                    // layout-space ___xs and ___ys.
                    expressionsLabelView._layout(render, _ShapeUtil._getShapePoints(this._trendlineShape), this.___xs, this.___ys);
                    expressionsLabelView._render(render, context);
                }
            }
        }
        IExpressionsLabelView _createExpressionsLabelView()
        {
            if (_function != null && _rSquare != null)
            {
                GrapeCity.DataVisualization.Options.ITrendlineTextOption textOption = this._getOption().text;
                // A missing text option falls back to a default built with null arguments.
                if (textOption == null) textOption = new GrapeCity.DataVisualization.Options._TrendlineTextOption(null, null);
                var expressions = new List<Expression>();
                // The equation comes before the R² value when both flags are set.
                if (textOption.equation) { ArrayExtension.push(expressions, _function.expression()); }
                if (textOption.rSquaredValue) { ArrayExtension.push(expressions, _rSquare.expression()); }
                List<GrapeCity.DataVisualization.Options.IConfigPluginOption> zpluginOptions = _owner._getCartesianPlotView()._getPlotDefinition()._plotConfigOption.plugins;
                PluginCollection zPluginCollections = _owner._getCartesianPlotView()._getPlotDefinition()._pluginCollection;
                // A label from the built-in plugins takes priority, and the plain expressions
                // label is the fallback.
                IExpressionsLabelView zExpressionsLabelView = _BuildInOverlayTrendlineExpressionPluginCollection._defaultBuildInOverlayTrendlineExpressionPlugins()._overlayTrendlineExpression(this, expressions, textOption, zpluginOptions, zPluginCollections);
                if (zExpressionsLabelView != null)
                {
                    return zExpressionsLabelView;
                }
                return new _ExpressionsLabelView(this, expressions, textOption);
            }
            return null;
        }
        double? _getLogBase()
        {
            // Only the x axis is checked; the y axis scale has no effect here.
            var logAxisView = this._overlayGroupView._getCartesianGroupView()._xAxisView();
            if (_CartesianLogAxisSupport._isLogAxis(logAxisView))
            {
                return _CartesianLogAxisSupport._getLogBase(logAxisView);
            }
            return null;
        }
        bool _hasVisibleLine()
        {
            if (this._trendlineShape != null)
            {
                // At least two points are needed to form a visible line.
                return _ShapeUtil._getShapePoints(this._trendlineShape).Count > 1;
            }
            return false;
        }
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only hits on this view's own z level count.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }
            if (this._hasVisibleLine())
            {
                if (_ShapeUtil._shapeStrokeContainsPoint(this._trendlineShape, point))
                {
                    IHitTestResult hitTestResult = new HitTestResult(point, this, this, GrapeCity.DataVisualization.Options.ElementType.Overlay, null);
                    // A result the caller's predicate rejects is dropped, and null is returned.
                    if (prediction != null && !prediction.predicate(hitTestResult))
                    {
                        return null;
                    }
                    return hitTestResult;
                }
            }
            return null;
        }
        public IExpressionsLabelView _getExpressionsLabelView()
        {
            if (this._expressionsLabelView == null)
            {
                // Created on demand when no render or earlier call has stored a label since the
                // last refit.
                _expressionsLabelView = this._createExpressionsLabelView();
            }
            return _expressionsLabelView;
        }
        double _calculateY(double a)
        {
            // Only called from _prepareTrendline on the sorted x values, after a null check on the
            // function.
            return this._function.y(a).Value;
        }
    }
}
