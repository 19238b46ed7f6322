/*
 * Legend definitions for a color or size encoding whose field is binned and aggregated, shown as a
 * range legend. The generic base stores the field definition and aggregate and passes the field's
 * label and date-time check to the encoding-legend base. The bin-range subclass supplies the range
 * data model and limits which legends it merges with. The builder turns an encoding option into
 * such a definition, or into null when the option does not fit.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseAggregateFieldLegendDefinition<TDataFieldDefinition> : _BaseEncodingLegendDefinition, IAggregateFieldLegendDefinition where TDataFieldDefinition : IDataFieldDefinition
	{
		protected readonly TDataFieldDefinition _dataFieldDefinition;

		/// <summary>
		/// The label and the date-time check are read from fieldDefinition while the base
		/// constructor is being called, before this body runs.
		/// </summary>
		public _BaseAggregateFieldLegendDefinition(IPlotDefinition plotDefinition, LegendType legendType, LegendVisualType legendVisualType, TDataFieldDefinition fieldDefinition, Aggregate aggregate, ISortDefinition sortDefinition) :
			base(plotDefinition, legendType, legendVisualType, fieldDefinition._label, sortDefinition, _PlotLegendUtility._isDateTimeTypeDataField(fieldDefinition))
		{
			if (fieldDefinition == null) throw new AssertError(ErrorCode.InvalidParameters);

			this._dataFieldDefinition = fieldDefinition;
			this._aggregate = aggregate;
		}

		/// <summary>
		/// Set only in the constructor, so it stays fixed for the definition's lifetime.
		/// </summary>
		public Aggregate _aggregate { get; private set; }
		public IDataFieldDefinition _getFieldDefinition() => this._dataFieldDefinition;
	}

	public class _AggregateBinFieldRangeLegendDefinition : _BaseAggregateFieldLegendDefinition<IBinDataFieldDefinition>, IAggregateBinFieldRangeLegendDefinition
	{
		public _AggregateBinFieldRangeLegendDefinition(IPlotDefinition plotDefinition, LegendType type, IBinDataFieldDefinition fieldDefinition, Aggregate aggregate, ISortDefinition sortDefinition) : base(plotDefinition, type, LegendVisualType.Range, fieldDefinition, aggregate, sortDefinition)
		{

		}

		public IBinDataFieldDefinition _getBinFieldDefinition() => this._dataFieldDefinition;

		/// <summary>
		/// Each call builds a new range itemized data model bound to this definition.
		/// </summary>
		public override ILegendDataModel _createDataModel() => new _RangeDataPointItemizedLegendDataModel(this);

		/// <summary>
		/// The same instance always merges, another bin-range aggregate legend merges only if the
		/// base rules allow it, and any other legend kind never merges.
		/// </summary>
		public override bool _canMergeWith(ILegendDefinition definition)
		{
			if (this == definition) return true;
			if (definition is IAggregateBinFieldRangeLegendDefinition) return base._canMergeWith(definition);
			return false;
		}
	}

	public class _AggregateBinFieldRangeLegendDefinitionBuilder : _BaseEncodingLegendDefinitionBuilder
	{
		/// <summary>
		/// Shared single instance, used instead of constructing builders.
		/// </summary>
		public static readonly _AggregateBinFieldRangeLegendDefinitionBuilder _legendEncodingDefinitionBuilder = new _AggregateBinFieldRangeLegendDefinitionBuilder();

		/// <summary>
		/// Returns null when the option has no legend type, the type is neither Color nor Size, the
		/// field is null, or the field does not build into a bin field definition.
		/// </summary>
		public override IEncodingLegendDefinition? _buildLegendDefinition(IPlotDefinition plotDefinition, IEncodingOption option, IEncodingsDefinitionContext context, IConfigPluginOption? pluginOption)
		{
			var legendType = this._legendType(option);
			if (legendType == null) return null;
			var lt = legendType.Value;

			if (legendType == LegendType.Color && option.field != null)
			{
				// The cast assumes every Color legend option is an IColorEncodingOption; any other
				// option type throws InvalidCastException here.
				var co = (IColorEncodingOption)option;
				// The null-forgiving operator makes the result be treated as non-null without any
				// check.
				ISortDefinition sortDefinition = _SortDefinitionBuilder._sortDefinitionBuilder._buildSortDefinition(co.sort, plotDefinition._dataSchema, option.field, null)!;
				var dataFieldDefinition = _BinDataFieldDefinitionBuilder._binDataFieldDefinitionBuilder._buildDataFieldDefinition(option.field, plotDefinition._dataSchema, option.label);
				// Only a bin field definition yields a legend; any other result falls through to
				// the final null.
				if (dataFieldDefinition != null && dataFieldDefinition is IBinDataFieldDefinition binDataFieldDefinition)
				{
					// Aggregate.Bin is passed to _toNonNullEnum as the fallback for the option's
					// aggregate.
					return new _AggregateBinFieldRangeLegendDefinition(plotDefinition, lt, binDataFieldDefinition, _NativeExtension._toNonNullEnum<Aggregate>(co.aggregate, Aggregate.Bin), sortDefinition);
				}
			}
			else if (legendType == LegendType.Size && option.field != null)
			{
				// Same steps as the Color branch, but reading sort and aggregate from the size
				// option.
				var so = (ISizeEncodingOption)option;
				ISortDefinition sortDefinition = _SortDefinitionBuilder._sortDefinitionBuilder._buildSortDefinition(so.sort, plotDefinition._dataSchema, option.field, null)!;
				var dataFieldDefinition = _BinDataFieldDefinitionBuilder._binDataFieldDefinitionBuilder._buildDataFieldDefinition(option.field, plotDefinition._dataSchema, option.label);
				if (dataFieldDefinition != null && dataFieldDefinition is IBinDataFieldDefinition binDataFieldDefinition)
				{
					return new _AggregateBinFieldRangeLegendDefinition(plotDefinition, lt, binDataFieldDefinition, _NativeExtension._toNonNullEnum<Aggregate>(so.aggregate, Aggregate.Bin), sortDefinition);
				}
			}

			return null;
		}
	}
}
