/*
 * Builds and holds the category encoding for a Cartesian plot's x axis. The builder reads a
 * category option, turns its fields into a hierarchical field list, and works out the sort and
 * filter definitions and the date mode. It then passes these to the definition's constructor. The
 * definition builds a string identifier from its field names on first request and caches it.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianCategoryEncodingDefinition : _HierarchicalCategoryEncodingDefinition, ICartesianCategoryEncodingDefinition
    {
        /// <summary>
        /// When the builder below creates the definition, this is null unless there is exactly one
        /// category field and it is a date field.
        /// </summary>
        private DateMode? _dateModeValue;

        public DateMode? _dateMode
        {
            get { return this._dateModeValue; }
            private set { this._dateModeValue = value; }
        }

        public _CartesianCategoryEncodingDefinition(
            IPlotDefinition plotDefinition,
            List<IDataFieldDefinition> dataFieldDefinitions,
            bool excludeNulls,
            IFilterDefinition filterDefinition,
            ISortDefinition sortDefinition,
            ISortDefinition dataSliceSortDefinition,
            DateMode? dateMode
            ) : base(plotDefinition, dataFieldDefinitions, excludeNulls, filterDefinition, sortDefinition, dataSliceSortDefinition)
        {
            this._dateMode = dateMode;

            // Cleared so that the first _getIdentifier call computes the identifier from the field
            // list.
            this._identifier = null;
        }

        private Object _identifier;
        /// <summary>
        /// Joins the field names with no separator and caches the result, so fields "Year" and
        /// "Month" give "YearMonth". Later changes to the field list do not change the cached
        /// value.
        /// </summary>
        public string _getIdentifier()
        {
            if (this._identifier == null)
            {
                var ds = this._dataFieldDefinitions.map(definition => definition._getDataField()._name);
                this._identifier = ds.join("");
            }
            return (string)this._identifier;
        }

        public string _getLabel()
        {
            // Uses only the first field's label and needs at least one field; the builder only
            // creates definitions when the list is not empty.
            return this._dataFieldDefinitions.get(0)._label;
        }




    }


    public class _CartesianCategoryEncodingDefinitionBuilder : ICategoryEncodingDefinitionBuilder<ICartesianCategoryEncodingDefinition>
    {
        public virtual ICartesianCategoryEncodingDefinition _buildCategoryEncodingDefinition(IPlotDefinition plotDefinition, ICategoryEncodingOption option)
        {

            // An option with no field produces no category encoding at all.
            if (option.@field == null)
            { return null; }
            var dataFieldDefinitions = _HierarchicalDataFieldDefinitionListBuilder._dataFieldDefinitionListBuilder._buildHierarchicalDataFieldDefinitionList(option, plotDefinition._dataSchema);


            if (dataFieldDefinitions.Count > 0)
            {

                // The first field's name is passed to the sort builder along with the option's
                // sort settings.
                var sortDefinition = _SortDefinitionBuilder._sortDefinitionBuilder._buildSortDefinition(option.sort, plotDefinition._dataSchema, dataFieldDefinitions.get(0)._getDataField()._name, null);

                

                ISortDefinition s1;
                ISortDefinition s2;
                // The same sort goes to one of two slots. With onlySortBeforeGrouping it becomes
                // the data-slice sort (s1) and the ordinary sort is null. Otherwise it becomes the
                // ordinary sort (s2) and the data-slice sort is null.
                if (option.onlySortBeforeGrouping)
                {
                    s1 = sortDefinition;
                    s2 = null;
                }
                else
                {
                    s1 = null;
                    s2 = sortDefinition;
                }

                IFilterDefinition filtDef = null;
                if (option.filter != null)
                {
                    filtDef = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(option.filter, plotDefinition._dataSchema);
                }


                // Date mode is kept only for a single date field. For example, Year plus Region,
                // or one text field, gives null even if the option sets dateMode.
                var dateMode =
                    dataFieldDefinitions.Count == 1
                    && dataFieldDefinitions.get(0)._getDataField() is IDateDataField
                    ? option.dateMode : null;
                return new _CartesianCategoryEncodingDefinition(plotDefinition, dataFieldDefinitions, option.excludeNulls, filtDef, s2, s1, dateMode);
            }
            // Reached when the field list built from the option is empty.
            return null;
        }

        /// <summary>
        /// Shared instance; the builder keeps no state of its own.
        /// </summary>
        public static readonly _CartesianCategoryEncodingDefinitionBuilder _categoryEncodingDefinitionBuilder = new _CartesianCategoryEncodingDefinitionBuilder();
    }
}
