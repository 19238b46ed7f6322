/*
 * Holds the padding for the four sides of an element, each as an IValueOption. Every side's setter
 * first runs the value through a fresh _ValueOptionWithPixelValidator, passing the side's name and
 * this option, and stores whatever comes back. The constructor clears all four sides to null and
 * then deserializes any given JSON element into the instance with the strict-mode flag.
 */
#pragma warning disable 109
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Options
{
    public class _PaddingOption: _Option
		,IPaddingOption
    {
		/// <summary>
		/// Protected and paired with a virtual property, so a subclass can read the raw field or
		/// override left entirely.
		/// </summary>
		protected IValueOption __left = default(IValueOption);
		[Validator(typeof(_ValueOptionWithPixelValidator), new object[] { false })]
		[_JsonDeserializerConverter(typeof(_JsonNumberPixelValueOptionConverter), new object[] { false })]
		[_JsonDeserializerConverter(typeof(_JsonStringPixelValueOptionConverter), new object[] { false, false })]
		[_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), new object[] { false })]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { false })]
		public virtual IValueOption left {
            get {return __left;}
            set {
				// Validation happens before the change check, so the comparison uses the validated
				// value, which may differ from the one assigned.
				value = new _ValueOptionWithPixelValidator(false).validate(value,  @"left", this);
				if(__left != value)
					__left = value;
            }
		}
		protected IValueOption __top = default(IValueOption);
		[Validator(typeof(_ValueOptionWithPixelValidator), new object[] { false })]
		[_JsonDeserializerConverter(typeof(_JsonNumberPixelValueOptionConverter), new object[] { false })]
		[_JsonDeserializerConverter(typeof(_JsonStringPixelValueOptionConverter), new object[] { false, false })]
		[_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), new object[] { false })]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { false })]
		public virtual IValueOption top {
            get {return __top;}
            set {
				value = new _ValueOptionWithPixelValidator(false).validate(value,  @"top", this);
				if(__top != value)
					__top = value;
            }
		}
		protected IValueOption __right = default(IValueOption);
		[Validator(typeof(_ValueOptionWithPixelValidator), new object[] { false })]
		[_JsonDeserializerConverter(typeof(_JsonNumberPixelValueOptionConverter), new object[] { false })]
		[_JsonDeserializerConverter(typeof(_JsonStringPixelValueOptionConverter), new object[] { false, false })]
		[_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), new object[] { false })]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { false })]
		public virtual IValueOption right {
            get {return __right;}
            set {
				value = new _ValueOptionWithPixelValidator(false).validate(value,  @"right", this);
				if(__right != value)
					__right = value;
            }
		}
		protected IValueOption __bottom = default(IValueOption);
		[Validator(typeof(_ValueOptionWithPixelValidator), new object[] { false })]
		[_JsonDeserializerConverter(typeof(_JsonNumberPixelValueOptionConverter), new object[] { false })]
		[_JsonDeserializerConverter(typeof(_JsonStringPixelValueOptionConverter), new object[] { false, false })]
		[_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), new object[] { false })]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { false })]
		public virtual IValueOption bottom {
            get {return __bottom;}
            set {
				value = new _ValueOptionWithPixelValidator(false).validate(value,  @"bottom", this);
				if(__bottom != value)
					__bottom = value;
            }
		}
		/// <summary>
		/// Passing null to the base keeps _Option from deserializing before the fields are cleared
		/// below; otherwise the clearing would wipe out the parsed values.
		/// </summary>
		public _PaddingOption(JsonElement? option = null, bool? strictMode = null)
			:base(null, strictMode)
        {
            // The defaults go straight into the protected fields, so the validator is not called
            // for these nulls; only assignments through left, top, right or bottom are validated.
            this.__left = null;this.__top = null;this.__right = null;this.__bottom = null;
		    if (option != null)
		    {
			    deserialize<_PaddingOption>(this, option, strictMode);
		    }
        }
    }
}
namespace GrapeCity.DataVisualization.Options
{
    public partial interface IPaddingOption
    {
    }
}
