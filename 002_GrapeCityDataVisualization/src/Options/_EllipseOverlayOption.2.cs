/*
 * Defines option classes for an ellipse annotation overlay, a data encoding, an error-bar overlay
 * and the error values it can list, each holding settings read from JSON. Every constructor passes
 * null and the strict-mode flag to its base, stores each field's fallback value, and only then,
 * when a JsonElement is given, calls _JsonUtility.deserializeObject on itself so values from the
 * JSON can replace those fallbacks. Properties are backing-field accessors whose setters store a
 * value only when it differs, some after running it through a validator and keeping whatever the
 * validator returns. Deserializer attributes list the converters offered for each property, and
 * errorValues names _ErrorValueOption as the item type its converters build.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using Validator = GrapeCity.DataVisualization.Chart.Validator;
using Deserializer = GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute;

namespace GrapeCity.DataVisualization.Options
{
	#region Class _EllipseOverlayOption

	/// <summary>
	/// Ellipse overlay option; adds the two axis sizes and an optional rotation to the annotation
	/// overlay settings it inherits.
	/// </summary>
	public class _EllipseOverlayOption : _AnnotationOverlayOption, IEllipseOverlayOption
	{
		/// <summary>
		/// 获取或设置覆盖层类型。
		/// 回退值：Ellipse
		/// </summary>
		[Deserializer(typeof(_JsonNullConverter), true)]
		[Deserializer(typeof(_JsonStringConverter), true)]
		public override string type { get => __type /*[INIT:Ellipse]*/; set { } }
		/// <summary>
		/// Backing store for width; the getter returns it unchanged, so whatever the validator
		/// returned on the last assignment is what callers read.
		/// </summary>
		private double _width;
		/// <summary>
		/// 获取或设置椭圆的长轴宽度。
		/// 回退值：0
		/// </summary>
		[Deserializer(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberValidator), false, 0, null, true)]
		public double width { get => this._width /*[INIT:0]*/; set {
			// Each assignment is validated first and the returned value replaces the incoming one,
			// so a maintainer changing the limits must keep this call and the Validator attribute
			// above in step, since both carry the same arguments.
			value = new _NumberValidator(false, 0.0D, null, true, false).validate(value, "", this);
			// The store has no side effect, so this check only skips a redundant write; every
			// setter in this document follows the same pattern.
			if (this._width != value)
			{
				this._width = value;
			}
		} }
		private double _height;
		/// <summary>
		/// 获取或设置椭圆的短轴长度。
		/// 回退值：0
		/// </summary>
		[Deserializer(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberValidator), false, 0, null, true)]
		public double height { get => this._height /*[INIT:0]*/; set {
			value = new _NumberValidator(false, 0.0D, null, true, false).validate(value, "", this);
			if (this._height != value)
			{
				this._height = value;
			}
		} }
		/// <summary>
		/// Nullable so that "no angle given" stays distinct from an angle of zero; unlike width and
		/// height this setter applies no validator.
		/// </summary>
		private double? _angle;
		/// <summary>
		/// 获取或设置椭圆旋转角度。
		/// 回退值：null
		/// </summary>
		[Deserializer(typeof(_JsonNullConverter), true)]
		[Deserializer(typeof(_JsonNumberConverter), true)]
		public double? angle { get => this._angle /*[INIT:null]*/; set {
			if (this._angle != value)
			{
				this._angle = value;
			}
		} }

		/// <summary>
		/// The JsonElement is not forwarded to the base; it is applied here after this class's
		/// fields have their fallbacks, so the JSON overrides them rather than being overwritten.
		/// </summary>
		public _EllipseOverlayOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			__type = ""/*[INIT:Ellipse]*/;
			this._width = 0.0D/*[INIT:0]*/;
			this._height = 0.0D/*[INIT:0]*/;
			this._angle = null/*[INIT:null]*/;
			// With no JSON the object keeps only the fallbacks set above.
			if (option != null)
			{
				_JsonUtility.deserializeObject(this, option, strictMode);
			}
		}
	}

	#endregion

	#region Class _EncodingOption

	/// <summary>
	/// Names a data field and its title text; both are optional strings with no validation.
	/// </summary>
	public class _EncodingOption : _Option, IEncodingOption
	{
		private string? _field;
		/// <summary>
		/// 获取或设置编码的名称，它与选项集中的 dataFields 中的项目名称一致。
		/// 回退值：null
		/// </summary>
		[Deserializer(typeof(_JsonNullConverter), true)]
		[Deserializer(typeof(_JsonStringConverter), true)]
		public string? field { get => this._field /*[INIT:null]*/; set {
			if (this._field != value)
			{
				this._field = value;
			}
		} }
		private string? _label;
		/// <summary>
		/// 获取或设置编码的标题文本。将在坐标轴标题应用此值。
		/// 回退值：null
		/// </summary>
		[Deserializer(typeof(_JsonNullConverter), true)]
		[Deserializer(typeof(_JsonStringConverter), true)]
		public string? label { get => this._label /*[INIT:null]*/; set {
			if (this._label != value)
			{
				this._label = value;
			}
		} }

		/// <summary>
		/// Fields are reset before deserialization for the same reason as in the ellipse
		/// constructor: later JSON values must win.
		/// </summary>
		public _EncodingOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			this._field = null/*[INIT:null]*/;
			this._label = null/*[INIT:null]*/;
			if (option != null)
			{
				_JsonUtility.deserializeObject(this, option, strictMode);
			}
		}
	}

	#endregion

	#region Class _ErrorBarOption

	/// <summary>
	/// Error-bar overlay option; its type setter, like the ellipse one, ignores assignments, so
	/// type always reports the __type stored by the constructor.
	/// </summary>
	public class _ErrorBarOption : _OverlayOption, IErrorBarOption
	{
		/// <summary>
		/// 获取或设置覆盖层类型。
		/// 回退值：ErrorBar
		/// </summary>
		[Deserializer(typeof(_JsonNullConverter), true)]
		[Deserializer(typeof(_JsonStringConverter), true)]
		public override string type { get => __type /*[INIT:ErrorBar]*/; set { } }
		/// <summary>
		/// Converters accept the list either as an array or as an object form, in both cases
		/// building _ErrorValueOption items.
		/// </summary>
		private List<IErrorValueOption> _errorValues;
		/// <summary>
		/// 获取或设置编码的误差值。误差值参考数据值的偏移，在偏移之前需要先对数据聚合。
		/// 回退值：null
		/// </summary>
		[Deserializer(typeof(_JsonNullConverter), true)]
		[Deserializer(typeof(_JsonArrayOptionArrayConverter), true, "_ErrorValueOption")]
		[Deserializer(typeof(_JsonObjectOptionArrayConverter), true, "_ErrorValueOption")]
		public List<IErrorValueOption>? errorValues { get => this._errorValues /*[INIT:null]*/; set {
			// The comparison is by reference, so assigning a different list with the same items
			// still replaces the stored list.
			if (this._errorValues != value)
			{
				this._errorValues = value;
			}
		} }
		private string? _errorField;
		/// <summary>
		/// 获取或设置编码误差值的数据字段名。
		/// 回退值：null
		/// </summary>
		[Deserializer(typeof(_JsonNullConverter), true)]
		[Deserializer(typeof(_JsonStringConverter), true)]
		public string? errorField { get => this._errorField /*[INIT:null]*/; set {
			if (this._errorField != value)
			{
				this._errorField = value;
			}
		} }
		private Aggregate _aggregate;
		/// <summary>
		/// 获取或设置聚合方式。
		/// 回退值：Count
		/// </summary>
		[Deserializer(typeof(_JsonStringEnumConverter), true, typeof(Aggregate))]
		[Deserializer(typeof(_JsonNumberEnumConverter), true, typeof(Aggregate))]
		public Aggregate aggregate { get => this._aggregate /*[INIT:Count]*/; set {
			if (this._aggregate != value)
			{
				this._aggregate = value;
			}
		} }
		private List<DataValueType> _detailKey;
		/// <summary>
		/// 获取或设置添加额外的数据值分组信息。
		/// 回退值：null
		/// </summary>
		[Deserializer(typeof(_JsonArrayDataValueTypeArrayConverter), true)]
		[Deserializer(typeof(_JsonDataValueTypeArrayConverter), true)]
		public List<DataValueType>? detailKey { get => this._detailKey /*[INIT:null]*/; set {
			// A null assignment is turned into a one-item list holding null, so after any
			// assignment the getter returns a list; before the first assignment the constructor's
			// null is still returned, because it writes the field directly.
			var copy = value ?? (new List<DataValueType>() { null });
			if (this._detailKey != copy)
			{
				this._detailKey = copy;
			}
		} }
		private DetailLevel _detailLevel;
		/// <summary>
		/// 获取或设置添加额外的细分信息。
		/// 回退值：Total
		/// </summary>
		[Deserializer(typeof(_JsonStringEnumConverter), true, typeof(DetailLevel))]
		[Deserializer(typeof(_JsonNumberEnumConverter), true, typeof(DetailLevel))]
		[Validator(typeof(_ExcludeDetailLevelValueValidator), false, DetailLevel.Total, DetailLevel.Trellis)]
		public DetailLevel detailLevel { get => this._detailLevel /*[INIT:Total]*/; set {
			// The excluding validator is built with Total and Trellis; its result, not the raw
			// value, is what gets stored, matching the Validator attribute's arguments.
			value = new _ExcludeDetailLevelValueValidator(false, DetailLevel.Total, DetailLevel.Trellis).validate(value, "", this);
			if (this._detailLevel != value)
			{
				this._detailLevel = value;
			}
		} }
		private List<string> _field;
		/// <summary>
		/// 获取或设置编码对应的数据项的数据项 id。
		/// 回退值：null
		/// </summary>
		[Deserializer(typeof(_JsonArrayStringArrayConverter), true)]
		[Deserializer(typeof(_JsonNullConverter), true)]
		[Deserializer(typeof(_JsonStringStringArrayConverter), true, ",")]
		[Validator(typeof(_StringArrayValidator), true)]
		public List<string>? field { get => this._field /*[INIT:null]*/; set {
			// Validated the same way as width, with the returned list stored; the string converter
			// above receives a comma as its extra argument.
			value = new _StringArrayValidator(true, false, false, true, true, null).validate(value, "", this);
			if (this._field != value)
			{
				this._field = value;
			}
		} }
		private ErrorBarOrientation _orientation;
		/// <summary>
		/// 获取或设置纵向(竖直)或横向(水平)误差线。
		/// 回退值：Vertical
		/// </summary>
		[Deserializer(typeof(_JsonStringEnumConverter), true, typeof(ErrorBarOrientation))]
		[Deserializer(typeof(_JsonNumberEnumConverter), true, typeof(ErrorBarOrientation))]
		public ErrorBarOrientation orientation { get => this._orientation /*[INIT:Vertical]*/; set {
			if (this._orientation != value)
			{
				this._orientation = value;
			}
		} }
		/// <summary>
		/// Unlike the other fields, the fallback here is true, so end caps show unless the JSON or
		/// a caller turns them off.
		/// </summary>
		private bool _endCap;
		/// <summary>
		/// 获取或设置是否在误差线端点显示限值。
		/// 回退值：true
		/// </summary>
		[Deserializer(typeof(_JsonBooleanConverter), true)]
		public bool endCap { get => this._endCap /*[INIT:true]*/; set {
			if (this._endCap != value)
			{
				this._endCap = value;
			}
		} }
		private string? _label;
		/// <summary>
		/// 获取或设置编码的标题文本。将在坐标轴标题应用此值。
		/// 回退值：null
		/// </summary>
		[Deserializer(typeof(_JsonNullConverter), true)]
		[Deserializer(typeof(_JsonStringConverter), true)]
		public string? label { get => this._label /*[INIT:null]*/; set {
			if (this._label != value)
			{
				this._label = value;
			}
		} }
		private IStyleOption? _style;
		/// <summary>
		/// 获取或设置误差线的图形样式。
		/// 回退值：null
		/// </summary>
		[Deserializer(typeof(_JsonNullConverter), true)]
		[Deserializer(typeof(_JsonObjectStyleOptionConverter), true)]
		public IStyleOption? style { get => this._style /*[INIT:null]*/; set {
			if (this._style != value)
			{
				this._style = value;
			}
		} }
		private ErrorBarErrorType _errorType;
		/// <summary>
		/// 获取或设置误差的计算方式，误差可以是固定值、百分比，也可使用标准差、标准差平均值或选项集数据值的方差。
		/// 回退值：FixedValue
		/// </summary>
		[Deserializer(typeof(_JsonStringEnumConverter), true, typeof(ErrorBarErrorType))]
		[Deserializer(typeof(_JsonNumberEnumConverter), true, typeof(ErrorBarErrorType))]
		public ErrorBarErrorType errorType { get => this._errorType /*[INIT:FixedValue]*/; set {
			if (this._errorType != value)
			{
				this._errorType = value;
			}
		} }
		private ErrorBarDirection _direction;
		/// <summary>
		/// 获取或设置误差线方向，包含：正负两方向，仅正方向，仅负方向
		/// 回退值：Both
		/// </summary>
		[Deserializer(typeof(_JsonStringEnumConverter), true, typeof(ErrorBarDirection))]
		[Deserializer(typeof(_JsonNumberEnumConverter), true, typeof(ErrorBarDirection))]
		public ErrorBarDirection direction { get => this._direction /*[INIT:Both]*/; set {
			if (this._direction != value)
			{
				this._direction = value;
			}
		} }
		/// <summary>
		/// Per its own comment this base value matters only for the fixed-value error type; the
		/// class itself does not link the two properties.
		/// </summary>
		private double? _value;
		/// <summary>
		/// 获取或设置误差的基准值，当编码误差块类型为 FixValue 时有效。
		/// 回退值：null
		/// </summary>
		[Deserializer(typeof(_JsonNullConverter), true)]
		[Deserializer(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberOrNullValidator), false, 0, null)]
		public double? value { get => this._value /*[INIT:null]*/; set {
			// Inside this setter the keyword value is the incoming assignment, not the property;
			// the validator's result replaces it before comparison.
			value = new _NumberOrNullValidator(false, 0.0D, null, false, false, false, false).validate(value, "", this);
			if (this._value != value)
			{
				this._value = value;
			}
		} }

		/// <summary>
		/// Sets __type to "ErrorBar" directly, since the type setter discards writes, then gives
		/// all thirteen fields their fallbacks before any JSON is applied.
		/// </summary>
		public _ErrorBarOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			__type = "ErrorBar"/*[INIT:ErrorBar]*/;
			this._errorValues = null/*[INIT:null]*/;
			this._errorField = null/*[INIT:null]*/;
			this._aggregate = Aggregate.Count/*[INIT:Count]*/;
			this._detailKey = null/*[INIT:null]*/;
			this._detailLevel = DetailLevel.Total/*[INIT:Total]*/;
			this._field = null/*[INIT:null]*/;
			this._orientation = ErrorBarOrientation.Vertical/*[INIT:Vertical]*/;
			this._endCap = true/*[INIT:true]*/;
			this._label = null/*[INIT:null]*/;
			this._style = null/*[INIT:null]*/;
			this._errorType = ErrorBarErrorType.FixedValue/*[INIT:FixedValue]*/;
			this._direction = ErrorBarDirection.Both/*[INIT:Both]*/;
			this._value = null/*[INIT:null]*/;
			// Deserialization runs last, so enum, list and style values from the JSON override the
			// fallbacks just written.
			if (option != null)
			{
				_JsonUtility.deserializeObject(this, option, strictMode);
			}
		}
	}

	#endregion

	#region Class _ErrorValueOption

	/// <summary>
	/// One error entry with separate negative and positive amounts; either may stay null.
	/// </summary>
	public class _ErrorValueOption : _Option, IErrorValueOption
	{
		private double? _negative;
		/// <summary>
		/// 获取或设置负误差值。
		/// 回退值：null
		/// </summary>
		[Deserializer(typeof(_JsonNullConverter), true)]
		[Deserializer(typeof(_JsonNumberConverter), true)]
		public double? negative { get => this._negative /*[INIT:null]*/; set {
			if (this._negative != value)
			{
				this._negative = value;
			}
		} }
		private double? _positive;
		/// <summary>
		/// 获取或设置正误差值。
		/// 回退值：null
		/// </summary>
		[Deserializer(typeof(_JsonNullConverter), true)]
		[Deserializer(typeof(_JsonNumberConverter), true)]
		public double? positive { get => this._positive /*[INIT:null]*/; set {
			if (this._positive != value)
			{
				this._positive = value;
			}
		} }

		/// <summary>
		/// Fields start null and are filled only from the JSON; the order of the two assignments
		/// has no effect.
		/// </summary>
		public _ErrorValueOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			this._positive = null/*[INIT:null]*/;
			this._negative = null/*[INIT:null]*/;
			if (option != null)
			{
				_JsonUtility.deserializeObject(this, option, strictMode);
			}
		}
	}

	#endregion
}
