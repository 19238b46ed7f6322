/*
 * Shows a flow's title text as a label in a rankflow plot. Measuring narrows the suggested width
 * to the option's maxWidth when one is set. The style is built in layers: a cached default with
 * black text, then the flow's color, then the option's text style and label style, so later layers
 * override earlier ones. Layout measures against the given rectangle and then hands the whole
 * rectangle to the shared default rankflow label layout policy for placement.
 */
using System;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Components;
using GrapeCity.DataVisualization.Chart.CSharp;
using GrapeCity.DataVisualization.Chart.Data;
using GrapeCity.DataVisualization.Chart.Options;
using GrapeCity.DataVisualization.TypeScript;

using jQueryLib = GrapeCity.DataVisualization.Chart.Components.jQueryLib;

namespace GrapeCity.DataVisualization.Chart

{
    public class _RankflowFlowTitleView : _BaseRankflowLabelView<IRankflowFlowView>
    {
        /// <summary>
        /// Built on the first call to _getDefaultStyle and reused by every later style build of
        /// this view.
        /// </summary>
        private IStyle _defaultStyle;
        public _RankflowFlowTitleView(IRankflowFlowView ownerView, string flowTitle, GrapeCity.DataVisualization.Options.IRankflowPlotConfigTextOption flowTitleOption)
:base(ownerView, flowTitle, flowTitleOption)
        {

        }
        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            var size = suggestedSize.clone();

            // Null when there is no option or the option sets no maxWidth; in that case the
            // suggested size passes to the base unchanged.
            var maxWidth = _textOption == null ? (Double?)null : _textOption.maxWidth;
            if (maxWidth != null)
            {
                // For example, a suggested width of 200 with maxWidth 120 measures at 120, while
                // maxWidth 300 leaves 200 as it is.
                size.width = GrapeCity.DataVisualization.TypeScript.Math.min(size.width, (System.Double)maxWidth.Value);
            }

            return base._measure(render, size);
        }
        protected override IStyle _buildStyle(GrapeCity.DataVisualization.Options.IRankflowPlotConfigTextOption textOption)
        {
            // Starts from an empty style so that each applied layer only overrides what it sets;
            // the option layers come last and so take precedence over the defaults and the flow
            // color.
            IStyle style = _StyleUtility._buildStyle(default(double?), null, default(double?), null, default(double?), null, default(bool?));

            _StyleUtility._applyAllStyle(style, this._getDefaultStyle());
            _StyleUtility._applyAllStyle(style, this._buildFlow(_owner));
            if (textOption != null)
            {
                _OptionUtility._applyTextStyleOption(style, textOption.textStyle);
                _OptionUtility._applyDataLabelStyleFromStyleOption(style, _textOption.style);
            }
            return style;
        }
        private IStyle _buildFlow(IRankflowFlowView rankFlowView)
        {
            IStyle style = _StyleUtility._buildStyle(default(double?), null, default(double?), null, default(double?), null, default(bool?));
            // The palette's default color is applied first and the flow's own color, when set,
            // replaces it; stroke and fill are always set together, so both carry one color.
            IColor color = rankFlowView._getPlotView()._getDefinition()._getPaletteColorProvider()._defaultColor();


            if (color != null)
            {
                style.stroke = color;
                style.fill = color;
            }
            var colorplot = rankFlowView.color;
            if (colorplot != null)
            {
                style.stroke = colorplot;
                style.fill = colorplot;
            }
            return style;
        }

        protected override IStyle _getDefaultStyle()
        {
            // Created once per instance; a later change to the returned object affects every style
            // built afterwards.
            if (_defaultStyle == null)
            {
                _defaultStyle = _StyleUtility._buildStyle(default(double?), null, default(double?), null, default(double?), null, default(bool?));

                _defaultStyle.textFill = "black";
            }

            return _defaultStyle;
        }
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var layoutPolicy = _DefaultRankflowLabelViewLayoutPolicy._defaultLayoutPolicy;

            ISize suggestedSize;

            this._measure(render, DrawingFactory.buildSize(rectangle.width, rectangle.height));

            suggestedSize = DrawingFactory.buildSize(rectangle.width, rectangle.height);

            // The policy gets the full rectangle size as the suggested size, not the result of the
            // measure call above.
            layoutPolicy._layoutRankflowLableView(render, rectangle, context, this, suggestedSize);
        }
    }
}
