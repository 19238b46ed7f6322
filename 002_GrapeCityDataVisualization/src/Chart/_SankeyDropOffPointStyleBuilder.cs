/*
 * Styles drop-off flow points: in Source and Target color modes the node color comes from the
 * source node's internal style, even in Target mode, and other modes apply nothing here.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The style builder of drop off flow point.
    /// </summary>
    public class _SankeyDropOffPointStyleBuilder : _SankeyFlowPointStyleBuilder
    {
        protected override void _applyNodeInternalColor(IStyle style, ISankeyFlowView pointView,
            SankeyColorMode colorMode, IStyleOption nodeStyleOption)
        {
            if (colorMode == SankeyColorMode.Source || colorMode == SankeyColorMode.Target)
            {
                this._applyNodeColorOption(style, pointView._getSourceNodeView()._internalStyle());
            }
        }
    }
}
