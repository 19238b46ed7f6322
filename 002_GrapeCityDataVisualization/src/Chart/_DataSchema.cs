/*
 * Keeps a named map from field encoding names to data fields. Null names are ignored on both write
 * and read, and two schemas are equal only when they are the same instance.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  public class _DataSchema : IDataSchema
  {
    private readonly Dictionary<string, IDataField> _fields;

    public _DataSchema(Dictionary<string, IDataField> fields, string name)
    {
      // The caller's dictionary is kept by reference, so later writes through _setDataField change
      // that same dictionary.
      this._fields = fields;

      _name = name;
    }

    public void _setDataField(string fieldName, IDataField dataField)
    {
      // A null name is dropped silently instead of being stored.
      if (fieldName == null)
      {
        return;
      }

      this._fields.@set<string, IDataField>(fieldName, dataField);
    }

    public IDataField _getDataField(string fieldEncodingName)
    {
      if (fieldEncodingName == null)
      {
        return null;
      }

      return this._fields.@get<string, IDataField>(fieldEncodingName);
    }

    public List<string> _getFieldNames()
    {
      return _Utility._getPropertyNames(this._fields, dp.a(1) != 0);
    }

    public string _name { get; private set; }

    public bool equalsWith(IDataSchema other)
    {
      return this == other;
    }
  }
}
