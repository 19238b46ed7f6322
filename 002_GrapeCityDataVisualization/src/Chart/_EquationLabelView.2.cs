/*
 * Lets an equation label sit at a fixed left/top position and draws it inside a framed box styled
 * by _style. When no fixed position is set, layout falls back to the base class.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;

    public partial class _EquationLabelView : _ExpressionsLabelView
    {
        double? _left;
        double? _top;
        Options.IStyleOption _style;

        public override void _layout(IRender render, List<IPoint> line, List<double> xs, List<double> ys)
        {
            // Both coordinates are required; with only one of them set, the base layout is used.
            if (_left != null && _top != null)
            {
                // The rectangle is measured only on the first positioned layout and reused on
                // later ones.
                if (this._rectangle == null)
                {
                    this._rectangle = this._calculateRectangle(render, this._expressions);
                }
                this._translate(this._left.Value, this._top.Value);
                var cartesianGroupView = this._owner._getCartesianGroupView();
                // After moving to the fixed point, the default policy adjusts the label against
                // the plot area's rectangle.
                _DefaultLabelAdjustmentPolicy._defaultLabelAdjustmentPolicy().
                     adjustLabel(this, this._rectangle, cartesianGroupView._getCartesianPlotView()._getLayoutView()._getPlotAreaView()._getRectangle());
            }
            else
            {
                base._layout(render, line, xs, ys);
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            render.beginTransform();

            _OptionUtility._applyStyleOption(render, this._style);

            // Fill is cleared so the frame rectangle below is drawn without a fill.
            _StyleUtility._applyFill(render, _CssColor._none());

            render.drawRect(this._rectangle.left, this._rectangle.top, this._rectangle.width, this._rectangle.height, null, null);

            // The default border style replaces _style before the base drawing runs.
            _StyleUtility._applyStyle(render, _ViewUtility._defaultBorderStyle());

            base._drawView(render, context);

            render.restoreTransform();
        }
    }
}
