/*
 * Builds hierarchical encodings from plot encoding options and collects the results in a
 * _HierarchicalEncodingsDefinitionContext, which _createEncodingsDefinition then passes field by
 * field into a _HierarchicalEncodingsDefinition. Details and values are put into the context
 * before the base build step runs. Of the legend channels, only color gets a definition. Shape,
 * size, background color and lightness return null, while color always returns a discrete legend,
 * which holds a null field list when no color field resolves.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _HierarchicalEncodingsDefinitionBuilder : _BaseEncodingsDefinitionBuilder<IHierarchicalEncodingsDefinition,
		IHierarchicalEncodingsDefinitionContext>
	{
		protected override void _buildEncodingDefinitions(IPlotDefinition plotDefinition, IPlotEncodingsOption option,
			IHierarchicalEncodingsDefinitionContext context)
		{
			// Each detail option is mapped through _createDetailEncodingDefinition, which binds
			// the option's fields against the context's data schema.
			context._detailEncodingDefinitions =
				_createEncodingDefinitions<IDetailEncodingOption, IHierarchicalFieldsDetailEncodingDefinition>(option.details, context,
					(detailOption, detailContext) => _createDetailEncodingDefinition(detailOption, detailContext));
			// Missing values give an empty list rather than null, so the definition's value getter
			// finds Count on a real list and returns null.
			context._valueEncodingDefinitions = option.values != null
				? _createValueEncodingDefinitions(plotDefinition, option.values, context)
				: new List<IAggregateValueEncodingDefinition>();
			// The base step runs after the hierarchical lists are already in the context.
			base._buildEncodingDefinitions(plotDefinition, option, context);
		}

		protected override IHierarchicalEncodingsDefinitionContext _createEncodingsDefinitionContext(
			IPlotDefinition plotDefinition)
		{
			return new _HierarchicalEncodingsDefinitionContext(plotDefinition);
		}

		protected override IHierarchicalEncodingsDefinition _createEncodingsDefinition(
			IHierarchicalEncodingsDefinitionContext context)
		{
			return new _HierarchicalEncodingsDefinition(
				context._plotDefinition,
				context._detailEncodingDefinitions,
				context._valueEncodingDefinitions,
				context._colorEncodingDefinition,
				context._shapeEncodingDefinition,
				context._sizeEncodingDefinition,
				context._backgroundColorEncodingDefinition,
				context._lightnessEncodingDefinition,
				context._textEncodingDefinitions,
				context._tooltipEncodingDefinitions,
				context._extendEncodingDefinitions,
				context._filterEncodingDefinition);
		}

		protected List<IAggregateValueEncodingDefinition> _createValueEncodingDefinitions(
			IPlotDefinition plotDefinition, List<IValueEncodingOption> encodingOptions,
			IHierarchicalEncodingsDefinitionContext context)
		{
			var definitions = new List<IAggregateValueEncodingDefinition>();
			// Only the option at index 0 is used. With three value options, one definition is
			// built from the first; if the first is null, the list stays empty even when later
			// options are set.
			if (encodingOptions != null && encodingOptions.Count > 0)
			{
				if (encodingOptions.@get(0) != null)
				{
					var definition = _createValueEncodingDefinition(encodingOptions.@get(0), context);
					if (definition != null)
					{
						definitions.push(definition);
					}
				}
			}

			return definitions;
		}

		protected IAggregateValueEncodingDefinition _createValueEncodingDefinition(IValueEncodingOption option,
			IHierarchicalEncodingsDefinitionContext context)
		{
			// Values always aggregate with Sum, using the data schema held by the context.
			return _createAggregateValueEncodingDefinition(option, context._dataSchema, Aggregate.Sum, true);
		}

		protected IHierarchicalFieldsDetailEncodingDefinition _createDetailEncodingDefinition(IDetailEncodingOption option,
			IHierarchicalEncodingsDefinitionContext context)
		{
			return _createHierarchicalFieldDetailEncodingDefinition(option, context._dataSchema);
		}

		protected override IEncodingLegendDefinition _createColorEncodingDefinition(IColorEncodingOption option,
			IHierarchicalEncodingsDefinitionContext context)
		{
			if (option != null)
			{
				var encodingDefinition = _createColorHierarchicalLegendEncodingDefinition(option, context._dataSchema);
				if (encodingDefinition != null)
				{
					return _createColorHierarchicalEncodingLegendDefinition(context._plotDefinition, encodingDefinition);
				}
			}

			// This is the fallback when the option is null or no color field resolves: a discrete
			// legend whose field definition is built from null, so this method never returns null.
			return new _HierarchicalFieldEncodingLegendDefinition(context._plotDefinition,
				LegendType.Discrete,
				new _HierarchicalFieldLegendEncodingDefinition(null));
		}

		/// <summary>
		/// Returns null whatever the option; size, background color and lightness below do the
		/// same.
		/// </summary>
		protected override IEncodingLegendDefinition _createShapeEncodingDefinition(IShapeEncodingOption option,
			IHierarchicalEncodingsDefinitionContext context)
		{
			return null;
		}

		protected override IEncodingLegendDefinition _createSizeEncodingDefinition(ISizeEncodingOption option,
			IHierarchicalEncodingsDefinitionContext context)
		{
			return null;
		}

		protected override IEncodingLegendDefinition _createBackgroundColorEncodingDefinition(
			IBackgroundColorEncodingOption option, IHierarchicalEncodingsDefinitionContext context)
		{
			return null;
		}

		protected override IEncodingLegendDefinition _createLightnessEncodingDefinition(ILightnessEncodingOption option,
			IHierarchicalEncodingsDefinitionContext context)
		{
			return null;
		}

		protected IHierarchicalFieldLegendEncodingDefinition _createColorHierarchicalLegendEncodingDefinition(
			IColorEncodingOption option, IDataSchema dataSchema)
		{
			if (option.field == null)
			{
				return null;
			}

			// Labels are split on ";" and paired with fields by position: field "a;b;c" with label
			// "X;Y" gives the labels X, Y and null.
			var labels = option.label != null ? option.label.split(";") : new List<string>();
			List<IDataFieldDefinition> definitions;
			var fieldNames = _EscapedCharacterStringUtility._split(option.field, ";");
			definitions = new List<IDataFieldDefinition>();
			for (int i = 0; i < fieldNames.Count; i++)
			{
				var definition =
					_EncodingUtility._buildDataFieldDefinition(fieldNames.@get(i), dataSchema,
						i < labels.Count ? labels.@get(i) : null);
				if (definition != null)
				{
					definitions.push(definition);
				}
			}

			// Returns null when no field resolved, which sends the color factory to its empty
			// discrete legend.
			if (definitions.Count > 0)
			{
				return new _HierarchicalFieldLegendEncodingDefinition(definitions);
			}

			return null;
		}

		protected IHierarchicalFieldEncodingLegendDefinition _createColorHierarchicalEncodingLegendDefinition(
			IPlotDefinition plotDefinition, IHierarchicalFieldLegendEncodingDefinition encodingDefinition)
		{
			return new _HierarchicalFieldEncodingLegendDefinition(plotDefinition, LegendType.Discrete,
				encodingDefinition);
		}
	}
}
