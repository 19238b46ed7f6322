using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Describes a value encoding that spans several data fields. The identifier and the label are
    /// built on first request and then cached. With fields x and y, the identifier is "x.y", and
    /// without an explicit label the label is the field labels joined by a space. A label passed to
    /// the constructor is kept as given.
    /// </summary>
    public class _ParallelValueEncodingDefinition
		: _BaseValueEncodingDefinition, IParallelValueEncodingDefinition
	{
		public _ParallelValueEncodingDefinition(List<IDataFieldDefinition> fieldDefinitions, bool excludeNulls, IFilterDefinition filterDefinition, string label)
			: base(excludeNulls, filterDefinition, null)
        {
			this._label = label;
            this._fieldDefinitions = fieldDefinitions.toArray();
            // A null identifier makes _getIdentifier build it from the field names on its first
            // call.
            this._identifier = null;
        }

		private readonly IDataFieldDefinition[] _fieldDefinitions;

		public IDataFieldDefinition[] _getFieldDefinitions()
		{
			return this._fieldDefinitions;
		}

		public override string _getIdentifier()
		{
			if (this._identifier == null)
			{
				const string delimiter = ".";
				this._identifier = this._fieldDefinitions
					.map(it => it._getFieldName())
					.join(delimiter);
			}
			return this._identifier;
		}

		private string _label;

		public override string _getLabel()
		{
			// The field labels are joined only when no label was supplied, and the result is
			// cached for later calls.
			if (this._label == null)
			{
				const string delimiter = " ";
				this._label = this._fieldDefinitions
					.map(it => it._label)
					.join(delimiter);
			}
			return this._label;
		}

		private string _identifier;
    }
}
