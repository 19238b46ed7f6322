/*
 * Lays out a sunburst chart as nested rings of slices. covert measures how many levels the visible
 * tree has, splits the radial space into equal bands, and hands the visible top-level points to
 * convertValue. convertValue then walks down the tree one ring at a time. Each point's slice angle
 * comes from its layout value, and each child ring is drawn inside the angular span of its parent.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
}
namespace GrapeCity.DataVisualization.Chart
{

    public class SunburstLayout
    {
        public void covert(IHierarchicalPointView value, double cx, double cy, double startAngle, double sweep, double innerRadius, double radius, double? offset, IRender render)
        {
            // A missing offset means the innermost ring is not pushed away from the centre.
            if (!offset.HasValue)
            {
                offset = 0;
            }
            var children = ArrayExtension.filter<IHierarchicalPointView>(value._children, a => a._isVisible());
            double base_;
            double band;
            double totalOffset;
            double testNumber;
            var layoutPolicy = value._getHierarchicalPlotView()._getPointViewLayoutPolicy();
            // base_ is the number of levels plus one, so base_ - 1 below is the ring count.
            base_ = this.recursion(children) + 1;
            // The offset is a fraction of the radial space. For example, radius 100, innerRadius
            // 20 and offset 0.1 give a totalOffset of 8.
            totalOffset = offset.Value * (radius - innerRadius);
            // Continuing the example, 3 levels give a band of (80 - 8) / 3 = 24 for each ring.
            band = (radius - innerRadius - totalOffset) / (base_ - 1);  // 平均的环带宽度
            testNumber = this.caculateValue(children, layoutPolicy);
            var caculateValue = new _CaculatePoints(children, cx, cy, startAngle, startAngle + sweep, innerRadius, innerRadius + band, 0, testNumber);
            this.convertValue(caculateValue, layoutPolicy, totalOffset, band);
        }

        private double caculateValue(List<IHierarchicalPointView> children, IHierarchicalPointViewLayoutPolicy layoutPolicy)
        {
            double vRadian = 0;
            for (int i = 0; i < children.Count; i++)
            {
                var value = layoutPolicy._getLayoutVisualValue(children[i]);
                vRadian = vRadian + value;
            }
            return vRadian;
        }

        /// <summary>
        /// Returns the height of the tree below the list: 0 for an empty or null list, 1 for a list
        /// of leaves, and one more for each further level.
        /// </summary>
        private double recursion(List<IHierarchicalPointView> children)
        {
            double depth;
            int index;
            if (children != null && children.Count > 0)
            {
                depth = 0;
                for (index = 0; index < children.Count; index++)
                {
                    var s = this.recursion(children[index]._children);
                    if (depth < s)
                    {
                        depth = s;
                    }
                }
                depth = depth + 1;
            }
            else
            {
                depth = 0;
            }
            return depth;
        }

        private void convertValue(_CaculatePoints caculateValue, IHierarchicalPointViewLayoutPolicy layoutPolicy, double totalOffset, double width)
        {
            double scale;
            double startAlpha;
            double pointAlpha;
            double vRadian = ArrayExtension.reduce<double, IHierarchicalPointView>(caculateValue.pV, (sum, point) => sum + layoutPolicy._getLayoutVisualValue(point), 0);
            // Taking the larger of the children's own sum and the carried value means children
            // that add up to less than their parent do not stretch to fill the parent's span.
            vRadian = Math.max(vRadian, caculateValue.vRadian);
            // With no value at all, scale is 0, so every slice gets a zero angle instead of
            // dividing by zero.
            if (vRadian == 0)
            {
                scale = 0;
            }
            else
            {
                scale = caculateValue.count / vRadian;
            }
            startAlpha = caculateValue.startAngle;
            for (int i = 0; i < caculateValue.pV.Count; i++)
            {
                var caculatePoint = caculateValue.pV[i] as ISunburstPointView;
                var capData = layoutPolicy._getLayoutVisualValue(caculatePoint);
                pointAlpha = capData * scale;
                var cx = caculateValue.x;
                var cy = caculateValue.y;
                // Only the first ring is shifted, outward along each slice's middle angle by
                // totalOffset. Descendants reuse the shifted centre, so a whole branch moves with
                // its root slice.
                if (caculateValue.index == 0)
                {
                    cx = caculateValue.x + totalOffset * Math.cos(startAlpha + pointAlpha / 2);
                    cy = caculateValue.y + totalOffset * Math.sin(startAlpha + pointAlpha / 2);
                }
                caculatePoint.layout(DrawingFactory.buildPoint(cx, cy), caculateValue.endRadius, caculateValue.stratRadius, startAlpha, pointAlpha);
                if (caculatePoint._children.Count > 0)
                {
                    // The child ring starts where this ring ends and covers only this slice's
                    // angles. It carries this slice's value as the total to scale against.
                    var nextCaculate = new _CaculatePoints(ArrayExtension.filter<IHierarchicalPointView>(caculatePoint._children, a => a._isVisible()), cx, cy, startAlpha, startAlpha + pointAlpha, caculateValue.endRadius, caculateValue.endRadius + width, caculateValue.index + 1, capData);
                    this.convertValue(nextCaculate, layoutPolicy, totalOffset, width);
                }
                startAlpha += pointAlpha;
            }
        }
    }
}
