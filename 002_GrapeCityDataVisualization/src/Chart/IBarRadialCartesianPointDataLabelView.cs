/*
 * Declares the data label view of a radial bar point. It has a text position, settable
 * connecting-line points, a rotate angle, text location and angle setters, and a connecting line
 * width. It builds label rectangles from a center, angle, radius and size, and it measures against
 * a suggested size.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IBarRadialCartesianPointDataLabelView : IDataPointLabelView
    {
        TextPosition _position();

        List<IPoint> linePoints { get; set; }

        double _getRotateAngle();

        void _setTextLocation(IPoint value);

        void _setTextAngle(double? value);

        double getConnectingLineWidth();

        /// <summary>
        /// Builds the label rectangle for a given text position from a center, an angle, a radius
        /// and the label size.
        /// </summary>
        _RectangleShape getDefaultLabelRectangle(TextPosition textPosition, IPoint center, double angle, double radius, ISize labelSize);

        /// <summary>
        /// ensureInbound is passed in with the end position, center and size.
        /// </summary>
        _RectangleShape _getOutsideLabelRectangleByPoint(IPoint endPosition, IPoint center, ISize labelSize, bool ensureInbound);

        IPlotConfigTextOption _getPlotConfigTextOption();

        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);
    }
}
