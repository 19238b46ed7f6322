/*
 * Draws a radial parallel series as a closed polyline through its point locations. Layout runs the
 * base layout, gathers each non-null point-view location into the _xlist and _ylist fields, and
 * repeats the first entry at the end. Drawing reads those fields, so layout must run first. The
 * stroke combines the default line style, the data point style, the render context and either the
 * palette color or the series color.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineRadialParalleSeriesView<TOwnerView> :
        _BaseParallelSeriesView<IParallelPlotDefinition, TOwnerView, IParallelSeriesData, IParallelPointView>
        where TOwnerView : class, IRadialParallelPlotView, IWithDefinition<IParallelPlotDefinition>
    {
        /// <summary>
        /// X coordinates from the last layout in point-view order, with the first value repeated at
        /// the end when the list is not empty; _ylist holds the matching y values.
        /// </summary>
        private List<double> _xlist;

        private List<double> _ylist;

        protected IStyle _defaultStyle()
        {
            return _ViewUtility._defaultLineStyle();
        }

        public _LineRadialParalleSeriesView(TOwnerView ownerView, IParallelSeriesData data) : base(ownerView, data)
        {
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutContent(render, rectangle, context);

            IReadOnlyList<IParallelPointView> ppvs = _getParallelPointViews();

            // The lists are rebuilt on every layout, so points from an earlier pass do not remain.
            _xlist = new List<double>();
            _ylist = new List<double>();

            foreach (var ppv in ppvs)
            {
                var point = ppv._getLocation();

                if (point != null)
                {
                    _xlist.push(point.x);
                    _ylist.push(point.y);
                }
            }

            if (_xlist.Count > 0)
            {
                // Repeating the first coordinate closes the outline; for locations (5,0) and (0,5)
                // the lists become 5,0,5 and 0,5,0, so the line returns to its start.
                _xlist.push(_xlist[0]);
            }

            if (_ylist.Count > 0)
            {
                _ylist.push(_ylist[0]);
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            render.beginTransform();

            // With no located points nothing is drawn, but the transform is still begun and
            // restored as a pair.
            if (_xlist.Count > 0 && _ylist.Count > 0)
            {
                _applyStyle(render, context);

                render.drawLines(_xlist, _ylist, null, null);
            }

            render.restoreTransform();
        }

        protected void _applyStyle(IStyle style, IRenderContext context)
        {
            _applyDefaultStyle(style);
            switch (1)
            {
                case 1:

                    _applyDataPointStyle(style);

                    _applyDataPointStyleContext(style, context);

                    _applyColor(style);

                    break;
            }
        }

        protected override IParallelPointView _createPointView(IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel)
        {
            // A point with no data model or with a null raw value gets no view and adds no vertex.
            if ((pointDataModel != null) && (pointDataModel._getValue().rawValue != null))
            {
                return new _RadialSymbolParallelPointView<_LineRadialParalleSeriesView<TOwnerView>>(this, categoryValue, pointDataModel);
            }
            return null;
        }

        protected override void _applyDefaultStyle(IStyle style)
        {
            _StyleUtility._applyStyle(style, _defaultStyle());
        }

        protected override void _applyColor(IStyle style)
        {
            // A series color, when set, replaces the palette default stroke; if both are null, the
            // stroke from the default line style stays.
            var defaultColor = _getDefinition()._getPaletteColorProvider()._defaultColor();

            if (defaultColor != null)
            {
                style.stroke = defaultColor;
            }

            var color = _getSeriesColor();

            if (color != null)
            {
                style.stroke = color;
            }
        }
    }
}
