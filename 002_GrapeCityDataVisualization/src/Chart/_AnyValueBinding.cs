/*
 * Binds a path to any object value: the path is split into segments with escape-aware slicing,
 * values pass through unconverted, and path segments the base binding cannot follow resolve to the
 * undefined marker.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
  public class _AnyValueBinding : _BaseBinding<object>
  {
    public _AnyValueBinding(string path) : base(path)
    {
    }

    protected override List<string> _splitPath(string path)
    {
      // A null path yields an empty segment list instead of being sliced.
      if (!(path == null))
      {
        return _EscapedCharacterStringUtility.slicePathArray(path);
      }

      return new List<string>();
    }

    protected override object _convert(object value)
    {
      return value;
    }

    protected override object _getValueFromUnsupportedPath(object obj, string path)
    {
      return _NativeExtension.Undefined;
    }
  }
}
