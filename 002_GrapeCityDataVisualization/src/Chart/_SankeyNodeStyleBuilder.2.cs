/*
 * Builds the normal, hover, selected and unselected styles for a Sankey node. The normal style
 * starts from a fixed default, applies the plot's node style option and then the node's internal
 * style, and finally has its fill replaced by the node's palette color. Each interaction style
 * starts from a style built with a null opacity and applies the plot-level option, then the
 * chart-level option for selected and unselected, and last the node option's matching style. Later
 * sources override earlier ones.
 */
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.Global;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Chart{
public class _SankeyNodeStyleBuilder:ISankeyNodeStyleBuilder{
private ISankeyNodeColorBuilder priv__nodeColorBuilder;
public _SankeyNodeStyleBuilder(ISankeyNodeColorBuilder nodeColorBuilder=default(ISankeyNodeColorBuilder)){
// A caller-supplied color builder is kept, otherwise a new default one is created, so the property
// is never null after construction.
this._nodeColorBuilder=(nodeColorBuilder!=default(ISankeyNodeColorBuilder))?nodeColorBuilder:new _SankeyNodeColorBuilder();
}
public ISankeyNodeColorBuilder _nodeColorBuilder{
get=>this.priv__nodeColorBuilder;
private set=>this.priv__nodeColorBuilder=value;
}
public IStyle _buildNodeStyle(ISankeyNodeView nodeView){
var style=this._createDefaultNodeStyle();
this._setCustomStyle(style,nodeView);
// The palette color is applied last, so it overrides any fill set by the node option or the
// internal style.
this._setPaletteColor(style,nodeView._paletteColor);
return style;
}
public IStyle _buildNodeHoverStyle(ISankeyNodeView nodeView){
var style=default(IStyle);
var option=default(ISankeyNodeOption);
var opacity=default(double?);
style=_StyleUtility._buildStyle(opacity);
// The node option may be null; it is applied only when present, while the plot-level hover style
// is applied either way.
option=nodeView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().node;
_OptionUtility._applyDataPointStyleOption(style,nodeView._getSankeyPlotView()._getDefinition()._plotConfigOption.hoverStyle);
if(option!=default(ISankeyNodeOption))_OptionUtility._applyStyleOption(style,option.hoverStyle);
return style;
}
public IStyle _buildNodeSelectedStyle(ISankeyNodeView nodeView){
var style=default(IStyle);
var option=default(ISankeyNodeOption);
var opacity=default(double?);
style=_StyleUtility._buildStyle(opacity);
option=nodeView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().node;
_OptionUtility._applyDataPointStyleOption(style,nodeView._getSankeyPlotView()._getDefinition()._plotConfigOption.selectedStyle);
// The chart-level selected style follows the plot-level one, so it wins where both set the same
// property, and the node option applied next wins over both.
_OptionUtility._applyDataPointStyleOption(style,nodeView._getSankeyPlotView()._getDefinition()._getDvConfigOption().selectedStyle);
if(option!=default(ISankeyNodeOption))_OptionUtility._applyStyleOption(style,option.selectedStyle);
return style;
}
public IStyle _buildNodeUnselectedStyle(ISankeyNodeView nodeView){
var style=default(IStyle);
var option=default(ISankeyNodeOption);
var opacity=default(double?);
style=_StyleUtility._buildStyle(opacity);
option=nodeView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().node;
_OptionUtility._applyDataPointStyleOption(style,nodeView._getSankeyPlotView()._getDefinition()._plotConfigOption.unselectedStyle);
// Same layering as the selected style: plot level, then chart level, then the node option's
// unselected style.
_OptionUtility._applyDataPointStyleOption(style,nodeView._getSankeyPlotView()._getDefinition()._getDvConfigOption().unselectedStyle);
if(option!=default(ISankeyNodeOption))_OptionUtility._applyStyleOption(style,option.unselectedStyle);
return style;
}
private IStyle _createDefaultNodeStyle(){
return _StyleUtility._buildStyle(new double?(ds.a(1)),default(IBrush),new double?(ds.a(1)),dt.j("",60454),new double?(ds.a(1)),dt.j("",60454));
}
private void _setPaletteColor(IStyle style,IColor colorForStudio){
style.fill=colorForStudio;
}
private void _setCustomStyle(IStyle style,ISankeyNodeView nodeView){
var option=nodeView._getSankeyPlotView()._getSankeyPlotDefinition()._getSankeyPlotConfigOption().node;
// The node option goes first and the node's internal style second, so per-node settings override
// the plot-wide node option.
if(option!=default(ISankeyNodeOption))_OptionUtility._applyStyleOption(style,option.style);
_OptionUtility._applyStyleOption(style,nodeView._internalStyle());
}
}
}
