/*
 * Adds a category dimension value on top of the Cartesian point base. It passes that value to the
 * base constructor as the x value and also keeps its own reference to it. Subclasses supply the y
 * values. This layer exposes the category's raw value as dimension and, only when the group's x
 * encoding is hierarchical, the category's keys as hierarchicalKeys.
 */
namespace GrapeCity.DataVisualization.Chart {
    /// <summary>
    /// The Cartesian point data model (which supports multilevel categories) point data model.
    /// </summary>
    public abstract class _CartesianCategoryPointDataModel
        : _CartesianPointDataModel, ICartesianCategoryPointData, ICartesianHierarchicalCategoryPointDataModel, ICartesianDimensionPointDataModel {
        #region x

        /// <summary>
        /// The same object the base stores as its x value, kept here for the category-specific
        /// accessors.
        /// </summary>
        private IDimensionValue categoryDimensionValue;
        #endregion

        public _CartesianCategoryPointDataModel(
            ICartesianGroupData group,
            GrapeCity.DataVisualization.Chart.IDataSlices dataSlices,
            IDimensionValue categoryDimensionValue,
            IDetailValue detailValue,
            System.Collections.Generic.Dictionary<string, GrapeCity.DataVisualization.Options.DataValueType> extendValues,
            GrapeCity.DataVisualization.Chart._Map<string, GrapeCity.DataVisualization.Options.DataValueType> aggregateValues = null
        )
            : base(group, dataSlices, xValue: categoryDimensionValue, detailValue: detailValue, extendValues:extendValues, aggregateValues: aggregateValues) {
            this.categoryDimensionValue = categoryDimensionValue;
        }

        public IDimensionValue _getCategoryDimensionValue() {
            return this.categoryDimensionValue;
        }

        public System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> hierarchicalKeys {
            get
            {
                // For any x encoding that is not hierarchical, the keys are not reported and the
                // property yields null.
                if (this._getCartesianGroupData()._xEncodingDefinition() is IHierarchicalCategoryEncodingDefinition) {
                    return this.categoryDimensionValue._keys;
                }

                return null;
            }
        }

        /// <summary>
        /// Dimension.
        /// The value of the dimension.
        /// </summary>
        public GrapeCity.DataVisualization.Options.DataValueType dimension {
            get { return this.categoryDimensionValue.rawValue; }
        }
    }
}
