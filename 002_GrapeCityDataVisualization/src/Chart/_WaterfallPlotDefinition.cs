/*
 * Waterfall plot definition. It builds plot data with the waterfall data builder and creates a
 * waterfall plot view only for cartesian plot data. It adds the built-in waterfall overlay after
 * the base overlays whenever one is built, and exposes the bar.waterfall options together with a
 * cached total-point policy.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _WaterfallPlotDefinition<TOwner> : _BarCartesianPlotDefinition<TOwner>, IWaterfallPlotDefinition
		where TOwner : class, ILayoutDefinition
	{
		/// <summary>
		/// Built lazily by _getTotalPointPolicy and reused after that.
		/// </summary>
		private IWaterfallTotalPointPolicy totalPointPolicy;
                public _WaterfallPlotDefinition(TOwner layoutDefinition, IDataSchema schema, IPlotOption option, ILegendSymbolViewBuilder legendSymbolViewBuilder = null)
			: base(layoutDefinition, schema, option, legendSymbolViewBuilder)
		{

		}

		protected override IPlotData _createPlotData(IDataSource dataSource)
		{
			return new _WaterfallPlotDataBuilder<_WaterfallPlotDefinition<TOwner>>()._buildPlotData(this, dataSource);
		}

		protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
		{
			if(plotData is ICartesianPlotData)
			{
				return new _WaterfallPlotView<IPlotListLayoutView>(ownerView, this, plotData as ICartesianPlotData);
			}
			// Plot data that is not cartesian gets no view.
			return null;
		}

		protected override List<IOverlayDefinition> _createOverlayDefinitions(List<IOverlayOption> overlayOptions, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
		{
			var definitions = base._createOverlayDefinitions(overlayOptions, pluginOptions, pluginCollection);
			var waterfall = _BuildInWaterfallOverlayDefinitionBuilderCollection._builders()._waterfall(this, pluginOptions, pluginCollection);
			if (waterfall != null)
			{
				definitions.push(waterfall);
			}
			return definitions;
		}

		public IWaterfallOption _getWaterfallOption()
		{
			return this._plotConfigOption.bar.waterfall;
		}

                /// <summary>
                /// The policy is built on the first call from showTotal and totalLabel, with a null
                /// label turned into an empty string. Later calls return the same instance, so
                /// option changes made after that first call are not seen.
                /// </summary>
                public IWaterfallTotalPointPolicy _getTotalPointPolicy()
		{
            if (this.totalPointPolicy == null)
            {
                var waterfall = this._getWaterfallOption();
                bool isShowTotal = waterfall.showTotal;
                string totalLabel = waterfall.totalLabel != null ? waterfall.totalLabel : "";
                this.totalPointPolicy = new _DefaultWaterfallTotalPointPolicy(isShowTotal, totalLabel);
            }

            return this.totalPointPolicy;
        }
	}
}
