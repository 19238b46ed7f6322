using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _GlobalLegendOption : _Option, IGlobalLegendOption, IOption, ILegendsOption
    {
        private System.Nullable<GrapeCity.DataVisualization.Chart.Orientation> __orientation;
        private System.Nullable<LegendPosition> __position;
        private System.Nullable<Position> __titlePosition;
        private System.Nullable<bool> __wrapping;
        private ILegendStyleOption __style;
        private ITextStyleOption __textStyle;
        private ITextStyleOption __titleStyle;
        private ITextStyleOption __hoverStyle;
        private IPaddingOption __padding;
        private IPaddingOption __itemPadding;
        private System.Nullable<Position> __labelPosition;
        private System.Nullable<HAlign> __groupHAlign;
        private System.Nullable<VAlign> __groupVAlign;
        private System.Nullable<double> __left;
        private System.Nullable<double> __top;
        private System.Nullable<GrapeCity.DataVisualization.Chart.Orientation> __groupOrientation;
        private IPaddingOption __groupPadding;
        private IMarginOption __margin;
        private IValueOption __itemSpace;

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(GrapeCity.DataVisualization.Chart.Orientation))]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(GrapeCity.DataVisualization.Chart.Orientation))]
        public System.Nullable<GrapeCity.DataVisualization.Chart.Orientation> orientation
        {
            set
            {
                do
                {
                    var __old_value = __orientation;
                    var __value = value;
                    if (!(__old_value.HasValue && __old_value.Equals(__value)))
                    {
                        __orientation = value;
                    }
                    return;
                }
                while (false);
            }
            get
            {
                return __orientation;
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(LegendPosition))]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(LegendPosition))]
        public System.Nullable<LegendPosition> position
        {
            set
            {
                do
                {
                    var __old_value = this.__position;
                    var __value = value;
                    if (!(__old_value.HasValue && __old_value.Equals(__value)))
                    {
                        this.__position = value;
                    }
                    return;
                }
                while (false);
            }
            get
            {
                return this.__position;
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(Position))]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(Position))]
        public System.Nullable<Position> titlePosition
        {
            set
            {
                do
                {
                    var __old_value = __titlePosition;
                    var __value = value;
                    if (!(__old_value.HasValue && __old_value.Equals(__value)))
                    {
                        __titlePosition = value;
                    }
                    return;
                }
                while (false);
            }
            get
            {
                return __titlePosition;
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonBooleanConverter), true)]
        public System.Nullable<bool> wrapping
        {
            set
            {
                do
                {
                    var __old_value = __wrapping;
                    var __value = value;
                    if (!(__old_value.HasValue && __old_value.Equals(__value)))
                    {
                        __wrapping = value;
                    }
                    return;
                }
                while (false);
            }
            get
            {
                return __wrapping;
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), true, "_LegendStyleOption")]
        public ILegendStyleOption style
        {
            set
            {
                if (!ReferenceEquals(this.__style, value))
                {
                    this.__style = value;
                }
            }
            get
            {
                return this.__style;
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption textStyle
        {
            set
            {
                if (!ReferenceEquals(this.__textStyle, value))
                {
                    this.__textStyle = value;
                }
            }
            get
            {
                return this.__textStyle;
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption titleStyle
        {
            set
            {
                if (!ReferenceEquals(this.__titleStyle, value))
                {
                    this.__titleStyle = value;
                }
            }
            get
            {
                return this.__titleStyle;
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption hoverStyle
        {
            set
            {
                if (!ReferenceEquals(this.__hoverStyle, value))
                {
                    this.__hoverStyle = value;
                }
            }
            get
            {
                return this.__hoverStyle;
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonStringPaddingOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonNumberPaddingOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_PaddingOption", true)]
        public IPaddingOption padding
        {
            set
            {
                if (!ReferenceEquals(this.__padding, value))
                {
                    this.__padding = value;
                }
            }
            get
            {
                return this.__padding;
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonStringPaddingOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonNumberPaddingOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_PaddingOption", true)]
        public IPaddingOption itemPadding
        {
            set
            {
                if (!ReferenceEquals(this.__itemPadding, value))
                {
                    this.__itemPadding = value;
                }
            }
            get
            {
                return this.__itemPadding;
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(Position))]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(Position))]
        public System.Nullable<Position> labelPosition
        {
            set
            {
                do
                {
                    var __old_value = __labelPosition;
                    var __value = value;
                    if (!(__old_value.HasValue && __old_value.Equals(__value)))
                    {
                        __labelPosition = value;
                    }
                    return;
                }
                while (false);
            }
            get
            {
                return __labelPosition;
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(HAlign))]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(HAlign))]
        public System.Nullable<HAlign> groupHAlign
        {
            set
            {
                do
                {
                    var __old_value = __groupHAlign;
                    var __value = value;
                    if (!(__old_value.HasValue && __old_value.Equals(__value)))
                    {
                        __groupHAlign = value;
                    }
                    return;
                }
                while (false);
            }
            get
            {
                return __groupHAlign;
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(VAlign))]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(VAlign))]
        public System.Nullable<VAlign> groupVAlign
        {
            set
            {
                do
                {
                    var __old_value = __groupVAlign;
                    var __value = value;
                    if (!(__old_value.HasValue && __old_value.Equals(__value)))
                    {
                        __groupVAlign = value;
                    }
                    return;
                }
                while (false);
            }
            get
            {
                return __groupVAlign;
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNumberConverter), true)]
        [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._NumberOrNullValidator), true, 0, 1)]
        public System.Nullable<double> left
        {
            set
            {
                do
                {
                    var old_value = __left;
                    value = (new GrapeCity.DataVisualization.Chart._NumberOrNullValidator(true, new System.Nullable<double>(0.0), new System.Nullable<double>(1.0), false, false, false, false)).validate(value, "", this);
                    var __old_value = old_value;
                    var __value = value;
                    if (!(__old_value.HasValue && __old_value.Equals(__value)))
                    {
                        __left = value;
                    }
                    return;
                }
                while (false);
            }
            get
            {
                return __left;
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNumberConverter), true)]
        [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._NumberOrNullValidator), true, 0, 1)]
        public System.Nullable<double> top
        {
            set
            {
                do
                {
                    var old_value = __top;
                    value = (new GrapeCity.DataVisualization.Chart._NumberOrNullValidator(true, new System.Nullable<double>(0.0), new System.Nullable<double>(1.0), false, false, false, false)).validate(value, "", this);
                    var __old_value = old_value;
                    var __value = value;
                    if (!(__old_value.HasValue && __old_value.Equals(__value)))
                    {
                        __top = value;
                    }
                    return;
                }
                while (false);
            }
            get
            {
                return __top;
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), true)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonStringEnumConverter), true, typeof(GrapeCity.DataVisualization.Chart.Orientation))]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNumberEnumConverter), true, typeof(GrapeCity.DataVisualization.Chart.Orientation))]
        public System.Nullable<GrapeCity.DataVisualization.Chart.Orientation> groupOrientation
        {
            set
            {
                do
                {
                    var __old_value = __groupOrientation;
                    var __value = value;
                    if (!(__old_value.HasValue && __old_value.Equals(__value)))
                    {
                        __groupOrientation = value;
                    }
                    return;
                }
                while (false);
            }
            get
            {
                return __groupOrientation;
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonStringPaddingOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonNumberPaddingOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_PaddingOption", true)]
        public IPaddingOption groupPadding
        {
            set
            {
                if (!ReferenceEquals(this.__groupPadding, value))
                {
                    this.__groupPadding = value;
                }
            }
            get
            {
                return this.__groupPadding;
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonStringMarginOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonNumberMarginOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonObjectOptionConverter), false, "_MarginOption", true)]
        public IMarginOption margin
        {
            set
            {
                if (!ReferenceEquals(this.__margin, value))
                {
                    this.__margin = value;
                }
            }
            get
            {
                return this.__margin;
            }
        }

        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(GrapeCity.DataVisualization.Chart._JsonNullConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonNumberPixelValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonStringPixelValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart._JsonDeserializerConverterAttribute(typeof(_JsonObjectValueOptionConverter), false)]
        [GrapeCity.DataVisualization.Chart.Validator(typeof(GrapeCity.DataVisualization.Chart._ValueOptionWithPixelValidator), false)]
        public IValueOption itemSpace
        {
            set
            {
                value = (new GrapeCity.DataVisualization.Chart._ValueOptionWithPixelValidator(false)).validate(value, "", this);
                if (!ReferenceEquals(this.__itemSpace, value))
                {
                    this.__itemSpace = value;
                }
            }
            get
            {
                return this.__itemSpace;
            }
        }

        public _GlobalLegendOption(Nullable<JsonElement> option = null, Nullable<bool> strictMode = null) : base(null, strictMode)
        {
            this.__orientation = default(System.Nullable<GrapeCity.DataVisualization.Chart.Orientation>);
            this.__wrapping = default(System.Nullable<bool>);
            this.__position = default(System.Nullable<LegendPosition>);
            this.__titlePosition = default(System.Nullable<Position>);
            this.__labelPosition = default(System.Nullable<Position>);
            this.__groupHAlign = default(System.Nullable<HAlign>);
            this.__groupVAlign = default(System.Nullable<VAlign>);
            this.__left = default(System.Nullable<double>);
            this.__top = default(System.Nullable<double>);
            this.__groupOrientation = default(System.Nullable<GrapeCity.DataVisualization.Chart.Orientation>);
            this.__groupPadding = null;
            this.__margin = null;
            this.__itemSpace = null;
            this.__itemPadding = null;
            this.__padding = null;
            this.__style = null;
            this.__textStyle = null;
            this.__titleStyle = null;
            this.__hoverStyle = null;
            if (option != null)
            {
                GrapeCity.DataVisualization.Chart._Json.parseOption<_GlobalLegendOption>(this, option, strictMode);
            }
        }
    }
}
