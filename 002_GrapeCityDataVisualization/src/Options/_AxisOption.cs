using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents the axis parameters to use in a chart.
    /// </summary>
    public class _AxisOption : _Option, IAxisOption, IOption
    {
        private AxisType _type;
        private List<string> _plots;
        private string _title;
        private AxisPosition? _position;
        private OverlappingLabels? _overlappingLabels;
        private AxisPosition? _labels;
        private IValueOption _max;
        private IValueOption _min;
        private IFormatOption _format;
        private IValueScaleOption _scale;
        private bool? _percentage;
        private bool? _axisLine;
        private IStyleOption _style;
        private ITextStyleOption _textStyle;
        private ITextStyleOption _hoverStyle;
        private ILabelStyleOption _labelStyle;
        private ILabelStyleOption _titleStyle;
        private IAxisUnitOption _majorUnit;
        private IAxisUnitOption _minorUnit;
        private DateMode? _dateMode;
        private TickMark? _majorTicks;
        private TickMark? _minorTicks;
        private double? _majorTickSize;
        private double? _minorTickSize;
        private IStyleOption _majorTickStyle;
        private IStyleOption _minorTickStyle;
        private bool _majorGrid;
        private bool _minorGrid;
        private IStyleOption _majorGridStyle;
        private IStyleOption _minorGridStyle;
        private IStyleOption _lineStyle;
        private double? _origin;
        private bool? _reversed;
        private List<double?> _labelAngle;
        private double? _logBase;
        private HAlign? _labelAlignment;
        private IValueOption _width;
        private IValueOption _height;
        private IValueOption _maxHeight;
        private IValueOption _maxWidth;
        private double? _viewSize;
        private bool? _scrollbarVisible;
        private TickMark _groupGrid;
        private IStyleOption _groupGridStyle;
        private bool? _useActualMax;
        private bool? _useActualMin;
        private List<IRuleOption> _rules;
        private IUnitLabelOption _unitLabel;
        private List<IConfigPluginOption> _plugins;
        private double _axisPadding;
        private IPlotConfigTooltipOption _tooltip;
        private List<ITrackerOption> _trackers;
        private List<string> _labelTemplate;
        private string _name;

        /// <summary>
        /// Represents the type of axes.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(AxisType))]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(AxisType))]
        public AxisType type
        {
            get
            {
                return this._type;
            }
        
            set
            {
                if (this._type != value)
                {
                    this._type = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the plots attached to an axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonArrayStringArrayConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonStringStringArrayConverter), true, ",")]
        [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._NameArrayOptionValidator), false)]
        public List<string> plots
        {
            get
            {
                return this._plots;
            }
        
            set
            {
                value = new GrapeCity.DataVisualization.Chart._NameArrayOptionValidator(false).validate(value, nameof(plots), this);
                if (this._plots != value)
                {
                    this._plots = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the hints that will be displayed when the cursor is hovering over the axis of a chart.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_PlotConfigTooltipOption")]
        public IPlotConfigTooltipOption tooltip
        {
            get
            {
                return this._tooltip;
            }
        
            set
            {
                if (this._tooltip != value)
                {
                    this._tooltip = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the line indicators that move with the cursor in the plot area.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonArrayOptionArrayConverter), true, "_TrackerOption")]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionArrayConverter), true, "_TrackerOption")]
        [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._TrackerOptionsValidator), false, true)]
        public List<ITrackerOption> trackers
        {
            get
            {
                return this._trackers;
            }
        
            set
            {
                value = new GrapeCity.DataVisualization.Chart._TrackerOptionsValidator(false, true).validate(value, nameof(trackers), this);
                if (this._trackers != value)
                {
                    this._trackers = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the axis title.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonStringConverter), true)]
        public string title
        {
            get
            {
                return this._title;
            }
        
            set
            {
                if (this._title != value)
                {
                    this._title = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating the position of the axis. The default is Auto.
        /// </summary>
        /// <remarks>
        /// Available options of the position for axes are as follows:
        /// <list type="bullet">
        /// <item>AxisPosition.AUTO</item>
        /// <item>AxisPosition.START</item>
        /// <item>AxisPosition.END</item>
        /// <item>AxisPosition.HIDDEN (If using 'HIDDEN' as the position, there will be no axis tickmark and axis tick mark label.)</item>
        /// <item>AxisPosition.CENTER (Only applicable to the value axis. It is not recommended to use in bar charts.)</item>
        /// </list>
        /// Note for calculation of the object model property value: When the value of the position is "Auto", the position value is determined by the type of axis and the column of the axis and the implicit orientation of the coordinate system.
        /// <list type="bullet">
        /// <item>
        /// Title Text: When the value of the position is "Auto", the position value is determined by the type of axis.
        /// The default position of the value axis is "Start", and the default position of the category axis is "End".
        /// </item>
        /// <item>
        /// Axis Line: When the value of the position is "Auto", the position value is determined by the column of the axis and the implicit orientation of the coordinate system.
        /// For example, the default position of the horizontal axis on the left column is "Start", the default position of the horizontal axis on the multiple column is based on the mode type of the coordinate system.
        /// If it is an ordinary Cartesian coordinate system, the default position of the first horizontal axis on the multiple column is set to <see cref="AxisPosition.START" />.
        /// If it is a mixed pie coordinate system, the default position of the right horizontal axis is set to <see cref="AxisPosition.END" />.
        /// </item>
        /// <item>
        /// Tick Mark Text: When the value of the position is "Auto", the position value is determinate by axis position property value.
        /// The tick mark text and the axis share the same position.
        /// </item>
        /// </list>
        /// </remarks>
        /// <seealso cref="AxisPosition" />
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(AxisPosition))]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(AxisPosition))]
        public AxisPosition? position
        {
            get
            {
                return this._position;
            }
        
            set
            {
                if (this._position != value)
                {
                    this._position = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether to show axis text or not when the axis is overlapping.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(OverlappingLabels))]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(OverlappingLabels))]
        public OverlappingLabels? overlappingLabels
        {
            get
            {
                return this._overlappingLabels;
            }
        
            set
            {
                if (this._overlappingLabels != value)
                {
                    this._overlappingLabels = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating the position of the tick mark text.
        /// Default value is Auto.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(AxisPosition))]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(AxisPosition))]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonBooleanLabelsPositionConverter), true)]
        public AxisPosition? labels
        {
            get
            {
                return this._labels;
            }
        
            set
            {
                if (this._labels != value)
                {
                    this._labels = value;
                }
            }
        }
        
        /// <summary>
        /// Specifies the maximum value (data value) of the axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonNumberNumberValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonDateDateValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._AxisOptionMaxMinValueValidator), true)]
        public IValueOption max
        {
            get
            {
                return this._max;
            }
        
            set
            {
                value = new GrapeCity.DataVisualization.Chart._AxisOptionMaxMinValueValidator(true, true).validate(value, nameof(max), this);
                if (this._max != value)
                {
                    this._max = value;
                }
            }
        }
        
        /// <summary>
        /// Specifies the minimum value (data value) of the axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonNumberNumberValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonDateDateValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._AxisOptionMaxMinValueValidator), true, false)]
        public IValueOption min
        {
            get
            {
                return this._min;
            }
        
            set
            {
                value = new GrapeCity.DataVisualization.Chart._AxisOptionMaxMinValueValidator(true, false).validate(value, nameof(min), this);
                if (this._min != value)
                {
                    this._min = value;
                }
            }
        }
        
        /// <summary>
        /// Specifies the format string for axis labels.
        /// For more details, see format in description part.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonStringFormatOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_FormatOption")]
        public IFormatOption format
        {
            get
            {
                return this._format;
            }
        
            set
            {
                if (this._format != value)
                {
                    this._format = value;
                }
            }
        }
        
        /// <summary>
        /// Specifies a value scale type or not when the axis type is Value.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_ValueScaleOption")]
        public IValueScaleOption scale
        {
            get
            {
                return this._scale;
            }
        
            set
            {
                if (this._scale != value)
                {
                    this._scale = value;
                }
            }
        }
        
        /// <summary>
        /// Indicates if the axis labels should be displayed as percentages.
        /// This property applies only to axis with type Value. NOTE: It is not recommended to use when the custom aggregate formula is configured on the axis of the X-axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonBooleanConverter), true)]
        public bool? percentage
        {
            get
            {
                return this._percentage;
            }
        
            set
            {
                if (this._percentage != value)
                {
                    this._percentage = value;
                }
            }
        }
        
        /// <summary>
        /// Display the snap axis line. The default is true.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonBooleanConverter), true)]
        public bool? axisLine
        {
            get
            {
                return this._axisLine;
            }
        
            set
            {
                if (this._axisLine != value)
                {
                    this._axisLine = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the style of the axis line.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption style
        {
            get
            {
                return this._style;
            }
        
            set
            {
                if (this._style != value)
                {
                    this._style = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the style of the tick mark and label text.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption textStyle
        {
            get
            {
                return this._textStyle;
            }
        
            set
            {
                if (this._textStyle != value)
                {
                    this._textStyle = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the style of the tick mark and label text that are hovering over an axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption hoverStyle
        {
            get
            {
                return this._hoverStyle;
            }
        
            set
            {
                if (this._hoverStyle != value)
                {
                    this._hoverStyle = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the style of the axis label.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_LabelStyleOption")]
        public ILabelStyleOption labelStyle
        {
            get
            {
                return this._labelStyle;
            }
        
            set
            {
                if (this._labelStyle != value)
                {
                    this._labelStyle = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the style of the axis title.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_LabelStyleOption")]
        public ILabelStyleOption titleStyle
        {
            get
            {
                return this._titleStyle;
            }
        
            set
            {
                if (this._titleStyle != value)
                {
                    this._titleStyle = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the major unit configuration of an axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonNumberAxisUnitOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_AxisUnitOption")]
        public IAxisUnitOption majorUnit
        {
            get
            {
                return this._majorUnit;
            }
        
            set
            {
                if (this._majorUnit != value)
                {
                    this._majorUnit = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the minor unit configuration of an axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonNumberAxisUnitOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_AxisUnitOption")]
        public IAxisUnitOption minorUnit
        {
            get
            {
                return this._minorUnit;
            }
        
            set
            {
                if (this._minorUnit != value)
                {
                    this._minorUnit = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the DateMode to use for auto formatting.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(DateMode))]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(DateMode))]
        public DateMode? dateMode
        {
            get
            {
                return this._dateMode;
            }
        
            set
            {
                if (this._dateMode != value)
                {
                    this._dateMode = value;
                }
            }
        }
        
        /// <summary>
        /// The type of ticks to show on the axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(TickMark))]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(TickMark))]
        public TickMark? majorTicks
        {
            get
            {
                return this._majorTicks;
            }
        
            set
            {
                if (this._majorTicks != value)
                {
                    this._majorTicks = value;
                }
            }
        }
        
        /// <summary>
        /// The type of ticks to show on the axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(TickMark))]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(TickMark))]
        public TickMark? minorTicks
        {
            get
            {
                return this._minorTicks;
            }
        
            set
            {
                if (this._minorTicks != value)
                {
                    this._minorTicks = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the size of the major tick mark.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNumberConverter), true)]
        public double? majorTickSize
        {
            get
            {
                return this._majorTickSize;
            }
        
            set
            {
                if (this._majorTickSize != value)
                {
                    this._majorTickSize = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the size of the minor tick mark.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNumberConverter), true)]
        public double? minorTickSize
        {
            get
            {
                return this._minorTickSize;
            }
        
            set
            {
                if (this._minorTickSize != value)
                {
                    this._minorTickSize = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the pattern style of major tick marks.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption majorTickStyle
        {
            get
            {
                return this._majorTickStyle;
            }
        
            set
            {
                if (this._majorTickStyle != value)
                {
                    this._majorTickStyle = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the pattern style of minor tick marks.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption minorTickStyle
        {
            get
            {
                return this._minorTickStyle;
            }
        
            set
            {
                if (this._minorTickStyle != value)
                {
                    this._minorTickStyle = value;
                }
            }
        }
        
        /// <summary>
        /// Represents visibility of major grid lines of an axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonBooleanConverter), true)]
        public bool majorGrid
        {
            get
            {
                return this._majorGrid;
            }
        
            set
            {
                if (this._majorGrid != value)
                {
                    this._majorGrid = value;
                }
            }
        }
        
        /// <summary>
        /// Represents visibility of minor grid lines of an axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonBooleanConverter), true)]
        public bool minorGrid
        {
            get
            {
                return this._minorGrid;
            }
        
            set
            {
                if (this._minorGrid != value)
                {
                    this._minorGrid = value;
                }
            }
        }
        
        /// <summary>
        /// Represents pattern style of major grid lines when the 'majorGrid' visibility is true.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption majorGridStyle
        {
            get
            {
                return this._majorGridStyle;
            }
        
            set
            {
                if (this._majorGridStyle != value)
                {
                    this._majorGridStyle = value;
                }
            }
        }
        
        /// <summary>
        /// Represents pattern style of minor grid lines when the 'minorGrid' visibility is true.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption minorGridStyle
        {
            get
            {
                return this._minorGridStyle;
            }
        
            set
            {
                if (this._minorGridStyle != value)
                {
                    this._minorGridStyle = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the line represents the "0" value of the axis(Chart.Series.name) line. It is valid only when there are different
        /// scales in the same axis fragment.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption lineStyle
        {
            get
            {
                return this._lineStyle;
            }
        
            set
            {
                if (this._lineStyle != value)
                {
                    this._lineStyle = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the origin point of group grid lines.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNumberConverter), true)]
        public double? origin
        {
            get
            {
                return this._origin;
            }
        
            set
            {
                if (this._origin != value)
                {
                    this._origin = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the flip of values on an axis or not.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonBooleanConverter), true)]
        public bool? reversed
        {
            get
            {
                return this._reversed;
            }
        
            set
            {
                if (this._reversed != value)
                {
                    this._reversed = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the angles that the category axis label rotates clockwise.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonArrayNullableNumberArrayConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNumberNullableNumberArrayConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonStringLabelAngleConverter), true)]
        [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._LabelAngleValidator), false)]
        public List<double?> labelAngle
        {
            get
            {
                return this._labelAngle;
            }
        
            set
            {
                value = new GrapeCity.DataVisualization.Chart._LabelAngleValidator(false).validate(value, nameof(labelAngle), this);
                if (this._labelAngle != value)
                {
                    this._labelAngle = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the base of logarithm axis type. The default value is 10. Ignored for other axis types.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNumberConverter), true)]
        [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._LogBaseValidator), true)]
        public double? logBase
        {
            get
            {
                return this._logBase;
            }
        
            set
            {
                value = new GrapeCity.DataVisualization.Chart._LogBaseValidator(true).validate(value, nameof(logBase), this);
                if (this._logBase != value)
                {
                    this._logBase = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the alignment of labels within axis space horizontally or not. The default value is null.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(HAlign))]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(HAlign))]
        public HAlign? labelAlignment
        {
            get
            {
                return this._labelAlignment;
            }
        
            set
            {
                if (this._labelAlignment != value)
                {
                    this._labelAlignment = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating the width of the axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._ValueOptionWithPixelPercentageValidator), false, 0, 1)]
        public IValueOption width
        {
            get
            {
                return this._width;
            }
        
            set
            {
                value = new GrapeCity.DataVisualization.Chart._ValueOptionWithPixelPercentageValidator(false, 0, 1, false, false, false).validate(value, nameof(width), this);
                if (this._width != value)
                {
                    this._width = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating the height of the axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._ValueOptionWithPixelPercentageValidator), false, 0, 1)]
        public IValueOption height
        {
            get
            {
                return this._height;
            }
        
            set
            {
                value = new GrapeCity.DataVisualization.Chart._ValueOptionWithPixelPercentageValidator(false, 0, 1, false, false, false).validate(value, nameof(height), this);
                if (this._height != value)
                {
                    this._height = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the maximum width that is allowed for the axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._ValueOptionWithPixelPercentageValidator), false, 0, 1)]
        public IValueOption maxWidth
        {
            get
            {
                return this._maxWidth;
            }
        
            set
            {
                value = new GrapeCity.DataVisualization.Chart._ValueOptionWithPixelPercentageValidator(false, 0, 1, false, false, false).validate(value, nameof(maxWidth), this);
                if (this._maxWidth != value)
                {
                    this._maxWidth = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the maximum height that is allowed for the axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._ValueOptionWithPixelPercentageValidator), false, 0, 1)]
        public IValueOption maxHeight
        {
            get
            {
                return this._maxHeight;
            }
        
            set
            {
                value = new GrapeCity.DataVisualization.Chart._ValueOptionWithPixelPercentageValidator(false, 0, 1, false, false, false).validate(value, nameof(maxHeight), this);
                if (this._maxHeight != value)
                {
                    this._maxHeight = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the initial size of the view of the axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNumberConverter), false)]
        [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._NumberOrNullValidator), false, 0, 1, false, false, true, false)]
        public double? viewSize
        {
            get
            {
                return this._viewSize;
            }
        
            set
            {
                value = new GrapeCity.DataVisualization.Chart._NumberOrNullValidator(false, 0, 1, false, false, true, false).validate(value, nameof(viewSize), this);
                if (this._viewSize != value)
                {
                    this._viewSize = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the visibility of the scroll bar of axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonBooleanConverter), true)]
        public bool? scrollbarVisible
        {
            get
            {
                return this._scrollbarVisible;
            }
        
            set
            {
                if (this._scrollbarVisible != value)
                {
                    this._scrollbarVisible = value;
                }
            }
        }
        
        /// <summary>
        /// Specifies the type of vertical joints for the category fragment group grid. This property is valid only when the axis type is Category.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(TickMark))]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(TickMark))]
        public TickMark groupGrid
        {
            get
            {
                return this._groupGrid;
            }
        
            set
            {
                if (this._groupGrid != value)
                {
                    this._groupGrid = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the style of the vertical joints for the category fragment group grid. This property is valid only when the axis type is Category.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption groupGridStyle
        {
            get
            {
                return this._groupGridStyle;
            }
        
            set
            {
                if (this._groupGridStyle != value)
                {
                    this._groupGridStyle = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the visibility of the actual max of axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonBooleanConverter), true)]
        public bool? useActualMax
        {
            get
            {
                return this._useActualMax;
            }
        
            set
            {
                if (this._useActualMax != value)
                {
                    this._useActualMax = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the visibility of the actual min of axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonBooleanConverter), true)]
        public bool? useActualMin
        {
            get
            {
                return this._useActualMin;
            }
        
            set
            {
                if (this._useActualMin != value)
                {
                    this._useActualMin = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the rules of the axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonArrayOptionArrayConverter), true, "_RuleOption")]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionArrayConverter), true, "_RuleOption")]
        public List<IRuleOption> rules
        {
            get
            {
                return this._rules;
            }
        
            set
            {
                if (this._rules != value)
                {
                    this._rules = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the style of the unit label.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_UnitLabelOption")]
        public IUnitLabelOption unitLabel
        {
            get
            {
                return this._unitLabel;
            }
        
            set
            {
                if (this._unitLabel != value)
                {
                    this._unitLabel = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the plugins of the axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonArrayOptionArrayConverter), true, "_ConfigPluginOption")]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionArrayConverter), true, "_ConfigPluginOption")]
        public List<IConfigPluginOption> plugins
        {
            get
            {
                return this._plugins;
            }
        
            set
            {
                if (this._plugins != value)
                {
                    this._plugins = value;
                }
            }
        }
        
        /// <summary>
        /// Represents the padding of axis.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNumberConverter), true)]
        public double axisPadding
        {
            get
            {
                return this._axisPadding;
            }
        
            set
            {
                if (this._axisPadding != value)
                {
                    this._axisPadding = value;
                }
            }
        }
        
        /// <summary>
        /// The labelTemplate for axis label.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonArrayStringArrayConverter), true, true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonStringStringArrayConverter), true)]
        [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._StringArrayValidator), true, true, false, false)]
        public List<string> labelTemplate
        {
            get
            {
                return this._labelTemplate;
            }
        
            set
            {
                value = new GrapeCity.DataVisualization.Chart._StringArrayValidator(true, true, false, false, true, null).validate(value, nameof(labelTemplate), this);
                if (this._labelTemplate != value)
                {
                    this._labelTemplate = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating the name to identify the axis within the coordinate system. Must be unique.
        /// </summary>
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverter(typeof(GrapeCity.DataVisualization.Chart._JsonStringConverter), true)]
        public string name
        {
            get
            {
                return this._name;
            }
        
            set
            {
                if (this._name != value)
                {
                    this._name = value;
                }
            }
        }

        public _AxisOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            this._type = default(AxisType);
            this._groupGrid = TickMark.Outside;
            this._majorGrid = false;
            this._minorGrid = false;
            this._axisPadding = 0;
            if (option.HasValue)
            {
                GrapeCity.DataVisualization.Chart.JsonOption.to(this, option, strictMode);
            }
        }
    }
}
