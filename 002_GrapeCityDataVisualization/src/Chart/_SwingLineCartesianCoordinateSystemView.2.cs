/*
 * Mirrored XY Cartesian coordinate system view that plugs in the swing layout policy and axis
 * views. Its default layout policy is an
 * _EChartSwingMirrorXyCartesianCoordinateSystemViewLayoutPolicy built with a new
 * _CoordinateSystemLayoutOption. Each axis view comes from a fresh _SwingLineAxisViewBuilder,
 * which returns null for unsupported definitions.
 */
using System.Linq.Expressions;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public partial class _SwingLineCartesianCoordinateSystemView : _MirrorXyCartesianCoordinateSystemView
    {
        public _SwingLineCartesianCoordinateSystemView(ILayoutView ownerView, ICoordinateSystemDefinition coordinateSystemDefinition) : base(ownerView, coordinateSystemDefinition)
        {
        }

        protected override ICoordinateSystemViewLayoutPolicy _createDefaultLayoutPolicy()
        {
            return new _EChartSwingMirrorXyCartesianCoordinateSystemViewLayoutPolicy(new _CoordinateSystemLayoutOption());
        }
       
        protected override IAxisView _createAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            var polarAxisViewBuilder = new _SwingLineAxisViewBuilder();
            return polarAxisViewBuilder.buildAxisView(coordinateSystemView, axisDefinition);
        }
        public override string _getLayoutType()
        {
            return _type;
        }
    }
}
