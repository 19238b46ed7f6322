/*
 * One reference line item in a cartesian overlay. It takes an injected label layouter and holds
 * its data slice, label text, legend text and nullable value, updated through _updateData. It also
 * exposes its label view, its owning overlay view, style, stroke width and the x and y coordinate
 * lists of the line.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IReferenceLineCartesianOverlayItemView :
        ICartesianOverlayItemView,
        IHoverView,
        ISupportConditionalFormattingRuleView,
        ISupportConditionalFormattingRuleActionPropertyAccessor
    {
        void _injectLabelLayouter(IReferenceLineLabelLayout layouter);
        _CartesianOverlayDataSlice _slice();
        string _label(string value = null);
        string _getLegendLabel();
        void _setLegendText(string value);
        double? _value();
        void _updateData(double? value);
        _ReferenceLineLabelView _labelView();
        IReferenceLineCartesianOverlayView _cartesianReferenceLineOverlayView();
        double? getStrokeWidth();

        IStyle _getStyle();

        List<double> _xs();
        List<double> _ys();
    }

}
