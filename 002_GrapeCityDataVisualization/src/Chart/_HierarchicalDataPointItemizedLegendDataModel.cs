/*
 * Serves as the itemized legend data model for hierarchical field encodings. It hands the legend
 * definition to the base class and supplies a hierarchical legend initializer as its default.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalDataPointItemizedLegendDataModel : _BaseDataPointItemizedLegendDataModel<IHierarchicalFieldEncodingLegendDefinition>
    {
        public _HierarchicalDataPointItemizedLegendDataModel(IHierarchicalFieldEncodingLegendDefinition encodingDefinition) : base(encodingDefinition)
        {
        }
        #region override
        /// <summary>
        /// Each call creates a new initializer, which holds this model and its definition.
        /// </summary>
        protected override ILegendInitializer _getDefaultLegendInitializer()
        {
            return new _HierarchicalLegendInitializer(this, _definition);
        }
    }

        #endregion
        #region private
        #endregion
}
