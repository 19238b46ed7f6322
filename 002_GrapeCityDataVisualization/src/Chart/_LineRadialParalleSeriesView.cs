/*
 * Draws one series of a radial parallel plot as a closed polyline. Layout gathers the location of
 * each point view into parallel x and y lists and appends the first coordinates again so the line
 * returns to its start. Drawing then applies the default style, the palette or series colour and
 * the data-point styles before passing both lists to the renderer inside a begin/restore transform
 * pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineRadialParalleSeriesView<TOwnerView>
        : _BaseParallelSeriesView<
            IParallelPlotDefinition,
            TOwnerView,
            IParallelSeriesData,
            IParallelPointView>
        where TOwnerView : class,
        IRadialParallelPlotView,
        IWithDefinition<IParallelPlotDefinition>
    {
        /// <summary>
        /// Screen x coordinates of the point views, rebuilt on each layout; index i matches
        /// _yValues[i].
        /// </summary>
        private List<double> _xValues;
        private List<double> _yValues;

        public _LineRadialParalleSeriesView(TOwnerView ownerView, IParallelSeriesData data) : base(ownerView, data)
        {

        }

        protected IStyle _defaultStyle()
        {
            return _ViewUtility._defaultLineStyle();
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {

            base._layoutContent(render, rectangle, context);

            // Fresh lists on each layout keep coordinates from an earlier pass from carrying over;
            // an empty result makes _drawView return without drawing.
            _xValues = new List<double>();
            _yValues = new List<double>();
            var pointViews = _getParallelPointViews();
            if (pointViews.Count <= dp.a(0))
            {
                return;
            }

            foreach (var pointView in pointViews)
            {
                var location = pointView._getLocation();
                // Points without a location are skipped in both lists together, which keeps x and
                // y the same length.
                if (location != null)
                {
                    _xValues.push(location.x);
                    _yValues.push(location.y);
                }
            }

            // connect first & last point
            if (_xValues.Count > dp.a(0))
            {
                _xValues.push(_xValues.get(dp.a(0)));
            }
            if (_yValues.Count > dp.a(0))
            {
                _yValues.push(_yValues.get(dp.a(0)));
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            var render2 = render;
            // Every exit path below restores the transform opened here, so the renderer's
            // transform state is left as it was found.
            render2.beginTransform();
            if (_yValues.Count <= dp.a(0))
            {
                render2.restoreTransform();
                return;
            }

            _applyStyle(render, context);

            if (_xValues.Count <= dp.a(0))
            {
                render2.restoreTransform();
                return;
            }

            render2.drawLines(_xValues, _yValues, null, null);
            render2.restoreTransform();
        }

        protected void _applyStyle(IStyle style, IRenderContext context)
        {
            _applyDefaultStyle(style);
            _applyColor(style);
            _applyDataPointStyleContext(style, context);
            _applyDataPointStyle(style);
        }

        protected override IParallelPointView _createPointView(IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel)
        {
            // Returns null when there is no point data or its raw value is null, so such
            // categories get no point view.
            if (pointDataModel != null)
            {
                if (pointDataModel._getValue().rawValue != null)
                {
                    return new _RadialSymbolParallelPointView<_LineRadialParalleSeriesView<TOwnerView>>(this, categoryValue, pointDataModel);
                }
            }
            return null;
        }

        protected override void _applyDefaultStyle(IStyle style)
        {
            _StyleUtility._applyStyle(style, _defaultStyle());
        }

        protected override void _applyColor(IStyle style)
        {
            // The palette default stroke is set first and a non-null series colour then overrides
            // it; if both are null, the stroke from the default style stays.
            var defaultStroke = _getDefinition()._getPaletteColorProvider()._defaultColor();
            if (defaultStroke != null)
            {
                style.stroke = defaultStroke;
            }
            var seriesColor = _getSeriesColor();
            if (seriesColor != null)
            {
                style.stroke = seriesColor;
            }
        }
    }
}
