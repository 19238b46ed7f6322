/*
 * Detail encoding definitions tied to one data field. The base class keeps the field definition,
 * the group mode and whether nulls are excluded, and passes only the sort on to its own base. The
 * cluster and mirror subclasses add no state of their own; they differ only in type and in the
 * marker interface each implements.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    /**
     * @internal
     */
    public class _ClusterGroupDetailEncodingDefinition : _SingleDataFieldDetailEncodingDefinition, IClusterGroupDetailEncodingDefintion
    {
		public _ClusterGroupDetailEncodingDefinition(IPlotDefinition plotDefinition, IDataFieldDefinition dataFieldDefinition, Group group, bool excludeNulls, ISortDefinition sortDefinition)
            : base(plotDefinition, dataFieldDefinition, group, excludeNulls, sortDefinition)
        {
        }
    }

    /**
     * @internal
     */
    public class _MirrorGroupDetailEncodingDefinition : _SingleDataFieldDetailEncodingDefinition, IMirrorGroupDetailEncodingDefinition
    {
        public _MirrorGroupDetailEncodingDefinition(IPlotDefinition plotDefinition, IDataFieldDefinition dataFieldDefinition, Group group, bool excludeNulls, ISortDefinition sortDefinition)
            : base(plotDefinition, dataFieldDefinition, group, excludeNulls, sortDefinition)
        {
        }
    }

    /**
     * @internal
     */
    public class _SingleDataFieldDetailEncodingDefinition : _DetailEncodingDefinition, ISingleDataFieldDetailEncodingDefinition
    {
        private IDataFieldDefinition singleFieldDefinition;

		public IDataFieldDefinition _dataFieldDefinition
		{
			get => singleFieldDefinition;
			private set => singleFieldDefinition = value;
		}

		/// <summary>
		/// The group is stored alongside the subclass type; the single-field builder picks the
		/// subclass from this same value, so the two agree for instances built there.
		/// </summary>
		public GrapeCity.DataVisualization.Options.Group _group { get; private set; }

		private bool excludeNullValues;

		public bool _excludeNulls
		{
			get => excludeNullValues;
			private set => excludeNullValues = value;
		}


		/// <summary>
		/// Every property has a private setter, so these values are fixed once this constructor has
		/// run.
		/// </summary>
		public _SingleDataFieldDetailEncodingDefinition(IPlotDefinition plotDefinition, IDataFieldDefinition dataFieldDefinition, GrapeCity.DataVisualization.Options.Group group, bool excludeNulls, ISortDefinition sortDefinition)
            : base(sortDefinition)
        {
            _group = group;
            _excludeNulls = excludeNulls;
            _dataFieldDefinition = dataFieldDefinition;
        }
    }
}
