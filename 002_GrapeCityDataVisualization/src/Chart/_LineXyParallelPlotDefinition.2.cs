/*
 * Defines the XY parallel line plot on the shared parallel plot definition. It adds a line
 * curve-segment style policy, an empty encodings definition and the view creation for the "line"
 * option type.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LineXyParallelPlotDefinition<TOwner>
		: _BaseParallelPlotDefinition<TOwner>,
		ILineParallelPlotDefinition
		where TOwner : class, ILayoutDefinition
	{
		/// <summary>
		/// Created once in the constructor, so every caller of _getCurveSegmentStylePolicy shares
		/// the same policy object.
		/// </summary>
		private readonly ICurveSegmentStylePolicy _curveSegmentStylePolicy;

		public _LineXyParallelPlotDefinition(
			TOwner layoutDefinition,
			IDataSchema schema,
			IPlotOption option,
			string coordianteSystemType,
			ILegendSymbolViewBuilder legendSymbolViewBuilder)
			: base(layoutDefinition, schema, option, coordianteSystemType, legendSymbolViewBuilder, new _ParallelLegendAdopter())
		{
			_curveSegmentStylePolicy = new _LineCurveSegmentStylePolicy();
		}

		public override ICurveSegmentStylePolicy _getCurveSegmentStylePolicy()
		{
			return _curveSegmentStylePolicy;
		}

		/// <summary>
		/// Empty lists fill the detail, value and three aggregate-content slots, and every other
		/// slot is default.
		/// </summary>
		protected override IParallelEncodingsDefinition _createEmptyEncodingsDefinition()
		{
			return new _ParallelEncodingsDefinition(this, default, new List<ISingleFieldDetailEncodingDefinition>(), new List<IValueEncodingDefinition>(), default, default, default, default, default, new List<IAggregateContentEncodingDefinition>(), new List<IAggregateContentEncodingDefinition>(), new List<IAggregateContentEncodingDefinition>(), default);
		}

		/// <summary>
		/// Only the option type and the plot data type are checked here, with no test on the value
		/// encodings. Anything else yields null.
		/// </summary>
		protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
		{
			if (_plotOption.type == "line")
			{
				if (plotData is IParallelPlotData)
				{
					return new _LineXyParallelPlotView<IPlotListLayoutView>(ownerView, this, plotData as IParallelPlotData);
				}
			}
			return default;
		}
	}
}
