/*
 * Builds sankey node styles for the normal, hover, selected and unselected states. The normal
 * style starts from fixed defaults, takes the node's palette color as its fill, then applies the
 * node option's style and finally the node's own internal style. The state styles start from an
 * empty style, apply the plot-level data-point style for that state (selected and unselected also
 * apply the dv config's style), then the node option's style for that state. Each later step
 * overrides values set by earlier ones.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyNodeStyleBuilder : ISankeyNodeStyleBuilder
    {
        public _SankeyNodeStyleBuilder(ISankeyNodeColorBuilder nodeColorBuilder = null)
        {
            // When no color builder is passed, a new _SankeyNodeColorBuilder is created, so this
            // property is never null after construction.
            _nodeColorBuilder = nodeColorBuilder ?? new _SankeyNodeColorBuilder();
        }

        public ISankeyNodeColorBuilder _nodeColorBuilder { get; private set; }

        public IStyle _buildNodeStyle(ISankeyNodeView nodeView)
        {
            IStyle _style = buildDefaultStyle();
            this.buildFill(_style, nodeView._paletteColor);

            // The fill is set before the options are applied, so a fill in the node option or
            // internal style replaces the palette color.
            this.applyOption(_style, nodeView);

            return _style;
        }

        public IStyle _buildNodeHoverStyle(ISankeyNodeView nodeView)
        {
            IStyle _style = _StyleUtility._buildStyle(null);

            _OptionUtility._applyDataPointStyleOption(_style, nodeView._getSankeyPlotView()._getPlotDefinition()._plotConfigOption.hoverStyle);

            ISankeyNodeOption option = nodeView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().node;

            // Without a node option, only the plot-level hover style is applied.
            if (option != null)
            {
                _OptionUtility._applyStyleOption(_style, option.hoverStyle);
            }

            return _style;
        }

        public IStyle _buildNodeSelectedStyle(ISankeyNodeView nodeView)
        {
            IStyle _style = _StyleUtility._buildStyle(null);

            _OptionUtility._applyDataPointStyleOption(_style, nodeView._getSankeyPlotView()._getPlotDefinition()._plotConfigOption.selectedStyle);
            // The dv config's selected style is applied after the plot's, so where both set a
            // value, the dv config's value is kept.
            _OptionUtility._applyDataPointStyleOption(_style, nodeView._getSankeyPlotView()._getPlotDefinition()._getDvConfigOption().selectedStyle);

            ISankeyNodeOption option = nodeView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().node;

            if (option != null)
            {
                _OptionUtility._applyStyleOption(_style, option.selectedStyle);
            }

            return _style;
        }
        
        public IStyle _buildNodeUnselectedStyle(ISankeyNodeView nodeView)
        {
            IStyle _style = _StyleUtility._buildStyle(null);

            _OptionUtility._applyDataPointStyleOption(_style, nodeView._getSankeyPlotView()._getPlotDefinition()._plotConfigOption.unselectedStyle);
            // The same order holds here as for selected: the dv config's unselected style
            // overrides the plot's.
            _OptionUtility._applyDataPointStyleOption(_style, nodeView._getSankeyPlotView()._getPlotDefinition()._getDvConfigOption().unselectedStyle);

            ISankeyNodeOption option = nodeView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().node;

            if (option != null)
            {
                _OptionUtility._applyStyleOption(_style, option.unselectedStyle);
            }

            return _style;
        }

        private IStyle buildDefaultStyle()
        {
            // Base style built from fixed constants; buildFill and applyOption then write on top
            // of it.
            return _StyleUtility._buildStyle(1, null, 1, "#000000", 1, "#000000");
        }

        private void buildFill(IStyle style, IColor color)
        {
            style.fill = color;
        }

        private void applyOption(IStyle style, ISankeyNodeView nodeView)
        {
            ISankeyNodeOption option = nodeView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().node;

            if(option != null)
            {
                _OptionUtility._applyStyleOption(style, option.style);
            }

            // The node's internal style is applied last, so its settings override the shared node
            // option for this node only.
            _OptionUtility._applyStyleOption(style, nodeView._internalStyle());
        }
    }
}
