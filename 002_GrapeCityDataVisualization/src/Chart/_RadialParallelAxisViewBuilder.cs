/*
 * Answers queryInterface as an axis view builder, but buildAxisView returns null for every
 * coordinate system view and axis definition, so it produces no axis view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialParallelAxisViewBuilder : IAxisViewBuilder
    {
        public IAxisView buildAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case "axisViewBuilder":
                    return this;
            }

            return null;
        }
    }
}
