/*
 * Pairs one data field definition with an aggregate setting for an encoding. Both are fixed at
 * construction, and _getFieldDefinition hands back the stored definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
  public class _AggregateFieldEncodingDefinition : IAggregateFieldEncodingDefinition
  {
    //每个编码中都可以有不同的数据字段
    protected readonly IDataFieldDefinition _dataFieldDefinition;

    public _AggregateFieldEncodingDefinition(IDataFieldDefinition dataFieldDefinition, Options.Aggregate aggregate)
    {
      this._dataFieldDefinition = dataFieldDefinition;
      // The setter is private, so the aggregate cannot change after this point.
      this._aggregate = aggregate;
    }

    private Options.Aggregate _field__aggregate;
    public Options.Aggregate _aggregate
    {
      get
      {
        return _field__aggregate;
      }
      private set
      {
        _field__aggregate = value;
      }
    }

    public IDataFieldDefinition _getFieldDefinition()
    {
      return _dataFieldDefinition;
    }
  }
}
