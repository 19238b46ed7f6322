/*
 * Encodes a single numeric transaction field, taking the identifier and label straight from that
 * field on each call with no caching.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using GrapeCity.DataVisualization.TypeScript;
	using System.Text.Json.Serialization;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.Infrastructure;
	using GrapeCity.DataVisualization.Chart.Options;
	using GrapeCity.DataVisualization.Chart.Components;
	using GrapeCity.DataVisualization.TypeScript.Text.Json;
	public class _TransactionStockValueEncodingDefinition : _BaseValueEncodingDefinition, ITransactionStockValueEncodingDefinition
	{
		public IGenericDataFieldDefinition<INumberDataField> _transactionDataFieldDefinition { get; private set; }
		public _TransactionStockValueEncodingDefinition(IGenericDataFieldDefinition<INumberDataField> transactionFieldDefinition, bool excludeNulls, IFilterDefinition filterDefinition) : base(excludeNulls, filterDefinition)
		{
			this._transactionDataFieldDefinition = transactionFieldDefinition;
		}
		/// <summary>
		/// Dereferences the field definition without a check, so a null field passed to the
		/// constructor makes this call and _getLabel throw NullReferenceException.
		/// </summary>
		public override string _getIdentifier()
		{
			return this._transactionDataFieldDefinition._getFieldName();
		}
		public override string _getLabel()
		{
			return this._transactionDataFieldDefinition._label;
		}
	}
}
