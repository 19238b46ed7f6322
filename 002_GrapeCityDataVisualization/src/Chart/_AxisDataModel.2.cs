/*
 * Holds the dimensions and overlay domains applied to one chart axis, and from them answers the
 * axis's questions: its value scale type, numeric domain, overlay domain, and the value, token
 * value, keys and label format for a tick. Callers add data through the _apply methods, then query
 * through the _get methods. The numeric domain and overlay domain are computed lazily and cached;
 * each _apply call clears the matching cache, and _reset clears both lists and caches. Most
 * lookups walk the dimensions from the most recently applied backward and return the first match.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AxisDataModel : IAxisDataModel, IAxisDimensionListModel
    {
        /// <summary>
        /// Regular dimensions in the order they were applied; duplicates are skipped on apply, and
        /// this list alone feeds the scale type and numeric domain.
        /// </summary>
        private List<IDimension> _dimensions;
        /// <summary>
        /// Extra dimensions searched only by _getTokenValue, after the regular ones; adding to this
        /// list does not invalidate the cached domain.
        /// </summary>
        private List<IDimension> _hierarchicalDimensions;
        /// <summary>
        /// Overlay domains whose union forms the overlay domain.
        /// </summary>
        private List<IDataDomain> _dataDomains;
        /// <summary>
        /// Used only to find which content encoding a token refers to in _getTokenValue; _reset
        /// keeps this list.
        /// </summary>
        private readonly List<IAggregateContentEncodingDefinition> _contentEncodingDefinitions;
        /// <summary>
        /// Explicit scale type; when set it overrides the type worked out from the dimensions, and
        /// _reset keeps it.
        /// </summary>
        private readonly ValueScaleType? _valueScaleType;
        /// <summary>
        /// Cached result of _calculateDomain; null means it must be recomputed on the next
        /// _getDomain call.
        /// </summary>
        private IDataDomain _domain;
        /// <summary>
        /// Cached result of _calculateOverlayDomain, with the same null-means-stale rule.
        /// </summary>
        private IDataDomain _overlayDomain;

        /// <summary>
        /// The passed list is kept as a reference, so later changes to it by the caller are seen by
        /// token lookups.
        /// </summary>
        public _AxisDataModel(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions, ValueScaleType? valueScaleType = null)
        {
            _dimensions = new List<IDimension>();
            _hierarchicalDimensions = new List<IDimension>();
            _dataDomains = new List<IDataDomain>();

            _contentEncodingDefinitions = contentEncodingDefinitions;

            _domain = null;
            _overlayDomain = null;
            _valueScaleType = valueScaleType;
        }

        /// <summary>
        /// Only dimensions whose definition has an encoding definition count. Precedence is
        /// Categorical, then Numerical, then Time, then the enum's default value. For example, one
        /// numeric and one time dimension give Numerical, and adding any categorical one gives
        /// Categorical. An empty list, or one where no dimension has an encoding, gives
        /// Categorical.
        /// </summary>
        protected ValueScaleType _calculateDimensionsValueScaleType(List<IDimension> dimensions)
        {
            var bNumberEncoding = false;
            var bTimeEncoding = false;
            var bObjectEncoding = false;
            var bDefaultEncoding = false;
          
            foreach (var dimension in dimensions)
            {
                if (dimension._getDefinition()._getEncodingDefinition() != null)
                {
                    // A default scale type on the definition is not a vote for any of the three
                    // types; it only matters if no dimension sets a real type.
                    if (dimension._getDefinition()._getDefaultScaleType() != default(ValueScaleType))
                    {
                        if (dimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Numerical)
                        {
                            bNumberEncoding = true;
                        }
                        else if (dimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Time)
                        {
                            bTimeEncoding = true;
                        }
                        else if (dimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Categorical)
                        {
                            bObjectEncoding = true;
                        }
                    }
                    else
                    {
                        bDefaultEncoding = true;
                    }
                }
            }

            if (bObjectEncoding) return ValueScaleType.Categorical;
            if (bNumberEncoding) return ValueScaleType.Numerical;
            if (bTimeEncoding) return ValueScaleType.Time;
            if (bDefaultEncoding) return default(ValueScaleType);
            return ValueScaleType.Categorical;
        }

        /// <summary>
        /// Takes the smallest min and largest max over each dimension's domain, ignoring null
        /// bounds. For example, domains [0, 10] and [-5, null] give [-5, 10]. With no dimensions,
        /// or all bounds null, both ends stay null.
        /// </summary>
        private IDataDomain _calculateDomain()
        {
            double? min = null;
            double? max = null;

            foreach (var dimension in _dimensions)
            {
                var domain = _CalculateDimensionDomain._calculateDomain(dimension);
                if (domain._min != null)
                {
                    if (min == null || domain._min < min)
                    {
                        min = domain._min;
                    }
                }
                if (domain._max != null)
                {
                    if (max == null || domain._max > max)
                    {
                        max = domain._max;
                    }
                }
            }

            return new _DataDomain(min, max);
        }

        /// <summary>
        /// Unions the overlay domains. A null bound is replaced by the next domain's value, because
        /// min == null passes, while a null domainMin never replaces a number, since the lifted
        /// comparison is false. For example, [null, 5] and [2, 3] give [2, 5].
        /// </summary>
        private IDataDomain _calculateOverlayDomain(List<IDataDomain> dataDomains)
        {
            double? min = null;
            double? max = null;

            foreach (var dataDomain in dataDomains)
            {
                var domainMin = dataDomain._min;
                var domainMax = dataDomain._max;
                if (min == null || domainMin < min)
                {
                    min = domainMin;
                }
                if (max == null || domainMax > max)
                {
                    max = domainMax;
                }
            }

            return new _DataDomain(min, max);
        }

        #region IAxisDataModel
        /// <summary>
        /// Not cached: without an explicit type, the dimensions are re-scanned on every call.
        /// </summary>
        public ValueScaleType _getValueScaleType()
        {
            if (_valueScaleType != null)
            {
                return _valueScaleType.Value;
            }
            return _calculateDimensionsValueScaleType(_dimensions);
        }

        public IDimension[] _getDimensions()
        {
            return _dimensions.slice().toArray();
        }

        /// <summary>
        /// A repeated dimension is not added twice, yet the domain cache is still cleared.
        /// </summary>
        public void _applyDimension(IDimension dimension)
        {
            if (_dimensions.indexOf(dimension) < 0)
            {
                _dimensions.push(dimension);
            }

            _domain = null;
        }

        public void _applyHierarchicalDimension(IDimension dimension)
        {
            if (_hierarchicalDimensions.indexOf(dimension) < 0)
            {
                _hierarchicalDimensions.push(dimension);
            }
        }

        public IDataDomain _getDomain()
        {
            if (_domain == null)
            {
                _domain = _calculateDomain();
            }

            return _domain;
        }

        /// <summary>
        /// Maps a numeric axis value back to the value it stands for. A Time scale always yields a
        /// Date. With the default scale type, the raw value of the first dimension value whose
        /// numeric value equals the input is returned, or null if none matches. Otherwise the value
        /// becomes a Date only if a dimension with a real scale type has a date data field under a
        /// suitable encoding; else the number itself is returned.
        /// </summary>
        public DataValueType _getDimensionValue(double value)
        {
            if (_getValueScaleType() == ValueScaleType.Time)
            {
                return new TypeScript.Date(value);
            }

            if (_getValueScaleType() == default(ValueScaleType))
            {
                // Newest dimension first, so a later dimension's raw value wins when two share a
                // numeric value.
                var dimensions = _dimensions.slice().reverse();

                foreach (var dimension in dimensions)
                {
                    var dimensionValues = dimension._dimensionValues();
                    foreach (var dimensionValue in dimensionValues)
                    {
                        var v = dimensionValue._value();
                        // Exact equality on doubles, unlike _getLabelKeys, which uses
                        // _NumberEqualityComparer.
                        if (v == value)
                        {
                            var dataValueType = dimensionValue.rawValue;
                            if (dataValueType != null)
                            {
                                return dataValueType;
                            }
                        }
                    }
                }
                return null;
            }

            DataValueType result = null;

            var dimensions2 = _dimensions.slice().reverse();
            foreach (var dimension in dimensions2)
            {
                if (dimension._getDefinition()._getDefaultScaleType() != default(ValueScaleType))
                {
                    var definition = dimension._getDefinition();
                    if (definition != null)
                    {
                        var dataFieldDefinitions = definition._getDataFieldDefinitions();
                        for (var i = 0; i < dataFieldDefinitions.Length; i++)
                        {
                            var dataFieldDefinition = dataFieldDefinitions[i];
                            if (dataFieldDefinition != null)
                            {
                                if (dataFieldDefinition._getDataField() is IDateDataField)
                                {
                                    var encodingDefinition = definition._getEncodingDefinition();
                                    // With an aggregate value encoding, the value is a date only
                                    // when no aggregate, or the default one, is set.
                                    if (encodingDefinition is IAggregateValueEncodingDefinition aggregateValueEncodingDefinition)
                                    {
                                        var aa = aggregateValueEncodingDefinition._aggregate;
                                        if (aa == null || aa == default(Aggregate))
                                        {
                                            result = new TypeScript.Date(value);
                                        }
                                    }
                                    else if (!(encodingDefinition is IXFieldEncodingDefinition))
                                    {
                                        result = new TypeScript.Date(value);
                                    }
                                }
                            }
                            // Stops scanning fields once a date is produced; the check below then
                            // stops scanning dimensions.
                            if (result != null)
                            {
                                break;
                            }
                        }
                        if (result != null)
                        {
                            break;
                        }
                    }
                }
            }

            return result ?? value;
        }

        /// <summary>
        /// An already-present overlay domain is not added again, but the cached union is still
        /// cleared.
        /// </summary>
        public void _applyOverlayDomain(IDataDomain overlayDomain)
        {
            if (_dataDomains.indexOf(overlayDomain) < 0)
            {
                _dataDomains.push(overlayDomain);
            }

            _overlayDomain = null;
        }

        /// <summary>
        /// The overlay union is cached until another overlay domain is applied or the model is reset.
        /// </summary>
        public IDataDomain _getOverlayDomain()
        {
            if (_overlayDomain == null)
            {
                _overlayDomain = _calculateOverlayDomain(_dataDomains);
            }

            return _overlayDomain;
        }

        /// <summary>
        /// Resolves a token to its content encoding and aggregate, then returns the first non-null
        /// token value from a dimension value whose keys equal the given keys. Regular dimensions
        /// are searched newest first, then hierarchical ones in applied order. Returns null when
        /// the token has no matching encoding, that encoding has no aggregate, or nothing matches.
        /// </summary>
        public DataValueType _getTokenValue(string token, List<DataValueType> keys)
        {
            Aggregate? aggregate = null;
            IAggregateContentEncodingDefinition contentEncodingDefinition = null;
            var dimensions = _dimensions.slice().reverse();
            _hierarchicalDimensions.forEach(a => dimensions.push(a));

            contentEncodingDefinition = _TokenProxyUtility._getTokenContentEncodingDefinition(token, _contentEncodingDefinitions);

            if (contentEncodingDefinition != null)
            {
                aggregate = contentEncodingDefinition._aggregate;
            }

            // Null here also covers a token with no content encoding definition, since aggregate
            // is only set when one was found.
            if (aggregate == null)
            {
                return null;
            }

            foreach (var dimension in dimensions)
            {
                foreach (var dimensionValue in dimension._dimensionValues())
                {
                    if (_DataValueTypeEqualityComparer._dataValueTypeArrayEqualityComparer._equalsWith(dimensionValue._keys, keys))
                    {
                        var dataValueType = dimensionValue._getTokenValue(contentEncodingDefinition._getFieldDefinition()._getFieldName(), aggregate.Value);
                        if (dataValueType != null)
                        {
                            return dataValueType;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the keys of the first dimension value, newest dimension first, whose numeric
        /// value matches the tick under _NumberEqualityComparer. When nothing matches, a new empty
        /// list is returned rather than null.
        /// </summary>
        public List<DataValueType> _getLabelKeys(double tick)
        {
            foreach (var dimension in _dimensions.slice().reverse())
            {
                foreach (var dimensionValue in dimension._dimensionValues())
                {
                    if (_NumberEqualityComparer._numberEqualityComparer._equalsWith(tick, dimensionValue._value()))
                    {
                        return dimensionValue._keys;
                    }
                }
            }
            return new List<DataValueType>();
        }

        /// <summary>
        /// Picks a format string from the newest dimension that has a definition and yields one.
        /// With empty keys it takes that dimension's first data field format; a dimension with no
        /// data fields is skipped. With keys, the rule depends on the encoding kind.
        /// </summary>
        public string _getLabelFormat(List<DataValueType> keys)
        {
            foreach (var dimension in _dimensions.slice().reverse())
            {
                var definition = dimension._getDefinition();
                if (definition != null)
                {
                    if (keys.Count == 0)
                    {
                        var dataFieldDefinitions = definition._getDataFieldDefinitions();
                        for (var i = 0; i < dataFieldDefinitions.Length; i++)
                        {
                            // The loop returns on its first pass, so this is the first field's
                            // format.
                            return dataFieldDefinitions[i]._format;
                        }
                    }
                    else
                    {
                        // The key count picks the field, counted from the end. For example, two
                        // keys give index 1, the second-to-last data field of a category encoding.
                        var index = keys.Count - 1;

                        if (definition._getEncodingDefinition() is ICategoryEncodingDefinition)
                        {
                            var dataFieldDefinitions = definition._getDataFieldDefinitions().slice().reverse();
                            // Too many keys for this dimension's fields moves the search on to the
                            // next dimension.
                            if (index < dataFieldDefinitions.Count)
                            {
                                return dataFieldDefinitions.get(index)._format;
                            }
                        }
                        else
                        {
                            var dimensionValues = dimension._dimensionValues();
                            foreach (var dimensionValue in dimensionValues)
                            {
                                // For other encodings, the first field's format is used only if
                                // some value of this dimension has exactly these keys.
                                if (_DataValueTypeEqualityComparer._dataValueTypeArrayEqualityComparer._equalsWith(dimensionValue._keys, keys))
                                {
                                    var dataFieldDefinitions = definition._getDataFieldDefinitions();
                                    for (var i = 0; i < dataFieldDefinitions.Length; i++)
                                    {
                                        return dataFieldDefinitions[i]._format;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Clears the applied dimensions, hierarchical dimensions and overlay domains, and both
        /// caches. The constructor's encoding definitions and explicit scale type stay.
        /// </summary>
        public void _reset()
        {
            _dimensions = new List<IDimension>();
            _hierarchicalDimensions = new List<IDimension>();
            _dataDomains = new List<IDataDomain>();
            _domain = null;
            _overlayDomain = null;
        }
    }
}
