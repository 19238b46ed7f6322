/*
 * Answers queryInterface only for the axis view builder name, while buildAxisView returns null for
 * every coordinate system view and axis definition given.
 */
using GrapeCity.DataVisualization.Options;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialParallelAxisViewBuilder : IAxisViewBuilder
    {
        public IAxisView buildAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            return null;
        }

        public IQueryInterface queryInterface(String name)
        {
            if (name == _Constants._QUERY_INTERFACE_NAME_AXIS_VIEW_BUILDER)
            {
                return this;
            }
            return null;
        }
    }
}
