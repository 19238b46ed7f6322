/*
 * Filters out values whose property at the given key is null. The same object serves as the filter
 * and as its own builder.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ExcludeNullsFilter : IFilter, IQueryInterface, IFilterBuilder
    {
        public IFilter build()
        {
            return this;
        }

        /// <summary>
        /// Returns true, meaning keep, when the property read by key is not null.
        /// </summary>
        public bool filter(object value, string key)
        {
            var v = _Utility._getPropertyValue(value, key);
            return v != null;
        }

        public IQueryInterface queryInterface(string name)
        {
            if (name == QueryInterfaceNames._IFilterBuilder ||
                name == QueryInterfaceNames._IFilter)
            {
                return this;
            }
            return null;
        }
    }
}
