using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using GrapeCity.DataVisualization.Chart;


namespace GrapeCity.DataVisualization.Options
{
    ///#region **************** implement ****************
    /**
	 * @hidden
	 * @internal
	 */
    public class _GradientPositionOption : _Option, IGradientPositionOption
    {
        // ==================================================== //
        // #region implements of IGradientPositionOption
        private GradientPositionKeyword _keyword = (GradientPositionKeyword)0;

		/// <summary>
		/// @en The value to specifies the position of a gradient color stop.<br />
		/// @zh 设置渐变颜色停靠点的位置。
		/// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(GradientPositionKeyword))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(GradientPositionKeyword))]
		public GradientPositionKeyword keyword
		{
			get
			{
				return _keyword;
			}
			set
			{
				if (_keyword != value) {
					_keyword = value;
				}
			}
		}

        private double _offset = (double)0;

		/// <summary>
		/// @en The value to specifies the fraction of the way along the gradient vector.<br />
        /// The default value is 0.<br />
		/// @zh 设置渐变颜色停靠点的位置。<br />
        /// 默认值为0。
		/// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		public double offset
		{
			get
			{
				return this._offset;
			}
			set
			{
				if (this._offset != value) {
					this._offset = value;
				}
			}
		}

        // #endregion
        // ==================================================== //

        // ==================================================== //
        // #region implements of ICloneable

        /// <inheritdoc />
        public IGradientPositionOption clone()
        {
            var ret = new _GradientPositionOption(null, _strictMode);
            ret._setOption(option());
            ret._keyword = this._keyword;
            ret._offset = this._offset;
            return ret;
        }

        // #endregion
        // ==================================================== //

        /// <summary>
		/// Initializes a new instance of the <see cref="_GradientPositionOption" /> class.
        /// </summary>
        /// <param name="option">The option JSON element.</param>
        /// <param name="strictMode">The value specifies whether or not to use strict mode.</param>
        public _GradientPositionOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            this._keyword = (GradientPositionKeyword)0;
            this._offset = (double)0;

            if (option != null) JsonOption.to(this, option, _strictMode);
        }
    }
}
    ///#endregion
