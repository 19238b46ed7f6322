/*
 * Holds one filter condition: a field, an operator key, a comparison value and a configuration.
 * When no configuration is passed, one with case folding off is used.
 */
namespace GrapeCity.DataVisualization.Chart
{
  public class _FieldFilterCondition : IFieldFilterCondition
  {
    public string _operator { get; private set; }

    public IDataField _dataField { get; private set; }

    public Options.DataValueType _value { get; private set; }

    public IFilterConfig _config { get; private set; }

    public _FieldFilterCondition(IDataField dataField, string oper, Options.DataValueType value, IFilterConfig config = null)
    {
      _dataField = dataField;
      _operator = oper;
      _value = value;
      // A null bool reaches _FilterConfig, which stores ignoreCase as false.
      _config = config == null ? new _FilterConfig(default(bool?)) : config;
    }
  }
}
