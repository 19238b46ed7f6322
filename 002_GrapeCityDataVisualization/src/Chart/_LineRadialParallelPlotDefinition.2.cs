/*
 * Defines the radial parallel line plot on top of the shared parallel plot definition, always
 * pairing it with a parallel legend adopter. It provides an empty encodings definition and creates
 * the matching plot view only when the data and options fit.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LineRadialParallelPlotDefinition<TOwner>
		: _BaseParallelPlotDefinition<TOwner>,
		ILineParallelPlotDefinition
		where TOwner : ILayoutDefinition
	{
		public _LineRadialParallelPlotDefinition(
			TOwner layoutDefinition, IDataSchema schema,
			IPlotOption option,
			string coordianteSystemType,
			ILegendSymbolViewBuilder legendSymbolViewBuilder)
			: base(layoutDefinition, schema, option, coordianteSystemType, legendSymbolViewBuilder, new _ParallelLegendAdopter())
		{
		}

		/// <summary>
		/// The empty encodings use empty lists for the detail, value and three aggregate-content
		/// collections and null for every other slot.
		/// </summary>
		protected override IParallelEncodingsDefinition _createEmptyEncodingsDefinition()
		{
			return new _ParallelEncodingsDefinition(this, null, new List<ISingleFieldDetailEncodingDefinition>(), new List<IValueEncodingDefinition>(), null, null, null, null, null, new List<IAggregateContentEncodingDefinition>(), new List<IAggregateContentEncodingDefinition>(), new List<IAggregateContentEncodingDefinition>(), null);
		}

		/// <summary>
		/// A view is returned only when three checks all pass: the data is parallel plot data, the
		/// option type is "lineRadialParallel" and the first value encoding is a parallel value
		/// encoding. In any other case it returns null.
		/// </summary>
		protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
		{
			if (plotData is IParallelPlotData)
			{
				if (_plotOption.type == "lineRadialParallel")
				{
					var valueDefinitions = _getGenericEncodingsDefinition()._parallelValueEncodingDefinitions;
					if ((valueDefinitions != default && valueDefinitions.Length != 0) && valueDefinitions.get(0) is IParallelValueEncodingDefinition)
					{
						return new _LineRadialParallelPlotView<IPlotListLayoutView>(ownerView, this, plotData as IParallelPlotData);
					}
				}
			}
			return default;
		}
	}
}
