/*
 * Holds settings shared by overlays: a type string, a nullable display mode, a list of rule
 * options and three animation options. Each property has a backing field, JSON converters declared
 * as attributes, and a setter that stores only a changed value; hoverAnimation also passes through
 * _HoverAnimationOptionValidator before storing. The constructor hands null to _Option, clears
 * every field, and applies the JSON element with JsonOption.to only afterwards, so parsed values
 * are not overwritten by the resets.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _OverlayOption : _Option, IOverlayOption
    {
        /// <summary>
        /// Protected so derived overlays can read or fix the type directly, bypassing the virtual
        /// type property.
        /// </summary>
        protected string __type;


        private OverlayDisplay? _display;


        private List<IRuleOption> _rules;


        /// <summary>
        /// Rules can arrive as a JSON array, null, or a single object; the array and object
        /// converters are both told to build _RuleOption items.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_RuleOption")]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_RuleOption")]
        public List<IRuleOption> rules
        {
            get
            {
                return _rules;
            }
            set
            {
                if (_rules != value)
                {
                    _rules = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public virtual string type
        {
            get
            {
                return __type;
            }
            set
            {
                // Any value different from the current one is stored, e.g. "line" replacing null
                // or null replacing "line".
                if (__type == null || __type != value)
                {
                    __type = value;
                }
            }
        }

        /// <summary>
        /// Display accepts null, an enum name string, or an enum number, each mapped to
        /// OverlayDisplay.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(OverlayDisplay))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(OverlayDisplay))]
        public OverlayDisplay? display
        {
            get
            {
                return _display;
            }
            set
            {
                if (_display != value)
                {
                    _display = value;
                }
            }
        }

        private IAnimationOption _loadAnimation;


        /// <summary>
        /// A boolean form here goes to a loading-specific converter, while updateAnimation uses a
        /// different boolean converter; objects become _AnimationOption in both.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanLoadingAnimationOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_AnimationOption")]
        public IAnimationOption loadAnimation
        {
            get
            {
                return _loadAnimation;
            }
            set
            {
                if (_loadAnimation != value)
                {
                    _loadAnimation = value;
                }
            }
        }

        private IAnimationOption _updateAnimation;


        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanAnimationOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_AnimationOption")]
        public IAnimationOption updateAnimation
        {
            get
            {
                return _updateAnimation;
            }
            set
            {
                if (_updateAnimation != value)
                {
                    _updateAnimation = value;
                }
            }
        }

        private IHoverAnimationOption _hoverAnimation;


        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanHoverAnimationOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_HoverAnimationOption")]
        [Validator(typeof(_HoverAnimationOptionValidator), false)]
        public IHoverAnimationOption hoverAnimation
        {
            get
            {
                return _hoverAnimation;
            }
            set
            {
                // The validator runs before the change check, so the stored value is whatever it
                // returns, which may differ from what the caller passed.
                value = new _HoverAnimationOptionValidator(false).validate(value, "hoverAnimation", this);
                if (_hoverAnimation != value)
                {
                    _hoverAnimation = value;
                }
            }
        }

        public _OverlayOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            _display = null;
            __type = null;
            _rules = null;
            _updateAnimation = null;
            _loadAnimation = null;
            _hoverAnimation = null;

            if (option.HasValue)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
