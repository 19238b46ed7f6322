// Plain copy, moved unchanged from options.d.ts.cs (by way of options.d.ts.out.cs); the other copy in _QueryGroupByOption.cs reads hidden constants.
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Holds how a query is grouped, plus the name of the field the grouping is keyed by. Both
    /// properties are set only by the constructor.
    /// </summary>
    public class _QueryGroupByOption : global::GrapeCity.DataVisualization.Options.IQueryGroupByOption
    {
        private global::GrapeCity.DataVisualization.Chart.IQueryGroupingDefinition _groupingDefinition;
        public global::GrapeCity.DataVisualization.Chart.IQueryGroupingDefinition groupingDefinition
        {
            get
            {
                return this._groupingDefinition;
            }
            private set
            {
                this._groupingDefinition = value;
            }
        }

        private string _groupingField;
        public string groupingField
        {
            get
            {
                return this._groupingField;
            }
            private set
            {
                this._groupingField = value;
            }
        }

        /// <summary>
        /// An explicit groupingField wins and stops here. Otherwise the field name comes from the
        /// definition. A single-field grouping gives the name of its data field. A multi-field
        /// grouping gives the name of the field at index 0. Any other kind of definition leaves
        /// groupingField null.
        /// </summary>
        public _QueryGroupByOption(global::GrapeCity.DataVisualization.Chart.IQueryGroupingDefinition groupingDefinition, string groupingField = null)
        {
            this.groupingDefinition = groupingDefinition;
            if (groupingField != null)
            {
                this.groupingField = (groupingField);
                return;
            }
            if (groupingDefinition is global::GrapeCity.DataVisualization.Chart.IDataFieldQueryGroupingDefinition)
            {
                var temp_0 = (global::GrapeCity.DataVisualization.Chart.IDataFieldQueryGroupingDefinition)(groupingDefinition);
                this.groupingField = temp_0._groupingFieldDefinition._getDataField()._getName();
            }
            else if (groupingDefinition is global::GrapeCity.DataVisualization.Chart.IMultiDataFieldQueryGroupingDefinition)
            {
                var temp_1 = (global::GrapeCity.DataVisualization.Chart.IMultiDataFieldQueryGroupingDefinition)(groupingDefinition);
                // Only the first of the grouping fields names the grouping. With fields [region,
                // city], groupingField becomes the name of region.
                this.groupingField = global::GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<global::GrapeCity.DataVisualization.Chart.IDataFieldDefinition>(temp_1._groupingFieldDefinitions, 0)._getDataField()._getName();
            }
        }

    }
}
