/*
 * Resolves the effective data-point, selected and unselected style options for the series by
 * layering the plot view's option under the series-level options. Each getter caches the result of
 * its builder in a field. Because the cache check is a null test, a builder that returns null runs
 * again on the next call. When only one layer is non-null, that layer's object is returned itself.
 * Otherwise a new option object is created and the layers are merged into it from lowest to
 * highest priority.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    partial class _BaseSeriesView<TDefinition,TOwnerView,TData,TPointView>
    {
        /// <summary>
        /// Holds the merged data-point style after the first non-null build.
        /// </summary>
        IDataPointStyleOption _dataPointStylePriorityOption;

        public IDataPointStyleOption _getDataPointStyleOption()
        {
            if (_dataPointStylePriorityOption == null)
            {
                //priority low=>high:
                //plot->series->internal series style
                _dataPointStylePriorityOption = _buildDataPointStyleOption();
            }

            return _dataPointStylePriorityOption;
        }

        /// <summary>
        /// Example: the plot and series options are set and the internal option is null. None of
        /// the shortcut cases apply, so a new option receives the plot option, then the series
        /// option, and merging the null internal option last is left to _mergeDataPointStyleOption.
        /// </summary>
        protected IDataPointStyleOption _buildDataPointStyleOption()
        {
            var mergedDataPointStyleOption = this._getPlotView()._getDataPointStyleOption();

            var seriesStyleOption = this._getSeriesStyleOption();
            var internalSeriesStyleOption = this._getInternalSeriesStyleOption();

            if (mergedDataPointStyleOption == null && seriesStyleOption == null && internalSeriesStyleOption == null)
                return null;

            // Only the plot layer is present, so it is returned without copying.
            if (seriesStyleOption == null && internalSeriesStyleOption == null)
                return mergedDataPointStyleOption;

            if (mergedDataPointStyleOption == null && internalSeriesStyleOption == null)
                return seriesStyleOption;

            if (mergedDataPointStyleOption == null && seriesStyleOption == null)
                return internalSeriesStyleOption;

            // Later merges take priority, so the order plot, series, internal sets the precedence.
            var dataPointStyleOption = new _DataPointStyleOption(null, null);

            dataPointStyleOption._mergeDataPointStyleOption(mergedDataPointStyleOption);
            dataPointStyleOption._mergeDataPointStyleOption(seriesStyleOption);
            dataPointStyleOption._mergeDataPointStyleOption(internalSeriesStyleOption);

            return dataPointStyleOption;
        }

        /// <summary>
        /// Cached like _dataPointStylePriorityOption, so a null build is retried on each call.
        /// </summary>
        ISelectionStyleOption _selectedStyleOption;

        public ISelectionStyleOption _getSelectedStyleOption()
        {
            if (_selectedStyleOption == null)
            {
                _selectedStyleOption = _buildSelectedStyleOption();
            }

            return _selectedStyleOption;
        }

        /// <summary>
        /// Only two layers are involved here, the plot's selected style and the series' changed
        /// internal selected style, with the internal style merged last so it wins.
        /// </summary>
        protected ISelectionStyleOption _buildSelectedStyleOption()
        {
            var mergedSelectionStyleOption = this._getPlotView()._getSelectedStyleOption();
            var internalSelectionStyleOption = this._internalSelectedStyle();

            if (mergedSelectionStyleOption != null && internalSelectionStyleOption != null)
            {
                var selectionStyleOption = new _SelectionStyleOption(null, null);
                selectionStyleOption._mergeSelectionStyleOption(mergedSelectionStyleOption);
                selectionStyleOption._mergeSelectionStyleOption(internalSelectionStyleOption);
                return selectionStyleOption;
            }

            if (mergedSelectionStyleOption != null)
                return mergedSelectionStyleOption;

            if (internalSelectionStyleOption != null)
                return internalSelectionStyleOption;

            return null;
        }

        /// <summary>
        /// Cached the same way as _selectedStyleOption.
        /// </summary>
        ISelectionStyleOption _unselectedStyleOption;

        public ISelectionStyleOption _getUnselectedStyleOption()
        {
            if (_unselectedStyleOption == null)
            {
                _unselectedStyleOption = _buildUnselectedStyleOption();
            }

            return _unselectedStyleOption;
        }

        /// <summary>
        /// Mirrors _buildSelectedStyleOption but reads the unselected styles.
        /// </summary>
        protected ISelectionStyleOption _buildUnselectedStyleOption()
        {
            var mergedSelectionStyleOption = this._getPlotView()._getUnselectedStyleOption();
            var internalSelectionStyleOption = this._internalUnselectedStyle();

            if (mergedSelectionStyleOption != null && internalSelectionStyleOption != null)
            {
                var selectionStyleOption = new _SelectionStyleOption(null, null);
                selectionStyleOption._mergeSelectionStyleOption(mergedSelectionStyleOption);
                selectionStyleOption._mergeSelectionStyleOption(internalSelectionStyleOption);
                return selectionStyleOption;
            }

            if (mergedSelectionStyleOption != null)
                return mergedSelectionStyleOption;

            if (internalSelectionStyleOption != null)
                return internalSelectionStyleOption;

            return null;
        }
    }
}
