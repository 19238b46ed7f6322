/*
 * Plugin that turns a plot option into a waterfall plot definition when the option looks like a
 * waterfall. That means a cartesian type, a bar.waterfall config, a category encoding whose field
 * resolves against the data schema, and at least one range value encoding. It answers queries for
 * the plot-definition-builder and plugin interfaces with itself. Its name, type and priority come
 * from the waterfall, cartesian and bar constants.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _WaterfallPlotPlugin : IPlotDefinitionBuilder
	{
		public _WaterfallPlotPlugin()
		{
			this.name = _WaterfallPlotUtility._type;
			this.type = _BaseCartesianPlotDefinition.Plugin__type;
			this.priority = _BaseBarCartesianPlotDefinition.Plugin__priority;
		}

		/// <summary>
		/// Returns null to decline the option, so a definition comes back only when every check
		/// passes and the definition's waterfall option is non-null.
		/// </summary>
		public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
		{
			var schema = layoutDefinition._findDataSchema(option.data);

			if(option.type == _CartesianPlotDefinitionBuilder._type)
			{
				if(this._isWaterfall(option, schema))
				{
					var definition = new _WaterfallPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, schema, option);

                    if(definition._getWaterfallOption() != null)
					{
						return definition;
					}
				}
			}
			return null;
		}

		protected bool _isWaterfall(IPlotOption option, IDataSchema dataSchema)
		{
            // The empty branch means the check passed; a missing config, bar or waterfall entry
            // rejects the option.
            if (option.config !=null && option.config.bar != null && option.config.bar.waterfall != null)
            {

            }
            else
            {
                return false;
            }

            if (option.encodings == null || option.encodings.category == null)
            {
                return false;
            }

            var category = option.encodings.category;
            if (!this._hasValidCategoryField(category, dataSchema))
            {
                return false;
            }

            if(!this._hasValidValueFields(option.encodings.values))
            {
                return false;
            }

            return true;
        }

        private bool _hasValidCategoryField(ICategoryEncodingOption categoryOption, IDataSchema dataSchema)
		{
            if (categoryOption.field == null) return false;
            // The field counts as valid only if it yields at least one hierarchical field
            // definition from the schema.
            if (_EncodingUtility._buildHierarchicalDataFieldDefinitions(categoryOption.field, categoryOption.label, dataSchema, true).Count == 0) return false;
            return true;
		}

		private bool _hasValidValueFields(List<IValueEncodingOption> valueOptions)
		{
			if (valueOptions == null)
			{
				return false;
			}

			// One range-valued encoding is enough; a null list, or a list with no range encoding,
			// fails.
			foreach(var fieldDefinition in valueOptions)
			{
				if(fieldDefinition is IRangeFieldValueEncodingOption)
				{
					return true;
				}
			}

			return false;
		}

		public string name
		{
			get;
			private set;
		}

		public string type
		{
			get;
			private set;
		}

		public double priority
		{
			get;
			private set;
		}

		public IQueryInterface queryInterface(string name)
		{
			if (name == _OptionPluginInterfaceName.plotDefinitionBuilder || name == _OptionPluginInterfaceName.plugin)
			{
				return this;
			}
			return null;
		}
	}
}
