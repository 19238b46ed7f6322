/*
 * Builds the text of a cartesian axis label, either from the axis label template or from the label
 * string passed in. A template is chosen by how many keys the label has and is evaluated by the
 * template engine with this view as its context. Tokens resolve through getTokenValue, identifiers
 * through getIdentifierValue, and default formats through the axis. A resolved "time" token is
 * remembered so that a later default-format request uses it.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianAxisLabelView : _BaseAxisLabelView, ITemplateProxy, ITokenProxy, IQueryInterface, IIdentifierProxy, ITextFormatProxy
    {
        private readonly IStringFormatting _formatStringProvider;
        private DataValueType _usedValueCache_;
        private string _labelstrCache_;

        public override bool _isVisible()
        {
            // _visible is assigned rather than only returned, so once the label is missing or
            // empty it stays false on later calls.
            if (this._label == null || this._label == "")
            {
                _visible = false;
            }

            return base._isVisible();
        }

        public _CartesianAxisLabelView(IAxisView axisView, string label, DataValueType value, List<DataValueType> keys, List<string> wordSeparators = null) :
            base(axisView, label, value, keys, wordSeparators)
        {
            // One formatter is built with the coordinate system's plugins and is shared by every
            // _DataValueInfo this view returns.
            _formatStringProvider = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _getAxisView()._getCoordinateSystemView()._getCoordinateSystemDefinition()._pluginCollection);
        }

        protected string _getLabelFromTemplate()
        {
            var label = _getAxisView()._getDefinition()._option.labelTemplate;
            // The string is cached after the first template that resolves, and later calls return
            // it unchanged. If no template is found the cache stays null and the lookup repeats on
            // the next call.
            if (label != null && _labelstrCache_ == null)
            {
                string template = null;
                // Templates are indexed by key depth. One key uses index 0. With 3 keys and 2
                // templates, index 2 is past the end, so the last template is used. With no keys,
                // index is -1, so the first template is used.
                var index = _keys.Count - 1;
                if (index >= 0 && index < label.Count)
                {
                    template = label.get(index);
                }
                else
                {
                    if (label.Count > 0)
                    {
                        template = index >= label.Count ? label.get(label.Count - 1) : label.get(0);
                    }
                }
                if (template != null)
                {
                    _labelstrCache_ = _generateLabelByTemplate(template);
                }
            }

            return _labelstrCache_;
        }

        protected IDimensionValue _getDimensionValueByTick(double tick, IAxisView axisView)
        {
            List<IDimension> dimensions = axisView._getDimensions();
            // Dimensions are searched from last to first, and the first value exactly equal to the
            // tick is returned. If nothing matches, the result is null.
            for (int i = dimensions.Count - 1; i >= 0; --i)
            {
                foreach (IDimensionValue dimensionValue in dimensions.get(i)._dimensionValues())
                {
                    if (dimensionValue._value() == tick)
                    {
                        return dimensionValue;
                    }
                }
            }

            return null;
        }

        protected string _generateLabelByTemplate(string template)
        {
            _TemplateSyntaxEngine engine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var expression = engine.parse(template);
            List<IConfigPluginOption> options = null;
            var plugins = _getAxisView()._getCoordinateSystemView()._getCoordinateSystemDefinition()._pluginCollection;

            // This view, which implements the token, identifier and text format proxy interfaces,
            // is passed as the evaluation context, and no config plugin options are passed.
            return engine.evaluate(expression, this, options, plugins);
        }

        public IValue getTokenValue(string token, string path, double? index = null)
        {
            if (String.ReferenceEquals(token, null))
            {
                return null;
            }

            // For "value", the token string itself is converted to a data value. For "time", the
            // axis resolves the token against this label's keys. Any other path, or a time that
            // resolves to null, gives null.
            if (path == "value")
            {
                return new _DataValueInfo((DataValueType)token, _formatStringProvider);
            }

            if (path == "time")
            {
                var time = _getAxisView()._getTokenValue(token, _keys);
                if (time != null)
                {
                    // Remembered so _getDefaultFormat can ask the axis for a format that fits this
                    // value.
                    _usedValueCache_ = time;
                    return new _DataValueInfo(time, _formatStringProvider);
                }
            }
            return null;
        }

        public object getIdentifierValue(string identifier)
        {
            var @this = this;

            if (identifier == "label")
            {
                return @this;
            }

            // For example, "label.customProperties.color" binds the remainder "color" against this
            // view. The length check rejects the bare prefix with nothing after it.
            if (identifier.Length > "label.customProperties.".Length &&
                identifier.substring(0, "label.customProperties.".Length) == "label.customProperties." && @this != null)
            {
                _AnyValueBinding binding = new _AnyValueBinding(identifier.substring("label.customProperties.".Length));

                return binding._getValue(@this);
            }

            return null;
        }

        public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
        {
            // _usedValueCache_ only changes when a "time" token resolves, so before that it still
            // holds its initial value.
            return _getAxisView()._getLabelFormat(_usedValueCache_, _keys);
        }

        public string _getDefaultFormatType()
        {
            // Without a format option there is no default type, and the result is null.
            var format = _getAxisView()._getDefinition()._option.format;
            if (format == null)
            {
                return null;
            }

            return format.type;
        }

        public IStringFormatting _getStringFormatting()
        {
            return _formatStringProvider;
        }
    }
}
