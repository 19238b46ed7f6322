/*
 * Text categories view whose only addition is implementing
 * IMirrorTextCategoriesCoordinateSystemView; unlike the other mirror views, it keeps the base
 * layout policy and axis lookup.
 */
using GrapeCity.DataVisualization.Chart.Cartesian;

namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Chart.Geometries;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Chart.Utilities;

    public class _MirrorTextCategoriesCoordinateSystemView : _TextCategoriesCoordinateSystemView, IMirrorTextCategoriesCoordinateSystemView
    {
        public _MirrorTextCategoriesCoordinateSystemView(ILayoutView ownerView, ICoordinateSystemDefinition coordinateSystemDefinition) :
            base(ownerView, coordinateSystemDefinition)
        {

        }
    }
}
