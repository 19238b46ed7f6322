/*
 * Builds a parallel-plot encodings definition from plot options in a fixed order of steps. The
 * base builder creates a context, then _buildEncodingDefinitions fills in details, category and
 * values before letting the base fill the shared encodings. Finally _createEncodingsDefinition
 * moves everything from the context into a _ParallelEncodingsDefinition. A value encoding is tried
 * first as a multi-field parallel value, and only then as a summed aggregate, which needs a
 * category.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelEncodingsDefinitionBuilder : _BaseEncodingsDefinitionBuilder<IParallelEncodingsDefinition, IParallelEncodingsDefinitionContext>
	{
        protected override void _buildEncodingDefinitions(IPlotDefinition plotDefinition,
            IPlotEncodingsOption option,
            IParallelEncodingsDefinitionContext context)
        {
            // The category has to be stored before the values are built, because
            // _createValueEncodingDefinition reads context._categoryEncodingDefinition to decide
            // on the aggregate fallback.
            context._detailEncodingDefinitions = this._createEncodingDefinitions<IDetailEncodingOption, ISingleFieldDetailEncodingDefinition>(option.details, context,
                    (encodingOption, subContext) => this._createDetailEncodingDefinition(encodingOption, subContext));
            context._categoryEncodingDefinition = option.category == null ? null : this._createCategoryEncodingDefinition(option.category, context);
			// Missing value options give an empty list rather than null, so the definition's array
			// conversion always has a list.
			context._valueEncodingDefinitions = option.values != null ? this._createValueEncodingDefinitions(plotDefinition, option.values, context) : new List<IValueEncodingDefinition>();
            // The base step runs after the parallel-specific encodings are already in the context.
            base._buildEncodingDefinitions(plotDefinition, option, context);
        }

		protected override IParallelEncodingsDefinitionContext _createEncodingsDefinitionContext(IPlotDefinition plotDefinition)
		{
			return new _ParallelEncodingsDefinitionContext(plotDefinition);
		}

		protected override IParallelEncodingsDefinition _createEncodingsDefinition(IParallelEncodingsDefinitionContext context)
		{
			return new _ParallelEncodingsDefinition(context._plotDefinition,
				 context._categoryEncodingDefinition, context._detailEncodingDefinitions,
				 context._valueEncodingDefinitions,
				 context._colorEncodingDefinition, context._shapeEncodingDefinition,
				 context._sizeEncodingDefinition, context._backgroundColorEncodingDefinition,
				 context._lightnessEncodingDefinition,
				 context._textEncodingDefinitions, context._tooltipEncodingDefinitions,
				 context._extendEncodingDefinitions, context._filterEncodingDefinition);
		}

		/// <summary>
		/// Only the first value option is used. For example, with options [A, B] the result holds
		/// at most A's definition, and it is empty when A is null or gives nothing.
		/// </summary>
		protected List<IValueEncodingDefinition> _createValueEncodingDefinitions(IPlotDefinition plotDefinition,
			List<IValueEncodingOption> encodingOptions, IParallelEncodingsDefinitionContext context)
		{
			var encodingDefinitions = new List<IValueEncodingDefinition>();
			if (encodingOptions.Count > 0)
			{
				if (encodingOptions.@get(0) != null)
				{
					var encodingDefinition = this._createValueEncodingDefinition(encodingOptions.@get(0), context);
					if (encodingDefinition != null)
					{
						encodingDefinitions.push(encodingDefinition);
					}
				}
			}
			return encodingDefinitions;
		}

		protected ISingleFieldCategoryEncodingDefinition _createCategoryEncodingDefinition(ICategoryEncodingOption option,
	 IParallelEncodingsDefinitionContext context)
		{
			return this._createSingleFieldParallelCategoryEncodingDefinition(option, context._dataSchema);
		}

		/// <summary>
		/// A multi-field parallel value is tried first. If that fails and a category exists, the
		/// option is read as a Sum aggregate. Otherwise the result is null, which leaves the value
		/// list empty.
		/// </summary>
		protected IValueEncodingDefinition _createValueEncodingDefinition(IValueEncodingOption option,
			IParallelEncodingsDefinitionContext context)
		{
			if (option == null)
			{
				return null;
			}
			var encodingDefinition = this._createParallelValueEncodingDefinition(option, context._dataSchema);
			if (encodingDefinition != null)
			{
				return encodingDefinition;
			}
			if (context._categoryEncodingDefinition != null)
			{
				encodingDefinition = this._createAggregateValueEncodingDefinition(option, context._dataSchema, Aggregate.Sum, true);
				if (encodingDefinition != null)
				{
					return encodingDefinition;
				}
			}
			return null;
		}

		protected ISingleFieldDetailEncodingDefinition _createDetailEncodingDefinition(IDetailEncodingOption option, IParallelEncodingsDefinitionContext context)
		{
			return this._createSingleFieldDetailEncodingDefinition(option, context._dataSchema);
		}

		/// <summary>
		/// Parallel plots always get a color legend: when the base gives none, a built-in color
		/// legend for the plot is used.
		/// </summary>
		protected override IEncodingLegendDefinition _createColorEncodingDefinition(IColorEncodingOption option, IParallelEncodingsDefinitionContext context)
		{
			var encodingDefinition = base._createColorEncodingDefinition(option, context);
			if (encodingDefinition == null)
			{
				encodingDefinition = new _BuildInColorLegendDefinition(context._plotDefinition);
			}
			return encodingDefinition;
		}

		/// <summary>
		/// The background color option is ignored, so parallel plots never have a background color
		/// encoding.
		/// </summary>
		protected override IEncodingLegendDefinition _createBackgroundColorEncodingDefinition(IBackgroundColorEncodingOption option, IParallelEncodingsDefinitionContext context)
		{
			return null;
		}

		protected ISingleFieldCategoryEncodingDefinition _createSingleFieldParallelCategoryEncodingDefinition(ICategoryEncodingOption option,
			IDataSchema dataSchema)
		{
			// A null or empty field name gives no category at all.
			if (option.@field == null || option.@field.Length <= 0)
			{
				return null;
			}
			// A field that cannot be resolved against the schema also gives null.
			var fieldDefinition = _EncodingUtility._buildDataFieldDefinition(option.@field, dataSchema, option.label);
			if (fieldDefinition != null)
			{
				IFilterDefinition filterDefinition = null;
				if (option.filter != null)
				{
					filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(option.filter, dataSchema);
				}
				// The sort is keyed by the resolved field name rather than by the raw option text.
				var sortDefinition = _EncodingUtility._buildSortDefinition(option.sort, dataSchema, fieldDefinition._getFieldName());
				return new _SingleFieldCategoryEncodingDefinition(fieldDefinition, option.excludeNulls, filterDefinition, sortDefinition);
			}
			return null;
		}

		/// <summary>
		/// Only IFieldsValueEncodingOption is handled, and the field text is split by
		/// _JsonEncodingOptionArrayConverter._escapedComma.
		/// </summary>
		protected IValueEncodingDefinition _createParallelValueEncodingDefinition(IValueEncodingOption option, IDataSchema dataSchema)
		{
			if (option is IFieldsValueEncodingOption)
			{
				var encodingOption = option as IFieldsValueEncodingOption;
				List<string> fields;
				string label;
				if (encodingOption.@field != null)
				{
					fields = encodingOption.@field._split(_JsonEncodingOptionArrayConverter._escapedComma);
					label = encodingOption.label;
				}
				else
				{
					fields = new List<string>();
					label = null;
				}
				// Labels are split the same way and matched to fields by position.
				var labels = label == null ? new List<string>() : label._split(_JsonEncodingOptionArrayConverter._escapedComma);
				var fieldDefinitions = new List<IDataFieldDefinition>();
				for (var i = 0; i < fields.Count; i++)
				{
					// Fields beyond the label count get a null custom label.
					var customLabel = i < labels.Count ? labels.@get(i) : null;
					var fieldDefinition = _EncodingUtility._buildDataFieldDefinition(fields.@get(i), dataSchema, customLabel);
					// Names the schema cannot resolve are dropped.
					if (fieldDefinition != null)
					{
						fieldDefinitions.push(fieldDefinition);
					}
				}

				IFilterDefinition filterDefinition = null;
				if (encodingOption.filter != null)
				{
					filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(encodingOption.filter, dataSchema);
				}
				// At least two resolved fields are required. For example, two names of which one
				// is not in the schema leave one definition, so null is returned and the caller
				// may fall back to an aggregate.
				if (fieldDefinitions.Count > 1)
				{
					// The unsplit label string is passed on as the combined label.
					return new _ParallelValueEncodingDefinition(fieldDefinitions, encodingOption.excludeNulls, filterDefinition, label);
				}
			}
			return null;
		}
	}
}
