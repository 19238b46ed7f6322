/*
 * Defines the plot definition for area radial parallel charts. It passes a parallel legend adopter
 * to the base constructor. When no encodings are given, it supplies an empty encodings definition.
 * It creates an area radial parallel plot view only for parallel plot data whose option type is
 * "areaRadialParallel" and whose first value encoding is a parallel value encoding.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AreaRadialParallelPlotDefinition<TOwner> : _BaseParallelPlotDefinition<TOwner>, IAreaParallelPlotDefinition, IParallelPlotDefinition, IPlotDefinition, IDefinition, IWithPluginObjectBuilder, GrapeCity.DataVisualization.Options.IWithDvConfigOption, GrapeCity.DataVisualization.Options.IWithPlotAreaOption, IWithTooltipDefinition, IWithLegendOptionPicker, IWithPaletteColorProvider, IWithSwapAxes, IWithCurveSegmentStylePolicy, IWithEncodingsDefinition<IParallelEncodingsDefinition> where TOwner : class, ILayoutDefinition
    {
        public _AreaRadialParallelPlotDefinition(TOwner layoutDefinition, IDataSchema schema, GrapeCity.DataVisualization.Options.IPlotOption option, string coordianteSystemType, ILegendSymbolViewBuilder legendSymbolViewBuilder) :
            base(layoutDefinition, schema, option, coordianteSystemType, legendSymbolViewBuilder, new _ParallelLegendAdopter())
        {
        }

        protected override IParallelEncodingsDefinition _createEmptyEncodingsDefinition()
        {
            // The collection parts of the empty encodings definition are empty lists rather than
            // null, and every other part is null.
            return new _ParallelEncodingsDefinition(this, null, new System.Collections.Generic.List<ISingleFieldDetailEncodingDefinition>(), new System.Collections.Generic.List<IValueEncodingDefinition>(), null, null, null, null, null, new System.Collections.Generic.List<IAggregateContentEncodingDefinition>(), new System.Collections.Generic.List<IAggregateContentEncodingDefinition>(), new System.Collections.Generic.List<IAggregateContentEncodingDefinition>(), null);
        }

        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            // The checks run in order: parallel data, then the plot type, then the first value
            // encoding.
            if (plotData is IParallelPlotData)
            {
                if (_plotOption.type == "areaRadialParallel")
                {
                    var valueEncodingDefinitions = _getGenericEncodingsDefinition()._parallelValueEncodingDefinitions;
                    // A null or empty value encoding list produces no view.
                    if (valueEncodingDefinitions != null && valueEncodingDefinitions.Length > 0)
                    {
                        if (valueEncodingDefinitions[0] is IParallelValueEncodingDefinition)
                        {
                            // The plot data is passed cast to the parallel data interface that the
                            // first check confirmed.
                            return new _AreaRadialParallelPlotView<IPlotListLayoutView>(ownerView, this, plotData as IParallelPlotData);
                        }
                    }
                }
            }
            // Null is returned whenever any condition fails, so callers must handle a missing plot
            // view.
            return null;
        }
    }
}
