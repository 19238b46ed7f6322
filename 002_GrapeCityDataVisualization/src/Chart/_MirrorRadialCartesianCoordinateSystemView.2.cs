/*
 * Radial cartesian view that adds the IMirrorRadialCartesianCoordinateSystemView interface, uses
 * the mirror radial default layout policy, and narrows attached axis views to those whose
 * direction flag exactly equals the requested one.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart.Utilities;
using GrapeCity.DataVisualization.Chart.Cartesian;

namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;

    public class _MirrorRadialCartesianCoordinateSystemView : _RadialCartesianCoordinateSystemView, IMirrorRadialCartesianCoordinateSystemView
    {
        public _MirrorRadialCartesianCoordinateSystemView(ILayoutView ownerView, ICoordinateSystemDefinition coordinateSystemDefinition) :
            base(ownerView, coordinateSystemDefinition)
        {

        }

        /// <summary>
        /// Replaces the base default policy; the mirror polygonal view uses this same policy type.
        /// </summary>
        protected override ICoordinateSystemViewLayoutPolicy _createDefaultLayoutPolicy()
        {
            return new _DefaultMirrorRadialCartesianCoordinateSystemViewLayoutPolicy();
        }

        /// <summary>
        /// The base supplies the candidate axes, which are then filtered. A null request returns an
        /// empty list because a bool never equals null here, and axis views whose own flag is null
        /// are always dropped.
        /// </summary>
        protected override List<IAxisView> _getAttachedAxisViews(IAxisDefinition axisDefinition, bool? isForwardDirection)
        {
            var attachedAxisViews = base._getAttachedAxisViews(axisDefinition, isForwardDirection);

            // ignore the backward direction axis
            return attachedAxisViews.filter(a => a._getIsForwardDirection() is bool b && b == isForwardDirection);
        }
    }
}
