/*
 * Builds a point view's color and its styles for the normal, selected and unselected states, for
 * hover, and for selected hover and unselected hover.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointStyleBuilder
    {
        IColor _buildColor(IPointView pointView);

        IStyle _buildPointStyle(IPointView pointView);

        /// <summary>
        /// Only the two selected variants also take the selected style option supplied through the
        /// API.
        /// </summary>
        IStyle _buildSelectedPointStyle(IPointView pointView, ISelectionStyleOption apiSelectedStyle);

        IStyle _buildUnselectedPointStyle(IPointView pointView);

        IStyle _buildHoverPointStyle(IPointView pointView);

        IStyle _buildSelectedHoverPointStyle(IPointView pointView, ISelectionStyleOption apiSelectedStyle);

        IStyle _buildUnselectedHoverPointStyle(IPointView pointView);
    }
}
