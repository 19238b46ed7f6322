/*
 * A single reference line in a Cartesian overlay: it carries a data slice, an optional value that
 * can be updated, label and legend text, a label view with an injectable label layouter, stroke
 * width and style, and x and y value lists, and it can reach its parent reference line overlay
 * view.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IReferenceLineCartesianOverlayItemView : ICartesianOverlayItemView
    {
        void _injectLabelLayouter(IReferenceLineLabelLayout layouter);

        _CartesianOverlayDataSlice _slice();

        /// <summary>
        /// The optional value defaults to null, so the method can be called with no argument.
        /// </summary>
        string _label(string value = null);

        string _getLegendLabel();

        void _setLegendText(string value);

        double? _value();

        void _updateData(double? value);

        _ReferenceLineLabelView _labelView();

        IReferenceLineCartesianOverlayView _cartesianReferenceLineOverlayView();

        double? getStrokeWidth();
        IStyle _getStyle();

        /// <summary>
        /// _xs and _ys return the x and y values as two separate lists.
        /// </summary>
        List<double> _xs();

        List<double> _ys();
    }
}
