/*
 * Builds the text of a Sankey node label by evaluating a template against the node. The template
 * comes from the text option, or from a built-in default when the option has none. The default
 * template syntax engine parses it and evaluates it with a proxy over the node and the plot's
 * plugins. The result is split into lines, each line's parsed string objects are concatenated back
 * into plain text, and the lines are joined.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Chart{
public partial class _SankeyNodeLabelTextBuilder:ISankeyNodeLabelTextBuilder{
public string _buildNodeLabelText(ISankeyNodeView nodeView, IPlotConfigTextOption textOption){
var plotView=nodeView._getSankeyPlotView();
var template=this._getTemplate(textOption);
// A null text option or an empty template yields no label at all rather than an empty string.
if((template==default(string))||(template==""))return default(string);
var syntaxEngine=_TemplateSyntaxEngine._defaultSyntaxEngine();
var expr=syntaxEngine.parse(template);
var proxy=new _SankeyNodeLabelTextProxy(nodeView,textOption);
var plugins=plotView._getDefinition()._plotConfigOption.plugins;
var pluginCollection=plotView._getDefinition()._pluginCollection;
var result=syntaxEngine.evaluate(expr,proxy,plugins,pluginCollection);
var resultLines=this._convertResult(result);
// An empty line list yields null, so callers see no label rather than an empty joined string.
if((resultLines!=default(List<string>))&&(resultLines.Count>ds.a(0)))return ArrayExtension.join<string>(resultLines,dt.j("",61290));
return default(string);
}
private string _getTemplate(IPlotConfigTextOption textOption){
 {
// A text option without its own template gets the default template, and only a missing option
// gives null.
if(textOption!=default(IPlotConfigTextOption)){
if(textOption.template!=default(string))return textOption.template;
return this._getDefaultTemplate();
}return default(string);
}
}
private string _getDefaultTemplate(){
return dt.j("",62882);
}
private List<string> _convertResult(string result){
 {
var resultLines=new List<string>();
if(result!=default(string)){
resultLines=StringExtension.split(result,dt.j("",61641));
for(var i=ds.a(0);i<resultLines.Count;i+=ds.a(1)){
var strs=StringObject._parse(ArrayExtension.get(resultLines,i));
var value="";
foreach(var strObj in strs){
value+=strObj.value;
}ArrayExtension.set<string>(resultLines,i,value);
}}return resultLines;
}
}
}
}
