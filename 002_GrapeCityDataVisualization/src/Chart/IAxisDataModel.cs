/*
 * Declares the data side of an axis. It extends the dimension-list model with reset, hierarchical
 * dimensions, a read-only dimension list, a data domain and an overlay domain. It also maps
 * numeric values and ticks to DataValueType keys, which in turn feed token lookup and label
 * formatting.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisDataModel : IAxisDimensionListModel
    {
        void _reset();

        GrapeCity.DataVisualization.Options.ValueScaleType _getValueScaleType();

        void _applyHierarchicalDimension(IDimension dimension);

        System.Collections.Generic.IReadOnlyList<IDimension> _getDimensions();

        IDataDomain _getDomain();

        void _applyOverlayDomain(IDataDomain overlayDomain);

        IDataDomain _getOverlayDomain();

        /// <summary>
        /// Takes a token plus a key list of the same List&lt;DataValueType&gt; type that
        /// _getLabelKeys returns.
        /// </summary>
        GrapeCity.DataVisualization.Options.DataValueType _getTokenValue(string token, System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> keys);

        GrapeCity.DataVisualization.Options.DataValueType _getDimensionValue(double value);

        System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> _getLabelKeys(double tick);


        /// <summary>
        /// Formats from a key list, such as one returned by _getLabelKeys for a tick.
        /// </summary>
        string _getLabelFormat(System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> keys);
    }
}
