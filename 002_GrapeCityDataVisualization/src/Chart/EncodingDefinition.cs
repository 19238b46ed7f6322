/*
 * Declares how a plot's encodings are defined. A context carries the plot definition and data
 * schema as read-only inputs. It also has settable slots: one legend definition each for color,
 * shape, size, background color and lightness, lists of aggregate content definitions for text,
 * tooltip and extend, and a filter definition. The encodings definition exposes the same slots
 * through getters only. A generic builder callback turns an option plus such a context into an
 * encoding definition. A separate builder produces encoding legend definitions, each of which can
 * create a legend data model.
 */
using GrapeCity.DataVisualization.Infrastructure;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	#region IEncodingsDefinitionContext

	/// <summary>
	/// The eight settable slots let a builder fill channels one at a time, and any slot may still
	/// be unassigned when it is read.
	/// </summary>
	public interface IEncodingsDefinitionContext
	{
		IPlotDefinition _plotDefinition { get; }
		IDataSchema _dataSchema { get; }

		IEncodingLegendDefinition _colorEncodingDefinition { get; set; }
		IEncodingLegendDefinition _shapeEncodingDefinition { get; set; }
		IEncodingLegendDefinition _sizeEncodingDefinition { get; set; }
		IEncodingLegendDefinition _backgroundColorEncodingDefinition { get; set; }
		IEncodingLegendDefinition _lightnessEncodingDefinition { get; set; }

		List<IAggregateContentEncodingDefinition> _textEncodingDefinitions { get; set; }
		List<IAggregateContentEncodingDefinition> _tooltipEncodingDefinitions { get; set; }
		List<IAggregateContentEncodingDefinition> _extendEncodingDefinitions { get; set; }

		IFilterDefinition _filterEncodingDefinition { get; set; }
	}

	/// <summary>
	/// Color, shape, size, background color and lightness each hold a single legend definition,
	/// while text, tooltip and extend hold lists, so several content encodings can stack on one
	/// channel.
	/// </summary>
	public interface IEncodingsDefinition
	{
		IEncodingLegendDefinition _getColorEncodingDefinition();

		IEncodingLegendDefinition _getShapeEncodingDefinition();
		IEncodingLegendDefinition _getSizeEncodingDefinition();
		IEncodingLegendDefinition _getBackgroundColorEncodingDefinition();
		IEncodingLegendDefinition _getLightnessEncodingDefinition();

		List<IAggregateContentEncodingDefinition> _textEncodingDefinitions { get; }
		List<IAggregateContentEncodingDefinition> _tooltipEncodingDefinitions { get; }
		List<IAggregateContentEncodingDefinition> _extendEncodingDefinitions { get; }

		IFilterDefinition _getFilterEncodingDefinition();
	}

	#endregion

	#region EncodingLegendDefinition

	/// <summary>
	/// The result type only needs to be an IEncodingDefinition, so one callback shape serves
	/// legend, content and filter encodings alike.
	/// </summary>
	public delegate TEncodingDefinition IEncodingDefinitionBuilderCallback<TOption, TEncodingsDefinitionContext, TEncodingDefinition>(
		TOption option, TEncodingsDefinitionContext context)
		where TOption : IOption
		where TEncodingsDefinitionContext : IEncodingsDefinitionContext
		where TEncodingDefinition : IEncodingDefinition;

	public interface IEncodingLegendDefinition : ILegendDefinition
	{
		ILegendDataModel _createDataModel();
	}

	public interface IEncodingLegendDefinitionBuilder : IQueryInterface
	{
		/// <summary>
		/// Takes one encoding option with a single plugin option, whereas the conditional
		/// formatting rule builder takes a list of plugin options.
		/// </summary>
		IEncodingLegendDefinition _buildLegendDefinition(IPlotDefinition plotDefinition, IEncodingOption option, IConfigPluginOption pluginOption);
	}

	#endregion
}
