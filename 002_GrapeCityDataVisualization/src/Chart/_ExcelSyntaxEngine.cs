/*
 * Recognises and evaluates Excel-style formulas in template text. parse accepts text that begins,
 * after optional whitespace, with '=' or '-' and strips that marker. evaluate hands the remaining
 * formula to the calculation engine registered as "excel", which resolves identifiers through the
 * given proxy. A synchronized factory creates one shared instance.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ExcelSyntaxEngine: ISyntaxEngine<ISyntaxExpression, IIdentifierProxy, DataValueType>
    {
        static _ExcelSyntaxEngine _defaultSyntaxEngine_ = null;
        /// <summary>
        /// The lock object is static, so evaluations are serialized across every instance, not just
        /// the shared one.
        /// </summary>
        static readonly object _syncObject_ = new object();

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _ExcelSyntaxEngine _getDefaultSyntaxEngine()
        {
            if (_defaultSyntaxEngine_ == null)
            {
                _defaultSyntaxEngine_ = new _ExcelSyntaxEngine();
            }
            return _defaultSyntaxEngine_;
        }

        public DataValueType evaluate(ISyntaxExpression syntaxExpression, IIdentifierProxy proxy, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            lock (_syncObject_)
            {
                if (syntaxExpression == null)
                {
                    return null;
                }

                // A new proxy is created on each call, so its expression cache lasts only for this
                // evaluation.
                _CalculationEngineProxy calculationEngineProxy = new _CalculationEngineProxy(proxy);
                ICalculationEngine calculationEngine = _BuildInCalculationEngineBuilderCollection._defaultBuildInCalculationEngineBuilders()._calculationEngine("excel", calculationEngineProxy, pluginOptions, pluginCollection);
                if (calculationEngine != null)
                {
                    // The formula text goes to the engine with "function" as the first argument,
                    // and the raw result is converted to a DataValueType or null.
                    return _DataValueTypeUtility._toDataValueTypeOrNull(calculationEngine.evaluate("function", syntaxExpression.syntaxExpression));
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
            // The pattern needs the marker plus at least one more character, and that character
            // may be a line break. Example: "  =SUM(A1) " is trimmed to "=SUM(A1)", loses its
            // first character and becomes "SUM(A1)"; "=" alone does not match and gives null.
            RegExp c = new RegExp("^\\s*[=-](.|[\\r\\n])+$", "");
            if (c.test(segmentExpression))
            {
                segmentExpression = segmentExpression.trim().substring(1).trim();
                return new _SyntaxExpression(segmentExpression);
            }

            return null;
        }
    }
}
