/*
 * Base view for the items of a Cartesian reference band overlay. It resolves each stroke property
 * from the overlay option's style and falls back to a default style for any property the option
 * leaves unset. The fill colour comes from the owning overlay view. `_buildStyle` combines these
 * resolved values into one style object, and `_render` draws the item only when the render pass is
 * not a label pass.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseReferenceBandCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, IReferenceBandCartesianOverlayItemView where TOption : class, IReferenceBandOverlayOption where TDefinition : class, IOverlayDefinition where TOwnerView : class, IReferenceBandCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// The fallback style is created on the first call to `_defaultStyle` and shared by all
        /// later calls on this item.
        /// </summary>
        private IStyle _cachedDefaultStyle;

        public _BaseReferenceBandCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
        {
        }
        /// <summary>
        /// Label passes are skipped, so the band itself is drawn only during a non-label pass.
        /// </summary>
        public override void _render(IRender render, IRenderContext context)
        {
            if (!context._renderLabel)
            {
                base._render(render, context);
            }
        }
        /// <summary>
        /// If the option has a stroke, it is converted through `_OptionUtility`. If there is no
        /// style or no stroke, the default style's stroke is used.
        /// </summary>
        protected IColor _getStrokeColor()
        {
            IStyleOption strokeOption = _getOption().style;
            if (strokeOption != null && strokeOption.stroke != null)
            {
                return _OptionUtility._colorFromOption(strokeOption.stroke);
            }
            return _defaultStyle().stroke;
        }
        /// <summary>
        /// Unlike the stroke getters, the fill colour ignores this item's option style and always
        /// asks the owner view.
        /// </summary>
        protected IColor _getFillColor()
        {
            return _owner._fillColor();
        }
        protected double? _getStrokeWidth()
        {
            IStyleOption strokeOption = _getOption().style;
            if (strokeOption != null && strokeOption.strokeWidth != null)
            {
                return strokeOption.strokeWidth;
            }
            return _defaultStyle().strokeWidth;
        }
        /// <summary>
        /// An empty dash string counts as unset, just like null. So `""` falls back to the default
        /// dash instead of being passed through.
        /// </summary>
        protected string _getStrokeDash()
        {
            IStyleOption strokeOption = _getOption().style;
            if (strokeOption != null && strokeOption.strokeDasharray != null && strokeOption.strokeDasharray != "")
            {
                return strokeOption.strokeDasharray;
            }
            return _defaultStyle().strokeDasharray;
        }
        protected double? _getFillOpacity()
        {
            IStyleOption strokeOption = _getOption().style;
            if (strokeOption != null && strokeOption.fillOpacity != null)
            {
                return strokeOption.fillOpacity;
            }
            return _defaultStyle().fillOpacity;
        }
        protected double? _getStrokeOpacity()
        {
            IStyleOption strokeOption = _getOption().style;
            if (strokeOption != null && strokeOption.strokeOpacity != null)
            {
                return strokeOption.strokeOpacity;
            }
            return _defaultStyle().strokeOpacity;
        }
        /// <summary>
        /// The style is built with the `"solid"` argument and the value 1.
        /// </summary>
        protected IStyle _defaultStyle()
        {
            if (this._cachedDefaultStyle == null)
            {
                this._cachedDefaultStyle = _StyleUtility._buildStrokeStyle(default(double?), "solid", (double?)1, default(IOptionStrokeStyle), default(bool?));
            }
            return this._cachedDefaultStyle;
        }
        /// <summary>
        /// The blank style from `_StyleUtility` is overwritten field by field, so each property
        /// follows the option-then-default rule of its getter.
        /// </summary>
        protected IStyle _buildStyle()
        {
            IStyle style = _StyleUtility._buildStyle(default(double?), default(IOptionFillStyle), default(double?), default(IOptionStrokeStyle), default(double?), default(IOptionStrokeStyle), default(bool?));
            style.fillOpacity = this._getFillOpacity();
            style.fill = this._getFillColor();
            style.strokeOpacity = this._getStrokeOpacity();
            style.stroke = this._getStrokeColor();
            style.strokeWidth = this._getStrokeWidth();
            style.strokeDasharray = this._getStrokeDash();
            return style;
        }
    }
}
