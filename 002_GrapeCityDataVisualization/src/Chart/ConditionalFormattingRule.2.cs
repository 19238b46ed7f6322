/*
 * Declares runtime conditional formatting. A builder takes a rule option, a list of plugin options
 * and a plugin collection, and returns a rule. The rule exposes its option and applies itself to a
 * view through _evaluate. A traversal context adds a settable _contained flag.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	// 运行时属性描述规则
	public interface IConditionalFormattingRule
	{
		IRuleOption _option { get; }

		void _evaluate(IView context);
	}

	public interface IContainTraverseContext : ITraverseContext
	{
		bool _contained { get; set; }
	}

	// 规则维度或集合
	public interface IConditionalFormattingRuleBuilder : IQueryInterface
	{
		IConditionalFormattingRule buildConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions,
			PluginCollection pluginCollection);
	}

}
