/*
 * Chooses a legend initializer from the shape of the legend model. A single legend whose model is
 * a value-data-point itemized model with an aggregate-field-encoding definition gets an
 * _ExcelLegendInitializer. A merged value legend gets an _ExcelMergedValueLegendInitializer built
 * from its definitions as an array. Every other legend yields null, and queryInterface returns the
 * instance only for two builder keys.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _ExcelLegendInitializerBuilder : ILegendInitializerBuilder, IPlugin
	{
		public _ExcelLegendInitializerBuilder()
		{
			name = "excel._ExcelLegendInitializerBuilder";
			type = _BuildInLegendInitializerBuilderCollection._pluginType;
			priority = 0;

		}
		public ILegendInitializer _buildLegendInitializer(ILegendDataModel legend)
		{
			if((legend is ISingleLegendDataModel) )
			{ 
				var legendModel = legend as ISingleLegendDataModel;
				var plugin = legendModel._getDefinition();
				// Both the model type and the definition type must match; a single legend that
				// fails either test falls through to null.
				if(( legendModel is _ValueDataPointItemizedLegendDataModel && (plugin is IAggregateFieldEncodingLegendDefinition) ))
				{
					return new _ExcelLegendInitializer(legendModel as _ValueDataPointItemizedLegendDataModel, plugin as IAggregateFieldEncodingLegendDefinition);
				}
			}
			else if((legend is IMergedLegendDataModel))
			{
				// Other merged legend model types also fall through to null.
				if((legend is _MergedValueLegendDataModel))
				{
					var definitions = (legend as _MergedValueLegendDataModel)._definitions.asArray<IAggregateFieldEncodingLegendDefinition>();
					return new _ExcelMergedValueLegendInitializer(legend as _MergedValueLegendDataModel, definitions);
				}
			}
				
			return null;
		}

		public static readonly _ExcelLegendInitializerBuilder _defaultPlugin = new _ExcelLegendInitializerBuilder();
		#region IPlugin
		string _name { get; set; }
		public string type {private set; get;}
		public double priority {private set; get;}

		public string name { get { return _name; } private set { _name = value; } }
		public IQueryInterface queryInterface(string name)
		{
			switch (name)
			{
				case "_ILegendInitializerBuilder":
				case "excel._ILegendInitializerBuilder":
					return this;
				default:
					return null;
			}
		}
		#endregion
	}
}
