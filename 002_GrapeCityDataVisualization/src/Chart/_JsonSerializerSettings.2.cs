/*
 * Immutable options that steer member listing and filtering in _writeObjectMembers and
 * _isIgnoredMember. With every default left false, objects are written from their public
 * properties only, with read-only properties and null values included.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _JsonSerializerSettings : IJsonSerializerSettings {
        private readonly bool _includeFields;
        private readonly bool _ignoreNullValues;
        /// <summary>
        /// For properties, read-only means a getter without a setter; for fields it means a
        /// readonly field.
        /// </summary>
        private readonly bool _ignoreReadonlyProperties;
        private readonly bool _ignoreReadonlyFields;

        public _JsonSerializerSettings(bool includeFields = false,
            bool ignoreNullValues = false,
            bool ignoreReadonlyProperties = false,
            bool ignoreReadonlyFields = false) {
            this._includeFields = includeFields;
            this._ignoreNullValues = ignoreNullValues;
            this._ignoreReadonlyProperties = ignoreReadonlyProperties;
            this._ignoreReadonlyFields = ignoreReadonlyFields;
        }

        public bool _getIgnoreNullValues() {
            return this._ignoreNullValues;
        }

        public bool _getIgnoreReadOnlyProperties() {
            return this._ignoreReadonlyProperties;
        }

        public bool _getIgnoreReadOnlyFields() {
            return this._ignoreReadonlyFields;
        }

        public bool _getIncludeFields() {
            return this._includeFields;
        }
    }
}
