/*
 * Describes one rule action as a target element name and a list of property options, both filled
 * from JSON through the converters on each property.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 定义当条件满足时执行的修改.
    /// </summary>
    public class _RuleActionOption : _Option, IRuleActionOption
    {

        private string _targetElement;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string targetElement
        {
            get
            {
                return _targetElement;
            }
            set
            {
                if (_targetElement != value)
                {
                    _targetElement = value;
                }
            }
        }

        private List<IRuleActionPropertyOption> _properties;
        /// <summary>
        /// The list can come from a JSON array or from a single object, both built as
        /// _RuleActionPropertyOption, or from null; every converter here receives true as its first
        /// argument.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_RuleActionPropertyOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_RuleActionPropertyOption")]
        public List<IRuleActionPropertyOption> properties
        {
            get { return _properties; }
            set
            {
                if (_properties != value)
                {
                    _properties = value;
                }
            }
        }

        public _RuleActionOption(System.Nullable<System.Text.Json.JsonElement> option = null, bool? strictMode = null) : base(null,strictMode)
        {
            // Both fields start as null and no defaults are reset, so anything missing from the
            // JSON stays null; the option goes to JsonOption.to rather than to the base.
            _targetElement = null;
            _properties = null;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
