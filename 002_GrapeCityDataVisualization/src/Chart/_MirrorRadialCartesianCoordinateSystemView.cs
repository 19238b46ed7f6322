using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

using ILayoutView = GrapeCity.DataVisualization.Chart._Core_ILayoutView;
using ICoordinateSystemDefinition = GrapeCity.DataVisualization.Chart._Core_ICoordinateSystemDefinition;
using ICoordinateSystemViewLayoutPolicy = GrapeCity.DataVisualization.Chart._Core_ICoordinateSystemViewLayoutPolicy;
using IAxisView = GrapeCity.DataVisualization.Chart._Core_IAxisView;
using IAxisDefinition = GrapeCity.DataVisualization.Chart._Core_IAxisDefinition;
using IMirrorRadialCartesianCoordinateSystemView = GrapeCity.DataVisualization.Chart._Core_IMirrorRadialCartesianCoordinateSystemView;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MirrorRadialCartesianCoordinateSystemView : _RadialCartesianCoordinateSystemView<ILayoutView>, IMirrorRadialCartesianCoordinateSystemView
    {
        public _MirrorRadialCartesianCoordinateSystemView(ILayoutView ownerView, ICoordinateSystemDefinition coordinateSystemDefinition) : base(ownerView, coordinateSystemDefinition) { }
        protected override ICoordinateSystemViewLayoutPolicy _createDefaultLayoutPolicy()
        {
            return new _DefaultMirrorRadialCartesianCoordinateSystemViewLayoutPolicy();
        }
        protected override List<IAxisView> _getAttachedAxisViews(IAxisDefinition axisDefinition, bool? isForwardDirection)
        {
            return base._getAttachedAxisViews(axisDefinition, isForwardDirection).filter(axisView => axisView._getIsForwardDirection() is bool isForward && isForward == isForwardDirection);
        }

    }

}
