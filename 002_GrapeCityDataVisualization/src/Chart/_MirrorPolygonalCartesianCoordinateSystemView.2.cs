/*
 * Polygonal cartesian view that uses the mirror radial default layout policy and narrows attached
 * axis views to those whose direction flag exactly equals the requested one.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart.Cartesian;
using GrapeCity.DataVisualization.Chart.Utilities;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MirrorPolygonalCartesianCoordinateSystemView : _PolygonalCartesianCoordinateSystemView
    {
        public _MirrorPolygonalCartesianCoordinateSystemView(ILayoutView ownerView, ICoordinateSystemDefinition coordinateSystemDefinition) :
            base(ownerView, coordinateSystemDefinition)
        {

        }

        /// <summary>
        /// Uses the same default policy type as the mirror radial view.
        /// </summary>
        protected override ICoordinateSystemViewLayoutPolicy _createDefaultLayoutPolicy()
        {
            return new _DefaultMirrorRadialCartesianCoordinateSystemViewLayoutPolicy();
        }

        /// <summary>
        /// Axes are first gathered by the base and then filtered. A null request matches nothing
        /// and returns an empty list, because a bool never equals null here; axis views whose own
        /// flag is null are always dropped.
        /// </summary>
        protected override List<IAxisView> _getAttachedAxisViews(IAxisDefinition axisDefinition, bool? isForwardDirection)
        {
            var attachedAxisViews = base._getAttachedAxisViews(axisDefinition, isForwardDirection);

            // ignore the backward direction axis
            return attachedAxisViews.filter(a => a._getIsForwardDirection() is bool b && b == isForwardDirection);
        }
    }
}
