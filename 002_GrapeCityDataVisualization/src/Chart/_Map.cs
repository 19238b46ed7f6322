/*
 * Extends Dictionary with a separate slot for a null key, which Dictionary itself rejects. _get,
 * _set and _has accept a null key by reading or storing that slot instead of the dictionary.
 */
using System.Collections.Generic;
using System.Linq;
namespace GrapeCity.DataVisualization.Chart
{
	public class _Map<TKey, TValue> :Dictionary<TKey, TValue> 
	{
		private TValue _nullOrUndefinedKeyValue;
		private bool _hasNullOrUndefinedKey;
		public TValue _get(TKey key)
		{
			if (key == null)
				return _nullOrUndefinedKeyValue;
			// A missing key yields the default of TValue instead of throwing as the indexer would.
			return ContainsKey(key)?this[key]:default(TValue);
		}
		public void _set(TKey key, TValue value)
		{
			if (key == null)
			{
				_hasNullOrUndefinedKey = true;
				_nullOrUndefinedKeyValue = value; 
				return;
			}
			this[key] = value;
		}
		
		public bool _has(TKey key)
		{
			if (key == null)
				return _hasNullOrUndefinedKey;
			return base.ContainsKey(key);
		}
		public void _clear()
		{
			this.Clear();
			_hasNullOrUndefinedKey = false;
		}

		public int _size
		{
			get
			{
				// The null-key slot counts as one extra entry; for example, two ordinary keys plus
				// a set null key gives 3.
				return Count + (_hasNullOrUndefinedKey ? 1 : 0);
			}
		}
		public List<TKey> _keys
		{
			get
			{
				return Keys.ToList();
			}
		}
	}
}
