using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Excel drop off point color builder.
    /// </summary>
    /// <typeparam name="TPointView"></typeparam>
    public class _SankeyDropOffPointStyleBuilder< TPointView>
        : _SankeyFlowPointStyleBuilder<TPointView>
        where TPointView : class, ISankeyFlowView
    {
        private readonly IColor _transparentGradientColor;

        /// <summary>
        /// ctor.
        /// </summary>
        public _SankeyDropOffPointStyleBuilder()
        {
            _transparentGradientColor = _buildTransparentColor();
        }

        /// <summary>
        /// Build transparent for drop off.
        /// </summary>
        /// <returns></returns>
        private IColor _buildTransparentColor()
        {
            var colorStops = new List<IColorStop>
            {
                new _ColorStop("#FFFFFFFF",0),
                new _ColorStop("#00FFFFFF",1),
            };

            return _LinearGradientColor._fromDegree(0, colorStops);
        }

        /// <summary>
        /// Gradient target color is transparent for drop off.
        /// </summary>
        /// <param name="targetNode"></param>
        /// <returns></returns>
        protected override IColor _getTargetModeColor(ISankeyNodeView targetNode)
        {
            return _transparentGradientColor;
        }

        /// <summary>
        /// Gradient mode color is the palette color of the source node.
        /// </summary>
        /// <param name="sourceNode"></param>
        /// <param name="targetNode"></param>
        /// <returns></returns>
        protected override IColor _getGradientModeColor(ISankeyNodeView sourceNode, ISankeyNodeView targetNode)
        {
            return sourceNode._paletteColor;
        }

        /// <summary>
        /// if ColorMode is Source or Gradient need use source node color to apply style.
        /// </summary>
        /// <param name="style">An <see cref="IStyle"> object to link point and link color option.</param>
        /// <param name="pointView">An <see cref="ISankeyFlowView"> object for a sankey flow view.</param>
        /// <param name="colorMode">A <see cref="SankeyColorMode"> object for the color mode current.</param>
        /// <param name="nodeStyleOption">A <see cref="IStyleOption"> object for the node style option.</param>
        protected override void _applyNodeInternalColor(IStyle style, TPointView pointView, SankeyColorMode colorMode, IStyleOption nodeStyleOption)
        {
            if (colorMode == SankeyColorMode.Source || colorMode == SankeyColorMode.Gradient)
            {
                _applyNodeColorOption(style, pointView._getSourceNodeView()._internalStyle());
            }
        }
    }
}
