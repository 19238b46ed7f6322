/*
 * Exposes one sankey node to the template and text-formatting machinery while its label text is
 * built. Token "*" resolves to the node's value and "@" to its weight. The identifier "item" gives
 * the node itself, and "item.data.<path>" reads a value off the node through a binding. The
 * default format value and type come from the label's text option. When no string formatting is
 * supplied, the built-in formatters are used, created with the plot definition's plugin
 * collection.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
  public class _SankeyNodeLabelTextProxy : ITemplateProxy, ITokenProxy, IQueryInterface, IIdentifierProxy, ITextFormatProxy
  {
    private readonly IStringFormatting __stringFormatting;
    private readonly ISankeyNodeView __context;
    private readonly IPlotConfigTextOption _textOption;

    public _SankeyNodeLabelTextProxy(ISankeyNodeView context, 
      IPlotConfigTextOption textOption, IStringFormatting stringFormatting)
    {
      this.__context = context;
      this._textOption = textOption;
      // The fallback reaches the plugin collection through context, so context must be non-null
      // when no formatting is passed in.
      this.__stringFormatting = stringFormatting != null ? 
        stringFormatting : _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders
        ()._stringFormating(null, 
        context._getSankeyPlotView()._getDefinition()._pluginCollection);
    }

    public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
    {
      // Returns the text option's format value, or null when either the format or its value is
      // missing; the syntax expression is not consulted.
      IFormatOption format = this._textOption.format;
      if (format != null)
      {
        string str = format.value;
        if (str != null)
          return str;
      }
      return (string) null;
    }

    public string _getDefaultFormatType()
    {
      IFormatOption format = this._textOption.format;
      if (format != null)
      {
        string str = format.type;
        if (str != null)
          return str;
      }
      return (string) null;
    }

    public IStringFormatting _getStringFormatting()
    {
      return this.__stringFormatting;
    }

    /// <summary>
    /// Only "*" and "@" are recognised; a null or any other token gives null, and path and index
    /// are ignored.
    /// </summary>
    public IValue getTokenValue(string token, string path, double? index)
    {
      if (token == null)
        return (IValue) null;
      if (token == "*")
        return new _DataValueInfo(this.__context._value, this.__stringFormatting);
      if (token == "@")
        return new _DataValueInfo((DataValueType) this.__context._weight(), 
          this.__stringFormatting);
      return (IValue) null;
    }
    public object getIdentifierValue(string identifier)
    {
      if (identifier == "item")
        return (object) this.__context;
      // The length check keeps the substring safe and means the bare prefix "item.data." itself
      // returns null; for "item.data.name" the binding path is "name".
      if (identifier.Length > 10)
      {
        if (StringExtension.substring(identifier, 0, 10) == "item.data.")
        {
          ISankeyNodeView context = this.__context;
          if (context != null)
            return new _AnyValueBinding(StringExtension.substring(identifier, 10))._getValue((object) context);
        }
      }
      return (object) null;
    }

    public IQueryInterface queryInterface(string name)
    {
      // ITextFormatProxy is implemented but not answered here, so queries for it return null.
      if (name == "templateProxy" || name == "tokenProxy" || 
        name == "identifierProxy")
        return (IQueryInterface) this;
      return (IQueryInterface) null;
    }
  }
}
