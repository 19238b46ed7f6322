/*
 * Declares contracts for custom legends. An encoding legend definition hands out a custom legend
 * encoding definition, which supplies an explicit list of legend item options. A rule builder
 * creates a rule from a plot definition and a type string. Each rule reports its ruleType and
 * tests whether a given point view conforms to it.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	#region CustomEncodingLegendDefinition
	
	public interface ICustomEncodingLegendDefinition : IEncodingLegendDefinition
	{
		ICustomLegendEncodingDefinition _getCustomLegendEncodingDefinition();
	}

	#endregion

	public interface ICustomLegendEncodingDefinition : ILegendEncodingDefinition
	{
		List<ILegendItemEncodingOption> _getCustomLegendItems();
	}

	#region CustomLegendItemRule
	
	public interface ICustomLegendItemRule
	{
		string ruleType { get; }

		bool conformity(IPointView pointView);
	}

	public interface ICustomLegendItemRuleBuilder : IQueryInterface
	{
		ICustomLegendItemRule buildRule(IPlotDefinition plotDefinition, string type);
	}
	#endregion
}
