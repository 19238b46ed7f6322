/*
 * A radial Cartesian view for mirrored charts that also carries the mirror radial view interface.
 * It uses the mirror radial layout policy by default and narrows attached axis views to those
 * matching the requested direction.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

using ILayoutView = GrapeCity.DataVisualization.Chart.ILayoutView;
using ICoordinateSystemDefinition = GrapeCity.DataVisualization.Chart.ICoordinateSystemDefinition;
using ICoordinateSystemViewLayoutPolicy = GrapeCity.DataVisualization.Chart.ICoordinateSystemViewLayoutPolicy;
using IAxisView = GrapeCity.DataVisualization.Chart.IAxisView;
using IAxisDefinition = GrapeCity.DataVisualization.Chart.IAxisDefinition;
using IMirrorRadialCartesianCoordinateSystemView = GrapeCity.DataVisualization.Chart.IMirrorRadialCartesianCoordinateSystemView;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MirrorRadialCartesianCoordinateSystemView : _RadialCartesianCoordinateSystemView<ILayoutView>, IMirrorRadialCartesianCoordinateSystemView
    {
        public _MirrorRadialCartesianCoordinateSystemView(ILayoutView ownerView, ICoordinateSystemDefinition coordinateSystemDefinition) : base(ownerView, coordinateSystemDefinition) { }
        /// <summary>
        /// Default policy, so mirrored vertical axes get mirror-specific start angles, ranges and
        /// layout.
        /// </summary>
        protected override ICoordinateSystemViewLayoutPolicy _createDefaultLayoutPolicy()
        {
            return new _DefaultMirrorRadialCartesianCoordinateSystemViewLayoutPolicy();
        }
        /// <summary>
        /// Filters the base list to views whose direction is non-null and equal to
        /// isForwardDirection. For example, asking for true drops both false and null views.
        /// Passing null drops every view, because comparing a bool with null is false.
        /// </summary>
        protected override List<IAxisView> _getAttachedAxisViews(IAxisDefinition axisDefinition, bool? isForwardDirection)
        {
            return base._getAttachedAxisViews(axisDefinition, isForwardDirection).filter(axisView => axisView._getIsForwardDirection() is bool isForward && isForward == isForwardDirection);
        }

    }

}
