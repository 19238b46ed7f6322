/*
 * Holds one legend manager option and derives the legend builders from it. The constructor creates
 * a fixed front layer view builder once and sets no back layer builder. Each _getLegendViewBuilder
 * call creates a new legend view builder, and all of them share the same option object.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SjsLegendLayerDefinition  : ILegendLayerDefinition
    {
        private readonly ISjsLegendViewManagerOption _option;

        public _SjsLegendLayerDefinition(ISjsLegendViewManagerOption sjsLegendOption)
        {
            _option = sjsLegendOption;

            _frontLegendLayerViewBuilder = new _SjsFixedLegendLayerViewBuilder(sjsLegendOption);
            _backLegendLayerViewBuilder = null;
        }

        public ILegendLayerViewBuilder _frontLegendLayerViewBuilder { get; private set; }
        public ILegendLayerViewBuilder _backLegendLayerViewBuilder { get; private set; }

        public ILegendViewBuilder _getLegendViewBuilder()
        {
            return new _SjsLegendViewBuilder(_option);
        }
    }
}
