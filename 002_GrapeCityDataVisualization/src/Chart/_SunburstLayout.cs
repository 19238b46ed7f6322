/*
 * Lays out a sunburst hierarchy as nested ring segments. covert measures the tree depth to split
 * the radial band into equal rings. _convertWorkerRoot then recurses through the visible children,
 * giving each one a share of its parent's angular span in proportion to its layout-policy value.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _SunburstLayout
	{

		public void covert(IHierarchicalPointView value, double cx, double cy, double startAngle, double sweep, double innerRadius, double radius, double? offset, IRender render)
		{
			offset = offset ?? 0;
			var visualChildren = value._children.filter(a => a._isVisible());
			IHierarchicalPointViewLayoutPolicy hierarchicalLayoutPolicy;
			double maxLayer;
			double dr;
			double dwr;

			hierarchicalLayoutPolicy = value._getHierarchicalPlotView()._getPointViewLayoutPolicy();
			// Depth counts every descendant level, including hidden ones below the top level;
			// children without grandchildren give 1, so maxLayer is 2.
			maxLayer = this._getMaxLayer(visualChildren) + 1;
			// Despite its name this is a radial distance: offset 0.1 with radius 100 and inner
			// radius 20 gives 8.
			var pointStartAngle = offset.Value * (radius - innerRadius);
			// That distance is taken out of the band before it is split; continuing the example
			// with maxLayer 2, each ring is (80 - 8) / 1 = 72 wide.
			dr = (radius - innerRadius - pointStartAngle) / (maxLayer - 1);
			dwr = this._caculatorLayoutDatas(visualChildren, hierarchicalLayoutPolicy);

			var rootData = new _sunburstLayoutData(visualChildren, cx, cy, startAngle, startAngle + sweep, innerRadius, innerRadius + dr, 0, dwr);
			this._convertWorkerRoot(rootData, hierarchicalLayoutPolicy, pointStartAngle, dr);
		}

		private double _caculatorLayoutDatas(List<IHierarchicalPointView> children, IHierarchicalPointViewLayoutPolicy plotViewLayoutPolicy)
		{
			var dwr = 0.0;
			for (var i = 0; i < children.Count; i++)
			{
				var c = plotViewLayoutPolicy._getLayoutVisualValue(children.get(i));
				dwr += c;
			}
			return dwr;
		}

		private double _getMaxLayer(List<IHierarchicalPointView> children)
		{
			if (children != null && children.Count > 0)
			{
				var maxLayer = 0.0;
				for (var i = 0; i < children.Count; i++)
				{
					var clayer = this._getMaxLayer(children.get(i)._children);
					if (maxLayer < clayer)
					{
						maxLayer = clayer;
					}
				}
				return maxLayer + 1;
			}
			return 0;
		}

		private void _convertWorkerRoot(_sunburstLayoutData data, IHierarchicalPointViewLayoutPolicy plotViewLayoutPolicy, double pointStartAngle, double dr)
		{
			var total = data.v.reduce((sum, point) => sum + plotViewLayoutPolicy._getLayoutVisualValue(point), 0.0);
			// Using the parent's value as a floor means children that sum to less than it leave a
			// gap: values 3 and 5 under a parent of 10 fill 80% of the span.
			total = Math.max(total, data.dwr);
			var wr = total != 0 ? data.se / total : 0.0;

			for (var i = 0; i < data.v.Count; i++)
			{
				var childView = data.v.get(i) as ISunburstPointView;
				var cwr = plotViewLayoutPolicy._getLayoutVisualValue(childView);
				var cwa = (double)(cwr) * wr;
				var cStarX = data.x;
				var cStarY = data.y;

				// Only top-level segments are pushed out along their mid-angle; deeper levels
				// inherit the shifted centre through cStarX and cStarY.
				if (data.cHr == 0)
				{
					cStarX = data.x + pointStartAngle * Math.cos(data.s + cwa / 2);
					cStarY = data.y + pointStartAngle * Math.sin(data.s + cwa / 2);
				}

				childView.layout(DrawingFactory.buildPoint(cStarX, cStarY), data.r, data.cr, data.s, cwa);

				if (childView._children.Count > 0)
				{
					var childrenslayoutData = new _sunburstLayoutData(childView._children.filter(a => a._isVisible()), cStarX, cStarY, data.s, data.s + cwa, data.r, data.r + dr, data.cHr + 1, cwr);
					this._convertWorkerRoot(childrenslayoutData, plotViewLayoutPolicy, pointStartAngle, dr);
				}
				// Advancing the shared start angle keeps siblings adjacent.
				data.s += cwa;
			}
		}

	}
}
