/*
 * A mirrored XY cartesian view that swaps in the swing parts: a swing layout policy, axis views
 * from _SwingLineAxisViewBuilder, and the "SwingXy" layout type.
 */
using System;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SwingLineCartesianCoordinateSystemView : _MirrorXyCartesianCoordinateSystemView
    {
        public _SwingLineCartesianCoordinateSystemView(ILayoutView ownerView, ICoordinateSystemDefinition coordinateSystemDefinition) :
            base(ownerView, coordinateSystemDefinition)
        {
        }

        /// <summary>
        /// The policy starts with a layout option built from two nulls. It recomputes the vertical
        /// axis width on every layout.
        /// </summary>
        protected override ICoordinateSystemViewLayoutPolicy _createDefaultLayoutPolicy()
		{
			return new _EChartSwingMirrorXyCartesianCoordinateSystemViewLayoutPolicy(new _CoordinateSystemLayoutOption(null, null));
        }

		/// <summary>
		/// A fresh builder creates every axis view.
		/// </summary>
		protected override IAxisView _createAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
        {
            return new _SwingLineAxisViewBuilder().buildAxisView(coordinateSystemView, axisDefinition);
        }

        /// <summary>
        /// Reports the same constant the plugin checks before building the definition.
        /// </summary>
        public override string _getLayoutType()
        {
            return _SwingXyCartesianCoordinateSystemConstants._layoutType;
        }
    }
}
