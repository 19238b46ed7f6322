/*
 * View of one category value with its points, a layout step and a tick value.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICategoryValueView : IViewModel, IWithContains
    {
        DataValueType value { get; }
        List<IPointModel> points { get; }

        /// <summary>
        /// Layout takes a base shape, not a rectangle.
        /// </summary>
        void _layout(_BaseShape region);

        double _getTick();
        void _setTick(double value);
    }
}
