/*
 * Builds point styles for the normal, selected, unselected and hover states and their hover
 * combinations, sharing one point color builder.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointStyleBuilder
    {
        IPointColorBuilder _pointColorBuilder { get; }

        IStyle _buildPointStyle(IPointView pointView);

        /// <summary>
        /// Only the selected variants take an API selected style option; the unselected variants
        /// take just the point view.
        /// </summary>
        IStyle _buildSelectedPointStyle(IPointView pointView, ISelectionStyleOption apiSelectedStyle);

        IStyle _buildUnselectedPointStyle(IPointView pointView);

        IStyle _buildHoverPointStyle(IPointView pointView);

        IStyle _buildSelectedHoverPointStyle(IPointView pointView, ISelectionStyleOption apiSelectedStyle);

        IStyle _buildUnselectedHoverPointStyle(IPointView pointView);
    }
}
