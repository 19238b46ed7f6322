/*
 * Keeps an item only when its property named by key is not null; queryInterface answers only to
 * this class's name.
 */
namespace GrapeCity.DataVisualization.Chart
{
	/**
	 * @internal
	 */
	public class _ExcludeNullsFilter : IFilter
	{
		public bool filter(object? value, string key)
		{
			return _Utility._getPropertyValue(value, key) != null;
		}

		public IQueryInterface? queryInterface(string name)
		{
			if (name == nameof(_ExcludeNullsFilter))
			{
				return this;
			}
			return null;
		}
	}
}
