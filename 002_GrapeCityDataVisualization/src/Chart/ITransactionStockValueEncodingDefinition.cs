/*
 * Value encoding for stock charts that adds a numeric data field definition for transactions.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    #region 股票图

    public interface ITransactionStockValueEncodingDefinition : IValueEncodingDefinition
    {
        IGenericDataFieldDefinition<INumberDataField> _transactionDataFieldDefinition { get; }
    }
    #endregion
}
