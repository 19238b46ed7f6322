/*
 * Builds the style object for one chart point in each interaction state: normal, selected,
 * unselected, hover, selected-hover and unselected-hover. Every public builder follows the same
 * sequence. It creates a default style, applies the base data-point options and sets fill and
 * stroke from the colour builder. It then layers the state-specific options on top in a fixed
 * order. When symbol styling is enabled, symbol options are applied last in the same state order.
 * Option layers come from the chart-wide config, the plot config, the point's internal style and,
 * for selection, an API-supplied style. The order of these calls decides which layer is applied
 * last.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PointStyleBuilder<TPointView> : IPointStyleBuilder where TPointView : IPointView
    {
        /// <summary>
        /// Fixed at construction. It selects the all-null default style and turns on the extra
        /// symbol option passes in every builder.
        /// </summary>
        private readonly bool _useSymbolStyle;

        private IPointColorBuilder _pointColorBuilderField;

        public _PointStyleBuilder(bool useSymbolStyle = false, IPointColorBuilder pointColorBuilder = null)
        {
            this._useSymbolStyle = useSymbolStyle;

            // With no builder supplied, a colour builder typed on IPointView is used, so its cast
            // works for any point view.
            this._pointColorBuilder = pointColorBuilder ?? new _PointColorBuilder<IPointView>();
        }

        public IPointColorBuilder _pointColorBuilder
        {
            get
            {
                return this._pointColorBuilderField;
            }
            private set
            {
                this._pointColorBuilderField = value;
            }
        }

        public IStyle _buildPointStyle(IPointView pointView)
        {
            IStyle style;

            var typedPointView = _toPointView(pointView);

            {
                // Each call starts from a new default style, so results from earlier builds never
                // leak into this one.
                style = _buildDefaultStyle();

                _applyDataPointStyle(style, typedPointView);

                // Colour is set after the base options, so a non-null computed colour replaces any
                // fill or stroke those options set. State-specific options applied later can still
                // change it.
                _applyColor(style, _pointColorBuilder._buildColor(typedPointView), typedPointView);

                // Symbol options run after all plain style layers, so they are the last word on
                // symbol properties.
                if (_useSymbolStyle)
                {
                    _applyDataPointSymbolStyle(style, typedPointView);
                }
            }

            return style;
        }

        public IStyle _buildSelectedPointStyle(IPointView pointView, ISelectionStyleOption apiSelectedStyle)
        {
            IStyle style;

            var typedPointView = _toPointView(pointView);
            {
                style = _buildDefaultStyle();

                _applyDataPointStyle(style, typedPointView);

                _applyColor(style, _pointColorBuilder._buildColor(typedPointView), typedPointView);

                // Selected options go after colour so that a selection fill or stroke can override
                // the computed colour.
                _applyDataPointSelectedStyle(style, typedPointView, apiSelectedStyle);

                if (_useSymbolStyle)
                {
                    _applyDataPointSymbolStyle(style, typedPointView);
                    // The base symbol pass runs first, then the selected symbol layers, mirroring
                    // the plain-style order.
                    _applyDataPointSelectedSymbolStyle(style, typedPointView, apiSelectedStyle);
                }
            }

            return style;
        }

        public IStyle _buildUnselectedPointStyle(IPointView pointView)
        {
            IStyle style;

            var typedPointView = _toPointView(pointView);

            {
                style = _buildDefaultStyle();

                _applyDataPointStyle(style, typedPointView);

                _applyColor(style, _pointColorBuilder._buildColor(typedPointView), typedPointView);

                // Unselected options are applied after colour, in the same position the selected
                // builder uses.
                _applyDataPointUnselectedStyle(style, typedPointView);

                if (_useSymbolStyle)
                {
                    _applyDataPointSymbolStyle(style, typedPointView);
                    _applyDataPointUnselectedSymbolStyle(style, typedPointView);
                }
            }

            return style;
        }

        public IStyle _buildHoverPointStyle(IPointView pointView)
        {
            IStyle style;

            var typedPointView = _toPointView(pointView);

            {
                style = _buildDefaultStyle();

                _applyDataPointStyle(style, typedPointView);

                _applyColor(style, _pointColorBuilder._buildColor(typedPointView), typedPointView);

                // Hover options come last among the plain layers, so hover settings win over base
                // and colour settings.
                _applyDataPointHoverStyle(style, typedPointView);

                if (_useSymbolStyle)
                {
                    _applyDataPointSymbolStyle(style, typedPointView);
                    _applyDataPointHoverSymbolStyle(style, typedPointView);
                }
            }

            return style;
        }

        public IStyle _buildSelectedHoverPointStyle(IPointView pointView, ISelectionStyleOption apiSelectedStyle)
        {
            IStyle style;

            var typedPointView = _toPointView(pointView);

            {
                style = _buildDefaultStyle();

                _applyDataPointStyle(style, typedPointView);

                _applyColor(style, _pointColorBuilder._buildColor(typedPointView), typedPointView);

                // Selection is applied before hover, so when both set the same property the hover
                // value is the one left on the style.
                _applyDataPointSelectedStyle(style, typedPointView, apiSelectedStyle);

                _applyDataPointHoverStyle(style, typedPointView);

                if (_useSymbolStyle)
                {
                    _applyDataPointSymbolStyle(style, typedPointView);
                    _applyDataPointSelectedSymbolStyle(style, typedPointView, apiSelectedStyle);
                    _applyDataPointHoverSymbolStyle(style, typedPointView);
                }
            }

            return style;
        }

        public IStyle _buildUnselectedHoverPointStyle(IPointView pointView)
        {
            IStyle style;

            var typedPointView = _toPointView(pointView);

            {
                style = _buildDefaultStyle();

                _applyDataPointStyle(style, typedPointView);

                _applyColor(style, _pointColorBuilder._buildColor(typedPointView), typedPointView);

                // Unselected options are applied before hover, so hover can still adjust an
                // unselected point.
                _applyDataPointUnselectedStyle(style, typedPointView);

                _applyDataPointHoverStyle(style, typedPointView);

                if (_useSymbolStyle)
                {
                    _applyDataPointSymbolStyle(style, typedPointView);
                    _applyDataPointUnselectedSymbolStyle(style, typedPointView);
                    _applyDataPointHoverSymbolStyle(style, typedPointView);
                }
            }

            return style;
        }


        /// <summary>
        /// The cast throws InvalidCastException if the view is not a TPointView. Subclasses can
        /// override it to convert instead.
        /// </summary>
        protected virtual TPointView _toPointView(IPointView pointView)
        {
            return (TPointView)pointView;
        }

        protected virtual IStyle _buildDefaultStyle()
        {
            // With symbol styling, opacity and outline width are left null. Otherwise opacity 1
            // and outline width 1 are preset.
            if (_useSymbolStyle)
            {
                return _StyleUtility._buildStyle(opacity: null, outlinePattern: null, pointSize: null, symbol: null, outlineWidth: null, outlineColor: null, showLegendOutline: null);
            }
            else
            {
                return _StyleUtility._buildStyle(opacity: 1, outlinePattern: null, pointSize: null, symbol: null, outlineWidth: 1, outlineColor: null, showLegendOutline: null);
            }
        }


        /// <summary>
        /// A null colour leaves fill and stroke as the earlier layers set them. A non-null colour
        /// sets both to the same value.
        /// </summary>
        protected virtual void _applyColor(IStyle style, IColor color, TPointView pointView)
        {
            if (color != null)
            {
                style.fill = color;
                style.stroke = color;
            }
        }


        protected virtual void _applyDataPointStyle(IStyle style, TPointView pointView)
        {
            // Chart-wide options go through the general style applier, unlike the later layers,
            // which use the data-point applier.
            _OptionUtility._applyStyleOption(style, pointView._getPlotView()._getDefinition()._getDvConfigOption().style);

            {
                // The point's own internal style is applied before the plot's style option here.
                // The selected and unselected passes do the reverse for their plot and internal
                // layers.
                _OptionUtility._applyDataPointStyleOption(style, pointView._internalStyle());
                _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotView()._getDefinition()._plotConfigOption.style);
            }
        }

        /// <summary>
        /// Layers run from broad to specific: chart-wide, plot, point-internal, then the style
        /// passed in by the caller.
        /// </summary>
        protected virtual void _applyDataPointSelectedStyle(IStyle style, TPointView pointView, ISelectionStyleOption apiSelectedStyle)
        {
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotView()._getDefinition()._getDvConfigOption().selectedStyle);

            {
                _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotView()._getDefinition()._plotConfigOption.selectedStyle);
                _OptionUtility._applyDataPointStyleOption(style, pointView._internalSelectedStyle());
                // The caller's selection style is applied last, so it can override every
                // configured layer.
                _OptionUtility._applyDataPointStyleOption(style, apiSelectedStyle);
            }
        }

        /// <summary>
        /// Order here is chart-wide, point-internal, then plot. The plot's unselected option is
        /// therefore applied after the point's own.
        /// </summary>
        protected virtual void _applyDataPointUnselectedStyle(IStyle style, TPointView pointView)
        {
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotView()._getDefinition()._getDvConfigOption().unselectedStyle);

            {
                _OptionUtility._applyDataPointStyleOption(style, pointView._internalUnselectedStyle());
                _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotView()._getDefinition()._plotConfigOption.unselectedStyle);
            }
        }

        /// <summary>
        /// Only the plot config supplies a hover layer; there is no chart-wide or per-point hover
        /// style.
        /// </summary>
        protected virtual void _applyDataPointHoverStyle(IStyle style, TPointView pointView)
        {
            _OptionUtility._applyDataPointStyleOption(style, pointView._getPlotView()._getDefinition()._plotConfigOption.hoverStyle);
        }


        /// <summary>
        /// Plot symbol options come before the point's internal ones, so a point's own symbol
        /// settings are applied last.
        /// </summary>
        protected virtual void _applyDataPointSymbolStyle(IStyle style, TPointView pointView)
        {
            _OptionUtility._applyDataPointSymbolStyleOption(style, pointView._getPlotView()._getDefinition()._plotConfigOption.style);

            _OptionUtility._applyDataPointSymbolStyleOption(style, pointView._internalStyle());
        }

        /// <summary>
        /// This is the symbol counterpart of the selected style pass, in the same order, ending
        /// with the caller's style.
        /// </summary>
        protected void _applyDataPointSelectedSymbolStyle(IStyle style, TPointView pointView, ISelectionStyleOption apiSelectedStyle)
        {
            _OptionUtility._applyDataPointSymbolStyleOption(style, pointView._getPlotView()._getDefinition()._getDvConfigOption().selectedStyle);

            _OptionUtility._applyDataPointSymbolStyleOption(style, pointView._getPlotView()._getDefinition()._plotConfigOption.selectedStyle);

            _OptionUtility._applyDataPointSymbolStyleOption(style, pointView._internalSelectedStyle());

            _OptionUtility._applyDataPointSymbolStyleOption(style, apiSelectedStyle);
        }

        /// <summary>
        /// Unlike the plain unselected pass, the point-internal layer comes after the plot layer
        /// here.
        /// </summary>
        protected void _applyDataPointUnselectedSymbolStyle(IStyle style, TPointView pointView)
        {
            _OptionUtility._applyDataPointSymbolStyleOption(style, pointView._getPlotView()._getDefinition()._getDvConfigOption().unselectedStyle);

            _OptionUtility._applyDataPointSymbolStyleOption(style, pointView._getPlotView()._getDefinition()._plotConfigOption.unselectedStyle);

            _OptionUtility._applyDataPointSymbolStyleOption(style, pointView._internalUnselectedStyle());
        }

        /// <summary>
        /// As with plain hover, only the plot config's hover style feeds the symbol pass.
        /// </summary>
        protected void _applyDataPointHoverSymbolStyle(IStyle style, TPointView pointView)
        {
            _OptionUtility._applyDataPointSymbolStyleOption(style, pointView._getPlotView()._getDefinition()._plotConfigOption.hoverStyle);
        }
    }
}
