/*
 * Lays out a sunburst. covert splits the band between innerRadius and radius into equal-width
 * rings, one per level of the visible hierarchy. _layoutContext then walks the tree recursively,
 * giving each point view its centre, two radii, start angle and sweep. Sibling wedges are placed
 * one after another, and each item's children are laid out within the angular span given to that
 * item. One layout policy, fetched once from the plot view, supplies every value used for both the
 * root sum and the wedge sizes.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
#pragma warning disable CS8632

namespace GrapeCity.DataVisualization.Chart
{
    public class _SunburstLayout
    {
        public void covert(IHierarchicalPointView value, double cx, double cy, double startAngle, double sweep, double innerRadius, double radius, double? offset, IRender render)
        {
            // A null offset counts as 0. It is a fraction of the band rather than a distance: with
            // innerRadius 20, radius 100 and offset 0.1, offsetValue is 8.
            offset = offset ?? 0;
            IHierarchicalPointViewLayoutPolicy layoutPolicy;
            double rootValue, offsetValue, totalWeight, contextRadius;
            SunburstContext context;
            List<IHierarchicalPointView> children = value._children.filter(w => w._isVisible());
            layoutPolicy = value._getHierarchicalPlotView()._getPointViewLayoutPolicy();
            // _getDepth returns the number of levels below value, so totalWeight - 1 is that
            // depth. With radius 100, innerRadius 20, offsetValue 8 and a depth of 3, each ring is
            // (100 - 20 - 8) / 3 = 24 wide.
            totalWeight = this._getDepth(children) + 1;
            offsetValue = offset.Value * (radius - innerRadius);
            contextRadius = (radius - innerRadius - offsetValue) / (totalWeight - 1);
            // The root's value budget is the sum of the visible children's layout values, passed
            // as the last constructor argument of the root context.
            rootValue = this._sumLayoutValues(children, layoutPolicy);
            context = new SunburstContext(children, cx, cy, startAngle, startAngle + sweep, innerRadius, innerRadius + contextRadius, 0, rootValue);
            this._layoutContext(context, layoutPolicy, offsetValue, contextRadius);
        }
        /// <summary>
        /// Adds the policy's layout visual value of each view; an empty list gives 0.
        /// </summary>
        private double _sumLayoutValues(List<IHierarchicalPointView> pointViews, IHierarchicalPointViewLayoutPolicy policy)
        {
            double sum = 0;
            for (int i = 0; i < pointViews.Count; i++)
            {
                double layoutValue = policy._getLayoutVisualValue(pointViews.get(i));
                sum += layoutValue;
            }
            return sum;
        }
        /// <summary>
        /// Counts levels recursively: a null or empty list counts 0, otherwise the count is 1 plus
        /// the deepest child's count. Below the first level it recurses into _children without the
        /// visibility filter, so hidden descendants still add depth.
        /// </summary>
        private double _getDepth(List<IHierarchicalPointView> pointViews)
        {
            if (pointViews != null && pointViews.Count > 0)
            {
                double depth = 0;
                for (int i = 0; i < pointViews.Count; i++)
                {
                    double childDepth = this._getDepth(pointViews.get(i)._children);
                    if (depth < childDepth)
                    {
                        depth = childDepth;
                    }
                }
                return depth + 1;
            }
            return 0;
        }
        private void _layoutContext(SunburstContext context, IHierarchicalPointViewLayoutPolicy policy, double offset, double ringWidth)
        {
            double startAngle = context.j;
            // Taking the larger of the visible sum and context.n means items whose total falls
            // short leave part of context.r unused. For example, values 1 and 3 with context.n 8
            // and context.r of π give sweeps of π/8 and 3π/8.
            double totalValue = context.m.reduce<double, IHierarchicalPointView>((value, w) => value + policy._getLayoutVisualValue(w), 0.0);
            double scale;
            totalValue = Math.max(totalValue, context.n);
            // A zero total gives every item a zero sweep instead of dividing by zero.
            if (totalValue == 0)
            {
                scale = 0;
            }
            else
            {
                scale = context.r / totalValue;
            }
            for (int i = 0; i < context.m.Count; i++)
            {
                var pointView = context.m.get(i) as ISunburstPointView;
                double value = policy._getLayoutVisualValue(pointView);
                double sweepAngle = value * scale;
                double px, py;
                // Only when context.q is 0 is the wedge's centre pushed out by offset along its
                // mid-angle; otherwise context.o and context.p are reused. Because px and py are
                // handed to the nested context, descendants follow their ancestor's shifted
                // centre.
                if (context.q != 0)
                {
                    px = context.o;
                    py = context.p;
                }
                else
                {
                    px = context.o + offset * Math.cos(startAngle + sweepAngle / 2);
                    py = context.p + offset * Math.sin(startAngle + sweepAngle / 2);
                }
                pointView.layout(DrawingFactory.buildPoint(px, py), context.k, context.l, startAngle, sweepAngle);
                if (pointView._children.Count > 0)
                {
                    // The nested context covers exactly this wedge's angles and the range
                    // context.k to context.k + ringWidth. It also takes this item's value, so the
                    // children's sweeps are scaled to the parent's span.
                    var newCtx = new SunburstContext(
                        pointView._children.filter(w => w._isVisible()),
                        px, py,
                        startAngle, startAngle + sweepAngle,
                        context.k, context.k + ringWidth,
                        context.q + 1, value);
                    this._layoutContext(newCtx, policy, offset, ringWidth);
                }
                // Advancing by each sweep makes sibling wedges contiguous.
                startAngle += sweepAngle;
            }
        }
    }
}
