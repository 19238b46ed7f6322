/*
 * Draws a trendline equation label that user offsets can pin in place and that has a border around
 * it. Layout either moves the label by the left and top offsets and lets the default adjustment
 * policy keep it inside the plot area, or falls back to the base placement. Drawing renders the
 * text first and the frame after it.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    public class _EquationLabelView : _ExpressionsLabelView
    {
        private double? _xOffset;
        private double? _yOffset;
        private IStyleOption _option;

        public _EquationLabelView(ITrendlineCartesianOverlayItemView ownerView, List<Expression> expressions, ITrendlineEquationOption option)
            : base(ownerView, expressions, option)
        {
            this._xOffset = option.left;
            this._yOffset = option.top;
            this._option = option.style;
        }

        public override void _layout(IRender render, List<IPoint> line, List<double> xs, List<double> ys)
        {
            // Both offsets must be set; with only one of them the label uses the base layout. The
            // rectangle is computed once and reused by later layouts.
            if (this._xOffset.HasValue && this._yOffset.HasValue) {
                if (this._rectangle == null) {
                    this._rectangle = this._calculateRectangle(render, this._expressions);
                }
                this._translate(this._xOffset.Value, this._yOffset.Value);
                var groupView = this._owner._getCartesianGroupView();
                _DefaultLabelAdjustmentPolicy._defaultLabelAdjustmentPolicy().adjustLabel(this, this._rectangle, groupView._getCartesianPlotView()._getLayoutView()._getPlotAreaView()._getRectangle());
            } else {
                base._layout(render, line, xs, ys);
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // The content is drawn between beginTransform and restoreTransform, so transform
            // changes it makes do not carry over to the border drawn after it.
            render.beginTransform();
            base._drawView(render, context);
            render.restoreTransform();
            _StyleUtility._applyFill(render, _CssColor._none());  // default border 
            _StyleUtility._applyStyle(render, _ViewUtility._defaultBorderStyle());
            // This is applied last, so the user style overrides the empty fill and the default
            // border before the frame is drawn.
            _OptionUtility._applyStyleOption(render, this._option);
            render.drawRect(this._rectangle.left, this._rectangle.top, this._rectangle.width, this._rectangle.height, null, null);

        }
    }
}
