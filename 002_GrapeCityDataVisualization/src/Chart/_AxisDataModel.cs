/*
 * Holds the dimensions, hierarchical dimensions and overlay domains given to an axis, and answers
 * queries about them: the scale type, the numeric data domain, and the mapping from axis positions
 * or key lists back to data values, label keys, label formats and aggregated token values.
 * Dimensions and overlay domains are added one at a time without duplicates. The combined domain
 * and the overlay domain are computed lazily and cached until a new item arrives or _reset clears
 * everything. Most lookups walk dimensions in the order _getOrderedDimensions gives and return the
 * first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _AxisDataModel : IAxisDataModel, IAxisDimensionListModel
	{
		protected List<IDimension> _dimensions;
		/// <summary>
		/// When set, this scale type is returned by _getValueScaleType as is, and nothing is
		/// derived from the dimensions.
		/// </summary>
		private readonly ValueScaleType? _valueScaleType;
		private List<IDimension> _hierarchicalDimensions;
		private List<IDataDomain> _overlayDataDomains;
		/// <summary>
		/// May be null; only its isAscendingDimension flag is read, to choose the dimension order.
		/// </summary>
		private readonly IAxisDataModelArgumentsOption _argumentsOption;

		public _AxisDataModel(
			List<IAggregateContentEncodingDefinition> contentEncodingDefinitions,
			ValueScaleType? valueScaleType = null,
			IAxisDataModelArgumentsOption argumentsOption = null
		)
		{
			this._dimensions = (new List<IDimension> { });
			this._overlayDomain = null;
			this._valueScaleType = valueScaleType;
			this._hierarchicalDimensions = (new List<IDimension> { });
			this._overlayDataDomains = (new List<IDataDomain> { });
			this._argumentsOption = argumentsOption;
			this._contentEncodingDefinitions = contentEncodingDefinitions;
			this._domain = null;
		}

		/// <summary>
		/// Searched by _getTokenValue to find the aggregate that belongs to a token.
		/// </summary>
		private readonly List<IAggregateContentEncodingDefinition> _contentEncodingDefinitions;

		/// <summary>
		/// Derives the scale from each dimension's default scale type, skipping dimensions whose
		/// definition has no encoding definition. Linear wins over Date, and Date over Ordinal: for
		/// example, one Ordinal and one Linear dimension give Linear. An empty list, or one where
		/// every dimension is skipped, also gives Linear.
		/// </summary>
		protected ValueScaleType _calculateDimensionsValueScaleType(List<IDimension> dimensions)
		{
			bool hasNumber = false, hasTime = false, hasDate = false;
			bool hasAuto = false;
			foreach (var dimension in dimensions)
			{
				if (dimension._getDefinition()._getEncodingDefinition() == null)
				{
					continue;
				}
				if (dimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Ordinal)
				{
					hasAuto = true;
				}
				else if (dimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Date)
				{
					hasTime = true;
				}
				else if (dimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Date)
				{
					hasDate = true;
				}
				else if (dimension._getDefinition()._getDefaultScaleType() == ValueScaleType.Linear)
				{
					hasNumber = true;
				}
			}

			if (hasNumber)
			{
				return ValueScaleType.Linear;
			}
			if (hasTime)
			{
				return ValueScaleType.Date;
			}
			if (hasDate)
			{
				return ValueScaleType.Date;
			}
			if (hasAuto)
			{
				return ValueScaleType.Ordinal;
			}
			return ValueScaleType.Linear;
		}


		/// <summary>
		/// Merges the domain of each dimension into one range by taking the smallest min and the
		/// largest max, ignoring null bounds; for example, [1, 5] and [-2, 3] give [-2, 5]. With no
		/// dimensions, or only null bounds, both ends stay null.
		/// </summary>
		private IDataDomain _calculateDomain()
		{
			double? min = default(double?);
			double? max = default(double?);
			foreach (var dimension in this._dimensions)
			{
				IDataDomain dataDomain = _CalculateDimensionDomain._calculateDomain(dimension);
				if (dataDomain._min != null)
				{
					if (!min.HasValue || dataDomain._min < min)
					{
						min = dataDomain._min;
					}
				}
				if (dataDomain._max != null)
				{
					if (!max.HasValue || dataDomain._max > max)
					{
						max = dataDomain._max;
					}
				}
			}
			return new _DataDomain(min, max);
		}

		/// <summary>
		/// Same min/max merge over the overlay domains, except that a null bound is taken as is
		/// while min or max has no value yet, and a later non-null bound then replaces it.
		/// </summary>
		private IDataDomain _calculateOverlayDomain(List<IDataDomain> overlayDomains)
		{
			double? min = default(double?);
			double? max = default(double?);
			foreach (var overlayDomain in overlayDomains)
			{
				double? domainMin = overlayDomain._min;
				double? domainMax = overlayDomain._max;
				if (!min.HasValue || domainMin < min)
				{
					min = domainMin;
				}
				if (!max.HasValue || domainMax > max)
				{
					max = domainMax;
				}
			}
			return new _DataDomain(min, max);
		}

		/// <summary>
		/// Maps an axis position back to a data value. On a date scale it is always a date. On
		/// other non-ordinal scales it is the raw value of the first dimension value that matches
		/// numerically, or null.
		/// </summary>
		public DataValueType _getDimensionValue(double value)
		{
			var scaleType = this._getValueScaleType();
			if (scaleType == ValueScaleType.Date)
			{
				return new Date(value, null);
			}

			// Ordinal positions are matched against each dimension value's numeric value; the raw
			// value of the first non-null match is returned, or null if there is none.
			if (scaleType == ValueScaleType.Ordinal)
			{
				foreach (var dimension in this._getOrderedDimensions())
				{
					foreach (var dimensionValue in dimension._dimensionValues())
					{
						if (_NumberEqualityComparer._numberEqualityComparer._equalsWith(value, dimensionValue._value()))
						{
							var v = dimensionValue.rawValue;
							if (v != null)
								return v;
						}
					}
				}

				return null;
			}

			// On any other scale the plain number is kept unless the first usable field of an ordinal
			// dimension calls for a date.
			DataValueType dataValue = value;
			foreach (var dimension in this._getOrderedDimensions())
			{
				if (dimension._getDefinition()._getDefaultScaleType() != ValueScaleType.Ordinal)
				{
					continue;
				}

				var definition = dimension._getDefinition();
				if (definition == null)
				{
					continue;
				}

				foreach (var dataFieldDefinition in definition._getDataFieldDefinitions())
				{
					if (dataFieldDefinition == null)
					{
						continue;
					}

					// Fields that are not dates are skipped here.
					if (!(dataFieldDefinition._getDataField() is IDateDataField))
						continue;

					var encodingDefinition = definition._getEncodingDefinition();
					// For an aggregate encoding, a date is produced only when the aggregate is
					// missing, None or Count; an X field encoding always produces one.
					if (encodingDefinition is IAggregateValueEncodingDefinition)
					{
						var aggregateValueFieldEncodingDefinition = encodingDefinition as IAggregateValueEncodingDefinition;
						if (aggregateValueFieldEncodingDefinition._aggregate == null ||
							aggregateValueFieldEncodingDefinition._aggregate == Aggregate.None ||
							aggregateValueFieldEncodingDefinition._aggregate == Aggregate.Count)
							dataValue = new Date(value, null);
					}
					else if (definition._getEncodingDefinition() is IXFieldEncodingDefinition)
						dataValue = new Date(value, null);
					if (dataValue != null)
						break;
				}

				if (dataValue != null)
					break;
			}

			return dataValue;
		}


		/// <summary>
		/// Dimensions come in the order they were applied only when isAscendingDimension is true;
		/// otherwise the order is reversed, so with A and then B applied the order is B, A.
		/// </summary>
		protected virtual List<IDimension> _getOrderedDimensions()
		{
			if (this._argumentsOption != null && this._argumentsOption.isAscendingDimension == true)
			{
				return this._dimensions.slice().asArray<IDimension>();
			}
			return this._dimensions.slice().reverse().asArray<IDimension>();
		}

		protected virtual List<IDimension> _getOrderedHierarchicalDimensions()
		{
			return this._hierarchicalDimensions.slice().asArray<IDimension>();
		}

		/// <summary>
		/// Clears all dimensions and overlay domains and drops both cached domains; the fixed scale
		/// type, options and content encoding definitions are kept.
		/// </summary>
		public void _reset()
		{
			this._dimensions = (new List<IDimension> { });
			this._hierarchicalDimensions = (new List<IDimension> { });
			this._overlayDataDomains = (new List<IDataDomain> { });
			this._domain = null;
			this._overlayDomain = null;
		}

		public ValueScaleType _getValueScaleType()
		{
			if (this._valueScaleType != null)
			{
				return this._valueScaleType.Value;
			}
			return this._calculateDimensionsValueScaleType(this._dimensions);
		}

		public virtual IReadOnlyList<IDimension> _getDimensions()
		{
			return this._dimensions.slice();
		}

		/// <summary>
		/// Ignores a dimension that is already present, but clears the cached domain either way, so
		/// the next _getDomain recomputes it.
		/// </summary>
		public void _applyDimension(IDimension dimension)
		{
			if (this._dimensions.indexOf(dimension) < 0)
			{
				this._dimensions.push(dimension);
			}

			this._domain = null;
		}

		/// <summary>
		/// Hierarchical dimensions take no part in the domain, so no cache is cleared here;
		/// _getTokenValue searches them after the ordered dimensions.
		/// </summary>
		public void _applyHierarchicalDimension(IDimension dimension)
		{
			if (this._hierarchicalDimensions.indexOf(dimension) < 0)
			{
				this._hierarchicalDimensions.push(dimension);
			}
		}

		/// <summary>
		/// Cached combined domain; null means it must be recomputed on the next read.
		/// </summary>
		private IDataDomain _domain = null;

		public IDataDomain _getDomain()
		{
			if (this._domain == null)
			{
				this._domain = this._calculateDomain();
			}
			return this._domain;
		}

		/// <summary>
		/// Duplicate overlay domains are ignored; the cached overlay domain is cleared so that it
		/// is rebuilt on the next read.
		/// </summary>
		public void _applyOverlayDomain(IDataDomain overlayDomain)
		{
			if (this._overlayDataDomains.indexOf(overlayDomain) < 0)
			{
				this._overlayDataDomains.push(overlayDomain);
			}

			this._overlayDomain = null;
		}

		private IDataDomain _overlayDomain;

		public IDataDomain _getOverlayDomain()
		{
			if (this._overlayDomain == null)
			{
				this._overlayDomain = this._calculateOverlayDomain(this._overlayDataDomains);
			}
			return this._overlayDomain;
		}

		/// <summary>
		/// Looks up the token's content encoding definition and its aggregate, and returns null
		/// when either is missing. Then it scans the ordered dimensions, followed by the
		/// hierarchical ones, for dimension values whose keys equal the given keys. It returns the
		/// first non-null aggregate value computed for that definition's field.
		/// </summary>
		public DataValueType _getTokenValue(string token, List<DataValueType> keys)
		{
			var getTokenContentEncodingDefinition = _TokenProxyUtility._getTokenContentEncodingDefinition(token, this._contentEncodingDefinitions);

			Aggregate? aggregate = null;
			if (getTokenContentEncodingDefinition != null)
			{
				aggregate = getTokenContentEncodingDefinition._aggregate;
			}

			if (aggregate == null)
			{
				return null;
			}

			var orderedDimensions = this._getOrderedDimensions();
			this._getOrderedHierarchicalDimensions().forEach(hierarchicalDimension =>
			{
				orderedDimensions.push(hierarchicalDimension);
			});

			foreach (var dimension in orderedDimensions)
			{
				foreach (var dimensionValue in dimension._dimensionValues())
				{
					if (!_DataValueTypeEqualityComparer._dataValueTypeArrayEqualityComparer._equalsWith(dimensionValue._keys, keys))
					{
						continue;
					}

					var value = dimensionValue._getAggregateValue(getTokenContentEncodingDefinition._getFieldDefinition(), aggregate.Value);
					if (value != null)
					{
						return value;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the keys of the first dimension value whose numeric value equals the tick, or an
		/// empty list when none matches.
		/// </summary>
		public List<DataValueType> _getLabelKeys(double tick)
		{
			foreach (var dimension in this._getOrderedDimensions())
			{
				foreach (var dimensionValue in dimension._dimensionValues())
				{
					if (_NumberEqualityComparer._numberEqualityComparer._equalsWith(tick, dimensionValue._value()))
						return dimensionValue._keys;
				}
			}

			return new List<DataValueType> { };
		}

		/// <summary>
		/// Takes the format from the first dimension whose definition yields one, and returns null
		/// if none does.
		/// </summary>
		public string _getLabelFormat(List<DataValueType> keys)
		{
			foreach (var dimension in this._getOrderedDimensions())
			{
				var definition = dimension._getDefinition();
				if (definition == null)
				{
					continue;
				}

				// With no keys, the first field definition's format is used; a dimension without
				// field definitions is passed over.
				if (keys.Count == 0)
				{
					foreach (var dataFieldDefinition in definition._getDataFieldDefinitions())
					{
						return dataFieldDefinition._format;
					}
					continue;
				}

				var fieldDataIndex = keys.Count - 1;

				// Category encodings use the first field's format, but only if some dimension
				// value has exactly these keys.
				if(definition._getEncodingDefinition() is ICategoryEncodingDefinition)
				{
					foreach (var dimensionValue in dimension._dimensionValues())
					{
						if (!_DataValueTypeEqualityComparer._dataValueTypeArrayEqualityComparer._equalsWith(dimensionValue._keys, keys))
							continue;
						foreach (var dataFieldDefinition in definition._getDataFieldDefinitions())
							return dataFieldDefinition._format;
					}
					continue;
				}

				// Field definitions are read in reverse and indexed by the key count minus one:
				// with fields F0, F1 and F2, one key picks F2 and two keys pick F1. A dimension
				// with fewer fields than keys is skipped.
				var dataFieldDefinitions = definition._getDataFieldDefinitions().slice().reverse().asArray<IDataFieldDefinition>();

				if (fieldDataIndex >= dataFieldDefinitions.Count)
				{
					continue;
				}

				return dataFieldDefinitions[fieldDataIndex]._format;
			}

			return null;
		}
	}
}
