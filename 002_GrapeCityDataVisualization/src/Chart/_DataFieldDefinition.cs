/*
 * Pairs a data field with a format and a label, and treats two definitions as equal when their
 * formats match and their fields are equal.
 */
namespace GrapeCity.DataVisualization.Chart
{
  public class _DataFieldDefinition<TDataField> : IGenericDataFieldDefinition<TDataField> where TDataField : class, IDataField
  {
    public _DataFieldDefinition(TDataField dataField, string format, string label)
    {
      _dataField = dataField;
      _format = format;

      // The label is resolved once, here, so a missing label freezes the field's display name as
      // it was at construction.
      _label = label == null ? _dataField._getDisplayName() : label;
    }

    public TDataField _dataField { get; private set; }

    public string _format { get; private set; }

    public string _label { get; private set; }

    public IDataField _getDataField()
    {
      return (IDataField)_dataField;
    }

    public bool equalsWith(IDataFieldDefinition definition)
    {
      if (this == definition)
      {
        return dp.a(1) != 0;
      }
      // Formats are compared first with string equality, so two null formats match; the field
      // comparison then runs on the other definition's field.
      if (_format == definition._format)
      {
        return definition._getDataField().equalsWith((IDataField)_dataField);
      }
      return dp.a(0) != 0;
    }
  }
}
