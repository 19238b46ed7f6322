/*
 * Holds legend settings as nullable fields behind public properties, each marked with attributes
 * that list the JSON converters allowed to produce its value. The constructor passes null and the
 * strict-mode flag to the base class, then hands this object and any supplied JSON element to
 * JsonOption.to. The setters for itemSpace, left and top first run a validator and store its
 * result. The other setters store the incoming value whenever it differs from the current one.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	/// <summary>
	/// Implements four option interfaces with one set of properties, so a reference to it under any
	/// of those interfaces reads and writes the same fields.
	/// </summary>
	public class _GlobalLegendOption : _Option, IGlobalLegendOption, IOption, ILegendsOption
	{
		private Orientation? fa = default;
		private LegendPosition? p = default;
		private Position? ge = default;
		private bool? gf = default;
		private ILegendStyleOption m;
		private ITextStyleOption ac;
		private ITextStyleOption af;
		private ITextStyleOption ad;
		private IPaddingOption gg;
		private IPaddingOption ek;
		private Position? gh = default;
		private HAlign? gi = default;
		private VAlign? gj = default;
		private double? gk = default;
		private double? gl = default;
		private Orientation? gm = default;
		private IPaddingOption gn;
		private IMarginOption go;
		private IValueOption gp;
		/// <summary>
		/// The converter list lets itemSpace come from JSON null, a number, a string or an object,
		/// each through its own converter, before the validator attribute applies.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonNumberPixelValueOptionConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonStringPixelValueOptionConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
		[Validator(typeof(_ValueOptionWithPixelValidator), false)]
		public IValueOption itemSpace
		{
			get { return gp; }
			set
			{
				// The validator's return value replaces the incoming value, so the field holds
				// whatever the validator gives back rather than the raw argument. The property
				// name and this object are passed along with the value.
				value = new GrapeCity.DataVisualization.Chart._ValueOptionWithPixelValidator(false).validate(value, "itemSpace", this);
				// On an interface type this is a reference comparison, so assigning the instance
				// already held changes nothing, while a different instance replaces it even if its
				// contents match.
				if (gp != value) gp = value;
			}
		}
		/// <summary>
		/// Margin accepts null, string, number or object JSON, with objects built as _MarginOption.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonStringMarginOptionConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonNumberMarginOptionConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_MarginOption", true)]
		public IMarginOption margin
		{
			get { return go; }
			set { if (go != value) go = value; }
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonStringPaddingOptionConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonNumberPaddingOptionConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PaddingOption", true)]
		public IPaddingOption groupPadding
		{
			get { return gn; }
			set { if (gn != value) gn = value; }
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Orientation))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Orientation))]
		public Orientation? groupOrientation
		{
			get { return gm; }
			set
			{
				// Lifted comparison on a nullable enum treats null and any value as different, so
				// assigning null over a set value clears it.
				if (gm != value)
				{
					gm = value;
				}
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberOrNullValidator), true, 0, 1)]
		public double? left
		{
			get { return gk; }
			set
			{
				// The bounds 0.0 and 1 here repeat the 0 and 1 in the Validator attribute above,
				// so a change to the range must be made in both places. A value such as 0.5 lies
				// inside them. As with itemSpace, the field takes the validator's result.
				value = new GrapeCity.DataVisualization.Chart._NumberOrNullValidator(true, 0.0, 1, false, false, false, false).validate(value, "left", this);
				if (gk != value)
				{
					gk = value;
				}
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberOrNullValidator), true, 0, 1)]
		public double? top
		{
			get { return gl; }
			set
			{
				// Uses the same validator settings as left; only the property name passed differs.
				value = new GrapeCity.DataVisualization.Chart._NumberOrNullValidator(true, 0.0, 1, false, false, false, false).validate(value, "top", this);
				if (gl != value)
				{
					gl = value;
				}
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(HAlign))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(HAlign))]
		public HAlign? groupHAlign
		{
			get { return gi; }
			set
			{
				if (gi != value)
				{
					gi = value;
				}
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(VAlign))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(VAlign))]
		public VAlign? groupVAlign
		{
			get { return gj; }
			set
			{
				if (gj != value)
				{
					gj = value;
				}
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Position))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Position))]
		public Position? labelPosition
		{
			get { return gh; }
			set
			{
				if (gh != value)
				{
					gh = value;
				}
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Orientation))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Orientation))]
		public Orientation? orientation
		{
			get { return fa; }
			set
			{
				if (fa != value)
				{
					fa = value;
				}
			}
		}
		/// <summary>
		/// Position uses the LegendPosition enum, while titlePosition and labelPosition use the
		/// separate Position enum.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(LegendPosition))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(LegendPosition))]
		public LegendPosition? position
		{
			get { return p; }
			set
			{
				if (p != value)
				{
					p = value;
				}
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Position))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Position))]
		public Position? titlePosition
		{
			get { return ge; }
			set
			{
				if (ge != value)
				{
					ge = value;
				}
			}
		}
		/// <summary>
		/// Null leaves wrapping unset, which is distinct from an explicit false.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
		public bool? wrapping
		{
			get { return gf; }
			set
			{
				if (gf != value)
				{
					gf = value;
				}
			}
		}
		/// <summary>
		/// Unlike textStyle, titleStyle and hoverStyle, both converter attributes on style pass
		/// true as their second argument, and objects are built as _LegendStyleOption.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), true, "_LegendStyleOption")]
		public ILegendStyleOption style
		{
			get { return m; }
			set { if (m != value) m = value; }
		}
		/// <summary>
		/// textStyle, titleStyle and hoverStyle share one converter setup that builds
		/// _TextStyleOption objects, but each keeps its own field, so setting one does not affect
		/// the others.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
		public ITextStyleOption textStyle
		{
			get { return ac; }
			set { if (ac != value) ac = value; }
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
		public ITextStyleOption titleStyle
		{
			get { return af; }
			set { if (af != value) af = value; }
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
		public ITextStyleOption hoverStyle
		{
			get { return ad; }
			set { if (ad != value) ad = value; }
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonStringPaddingOptionConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonNumberPaddingOptionConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PaddingOption", true)]
		public IPaddingOption padding
		{
			get { return ek; }
			set { if (ek != value) ek = value; }
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonStringPaddingOptionConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonNumberPaddingOptionConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PaddingOption", true)]
		public IPaddingOption itemPadding
		{
			get { return gg; }
			set { if (gg != value) gg = value; }
		}
		/// <summary>
		/// Both arguments are optional. With no JSON element, every field keeps its default of
		/// null. strictMode goes both to the base constructor and to JsonOption.to, so the flag
		/// given once controls both.
		/// </summary>
		public _GlobalLegendOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			// The null check on the nullable JsonElement skips JsonOption.to entirely when no
			// element is supplied.
			if (option != null)
			{
				JsonOption.to(this, option, strictMode);
			}
		}
	}
}
