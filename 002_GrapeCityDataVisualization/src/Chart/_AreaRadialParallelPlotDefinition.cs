/*
 * Defines an area radial parallel plot owned by a layout definition. It gives the base parallel
 * definition a parallel legend adopter, and supplies empty encodings when there are none. It
 * creates a plot view only for parallel plot data of type areaRadialParallel whose first parallel
 * value encoding is an IParallelValueEncodingDefinition, which is the same test the plugin applies
 * before it returns the definition.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart {
    public class _AreaRadialParallelPlotDefinition<TOwner> : _BaseParallelPlotDefinition<TOwner>, IAreaParallelPlotDefinition where TOwner : ILayoutDefinition {
        public _AreaRadialParallelPlotDefinition( TOwner layoutDefinition, IDataSchema schema, IPlotOption option, string coordianteSystemType, ILegendSymbolViewBuilder legendSymbolViewBuilder
        ) : base(layoutDefinition, schema, option, coordianteSystemType, legendSymbolViewBuilder, new _ParallelLegendAdopter()) { }

        protected override IParallelEncodingsDefinition _createEmptyEncodingsDefinition() {
            // The empty encodings have four empty lists; every other slot is null.
            return new _ParallelEncodingsDefinition(this, null, new List<ISingleFieldDetailEncodingDefinition>(), new List<IValueEncodingDefinition>(), null,
                                                    null, null, null, null, new List<IAggregateContentEncodingDefinition>(),
                                                    new List<IAggregateContentEncodingDefinition>(), new List<IAggregateContentEncodingDefinition>(), null
            );
        }

        /// <summary>
        /// Any other kind of plot data, plot type or encoding shape returns null, and no view is
        /// created.
        /// </summary>
        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData) {
            if (plotData is IParallelPlotData) {
                if (_plotOption.type == "areaRadialParallel") {
                    var e0s = _getGenericEncodingsDefinition()._parallelValueEncodingDefinitions;

                    if (e0s != null) {
                        if (e0s.Length > 0) {
                            var ed0 = e0s[0];

                            if (ed0 is IParallelValueEncodingDefinition) {
                                return new _AreaRadialParallelPlotView<IPlotListLayoutView>(ownerView, this, plotData as IParallelPlotData);
                            }
                        }
                    }
                }
            }

            return null;
        }
    }
}
