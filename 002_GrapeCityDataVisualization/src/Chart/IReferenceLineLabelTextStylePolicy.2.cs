/*
 * Computes a reference line label's text style from a text style option and its line item.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IReferenceLineLabelTextStylePolicy
    {
        IStyle _getTextStyle(ITextStyleOption textStyleOption, IReferenceLineCartesianOverlayItemView referenceLineItem);
    }
}
