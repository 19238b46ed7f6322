/*
 * Defines the settings shared by chart overlays: a type string, a display mode, a list of rules,
 * and load, update and hover animations. The constructor clears each of them to null. When a JSON
 * element is given, it then hands that element to deserialize together with the strict-mode flag.
 * The type property is virtual, so a derived overlay can pin its own type.
 */
#pragma warning disable 109
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Options
{
    public class _OverlayOption: _Option
		,IOverlayOption
    {
		protected string __type = default(string);
[_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { true })]
[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
		public virtual string type {
            get {return __type;}
            set {
				// Assigns whenever the stored type is null or differs from value; when it is equal
				// the value is already stored, so after any call the field equals value.
				if(__type == null || __type != value)
					__type = value;
            }
		}
		OverlayDisplay? __display = default(OverlayDisplay?);
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(OverlayDisplay) })]
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), new object[] { true, typeof(OverlayDisplay) })]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        public OverlayDisplay? display { get => this.__display;
            set {if (this.__display != value){this.__display = value;}}}
		List<IRuleOption> __rules = default(List<IRuleOption>);
		[_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), new object[] { true, "_RuleOption" })]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), new object[] { true, "_RuleOption" })]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        public List<IRuleOption> rules { get => this.__rules;
            set {if (this.__rules != value){this.__rules = value;}}}
		IAnimationOption __loadAnimation = default(IAnimationOption);
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), new object[] { true, "_AnimationOption" })]
		[_JsonDeserializerConverter(typeof(_JsonBooleanLoadingAnimationOptionConverter), new object[] { true })]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        public IAnimationOption loadAnimation { get => this.__loadAnimation;
            set {if (this.__loadAnimation != value){this.__loadAnimation = value;}}}
		IAnimationOption __updateAnimation = default(IAnimationOption);
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), new object[] { true, "_AnimationOption" })]
		[_JsonDeserializerConverter(typeof(_JsonBooleanAnimationOptionConverter), new object[] { true })]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        public IAnimationOption updateAnimation { get => this.__updateAnimation;
            set {if (this.__updateAnimation != value){this.__updateAnimation = value;}}}
		IHoverAnimationOption __hoverAnimation = default(IHoverAnimationOption);
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), new object[] { true, "_HoverAnimationOption" })]
		[_JsonDeserializerConverter(typeof(_JsonBooleanHoverAnimationOptionConverter), new object[] { true })]
		[Validator(typeof(_HoverAnimationOptionValidator), new object[] { false })]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        public IHoverAnimationOption hoverAnimation { get => this.__hoverAnimation;
            // The incoming value first goes through a new _HoverAnimationOptionValidator built
            // with false, along with the property name and this option. What gets stored is
            // whatever the validator returns, not the raw value.
            set {value = new _HoverAnimationOptionValidator(false).validate(value, @"hoverAnimation", this);if (this.__hoverAnimation != value){this.__hoverAnimation = value;}}}
		/// <summary>
		/// Passing null keeps _Option from deserializing, so the element is read only once, below,
		/// after the defaults are set.
		/// </summary>
		public _OverlayOption(JsonElement? option = null, bool? strictMode = null)
			:base(null, strictMode)
        {
            // Display, animations and type are written straight to their fields, while rules goes
            // through its setter. hoverAnimation is set on the field, so the validator does not
            // run for the null default.
            this.__display = default(OverlayDisplay?);this.rules = null;this.__loadAnimation = null;this.__updateAnimation = null;this.__type = null;this.__hoverAnimation = null;
		    if (option != null)
		    {
			    deserialize<_OverlayOption>(this, option, strictMode);
		    }
        }
    }
}
namespace GrapeCity.DataVisualization.Options
{
    public partial interface IOverlayOption: IOption
    {
        /// <summary>
        /// Implementations may override this setter, and the needle overlay ignores it, so a caller
        /// cannot rely on a write to type taking effect.
        /// </summary>
        string type { get; set; }
    }
}
