/*
 * Places radial Sankey nodes along an arc and then lays out the flows. Nothing happens unless the
 * radial coordinate system has a center. Nodes are laid out one after another from the configured
 * start angle. Each node's angular width is proportional to its weight, and a fixed angular gap
 * separates neighbouring nodes. All node layout finishes before any flow is laid out. A single
 * shared instance serves every plot view.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Rekit;
using GrapeCity.DataVisualization.Rekit.Convert;
using GrapeCity.DataVisualization.Json;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Rekit.IO.Json;
using GrapeCity.DataVisualization.Util;
using static GrapeCity.DataVisualization.Debug;

using GrapeCity.DataVisualization.Drawing;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyRadialPlotViewLayouter
    {
        public static readonly _SankeyRadialPlotViewLayouter _defaultLayouter = new _SankeyRadialPlotViewLayouter();

        public void _layout(IRender render, IRectangle rectangle, IRenderContext context, IRadialSankeyPlotView plotView)
        {
            if (plotView._getSankeyRadialCoordinateSystemView()._getCenter() != null)
            {
                this._layoutWithGivenRadius(render, context, plotView);
                this._layoutFlow(render, rectangle, context, plotView);
            }
        }

        /// <summary>
        /// Returns radians per unit of weight, or 0 when the total weight is 0. A full circle has
        /// as many gaps as nodes because the last node also needs a gap before the first one, while
        /// a partial sweep has one gap fewer. For example, 4 nodes, gap 0.1 and total weight 10 on
        /// a full circle give (6.283 − 0.4) / 10 ≈ 0.588. The result goes negative when the gaps
        /// alone exceed the sweep.
        /// </summary>
        private double _calcZeroWeightNodeWidth(List<ISankeyRadialNodeView> nodes, double gap, double? sweepInRidian)
        {
            var weightSum = nodes.reduce((r, n) => r + n._weight(), 0);
            if (weightSum == 0)
            {
                return 0;
            }

            // A missing sweep, or one of at least a full turn, is treated as the full circle.
            if (sweepInRidian == null || sweepInRidian >= _Utility._PI2)
            {
                return (_Utility._PI2 - nodes.Count * gap) / weightSum;
            }

            return ((double)sweepInRidian - (nodes.Count - 1) * gap) / weightSum;
        }

        private double _getNodeHeightInRadius(ISankeyRadialPlotDefinition plotDef)
        {
            var nodeHeightInPercentageOfRadius = plotDef._nodeHeightInPercentageOfRadius;

            return nodeHeightInPercentageOfRadius;
        }

        private double _getNodeGapInRadian(ISankeyRadialPlotDefinition plotDef)
        {
            var nodeGapInRadian = plotDef._nodeGapInRadian;

            return nodeGapInRadian;
        }

        private void _layoutWithGivenRadius(IRender render, IRenderContext context, IRadialSankeyPlotView plotView)
        {

            var coordinate = plotView._getSankeyRadialCoordinateSystemView();
            var radius = coordinate._getRadius();

            var plotDef = plotView._getSankeyRadialPlotDefinition();


            var gap = this._getNodeGapInRadian(plotDef);
            // The configured value is a fraction of the radius, so radius 200 with 0.1 gives a
            // node height of 20.
            var heightInRadius = radius * this._getNodeHeightInRadius(plotDef);

            var startAngleInRidian = _Utility._degreeToRadian(plotDef._plotConfigOption.startAngle);

            var sweepinRidian = this._calcSweepIinRidian(plotDef._plotConfigOption.sweep);

            var zeroWeightNodeWidth = this._calcZeroWeightNodeWidth(plotView._nodeViews, gap, sweepinRidian);

            var nodes = plotView._nodeViews;
            // When the gaps leave no room, every node gets zero width and the sweep is split
            // evenly into gaps.
            if (zeroWeightNodeWidth < 0)
            {
                zeroWeightNodeWidth = 0;
                gap = sweepinRidian / nodes.Count;
            }

            var startLocation = new _PolarCoordinateValue(radius, startAngleInRidian);
            foreach (var node in nodes)
            {
                node._setWidthInRadian(zeroWeightNodeWidth * node._weight());
                node._setLocation(startLocation.clone());
                // Only the node's own location is moved ahead by 1/24 of its width. The running
                // start location is not moved.
                node._getLocation()._radian += node._getWidthInRadian() / 24;
                node._setHeightInRadius(heightInRadius);

                node._layout(render, context);

                // The cursor moves by the node's width plus one gap. For example, with a width of
                // 0.588 and a gap of 0.1, the next node starts 0.688 rad later.
                startLocation._radian += node._getWidthInRadian() + gap;
            }
        }
        /// <summary>
        /// Sweeps of 360 degrees or more are clamped to 2π, and any smaller value is converted from
        /// degrees unchanged.
        /// </summary>
        private double _calcSweepIinRidian(double sweep)
        {
            if (sweep >= 360)
            {
                return _Utility._PI2;
            }

            return _Utility._degreeToRadian(sweep);
        }

        private void _layoutFlow(IRender render, IRectangle rectangle, IRenderContext context, IRadialSankeyPlotView plotView)
        {
            foreach (var flow in plotView._flowViews)
            {
                flow._layout(render, context);
            }
        }
    }
}
