/*
 * Converts text to HTML by splitting it on newlines, wrapping each line in a div and each parsed
 * segment in a span, and accumulating everything in one string.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  public class _ContentHtmlBuilder
  {
    private string _content;

    public static string _toHtml(string str)
    {
      // Null, or text whose trim() is empty, returns an empty string with no markup.
      if (str != null && str.trim().Length > 0)
      {
        var ls = str.split("\n");
        var builder = new _ContentHtmlBuilder();
        foreach (var l in ls)
        {
          builder._startLine();
          foreach (var o in StringObject._parse(l))
          {
            builder._append(o);
          }
          builder._endLine();
        }
        return builder._html();
      }

      return "";
    }

    public _ContentHtmlBuilder()
    {
      _content = "";
    }

    public void _startLine()
    {
      _content += "<div>";
    }

    public void _endLine()
    {
      _content += "</div>";
    }

    /// <summary>
    /// Segments of any type other than plainText or customContent add nothing to the output.
    /// </summary>
    public void _append(IStringObject obj)
    {
      if (obj.type == "plainText")
      {
        _content += "<span>" + obj.value + "</span>";
      }
      else if (obj.type == "customContent")
      {
        _content += _renderObject(obj.value);
      }
    }

    private string _renderObject(string a)
    {
      // The value x gives <span data-content="x">##{x}</span>, keeping the value both as an
      // attribute and inside a ##{} marker.
      return "<span data-content=\"" + a + "\">##{" + a + "}</span>";
    }

    public string _html()
    {
      return _content;
    }
  }
}
