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
    public class _ImageOverlayOption : _AnnotationOverlayOption, IImageOverlayOption
    {
        private double? _height = (double?)null;

        /// <summary>
        /// @en The height of image.<br />
        /// The default value is null.<br />
        /// @zh 图片高度（单位为像素）。<br />
        /// 默认值为null。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringAutoNumberConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, null, true)]
        public double? height
        {
            get
            {
                return this._height;
            }
            set
            {
                value = new _NumberOrNullValidator(false, 0, null, true, false, false, false).validate(value, exp.j(7), this);

                if (this._height != value) {
                    this._height = value;
                }
            }
        }

        private double? _width = (double?)null;

        /// <summary>
        /// @en The width of image.<br />
        /// The default value is null.<br />
        /// @zh 图片宽度（单位为像素）。<br />
        /// 默认值为null。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringAutoNumberConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, null, true)]
        public double? width
        {
            get
            {
                return this._width;
            }
            set
            {
                value = new _NumberOrNullValidator(false, 0, null, true, false, false, false).validate(value, exp.j(27), this);

                if (this._width != value) {
                    this._width = value;
                }
            }
        }

        private double? _angle = (double?)null;

        /// <summary>
		/// @en The rotated angle of image(in degree).<br />
		/// The default value is null.<br />
		/// @zh 图像旋转的角度（角度）。<br />
        /// 默认值为null。
		/// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? angle
        {
            get
            {
                return this._angle;
            }
            set
            {
                if (this._angle != value) {
                    this._angle = value;
                }
            }
        }

        private string _source = (string)null;

        /// <summary>
        /// @en The link address for downloading the image.<br />
        /// The default value is null.<br />
        /// @zh 用于下载图片的链接地址。<br />
        /// 默认值为null。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [Validator(typeof(_StringValidator), false, false)]
        public string source
        {
            get
            {
                return _source;
            }
            set
            {
                value = new _StringValidator(false, false).validate(value, exp.j(19), this);


                if (_source != value) {
                    _source = value;
                }
            }
        }

        // ==================================================== //
        // #region implements of IAnnotationOverlayOption
        /// <summary>
        /// @en Represents the Type of Annotation, Image.<br />
        /// The default value is "image".<br />
        /// @zh 注释项的类型，图片类型。<br />
        /// 默认值为"image"。
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type
        {
            get
            {
                return this.__type;
            }
            set
            {
            }
        }

        // #endregion
        // ==================================================== //

        /// <summary>
		/// Initializes a new instance of the <see cref="_ImageOverlayOption" /> class.
        /// </summary>
        /// <param name="option">The option JSON element.</param>
        /// <param name="strictMode">The value specifies whether or not to use strict mode.</param>
        public _ImageOverlayOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            this.__type = "image";
            this._height = (double?)null;
            this._width = (double?)null;
            _angle = (double?)null;
            _source = (string)null;

            if (option != null) JsonOption.to(this, option, _strictMode);
        }
    }
}
    ///#endregion
