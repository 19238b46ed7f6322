/*
 * Chooses the interval-hidden vertical or horizontal line axis view from the definition's
 * orientation. It handles only Cartesian coordinate system views.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _IntervalHiddenAxisViewBuilder : IAxisViewBuilder
    {
        public IAxisView buildAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            if (coordinateSystemView is ICartesianCoordinateSystemView)
            {
                var v = coordinateSystemView as ICartesianCoordinateSystemView;
                switch (axisDefinition._orientation)
                {
                    case Orientation.Vertical:
                        return new _IntervalHiddenVerticalLineAxisView<ICoordinateSystemView>(v, axisDefinition);
                    case Orientation.Horizontal:
                        return new _IntervalHiddenHorizontalLineAxisView<ICoordinateSystemView>(v, axisDefinition);
                }
            }
            // Reached for non-Cartesian views and for any orientation other than Vertical or
            // Horizontal.
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Answers only to IAxisViewPluginBuilder; it does not answer to IPlugin as the plugins
            // do.
            return name == "IAxisViewPluginBuilder" ? this : null;
        }
    }
}
