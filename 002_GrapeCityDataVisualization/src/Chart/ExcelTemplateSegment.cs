/*
 * Wraps a parsed formula expression as a template segment. Evaluation hands the expression to the
 * shared Excel syntax engine, then turns the resulting data value into text through whichever text
 * converter the plugin options select. Instances come from the Excel segment builder, which
 * supplies the engine and an optional explicit format.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal class ExcelTemplateSegment : ITemplateSegment
    {
        private readonly ISyntaxExpression _syntaxExpression;
        private readonly string _format;
        private readonly _ExcelSyntaxEngine _syntaxEngine;

        public ExcelTemplateSegment(ISyntaxExpression syntaxExpression, _ExcelSyntaxEngine syntaxEngine, string format = null)
        {
            this._syntaxExpression = syntaxExpression;
            this._format = format;
            this._syntaxEngine = syntaxEngine;
        }


        public ISyntaxExpression syntaxExpression
        {
            get
            {
                return this._syntaxExpression;
            }
        }

        public string format
        {
            get
            {
                return this._format;
            }
        }

        public string evaluate(ITemplateProxy proxy, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            DataValueType value = this._syntaxEngine.evaluate(this._syntaxExpression, proxy, pluginOptions, pluginCollection);
            // An explicit format given at construction wins; only when it is null does the proxy
            // supply a default for this expression, and that default may itself be null.
            string valueFormat = ((this._format == null) ? proxy._getDefaultFormat(this._syntaxExpression) : this._format);
            string formatType = proxy._getDefaultFormatType();
            IStringFormatting stringFormatting = proxy._getStringFormatting();
            // The converter is looked up on every call, so the plugin options passed here decide
            // it, not anything fixed at construction.
            return _BuildInTextInfoConverterBuilderCollection._defaultBuildInTextInfoConverterBuilders()._textInfoConverter(pluginOptions, pluginCollection)._convertDataValue(value, valueFormat, formatType, stringFormatting);
        }
    }
}
