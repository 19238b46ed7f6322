/*
 * Colors drop-off flow points. In target mode, every point gets one fixed gradient, built once in
 * the constructor and reused. In gradient mode, the source node's palette color is used, or null
 * when the source node has none.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The color builder of drop off flow point.
    /// </summary>
    public class _SankeyDropOffPointColorBuilder : _SankeyFlowPointColorBuilder
    {
        private readonly IColor magentaColor;

        public _SankeyDropOffPointColorBuilder()
        {
            this.magentaColor = _createMagentaColor();
        }

        /// <summary>
        /// Two color stops at offsets 0 and 1, laid out at an angle of 0 degrees.
        /// </summary>
        private IColor _createMagentaColor()
        {
            List<IColorStop> colorStops = new List<IColorStop>()
            {
                new _ColorStop("#DD406B", 0), 
                new _ColorStop("#9F443F", 1)
            };

            return _LinearGradientColor._fromDegree(0, colorStops);
        }

        /// <summary>
        /// The target node is ignored; all drop-off points share this same color instance.
        /// </summary>
        protected override IColor _getTargetModeColor(ISankeyNodeView targetNode)
        {
            return this.magentaColor;
        }

        protected override IColor _getGradientModeColor(ISankeyNodeView sourceNode,
            ISankeyNodeView targetNode)
        {
            // If the source node has color,use node color.
            IColor sourcePaletteColor = sourceNode._paletteColor;
            if (sourcePaletteColor != null)
            {
                return sourcePaletteColor;
            }

            return null;
        }
    }
}
