/*
 * Describes a line radial parallel plot: it fixes a line curve-segment style policy, supplies an
 * empty parallel encodings set, and turns plot data into a radial parallel plot view. The base
 * class receives a parallel legend adopter and the given legend symbol builder, so legend handling
 * follows the parallel scheme. View creation depends on the data kind, the option's type string
 * and the first value encoding, and it yields null whenever any of these checks fails.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineRadialParallelPlotDefinition<TOwner> : _BaseParallelPlotDefinition<TOwner>, ILineParallelPlotDefinition where TOwner : class, ILayoutDefinition
    {
        private ICurveSegmentStylePolicy _curveSegmentStylePolicy;
        public _LineRadialParallelPlotDefinition(TOwner layoutDefinition, IDataSchema schema, IPlotOption option, string coordianteSystemType, ILegendSymbolViewBuilder legendSymbolViewBuilder)
            : base(layoutDefinition, schema, option, coordianteSystemType, legendSymbolViewBuilder, new _ParallelLegendAdopter())
        {
            // The policy is created once per definition and returned unchanged on every call.
            _curveSegmentStylePolicy = new _LineCurveSegmentStylePolicy();
        }

        public override ICurveSegmentStylePolicy _getCurveSegmentStylePolicy()
        {
            return _curveSegmentStylePolicy;
        }
        protected override IParallelEncodingsDefinition _createEmptyEncodingsDefinition()
        {
            return new _ParallelEncodingsDefinition(this, null, new List<ISingleFieldDetailEncodingDefinition>(), new List<IValueEncodingDefinition>(), null, null, null, null, null, new List<IAggregateContentEncodingDefinition>(), new List<IAggregateContentEncodingDefinition>(), new List<IAggregateContentEncodingDefinition>(), null);
        }

        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            if (plotData is IParallelPlotData)
            {

                // Only the exact string "lineRadialParallel" goes on to the encoding check. Any
                // other plot type returns null, even for parallel data.
                if (_plotOption.type == "lineRadialParallel")
                {
                    var valueEncodings = _getGenericEncodingsDefinition()._parallelValueEncodingDefinitions;
                    if (valueEncodings != null && valueEncodings.Length > 0
                        && valueEncodings[0] is IParallelValueEncodingDefinition)
                    {
                        return new _LineRadialParallelPlotView<IPlotListLayoutView>(ownerView, this, plotData as IParallelPlotData);
                    }
                }

            }
            return null;
        }
    }
}
