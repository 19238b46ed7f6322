/*
 * Produces the text of a cartesian axis label. The text can come from a label template that the
 * axis definition's option selects by how deep the label's key list is. Template evaluation calls
 * back into this view for token, identifier and format lookups, using the plugin collection of the
 * coordinate system definition. `getTokenValue` with path "Text" stores the resolved axis value,
 * and `_getDefaultFormat` later uses it to ask the axis for a label format. The string formatting
 * built in the constructor is shared by every value this view returns.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _CartesianAxisLabelView : _BaseAxisLabelView, ITemplateProxy, ITokenProxy, IQueryInterface, IIdentifierProxy, ITextFormatProxy
    {
        private readonly IStringFormatting _stringFormatting;

        /// <summary>
        /// Holds the generated template text. It is filled only when a template entry was found, so
        /// while it stays null each call repeats the lookup.
        /// </summary>
        private string _labelFromTemplateCache;
        protected string _getLabelFromTemplate()
        {
            var template = this._getAxisView()._getDefinition()._option.labelTemplate;
            if (template != null)
            {
                if (this._labelFromTemplateCache == null)
                {
                    string labelTemplate = null;
                    // The template is chosen by the last key position. For example, with 3 keys
                    // the index is 2: a 2-entry template falls back to its last entry, and 3 or
                    // more entries use entry 2. With no keys the index is -1, so entry 0 is used.
                    var index = this._keys.Count - 1;
                    if (index < template.Count && index >= 0)
                    {
                        labelTemplate = template[index];
                    }
                    else if (template.Count > 0)
                    {
                        labelTemplate = index >= template.Count ? template[template.Count - 1] : template[0];
                    }

                    if (labelTemplate != null)
                    {
                        this._labelFromTemplateCache = this._generateLabelByTemplate(labelTemplate);
                    }
                }
            }

            return this._labelFromTemplateCache;
        }

        public override bool _isVisible()
        {
            // A null or empty label forces the view hidden before the base check. Once set, the
            // flag stays false.
            if (this._label == null || this._label == "")
            {
                this._visible = false;
            }
            return base._isVisible();
        }

        /// <summary>
        /// Checks whether the tick exactly equals any dimension value, starting from the last
        /// dimension.
        /// </summary>
        protected bool _isTickHasValue(double tick, IAxisView axisView)
        {
            var dimensions = axisView._getDimensions();
            for (var dimensionIndex = dimensions.Count - 1; dimensionIndex >= 0; dimensionIndex--)
            {
                foreach (var dimensionValue in dimensions.get(dimensionIndex)._dimensionValues())
                {
                    var value = dimensionValue._value();
                    if (value == tick)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same search as `_isTickHasValue`, last dimension first, but returns the first
        /// matching value instead of true. It returns null when nothing equals the tick.
        /// </summary>
        protected IDimensionValue _getDimensionValueByTick(double tick, IAxisView axisView)
        {
            var dimensions = axisView._getDimensions();
            for (var dimensionIndex = dimensions.Count - 1; dimensionIndex >= 0; dimensionIndex--)
            {
                foreach (var dimensionValue in dimensions.get(dimensionIndex)._dimensionValues())
                {
                    if (dimensionValue._value() == tick)
                    {
                        return dimensionValue;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// An empty path returns the token itself as the value. The "Text" path asks the axis to
        /// resolve the token against this label's keys and records the result for
        /// `_getDefaultFormat`. Any other path, or an unresolved token, yields null.
        /// </summary>
        public IValue getTokenValue(string token, string path, double? index = default(double?))
        {
            if (token == null)
            {
                return null;
            }
            if (path == "")
            {
                return new _DataValueInfo(token, _stringFormatting);
            }
            else if (path == "Text")
            {
                var value = this._getAxisView()._getTokenValue(token, this._keys);
                if (value != null)
                {
                    this._value = value;
                    return new _DataValueInfo(value, _stringFormatting);
                }
            }
            return null;
        }

        public object getIdentifierValue(string identifier)
        {
            var target = this;
            if (identifier == "this")
            {
                return target;
            }
            else if (identifier.Length > 51 && identifier.substring(0, 51) == "TemplateEngine.Overlay.CartesianAxisLabelView.Prop.")
            {
                if (target != null)
                {
                    var __getValue = new _AnyValueBinding(identifier.substring(51));
                    return __getValue._getValue(target);
                }
            }
            return null;
        }

        protected string _generateLabelByTemplate(string template)
        {
            // The evaluation passes this view as the context, so the engine can call
            // `getTokenValue`, `getIdentifierValue` and the format methods. No predefined options
            // are supplied.
            var syntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var syntaxExpression = syntaxEngine.parse(template);
            List<IConfigPluginOption> predefinedOptions = null;
            var pluginCollection = this._getAxisView()._getCoordinateSystemView()._getCoordinateSystemDefinition()._pluginCollection;
            return syntaxEngine.evaluate(syntaxExpression, this, predefinedOptions, pluginCollection);
        }

        /// <summary>
        /// Set only by a successful "Text" token lookup. It stays unset until then, and
        /// `_getDefaultFormat` passes it to the axis together with the keys.
        /// </summary>
        private DataValueType _value;
        public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
        {
            return this._getAxisView()._getLabelFormat(this._value, this._keys);
        }
        public IStringFormatting _getStringFormatting()
        {
            return this._stringFormatting;
        }

        public string _getDefaultFormatType()
        {
            // Returns null when the axis option has no format, otherwise the format's type.
            var labelFormatOption = this._getAxisView()._getDefinition()._option.format;
            if (labelFormatOption == null)
            {
                return null;
            }
            return labelFormatOption.type;
        }


        public _CartesianAxisLabelView(IAxisView axisView, string label, DataValueType value, List<DataValueType> keys, List<string> wordSeparators = null)
            : base(axisView, label, value, keys, wordSeparators)
        {
            // Needs the axis view from the base constructor, because the plugin collection is
            // reached through it.
            this._stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._getAxisView()._getCoordinateSystemView()._getCoordinateSystemDefinition()._pluginCollection);
        }
    }
}
