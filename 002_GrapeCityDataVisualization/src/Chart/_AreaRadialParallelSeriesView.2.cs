/*
 * Builds and draws the filled polygon of one series in a radial parallel area plot. During layout
 * it reads the screen location of each point view, closes the outline by repeating the first
 * point, and keeps the polygon in _shape. Drawing needs that earlier layout: it rebuilds the style
 * from palette, series color and data point style, layers selection and hover options on top, then
 * draws the polygon. Point views are made only for point data whose raw value is not null, so
 * points without a value never join the outline.
 */
using ds = dp;
namespace GrapeCity.DataVisualization.Chart
{
    public class _AreaRadialParallelSeriesView : _BaseParallelSeriesView<IAreaRadialParallelPlotView, IParallelPointView, IParallelSeriesData>
    {
        /// <summary>
        /// Polygon built by _layoutContent and read by _drawView; it stays null until a layout has
        /// produced at least one point.
        /// </summary>
        private IPolygonGraphicsShape _shape;

        public _AreaRadialParallelSeriesView(IAreaRadialParallelPlotView plotView, IParallelSeriesData series) : base(plotView, series)
        {
        }

        /// <summary>
        /// Runs the base layout first so point views have locations before they are read. For
        /// example, locations (10,20), (30,40) and (50,60) give xValues [10,30,50,10] and yValues
        /// [20,40,60,20].
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            base._layoutContent(render, rectangle, context);
            System.Collections.Generic.List<double> xValues = new System.Collections.Generic.List<double>();
            System.Collections.Generic.List<double> yValues = new System.Collections.Generic.List<double>();
            IParallelPointView[] array = _getParallelPointViews();
            if (array.Length != 0)
            {
                foreach (var parallelPointView in array)
                {
                    IPoint point = parallelPointView._getLocation();
                    // Point views with no location are left out of the outline.
                    if (point != null)
                    {
                        GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(xValues, new double[]
                        {
                            point.x
                        });
                        GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(yValues, new double[]
                        {
                            point.y
                        });
                    }
                }
                // Appending the first point again closes the ring, so the last edge joins back to
                // the start.
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(xValues, new double[]
                {
                    GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(xValues, 0)
                });
                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(yValues, new double[]
                {
                    GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(yValues, 0)
                });
            }

            // With no point views both lists stay empty, so no shape is built and drawing does
            // nothing.
            if (xValues.Count > 0 && yValues.Count > 0)
            {
                _shape = new _PolygonGraphicsShape(xValues, yValues, this.buildStyle(), null, null);
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // With no shape from layout, there is nothing to draw.
            if ((this._shape == null ? 0 : 1) == 0)
            {
                return;
            }
            // The style is rebuilt on every draw, so selection and hover changes since the last
            // draw are picked up and earlier ones do not carry over.
            this.updateStyle(this._shape._getStyle(), context);
            this._shape._draw(render);
        }

        /// <summary>
        /// Returns null for missing point data or a null raw value, so such points get no view.
        /// </summary>
        protected override IParallelPointView _createPointView(IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel)
        {
            if (pointDataModel != null)
            {
                if (pointDataModel._getValue().rawValue != (GrapeCity.DataVisualization.Options.DataValueType)null)
                {
                    return new _AreaRadialParallelPointView(this, categoryValue, pointDataModel, null);
                }
            }

            return null;
        }

        /// <summary>
        /// Starts from the palette's default color and lets the series color replace the fill when
        /// one is set.
        /// </summary>
        protected override void _applyColor(IStyle style)
        {
            _StyleUtility._applyFill(style, this._getParallelPlotView()._getDefinition()._getPaletteColorProvider()._defaultColor());
            IColor color = this.color;
            if (color != null)
            {
                style.fill = color;
            }
        }

        /// <summary>
        /// Zero stroke width draws the area with no outline. The color goes in before the data
        /// point style, so the data point style is applied over it.
        /// </summary>
        private IStyle buildStyle()
        {
            System.Nullable<double> none = default(System.Nullable<double>);
            IStyle style = _StyleUtility._buildStyle(none, null, none, null, none, null, default(System.Nullable<bool>));
            style.strokeWidth = 0;
            _applyColor(style);
            _applyDataPointStyle(style);
            return style;
        }

        /// <summary>
        /// Clears the shape's style and reapplies the base style before layering options in order:
        /// selected or unselected styles from the general config and then the plot config, then any
        /// API selected style, and hover last.
        /// </summary>
        private void updateStyle(IStyle style, IRenderContext context)
        {
            _StyleUtility._clearStyle(style);
            _StyleUtility._applyStyle(style, this.buildStyle());
            // Selection styles are used only while something in the plot area is selected;
            // otherwise only hover can change the base style.
            if (context.hasSelectionInPlotArea)
            {
                if (_isSelected())
                {
                    _OptionUtility._applyDataPointStyleOption(style, this._getParallelPlotView()._getDefinition()._getDvConfigOption().selectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, this._getParallelPlotView()._getDefinition()._plotConfigOption.selectedStyle);
                    if (context.apiSelectedStyle != null)
                    {
                        _OptionUtility._applyDataPointStyleOption(style, context.apiSelectedStyle);
                    }
                }
                else
                {
                    _OptionUtility._applyDataPointStyleOption(style, this._getParallelPlotView()._getDefinition()._getDvConfigOption().unselectedStyle);
                    _OptionUtility._applyDataPointStyleOption(style, this._getParallelPlotView()._getDefinition()._plotConfigOption.unselectedStyle);
                }
            }

            if (!_isHover())
            {
                return;
            }
            _OptionUtility._applyDataPointStyleOption(style, this._getParallelPlotView()._getDefinition()._plotConfigOption.hoverStyle);
        }
    }
}
