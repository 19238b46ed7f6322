/*
 * Label view for a flow's title text. Measuring caps the suggested width at the option's maxWidth
 * and otherwise defers to the base measure. Its style is assembled in layers, applied in this
 * order: a color from the plot palette's default, replaced by the flow's series color when there
 * is one, then a cached default text fill, then the option's text style and style settings. Layout
 * hands the rectangle to the shared rankflow label layout policy.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _RankflowFlowTitleView
    /// </summary>
    public class _RankflowFlowTitleView : _BaseRankflowLabelView<IRankflowFlowView>
    {
        #region fileds

        IStyle _flowTitleStyle;

        #endregion

        #region constructor

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="ownerView"></param>
        /// <param name="flowTitle"></param>
        /// <param name="flowTitleOption"></param>
        public _RankflowFlowTitleView(
            IRankflowFlowView ownerView,
            string flowTitle,
            IRankflowPlotConfigTextOption flowTitleOption
        ) : base(ownerView, flowTitle, flowTitleOption)
        {
        }

        #endregion

        #region override methods

        /// <summary>
        /// _measure
        /// </summary>
        /// <param name="render"></param>
        /// <param name="suggestedSize"></param>
        /// <returns></returns>
        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            var size = suggestedSize.clone();
            // With no option or no maxWidth, the suggested width passes through unchanged. With
            // maxWidth 120 and a suggested width of 200, the base measures against 120.
            var maxWidth = _textOption?.maxWidth;
            if (maxWidth != null)
            {
                size.width = TypeScript.Math.min(size.width, maxWidth.Value);
            }
            return base._measure(render, size);
        }

        /// <summary>
        /// _buildStyle
        /// </summary>
        /// <param name="textOption"></param>
        protected override IStyle _buildStyle(IRankflowPlotConfigTextOption textOption)
        {
            IStyle style= _StyleUtility._buildStyle(); ;

            // The owner's colors go in first and the default text fill second, so both are applied
            // before any option settings.
            _StyleUtility._applyAllStyle(style, _getStyle(this._owner));
            _StyleUtility._applyAllStyle(style, _getDefaultStyle());
            // Without an option, only the owner's colors and the default text fill make up the
            // style.
            if (textOption != null)
            {
                _OptionUtility._applyTextStyleOption(style, textOption.textStyle);
                _OptionUtility._applyDataLabelStyleFromStyleOption(style, _textOption.style);
            }
            return style;
        }

        /// <summary>
        /// _getStyle
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        IStyle _getStyle(IRankflowFlowView owner)
        {
            // Stroke and fill are always set together to the same color, so the title takes on a
            // single flow color.
            IStyle style = _StyleUtility._buildStyle();
            //init color
            var color = default(IColor);
            //set defaultstyle color
            color = owner._getPlotView()._getPlotDefinition()._getPaletteColorProvider()._defaultColor();
            if (color!=null)
            {
                style.stroke = color;
                style.fill = color;
            }
            // The series color, when present, replaces the palette default. When both are null,
            // the style is returned with neither stroke nor fill set.
            var seriesColor = owner._getSeriesColor();
            //if select data is changed,update style
            if (seriesColor != null)
            {
                style.stroke = seriesColor;
                style.fill = seriesColor;
            }
            return style;
        }

        /// <summary>
        /// _getDefaultStyle
        /// </summary>
        protected override IStyle _getDefaultStyle()
        {
            // The default style is created on the first call and cached, so every style build
            // shares this one instance.
            if (_flowTitleStyle == null)
            {
                _flowTitleStyle= _StyleUtility._buildStyle();
                _flowTitleStyle.textFill = "#212A35";
            }
            return _flowTitleStyle;
        }
        /// <summary>
        /// _layoutContent
        /// </summary>
        /// <param name="render"></param>
        /// <param name="rectangle"></param>
        /// <param name="context"></param>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _measure(render, DrawingFactory.buildSize(rectangle.width, rectangle.height));
            var size = DrawingFactory.buildSize(rectangle.width, rectangle.height);
            _DefaultRankflowLabelViewLayoutPolicy._defaultLayoutPolicy._layoutRankflowLableView(render, rectangle, context, this, size);
        }

        #endregion
    }
}
