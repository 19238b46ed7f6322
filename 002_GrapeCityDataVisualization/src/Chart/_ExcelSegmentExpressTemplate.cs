/*
 * Represents a template segment that holds an Excel-style formula. Evaluation runs the formula
 * through the given syntax engine, then renders the result with the converter chosen for the
 * current plugin options. The same proxy serves as the identifier source for the engine and as the
 * source of the default format, the format type and the string formatting.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
 
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _ExcelSegmentExpressTemplate : ITemplateSegment
    {
        readonly ISyntaxExpression _syntaxExpression;
        readonly string _format;
        private readonly _ExcelSyntaxEngine _ExcelSyntaxEngine;

        public _ExcelSegmentExpressTemplate(ISyntaxExpression syntaxExpression, _ExcelSyntaxEngine syntaxEngine, string format = null)
        {
            this._syntaxExpression = syntaxExpression;
            this._format = format;
            this._ExcelSyntaxEngine = syntaxEngine;
        }

        public ISyntaxExpression syntaxExpression { get { return _syntaxExpression; } }
        public string format { get { return _format; } }

        public string evaluate(ITemplateProxy proxy, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            //1.求值
            DataValueType value = _ExcelSyntaxEngine.evaluate(_syntaxExpression, proxy, pluginOptions, pluginCollection);

            //2.格式化
            string format = this._format == null ? proxy._getDefaultFormat(_syntaxExpression) : this._format;
            // A format given at construction wins over the proxy's default for this expression,
            // which is used only when that format is null. The format type and string formatting
            // always come from the proxy.
            string formatType = proxy._getDefaultFormatType();
            IStringFormatting stringFormatting = proxy._getStringFormatting();
            // The converter is resolved again on every call, from the same plugin options and
            // plugin collection that were used for evaluation.
            return _BuildInTextInfoConverterBuilderCollection._defaultBuildInTextInfoConverterBuilders()._textInfoConverter(pluginOptions, pluginCollection)._convertDataValue(value, format, formatType, stringFormatting);
        }
    }
}
