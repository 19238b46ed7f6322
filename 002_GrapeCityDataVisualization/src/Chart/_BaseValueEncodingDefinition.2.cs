/*
 * Abstract base for value encodings. It holds null exclusion, filter and sort, each set once by
 * the constructor, and requires every subclass to supply an identifier and a display label for the
 * encoded value.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseValueEncodingDefinition : IValueEncodingDefinition
    {
        /// <summary>
        /// The identifier names the encoded value.
        /// </summary>
        public abstract string _getIdentifier();
        /// <summary>
        /// The label is the text shown for the encoded value.
        /// </summary>
        public abstract string _getLabel();

        public _BaseValueEncodingDefinition(bool excludeNulls, IFilterDefinition filterDefinition, ISortDefinition sortDefinition)
        {
            _excludeNulls = excludeNulls;
            _filterDefinition = filterDefinition;
            _sortDefinition = sortDefinition;
        }

        public bool _excludeNulls { get; private set; }
        public IFilterDefinition _filterDefinition { get; private set; }
        public ISortDefinition _sortDefinition { get; private set; }
    }
}
