/*
 * Base template proxy for sankey node tooltips. Identifiers "item" and "item.data.<path>" resolve
 * to the node or a value bound off it, as the label proxy does. Default format and format type are
 * always null. Token resolution is left to subclasses. When no string formatting is given, the
 * built-in formatters are created with the plot definition's plugin collection.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
  public abstract class _SankeyNodeTooltipTextProxy<TNodeView> : 
    ITemplateProxy, ITokenProxy, IQueryInterface, IIdentifierProxy, ITextFormatProxy where TNodeView : ISankeyNodeView
  {
    protected readonly TNodeView _nodeView;
    protected readonly IStringFormatting _stringFormatting;

    public abstract IValue getTokenValue(string token, string path, double? index);
    public _SankeyNodeTooltipTextProxy(TNodeView nodeView, IStringFormatting stringFormatting)
    {
      this._nodeView = nodeView;
      // The fallback reaches the plugin collection through nodeView, so nodeView must be non-null
      // when no formatting is supplied.
      this._stringFormatting = stringFormatting != null ? stringFormatting :
        _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders
        ()._stringFormating(null, 
        nodeView._getSankeyPlotView()._getDefinition()._pluginCollection);
    }

    /// <summary>
    /// Tooltips get no default format from this base, whatever the expression.
    /// </summary>
    public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
    {
      return (string) null;
    }

    public string _getDefaultFormatType()
    {
      return (string) null;
    }

    public IStringFormatting _getStringFormatting()
    {
      return this._stringFormatting;
    }

    public object getIdentifierValue(string identifier)
    {
      if (identifier == "item")
        return (object) this._nodeView;
      // Guards the substring; the bare prefix "item.data." returns null, and "item.data.name"
      // reads the path "name".
      if (identifier.Length > 10)
      {
        if (StringExtension.substring(identifier, 0, 10) == "item.data.")
        {
          TNodeView nodeView = this._nodeView;
          // The boxing cast allows a null check on the generic type parameter.
          if ((object) nodeView != null)
            return new _AnyValueBinding(StringExtension.substring(identifier, 10))._getValue((object) nodeView);
        }
      }
      return (object) null;
    }

    public IQueryInterface queryInterface(string name)
    {
      // ITextFormatProxy is not answered here, so queries for it return null.
      if (name == "templateProxy" || name == "tokenProxy" || 
        name == "identifierProxy")
        return (IQueryInterface) this;
      return (IQueryInterface) null;
    }
  }
}
