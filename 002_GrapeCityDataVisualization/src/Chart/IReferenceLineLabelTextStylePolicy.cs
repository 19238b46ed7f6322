/*
 * Builds the text style for a reference line label from a text style option and its item view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IReferenceLineLabelTextStylePolicy
    {
        IStyle _getTextStyle(ITextStyleOption textStyleOption, IReferenceLineCartesianOverlayItemView referenceLineItem);
    }
}
