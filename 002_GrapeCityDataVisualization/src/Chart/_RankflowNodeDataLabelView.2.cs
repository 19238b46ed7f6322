/*
 * Data label attached to a single rankflow node. Its text is left-aligned and black by default,
 * and measuring narrows the width to the option's maxWidth. Layout does nothing for an invisible
 * node. Otherwise the label is measured against a fixed 31 by 31 suggestion and placed in the
 * node's bounding rectangle by the default rankflow label policy. When the option has an angle,
 * the text is then rotated about the center of its laid-out rectangle.
 */
using System;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
    public class _RankflowNodeDataLabelView : _BaseDataPointLabelView<IRankflowNodeView>, IRankflowLabelView
    {
        public _RankflowNodeDataLabelView(IRankflowNodeView nodeView, IDataLabelContent content, GrapeCity.DataVisualization.Options.IRankflowPlotConfigTextOption option)
: base(nodeView, content, option)
        {

        }
        public ITextView _getTextView()
        {
            return this._textView();
        }
        public GrapeCity.DataVisualization.Options.IRankflowPlotConfigTextOption _getTextOption()
        {
            // Returns the option passed to the constructor, cast back to the rankflow text option
            // type.
            return (GrapeCity.DataVisualization.Options.IRankflowPlotConfigTextOption)((object)this.__option);
        }
        protected override GrapeCity.DataVisualization.Options.HAlign _hAlign()
        {
            return GrapeCity.DataVisualization.Options.HAlign.left;
        }
        protected override IStyle _createDefaultStyle()
        {
            var style = base._createDefaultStyle();
            style.textFill = "black";
            return style;
        }
        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            var size = suggestedSize.clone();
            // Unlike the title view, the option is read directly here, so a null option is not
            // handled at this point.
            var maxWidth = this.__option.maxWidth;
            if (maxWidth != null)
            {
                // For example, a suggested width of 31 with maxWidth 20 measures at 20; a larger
                // maxWidth leaves 31.
                size.width = GrapeCity.DataVisualization.TypeScript.Math.min(size.width, (System.Double)maxWidth.Value);
            }

            return base._measure(render, size);
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            Double? angle;

            if ((!this._pointView._isVisible()))
            {
                return;
            }
            var suggestedSize = DrawingFactory.buildSize(31, 31);
            var size = this._measure(render, suggestedSize)._size;

            var layoutPolicy = _DefaultRankflowLabelViewLayoutPolicy._defaultLayoutPolicy;

            // The policy receives the measured size, not the node's size, while the area it places
            // the label within is the node's bounding rectangle.
            layoutPolicy._layoutRankflowLableView(render, this._pointView._getBoundingRectangle(), context, this, size);

            angle = this.__option.angle;
            if (((angle != null)))
            {
                // The option angle is in degrees and the text view needs radians; for example, 90
                // becomes about 1.5708.
                angle = _Utility._degreeToRadian((System.Double)angle.Value);
                this._setTextAngle(angle);
                // The text location is reset to the center of the rectangle the policy produced,
                // so the rotation turns the text around that center.
                this._setTextLocation(this._textView()._getRectangle().center);
            }
        }
    }
}
