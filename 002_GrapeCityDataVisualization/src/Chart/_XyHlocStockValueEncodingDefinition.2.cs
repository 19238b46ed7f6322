/*
 * Extends the HLOC encoding with an x field definition, exposed through
 * _getXFieldEncodingDefinition. The identifier and label still come from the base class, so the x
 * field has no effect on either.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using GrapeCity.DataVisualization.TypeScript;
	using System.Text.Json.Serialization;
	using GrapeCity.DataVisualization.Options;
	public class _XyHlocStockValueEncodingDefinition : _HlocStockValueEncodingDefinition, IHlocStockValueEncodingDefinition, IXyStyleValueEncodingDefinition
	{
		/// <summary>
		/// Set once by the constructor and never checked for null, so callers of
		/// _getXFieldEncodingDefinition may receive null.
		/// </summary>
		private readonly IXFieldEncodingDefinition _xFieldDefinition;
		public _XyHlocStockValueEncodingDefinition(IXFieldEncodingDefinition xFieldDefinition, IGenericDataFieldDefinition<INumberDataField> highField, IGenericDataFieldDefinition<INumberDataField> lowField, IGenericDataFieldDefinition<INumberDataField> openField, IGenericDataFieldDefinition<INumberDataField> closeField, bool excludeNulls, IFilterDefinition filterDefinition) : base(highField, lowField, openField, closeField, excludeNulls, filterDefinition)
		{
			this._xFieldDefinition = xFieldDefinition;
		}
		public IXFieldEncodingDefinition _getXFieldEncodingDefinition()
		{
			return this._xFieldDefinition;
		}
	}
}
