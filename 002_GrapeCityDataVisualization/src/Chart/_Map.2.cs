/*
 * A Dictionary subclass that also accepts a null key, which Dictionary itself rejects, by keeping
 * that entry in two separate fields instead of the base table.
 */
namespace GrapeCity.DataVisualization.Chart {
    using System.Collections.Generic;
    using System.Linq;
    public class _Map<TKey, TValue> : Dictionary<TKey, TValue> {
        private TValue _nullKeyValue;
        private bool _ifNullKeyExist;
        public TValue _get(TKey key) {
            // A missing key gives default(TValue) rather than throwing. For the null key the
            // stored value is returned, which is default(TValue) before any null-key _set.
            if (key == null) {
                return this._nullKeyValue;
            }
            if (base.ContainsKey(key)) {
                return base[key];
            }
            return default(TValue);
        }
        public void _set(TKey key, TValue value) {
            if (key == null) {
                this._ifNullKeyExist = true;
                this._nullKeyValue = value;
                return;
            }
            base[key] = value;
        }
        public bool _has(TKey key) {
            if (key == null) {
                return this._ifNullKeyExist;
            }
            return base.ContainsKey(key);
        }
        public void _clear() {
            this.Clear();
            this._ifNullKeyExist = false;
        }
        /// <summary>
        /// The size counts the null-key entry, which _keys does not list. For example, two normal
        /// keys plus a null key give a _size of 3 but only two _keys.
        /// </summary>
        public int _size {
            get {
                return this.Count + (this._ifNullKeyExist ? 1 : 0);
            }
        }
        public List<TKey> _keys {
            get {
                return this.Keys.ToList();
            }
        }
    }
}
