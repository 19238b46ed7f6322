/*
 * Combines up to four numeric field definitions (high, low, open and close) into one value
 * encoding. It derives an identifier from the field names and a label from the field labels. Each
 * is built by concatenating the non-null fields in that fixed order with no separator. Both
 * results are computed on first request and cached, and the fields can only be set by the
 * constructor.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.TypeScript;
	using System.Text.Json.Serialization;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.Infrastructure;
	using GrapeCity.DataVisualization.Chart.Options;
	using GrapeCity.DataVisualization.Chart.Components;
	using GrapeCity.DataVisualization.TypeScript.Text.Json;
	public class _HlocStockValueEncodingDefinition : _BaseValueEncodingDefinition, IHlocStockValueEncodingDefinition
	{
		/// <summary>
		/// Cache for _getIdentifier; null means it has not been built yet, and once set it is
		/// returned unchanged on every later call.
		/// </summary>
		private string _identifier = null;
		public IGenericDataFieldDefinition<INumberDataField> _highFieldDefinition { get; private set; }
		public IGenericDataFieldDefinition<INumberDataField> _lowFieldDefinition { get; private set; }
		public IGenericDataFieldDefinition<INumberDataField> _openFieldDefinition { get; private set; }
		public IGenericDataFieldDefinition<INumberDataField> _closeFieldDefinition { get; private set; }
		public _HlocStockValueEncodingDefinition(IGenericDataFieldDefinition<INumberDataField> highField, IGenericDataFieldDefinition<INumberDataField> lowField, IGenericDataFieldDefinition<INumberDataField> openField, IGenericDataFieldDefinition<INumberDataField> closeField, bool excludeNulls, IFilterDefinition filterDefinition) : base(excludeNulls, filterDefinition)
		{
			_highFieldDefinition = highField;
			_lowFieldDefinition = lowField;
			_openFieldDefinition = openField;
			_closeFieldDefinition = closeField;
		}
		/// <summary>
		/// Skips null fields, so with high "A", low null, open "B" and close "C" the identifier is
		/// "ABC"; with all four present as "H", "L", "O", "C" it is "HLOC".
		/// </summary>
		public override string _getIdentifier()
		{
			if ((this._identifier == null) == true)
			{
				List<string> identifierArray = new List<string>();
				if (this._highFieldDefinition != null)
				{
					identifierArray.push(this._highFieldDefinition._getFieldName());
				}
				if (this._lowFieldDefinition != null)
				{
					identifierArray.push(this._lowFieldDefinition._getFieldName());
				}
				if (this._openFieldDefinition != null)
				{
					identifierArray.push(this._openFieldDefinition._getFieldName());
				}
				if (this._closeFieldDefinition != null)
				{
					identifierArray.push(this._closeFieldDefinition._getFieldName());
				}
				this._identifier = identifierArray.join("");
			}
			return this._identifier;
		}
		private string _labelText;
		/// <summary>
		/// Joins the labels of the non-null fields in high, low, open, close order, reading the
		/// instance properties, with the same skipping rule as the identifier.
		/// </summary>
		private string _buildLabel(IDataFieldDefinition highFieldDefinition, IDataFieldDefinition lowFieldDefinition, IDataFieldDefinition openFieldDefinition, IDataFieldDefinition closeFieldDefinition)
		{
			List<string> labelArray = new List<string>();
			if (this._highFieldDefinition != null)
			{
				labelArray.push(this._highFieldDefinition._label);
			}
			if (this._lowFieldDefinition != null)
			{
				labelArray.push(this._lowFieldDefinition._label);
			}
			if (this._openFieldDefinition != null)
			{
				labelArray.push(this._openFieldDefinition._label);
			}
			if (this._closeFieldDefinition != null)
			{
				labelArray.push(this._closeFieldDefinition._label);
			}
			return labelArray.join("");
		}
		/// <summary>
		/// Builds the label once and keeps it in _labelText, so later calls return the cached text.
		/// </summary>
		public override string _getLabel()
		{
			if ((this._labelText == null) == true)
			{
				this._labelText = this._buildLabel(this._highFieldDefinition, this._lowFieldDefinition, this._openFieldDefinition, this._closeFieldDefinition);
			}
			return this._labelText;
		}
	}
}
