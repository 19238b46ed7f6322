/*
 * Parses and evaluates formula-style segments. parse accepts text containing an equals sign and
 * strips its leading character. evaluate runs the stored formula on a calculation engine whose
 * identifiers resolve through the caller's proxy, and converts the result to a data value or null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
	public class _ExcelSyntaxEngine : ISyntaxEngine<ISyntaxExpression, IIdentifierProxy, DataValueType>, ISyntaxParser<ISyntaxExpression>
	{
		private static readonly object _syncRoot = new object();

		private static _ExcelSyntaxEngine _instance;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static _ExcelSyntaxEngine _defaultSyntaxEngine()
		{
			if (_instance == null)
			{
				_instance = new _ExcelSyntaxEngine();
			}
			return _instance;
		}

		public DataValueType evaluate(ISyntaxExpression syntaxExpression, IIdentifierProxy proxy, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
		{
			// A single static lock serializes every evaluation across all callers.
			lock (_syncRoot)
			{
				if (syntaxExpression == null)
				{
					return null;
				}
				// A fresh identifier proxy wraps the caller's proxy for each evaluation, so parsed
				// identifiers are cached only within this call.
				ICalculationEngine calculationEngine = _BuildInCalculationEngineBuilderCollection._defaultBuildInCalculationEngineBuilders()._calculationEngine("", new IdentifierCalculationEngineProxy(proxy), pluginOptions, pluginCollection);
				if (calculationEngine != null)
				{
					return _DataValueTypeUtility._toDataValueTypeOrNull(calculationEngine.evaluate("", syntaxExpression.syntaxExpression));
				}
				return null;
			}
		}

		public ISyntaxExpression parse(string segmentExpression)
		{
			if (segmentExpression == null)
			{
				return null;
			}
			RegExp formulaPattern = new RegExp("=", "");
			if (formulaPattern.test(segmentExpression))
			{
				// Example: " =Sum(A1) " trims to "=Sum(A1)", loses its first character and becomes
				// "Sum(A1)".
				segmentExpression = segmentExpression.trim().substring(1).trim();
				return new _SyntaxExpression(segmentExpression);
			}
			return null;
		}
	}
}
