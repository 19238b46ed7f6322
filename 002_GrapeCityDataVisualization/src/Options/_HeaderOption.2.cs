using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using GrapeCity.DataVisualization.Chart;

using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Options
{
    ///#region **************** implement ****************
    /**
	 * @hidden
	 * @internal
	 */
    public class _HeaderOption : _Option, IHeaderOption
    {
        private string _title = (string)null;

        /// <summary>
        /// @en The title of the header.<br />
        /// The default value is null<br />
        /// @zh Header的标题。<br />
        /// 默认值为 null。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string title
        {
            get
            {
                return this._title;
            }
            set
            {
                if (this._title != value) {
                    this._title = value;
                }
            }
        }

        private IValueOption _height = (IValueOption)null;

        /// <summary>
        /// @en The height of the header component.<br />
        /// The default value is null.<br />
        /// @zh Header自身高度。<br />
        /// 默认值为null。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1)]
        public IValueOption height
        {
            get
            {
                return this._height;
            }
            set
            {
                value = new _ValueOptionWithPixelPercentageValidator(false, 0, 1, false, false, false).validate(value, exp.j(29), this);

                if (this._height != value) {
                    this._height = value;
                }
            }
        }

        private IValueOption _maxHeight = (IValueOption)null;

        /// <summary>
        /// @en The max height of the header component.<br />
        /// The default value is null.<br />
        /// @zh Header组件最大高度。<br />
        /// 默认值为null。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1)]
        public IValueOption maxHeight
        {
            get
            {
                return this._maxHeight;
            }
            set
            {
                value = new _ValueOptionWithPixelPercentageValidator(false, 0, 1, false, false, false).validate(value, exp.j(30), this);

                if (this._maxHeight != value) {
                    this._maxHeight = value;
                }
            }
        }

        private IPaddingOption _padding = (IPaddingOption)null;

        /// <summary>
        /// @en The padding of the header component.<br />
        /// The default value is null.<br />
        /// @zh Header组件内间距。<br />
        /// The default value is null.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PaddingOption", true)]
        public IPaddingOption padding
        {
            get
            {
                return _padding;
            }
            set
            {
                if (_padding != value) {
                    _padding = value;
                }
            }
        }

        private HAlign _hAlign = (HAlign)1;

        /// <summary>
        /// @en The alignment of the title in the horizontal directio.<br />
        /// @zh 标题横轴向对齐方式
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(HAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(HAlign))]
        public HAlign hAlign
        {
            get
            {
                return _hAlign;
            }
            set
            {
                if (_hAlign != value) {
                    _hAlign = value;
                }
            }
        }

        private VAlign _vAlign = (VAlign)1;

        /// <summary>
        /// @en The alignment of title in the vertical direction.<br />
        /// @zh 标题纵轴向对齐方式
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(VAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(VAlign))]
        public VAlign vAlign
        {
            get
            {
                return _vAlign;
            }
            set
            {
                if (_vAlign != value) {
                    _vAlign = value;
                }
            }
        }

        private IStyleOption _style = (IStyleOption)null;

        /// <summary>
		/// @en The style of the Header component.<br />
		/// The default value is null.<br />
		/// @zh Header 组件样式。<br />
        /// 默认值为 null。
		/// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption style
        {
            get
            {
                return this._style;
            }
            set
            {
                if (this._style != value) {
                    this._style = value;
                }
            }
        }

        private ITextStyleOption _textStyle = (ITextStyleOption)null;

        /// <summary>
        /// @en The text style of the header title.<br />
        /// The default value is null.<br />
        /// @zh 标题文字样式。<br />
        /// 默认值为null。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption textStyle
        {
            get
            {
                return this._textStyle;
            }
            set
            {
                if (this._textStyle != value) {
                    this._textStyle = value;
                }
            }
        }

        // ==================================================== //
        // #region implements of IHeaderOption
        private IValueOption _width = (IValueOption)null;

        /// <summary>
        /// @en The width of the Header component.<br />
        /// The default value is null.<br />
        /// @zh Header自身宽度。<br />
        /// 默认值为null。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringWithAutoPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectWithAutoValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageAutoValidator), false)]
        public IValueOption width
        {
            get
            {
                return this._width;
            }
            set
            {
                value = new _ValueOptionWithPixelPercentageAutoValidator(false).validate(value, exp.j(28), this);

                if (this._width != value) {
                    this._width = value;
                }
            }
        }

        // #endregion
        // ==================================================== //

        /// <summary>
		/// Initializes a new instance of the <see cref="_HeaderOption" /> class.
        /// </summary>
        /// <param name="option">The option JSON element.</param>
        /// <param name="strictMode">The value specifies whether or not to use strict mode.</param>
        public _HeaderOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            this._title = (string)null;
            this._height = (IValueOption)null;
            this._textStyle = (ITextStyleOption)null;
            _padding = (IPaddingOption)null;
            _hAlign = (HAlign)1;
            _vAlign = (VAlign)1;
            this._style = (IStyleOption)null;
            this._width = (IValueOption)null;
            this._maxHeight = (IValueOption)null;

            if (option != null) JsonOption.to(this, option, _strictMode);
        }
    }
}
    ///#endregion
