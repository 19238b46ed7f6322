/*
 * Immutable holder that ties a dimension to its encoding definition, the data field definitions it
 * draws on, a default scale type and a plot name; each getter returns the value passed to the
 * constructor.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _DimensionDefinition : IDimensionDefinition, IDimensionDefinitionWithPlotName
	{
		private readonly IEncodingDefinition _encodingDefinition;
		private readonly IReadOnlyList<IDataFieldDefinition> _dataFieldDefinitions;
		private readonly string _plotName;
		private readonly ValueScaleType _defaultScaleType;

		public _DimensionDefinition(IEncodingDefinition encodingDefinition, List<IDataFieldDefinition> dataFieldDefinitions, ValueScaleType defaultScaleType, string plotName)
		{
			this._encodingDefinition = encodingDefinition;
			// The caller's List is stored as an IReadOnlyList without copying, so later changes
			// the caller makes to that list still show through _getDataFieldDefinitions.
			this._dataFieldDefinitions = dataFieldDefinitions;
			this._defaultScaleType = defaultScaleType;
			this._plotName = plotName;
		}

		public string _getPlotName()
		{
			return this._plotName;
		}

		public IEncodingDefinition _getEncodingDefinition()
		{
			return this._encodingDefinition;
		}

		public IReadOnlyList<IDataFieldDefinition> _getDataFieldDefinitions()
		{
			return this._dataFieldDefinitions;
		}

		public ValueScaleType _getDefaultScaleType()
		{
			return this._defaultScaleType;
		}
	}
}
