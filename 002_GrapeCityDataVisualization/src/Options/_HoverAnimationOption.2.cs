using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using GrapeCity.DataVisualization.Chart;

using GrapeCity.DataVisualization.PhxScriptAdapter;
using Object=GrapeCity.DataVisualization.PhxScriptAdapter.Object;

namespace GrapeCity.DataVisualization.Options
{
    ///#region **************** implement ****************
    /**
	 * @hidden
	 * @internal
	 */
    public class _HoverAnimationOption : _AnimationOption, IHoverAnimationOption
    {
        // ==================================================== //
        // #region implements of IAnimationOption
		public override double startDelay
		{
			get
			{
				return this.__startDelay;
			}
			set
			{
				this.__startDelay = 0;
			}
		}

        // #endregion
        // ==================================================== //

        // ==================================================== //
        // #region implements of IHoverAnimationOption
        private IValueOption _scale = (IValueOption)null;

		/// <summary>
		/// @en The scale of element's hover effect with animation.<br />
        /// The default value is null.<br />
		/// @zh 使用动画时的图元mouseover效果大小值。<br />
        /// 默认值为null。
		/// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false, false, 0, null, true, false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false, 0, null, true, false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_AnimationScaleValidator), false)]
		public IValueOption scale
		{
			get
			{
				return this._scale;
			}
			set
			{
				value = new _AnimationScaleValidator(false).validate(value, exp.j(17), this);

				if (this._scale != value) {
					this._scale = value;
				}
			}
		}

        // #endregion
        // ==================================================== //

        /// <summary>
		/// Initializes a new instance of the <see cref="_HoverAnimationOption" /> class.
        /// </summary>
        /// <param name="option">The option JSON element.</param>
        /// <param name="strictMode">The value specifies whether or not to use strict mode.</param>
        public _HoverAnimationOption(JsonElement? option = null, bool? strictMode = null)
            : base(null, strictMode)
        {
            this._scale = (IValueOption)null;

            if (option != null) _Option._parseOption<_HoverAnimationOption>(this, option, _strictMode);
        }
    }
}
    ///#endregion
