/*
 * Wraps a data field with an optional display format and label, and compares definitions by field
 * and format.
 */
namespace GrapeCity.DataVisualization.Chart
{
  public class _DataFieldDefinition<TDataField> : IGenericDataFieldDefinition<TDataField> where TDataField : class, IDataField
  {
    public _DataFieldDefinition(TDataField dataField, string? format, string? label)
    {
      this._dataField = dataField;
      this._format = format;
      // A null label falls back to the field's name, so _label is non-null whenever the field name
      // is.
      this._label = label != null ? label : this._dataField._name;
    }

    private TDataField _field__dataField;
    public TDataField _dataField
    {
      get
      {
        return _field__dataField;
      }
      private set
      {
        _field__dataField = value;
      }
    }

    private string? _field__format;
    public string? _format
    {
      get
      {
        return _field__format;
      }
      private set
      {
        _field__format = value;
      }
    }

    private string? _field__label;
    public string? _label
    {
      get
      {
        return _field__label;
      }
      private set
      {
        _field__label = value;
      }
    }

    public IDataField _getDataField()
    {
      return _dataField;
    }

    /// <summary>
    /// The same instance is equal to itself. Otherwise the formats must match exactly, with null
    /// equal to null, and the field comparison is delegated to the other definition's field. Labels
    /// are ignored, so two definitions that differ only in label count as equal.
    /// </summary>
    public bool equalsWith(IDataFieldDefinition definition)
    {
      if (object.ReferenceEquals(this, definition))
        return true;
      if (this._format == definition._format)
        return definition._getDataField().equalsWith(this._dataField);
      return false;
    }

    public string _getFieldName()
    {
      return this._dataField._name;
    }
  }
}
