/*
 * Declares an axis label view. It joins hit testing, overlap, hover, identity and
 * conditional-formatting contracts with the label model. It keeps its text angle, text location,
 * rotated rectangle and automatic overflow as get/set state, measures against a suggested size,
 * lays out into a rectangle, and reports whether it can wrap under a given layout policy.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisLabelView : IView,
        IModelView,
        IViewWithHitTest,
        IOverlapLabelView,
        ILabelView,
        IHoverView,
        IAxisLabelModel,
        IIdentityView,
        ISupportConditionalFormattingRuleView,
        ISupportConditionalFormattingRuleActionPropertyAccessor
    {
        IAxisView _getAxisView();

        DataValueType _value { get; }

        string label { get; }

        /// <summary>
        /// The angle is nullable, and _setTextAngle accepts null as well.
        /// </summary>
        double? _getTextAngle();

        void _setTextAngle(double? value);

        IPoint _getTextLocation();

        void _setTextLocation(IPoint value);

        void _setRotatedRectangle(IRectangleShape value);

        ITextView _textView();

        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);

        void _layout(IRender render, IRectangle rectangle, IRenderContext context);

        /// <summary>
        /// Wrapping is checked against the given policy, renderer and suggested size.
        /// </summary>
        bool _canLabelWrap(IAxisLabelLayoutPolicy axisLabelLayoutPolicy, IRender render, ISize suggestedSize);

        /// <summary>
        /// The automatic overflow is nullable, while _textOverflow always returns a TextOverflow
        /// value.
        /// </summary>
        TextOverflow? _getAutoOverflow();

        void _setAutoOverflow(TextOverflow? value);

        TextOverflow _textOverflow();
    }
}
