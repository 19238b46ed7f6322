/*
 * An XY cartesian view that reports the MirrorXy layout type, uses the mirror layout policy by
 * default, and keeps only the attached axis views matching a requested direction.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _MirrorXyCartesianCoordinateSystemView : _XyCartesianCoordinateSystemView<ILayoutView>
	{
		public _MirrorXyCartesianCoordinateSystemView(ILayoutView ownerView, ICoordinateSystemDefinition coordinateSystemDefinition)
			: base(ownerView, coordinateSystemDefinition)
		{
		}

		protected override ICoordinateSystemViewLayoutPolicy _createDefaultLayoutPolicy()
		{
			return new _DefaultMirrorXyCartesianCoordinateSystemViewLayoutPolicy();
		}

		protected override List<IAxisView> _getAttachedAxisViews(IAxisDefinition axisDefinition, bool? isForwardDirection)
		{
			var list = base._getAttachedAxisViews(axisDefinition, isForwardDirection);

			// An axis with a direction is kept only when it equals isForwardDirection. A null
			// request drops every directed axis, while axes with no direction always stay.
			return list.filter(a => {
				if (a._getIsForwardDirection().HasValue)
				{
					return a._getIsForwardDirection().Value == isForwardDirection;
				}

				return true;
			});
		}

		public override string _getLayoutType()
		{
			return _MirrorXyCartesianCoordinateSystemConstants._layoutType;
		}

	}
}
