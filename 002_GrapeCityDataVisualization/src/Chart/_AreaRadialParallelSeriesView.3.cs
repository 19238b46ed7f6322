/*
 * Draws a radial parallel series as one filled polygon through the locations of its point views.
 * Layout runs the base layout, collects each non-null point location into parallel x and y lists,
 * repeats the first vertex at the end, and stores a polygon shape with the default fill style. At
 * draw time the shape's style is cleared and rebuilt from the default, selection and hover options
 * before the polygon is rendered. Layout must therefore run before drawing, or nothing is drawn.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AreaRadialParallelSeriesView<TOwnerView> :
        _BaseParallelSeriesView<IParallelPlotDefinition, TOwnerView, IParallelSeriesData, IParallelPointView>
        where TOwnerView : class, IRadialParallelPlotView, IWithDefinition<IParallelPlotDefinition>
    {
        /// <summary>
        /// Polygon built by the last layout; it stays null until a layout finds points, and drawing
        /// returns early while it is null.
        /// </summary>
        IPolygonGraphicsShape _area;
        public _AreaRadialParallelSeriesView(TOwnerView ownerView, IParallelSeriesData data) : base(ownerView, data)
        {

        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            List<double> xList = null, yList = null;

            // Runs before the point locations are read below.
            base._layoutContent(render, rectangle, context);

            IReadOnlyList<IParallelPointView> ppvs = _getParallelPointViews();

            if (ppvs.Count > 0)
            {
                xList = new List<double>();
                yList = new List<double>();

                foreach (var ppv in ppvs)
                {
                    var point = ppv._getLocation();

                    if (point != null)
                    {
                        xList.push(point.x);
                        yList.push(point.y);
                    }
                }

                // Repeating the first vertex closes the ring; for points at (10,0), (0,10) and
                // (-10,0), both lists end with the first point's 10 and 0 again, giving four
                // vertices.
                xList.push(xList[0]);
                yList.push(yList[0]);
            }

            if ((xList != null) && (xList.Count > 0) && (yList.Count > 0))
            {
                // The style passed here is cleared and rebuilt at draw time by _setStyle, so it
                // only seeds the shape.
                _area = new _PolygonGraphicsShape(xList, yList, _getDefaultStyle(), null, null);
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (_area == null)
            {
                return;
            }

            _setStyle(_area._getStyle(), context);// 设置样式

            _area._draw(render);
        }

        protected override IParallelPointView _createPointView(IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel)
        {
            // A point with no data model or with a null raw value gets no view, so it adds no
            // vertex to the polygon.
            if ((pointDataModel != null) && (pointDataModel._getValue().rawValue != null))
            {
                return new _RadialSymbolParallelPointView<_AreaRadialParallelSeriesView<TOwnerView>>(this, categoryValue, pointDataModel);
            }
            return null;
        }

        protected override void _applyColor(IStyle style)
        {
            // The palette's default fill goes on first, and a series color, when one is set,
            // replaces it.
            _StyleUtility._applyFill(style, _getParallelPlotView()._getPlotDefinition()._getPaletteColorProvider()._defaultColor());

            var color = _getSeriesColor();

            if (color != null)
            {
                style.fill = color;
            }
        }

        IStyle _getDefaultStyle()
        {
            IStyle style = null;
            double? transparency = null;

            switch (1)
            {
                case 1:
                    style = _StyleUtility._buildStyle(transparency, null, transparency, null, null, null, null);

                    _applyDataPointStyle(style);

                    // A zero stroke width leaves only the fill visible.
                    style.strokeWidth = 0;

                    _applyColor(style);

                    break;
            }

            return style;
        }

        private void _setStyle(IStyle style, IRenderContext context)
        {
            // Clearing first stops selected or hover options from an earlier draw from staying on
            // the shape.
            _StyleUtility._clearStyle(style);

            _StyleUtility._applyStyle(style, _getDefaultStyle());

            // Selection styles apply only when something in the plot area is selected: a selected
            // series takes the global, then the plot, then the API context selected styles in that
            // order, and any other series takes the unselected styles.
            if (_hasSelectionInPlotArea())
            {
                if (_isSelected())
                {
                    _OptionUtility._applyDataPointStyleOption(style, _getParallelPlotView()._getPlotDefinition()._getDvConfigOption().selectedStyle);

                    _OptionUtility._applyDataPointStyleOption(style, _getParallelPlotView()._getPlotDefinition()._plotConfigOption.selectedStyle);

                    if (context.apiSelectedStyle != null)
                    {
                        _OptionUtility._applyDataPointStyleOption(style, context.apiSelectedStyle);
                    }
                }
                else
                {
                    _OptionUtility._applyDataPointStyleOption(style, _getParallelPlotView()._getPlotDefinition()._getDvConfigOption().unselectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, _getParallelPlotView()._getPlotDefinition()._plotConfigOption.unselectedStyle);
                }
            }

            // Hover style is applied after any selection style.
            if (_isHover())
            {
                _OptionUtility._applyDataPointStyleOption(style, _getParallelPlotView()._getPlotDefinition()._plotConfigOption.hoverStyle);
            }
        }
    }
}
