/*
 * Rule action aimed at point views, with helpers that turn raw rule values into a symbol shape
 * type or a nullable size.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _PointTargetElementAction : _TargetElementAction<IPointView>
	{
		public _PointTargetElementAction(IRuleActionOption option, IModelProxy proxy, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction)
			: base(option, pluginOptions, pluginCollction)
		{
		}

		protected string _parseSymbolShape(IPointView target, object value)
		{
			// Only string values are resolved: the name is looked up in the owning plot's symbol
			// definition providers, and a non-point view or unknown name yields null.
			if (TypeScript.Functions.TypeOf(value) == "string")
			{
				var plotPointView = _PlotViewModelUtility._toPointView(target);
				if (plotPointView != null)
				{
					var symbolDefinition = SymbolDefinitionGetPolicy.defaultSymbolDefinitionGetPolicy().getSymbolDefinitionWithName(plotPointView._getPlotView()._getDefinition()._getSymbolDefinitionProviderList(), value as string);
					if (symbolDefinition != null) return symbolDefinition.type;
				}
			}

			return null;
		}

		protected double? _parseSizeValue(object value)
		{
			// Null stays null; any other value goes through number conversion, which may also give
			// null.
			if (value == null) return null;
			return _AnyTypeUtility._toNumberOrNull(value);
		}
	}
}
