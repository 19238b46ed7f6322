/*
 * Draws one series of an area radial parallel plot as a filled polygon. Layout first runs the base
 * layout, then collects the location of each parallel point view, closes the ring by repeating the
 * first point, and stores a polygon shape with a fill-only style. Drawing reuses that shape and
 * rebuilds its style on every draw from the series color and the selection and hover state. Point
 * views are created only for points that have a value, as radial symbol point views.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _AreaRadialParallelSeriesView<TOwnerView> : _BaseParallelSeriesView<IParallelPlotDefinition, TOwnerView, IParallelSeriesData, IParallelPointView> where TOwnerView : class, IRadialParallelPlotView, IWithDefinition<IParallelPlotDefinition>
    {
        /// <summary>
        /// Built in _layoutContent and read by _drawView; while it is null, drawing does nothing.
        /// </summary>
        private IPolygonGraphicsShape _areaPolygonGraphicsShapeField;
        public _AreaRadialParallelSeriesView(TOwnerView ownerView, IParallelSeriesData data) : base(ownerView, data)
        {
        }
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutContent(render, rectangle, context);
            List<double> areaXValues = null;
            List<double> areaYValues = null;
            IReadOnlyList<IParallelPointView> indexedValuesParallelPointViews = this._getParallelPointViews();
            if ((indexedValuesParallelPointViews.Count > 0))
            {
                areaXValues = new List<double>();
                areaYValues = new List<double>();
                foreach (var pointView in indexedValuesParallelPointViews)
                {
                    IPoint locationPoint = pointView._getLocation();
                    // Points without a location are skipped, so the polygon has one vertex per
                    // located point.
                    if ((locationPoint != null))
                    {
                        areaXValues.push(locationPoint.x);
                        areaYValues.push(locationPoint.y);
                    }
                }

                // Repeating the first vertex closes the outline: for points A, B, C the lists
                // become A, B, C, A.
                areaXValues.push(areaXValues.@get(0));
                areaYValues.push(areaYValues.@get(0));
            }

            // A new shape is built only when vertices were collected; otherwise the field keeps
            // whatever value it already had.
            if (((areaXValues != null) && (areaYValues != null) && (areaXValues.Count > 0) && (areaYValues.Count > 0)))
            {
                this._areaPolygonGraphicsShapeField = new _PolygonGraphicsShape(areaXValues, areaYValues, this._toGraphicsShapeStyle(), null, null);
            }
        }
        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Without a shape from layout there is nothing to draw.
            if ((this._areaPolygonGraphicsShapeField == null))
            {
                return;
            }

            // The shape's own style object is cleared and rebuilt in place before each draw, so
            // selection and hover changes show up without a new layout.
            this._applyStyleToView(this._areaPolygonGraphicsShapeField._getStyle(), context);
            this._areaPolygonGraphicsShapeField._draw(render);
        }
        protected override IParallelPointView _createPointView(IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel)
        {
            if ((pointDataModel != null))
            {
                // Points with no data model or a null raw value get no point view and return null.
                if ((pointDataModel._getValue().rawValue != (DataValueType)null))
                {
                    return new _RadialSymbolParallelPointView<_AreaRadialParallelSeriesView<TOwnerView>>(this, categoryValue, pointDataModel);
                }
            }

            return null;
        }
        protected override void _applyColor(IStyle style)
        {
            // The palette's default color is applied first, and the series color, when present,
            // then replaces the fill.
            _StyleUtility._applyFill(style, this._getParallelPlotView()._getPlotDefinition()._getPaletteColorProvider()._defaultColor());
            var seriesColor = this._getSeriesColor();
            if ((seriesColor != null))
            {
                style.fill = seriesColor;
            }
        }
        private IStyle _toGraphicsShapeStyle()
        {
            IStyle style = null;
            double? valuesFill = null;
            // Starts from a style built with all values null, then layers the data point style and
            // the color on top; a strokeWidth of 0 leaves the area without an outline.
            style = _StyleUtility._buildStyle(valuesFill, null, null, null, null, null, null);
            this._applyDataPointStyle(style);
            this._applyColor(style);
            style.strokeWidth = 0;
            return style;
        }
        private void _applyStyleToView(IStyle style, IRenderContext context)
        {
            // Layers are applied in order, each over the previous one: the base shape style; then,
            // when anything is selected, either the unselected styles (_getDvConfigOption, then
            // plot config) or the selected styles (plot config, then _getDvConfigOption, then the
            // API-supplied style); and last the plot hover style.
            _StyleUtility._clearStyle(style);
            _StyleUtility._applyStyle(style, this._toGraphicsShapeStyle());
            // Selection styles apply only when something in the plot area is selected; with no
            // selection the series keeps its normal style.
            if ((this._hasSelectionInPlotArea()))
            {
                if ((!this._isSelected()))
                {
                    _OptionUtility._applyDataPointStyleOption(style, this._getParallelPlotView()._getPlotDefinition()._getDvConfigOption().unselectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, this._getParallelPlotView()._getPlotDefinition()._plotConfigOption.unselectedStyle);
                }
                else
                {
                    _OptionUtility._applyDataPointStyleOption(style, this._getParallelPlotView()._getPlotDefinition()._plotConfigOption.selectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, this._getParallelPlotView()._getPlotDefinition()._getDvConfigOption().selectedStyle);
                    if ((context.apiSelectedStyle != null))
                    {
                        _OptionUtility._applyDataPointStyleOption(style, context.apiSelectedStyle);
                    }
                }
            }

            // Hover is checked separately from selection, so a hovered series gets the hover style
            // on top of any selection style.
            if ((this._isHover()))
            {
                _OptionUtility._applyDataPointStyleOption(style, this._getParallelPlotView()._getPlotDefinition()._plotConfigOption.hoverStyle);
            }
        }
    }
}
