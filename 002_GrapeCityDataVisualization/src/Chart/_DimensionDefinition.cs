/*
 * Bundles an encoding definition, the data field definitions behind a dimension and a default
 * scale type, all fixed at construction.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart {
	public class _DimensionDefinition:IDimensionDefinition {
		readonly IEncodingDefinition _encodingDefinition;
		readonly IDataFieldDefinition[]_dataFieldDefinitions;
		readonly ValueScaleType _defaultScaleType;
		public IEncodingDefinition _getEncodingDefinition() {
			return _encodingDefinition;
		}
		/// <summary>
		/// Returns the stored array itself, so a caller that writes into it changes this
		/// definition.
		/// </summary>
		public IDataFieldDefinition[]_getDataFieldDefinitions() {
			return _dataFieldDefinitions;
		}
		public ValueScaleType _getDefaultScaleType() {
			return _defaultScaleType;
		}

		public _DimensionDefinition(IEncodingDefinition encodingDefinition,List<IDataFieldDefinition>dataFieldDefinitions,ValueScaleType defaultScaleType) {
			_encodingDefinition=encodingDefinition;
			_dataFieldDefinitions=dataFieldDefinitions.toArray();
			_defaultScaleType=defaultScaleType;
		}
	}
}
