/*
 * Turns a sort option into a sort definition. A missing option or an order of None gives null; an
 * option with neither field nor aggregate sorts by the value itself; otherwise a field sort is
 * built from the named field or the base field.
 */
using Options = GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public partial class _DataUtility
	{
		public static ISortDefinition _buildSortDefinition(Options.ISortEncodingOption option, IDataSchema dataSchema, IDataField baseField = null, System.Nullable<Options.Aggregate> baseAggregate = default)
		{
			if (option == null)
			{
				return null;
			}

			if (option.order == Options.OrderType.None)
			{
				return null;
			}

			if (option.@field == null && !option.aggregate.HasValue)
			{
				return new _SortDefinition(option.order == Options.OrderType.Ascending);
			}

			// A named field is looked up in the schema. When no field is named, the base field is
			// used, so a missing lookup or a missing base field ends in null.
			var dataField = option.@field != null ? dataSchema._getDataField(option.@field) : baseField;

			if (dataField == null)
			{
				return null;
			}

			// The option's own aggregate wins over the base aggregate; if both are absent,
			// Aggregate.None is used.
			var aggregate = (option.aggregate.HasValue ? option.aggregate : baseAggregate)._toNonNullEnum(Options.Aggregate.None);

			return new _FieldSortDefinition(dataField, option.order == Options.OrderType.Ascending, aggregate);
		}
	}
}
