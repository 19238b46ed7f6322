/*
 * Builds the curve for one rankflow flow from the flow view and its node views. Each segment is
 * created as a rankflow-specific segment type. Two node styles count as equal only when the base
 * rule holds and their fill color and fill opacity also match.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _RankflowFlowCurve
    /// </summary>
    internal class _RankflowFlowCurve : _LineSeriesSeriesCurve<IRankflowFlowView, IRankflowNodeView>
    {
        #region constructor

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="flowView"></param>
        /// <param name="pointViews"></param>
        public _RankflowFlowCurve(IRankflowFlowView flowView, List<IRankflowNodeView> pointViews) : base(flowView, pointViews)
        {
        }

        #endregion

        #region override method

        /// <summary>
        /// _createCurveSegment
        /// </summary>
        /// <param name="pointViews"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        protected override ILineAspectSeriesCurveSegment<IRankflowNodeView> _createCurveSegment(IReadOnlyList<IRankflowNodeView> pointViews, IStyle style)
        {
            // Each segment is created with this curve as its owner, along with that segment's node
            // views and style.
            return new _RankflowFlowCurveSegment(this, pointViews, style);
        }

        /// <summary>
        /// _isSymbolPointStyleEquals
        /// </summary>
        /// <param name="style1"></param>
        /// <param name="style2"></param>
        /// <returns></returns>
        protected override bool _isSymbolPointStyleEquals(IStyle style1, IStyle style2)
        {
            // Base equality must hold first, and fill and opacity are checked only on top of it.
            if (!base._isSymbolPointStyleEquals(style1, style2))
            {
                return false;
            }
            // With both styles present, the fill colors must match through _colorEquals and the
            // opacities must be equal, where two null opacities also count as equal.
            if (style1 != null && style2 != null)
            {
                if (_colorEquals(style1.fill, style2.fill))
                {
                    return style1.fillOpacity == style2.fillOpacity;
                }
                return false;
            }
            // With only one style present, the pair still matches when that style sets neither
            // fill nor fillOpacity. Two null styles are always equal.
            if (style1 != null)
            {
                return style1.fill == null && !style1.fillOpacity.HasValue;
            }
            if (style2 != null)
            {
                return style2.fill == null && !style2.fillOpacity.HasValue;
            }
            return true;
        }

        #endregion
    }
}
