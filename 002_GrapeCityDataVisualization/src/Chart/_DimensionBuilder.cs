/*
 * Builds a dimension from an encoding definition by choosing a scale type and collecting the data
 * fields behind it. build takes the scale type from the axis option when one is set, and otherwise
 * from _getDefaultScaleType. It then forces category encodings without a date mode to ordinal, and
 * turns a linear scale over a date x-field into a date scale. The field list comes from
 * _getDataFieldDefinitions, which throws when no kind of encoding matches.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DimensionBuilder
    {
        public IDimension build(IDimensionEncodingDefinition encodingDefinition, GrapeCity.DataVisualization.Options.IAxisOption axisOption, IPlotDefinition plotDefinition)
        {
            // With no encoding, the dimension is linear, has no fields and no label, and keeps
            // only the plot's name.
            if (encodingDefinition == null)
                return new _Dimension(new _DimensionDefinition(null, new List<IDataFieldDefinition>(), ValueScaleType.Linear, plotDefinition._getName()), null);
            var label = encodingDefinition._getLabel();
            var dataFieldDefinitions = _getDataFieldDefinitions(encodingDefinition);
            // An explicit scale type on the axis option overrides the default worked out from the
            // encoding.
            var scaleType = (axisOption != null && axisOption.scale != null && axisOption.scale.type != null) ? axisOption.scale.type.Value : _getDefaultScaleType(encodingDefinition);
            // This applies even when the axis option asked for another scale, so a hierarchical
            // category without a date mode is always ordinal.
            if (encodingDefinition is ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition && categoryEncodingDefinition._dateMode == null)
            {
                scaleType = ValueScaleType.Ordinal;
            }
            // Only Linear is upgraded to Date; an explicit Logarithmic scale on a date field stays
            // as it is.
            if (scaleType == ValueScaleType.Linear)
            {
                if ((encodingDefinition is IXFieldEncodingDefinition valueEncodingDefinition && valueEncodingDefinition._getXDataFieldDefinition() != null) && valueEncodingDefinition._getXDataFieldDefinition()._getDataField() is IDateDataField)
                {
                    scaleType = ValueScaleType.Date;
                }
            }
            return new _Dimension(new _DimensionDefinition(encodingDefinition, dataFieldDefinitions, scaleType, plotDefinition._getName()), label);
        }

        /// <summary>
        /// The kinds of encoding are checked in a fixed order: hierarchical category, XY value, X
        /// field, aggregate, then range. An encoding that matches several kinds uses the first
        /// branch whose field is non-null, and a null field falls through to the next check.
        /// </summary>
        private List<IDataFieldDefinition> _getDataFieldDefinitions(IEncodingDefinition encodingDefinition)
        {
            if (encodingDefinition is ICartesianHierarchicalCategoryEncodingDefinition) return (encodingDefinition as ICartesianHierarchicalCategoryEncodingDefinition)._dataFieldDefinitions;
            if (encodingDefinition is IXyValueEncodingDefinition)
            {
                var valueEncodingDefinition = (encodingDefinition as IXyValueEncodingDefinition);
                if (valueEncodingDefinition._getDataFieldDefinition() != null)
                    return new List<IDataFieldDefinition>()
                    {
                    valueEncodingDefinition._getDataFieldDefinition()
                    };
            }
            if (encodingDefinition is IXFieldEncodingDefinition)
            {
                var valueEncodingDefinition = (encodingDefinition as IXFieldEncodingDefinition);
                if (valueEncodingDefinition._getXDataFieldDefinition() != null)
                    return new List<IDataFieldDefinition>()
                    {
                    valueEncodingDefinition._getXDataFieldDefinition()
                    };
            }
            if (encodingDefinition is IAggregateValueEncodingDefinition)
            {
                var valueEncodingDefinition = (encodingDefinition as IAggregateValueEncodingDefinition);
                if (valueEncodingDefinition._fieldDefinition != null)
                    return new List<IDataFieldDefinition>()
                    {
                    valueEncodingDefinition._fieldDefinition
                    };
            }
            if (encodingDefinition is IRangeValueEncodingDefinition)
            {
                var valueEncodingDefinition = (encodingDefinition as IRangeValueEncodingDefinition);
                // A range encoding yields two fields, lower then upper, and whether it counts as
                // present is judged by the lower field alone.
                if (valueEncodingDefinition._lowerFieldDefinition != null)
                    return new List<IDataFieldDefinition>()
                    {
                    valueEncodingDefinition._lowerFieldDefinition,
                    valueEncodingDefinition._upperFieldDefinition
                    };
            }

            // Reached when the encoding matches none of these kinds or every matching field is
            // null.
            throw new AssertError(ErrorCode.Internal_EncodingDefinitionUndefined);
        }

        /// <summary>
        /// Picks the natural scale for an encoding when the axis option sets none. String and
        /// boolean fields lean toward ordinal, numeric ones toward linear, and date fields toward
        /// date; any case that is not matched ends as Ordinal.
        /// </summary>
        public static ValueScaleType _getDefaultScaleType(IEncodingDefinition encodingDefinition)
        {
            if (encodingDefinition is ICartesianHierarchicalCategoryEncodingDefinition)
            {
                var categoryEncodingDefinition = encodingDefinition as ICartesianHierarchicalCategoryEncodingDefinition;
                System.Nullable<DateMode> dateMode = categoryEncodingDefinition._dateMode;
                // A date-mode category is a date scale only while unsorted; adding a sort
                // definition makes it ordinal.
                if (dateMode != null && categoryEncodingDefinition._sortDefinition == null) return ValueScaleType.Date;
                return ValueScaleType.Ordinal;
            }
            if (encodingDefinition is IXyValueEncodingDefinition)
            {
                var valueEncodingDefinition = (encodingDefinition as IXyValueEncodingDefinition);
                // Any field type other than string or boolean counts as linear here; a string or
                // boolean field falls through to the later checks.
                if (valueEncodingDefinition._getDataFieldDefinition() != null)
                    if (!(valueEncodingDefinition._getDataFieldDefinition()._getDataField() is IStringDataField) && !(valueEncodingDefinition._getDataFieldDefinition()._getDataField() is IBooleanDataField))
                        return ValueScaleType.Linear;
            }
            if (encodingDefinition is IAggregateValueEncodingDefinition)
            {
                var valueEncodingDefinition = (encodingDefinition as IAggregateValueEncodingDefinition);
                if (valueEncodingDefinition._fieldDefinition != null)
                {
                    if (!(valueEncodingDefinition._fieldDefinition._getDataField() is IStringDataField) && !(valueEncodingDefinition._fieldDefinition._getDataField() is IBooleanDataField))
                        return ValueScaleType.Linear;
                    // A string or boolean field still gets a linear scale when aggregated: Sum
                    // over a boolean field gives Linear, while None or Count fall through and
                    // usually end as Ordinal.
                    if (valueEncodingDefinition._aggregate != Aggregate.None && valueEncodingDefinition._aggregate != Aggregate.Count)
                        return ValueScaleType.Linear;
                }
            }
            // Every range encoding is linear, whatever its field types.
            if ((encodingDefinition is IRangeValueEncodingDefinition) && (encodingDefinition as IRangeValueEncodingDefinition) != null)
            {
                return ValueScaleType.Linear;
            }
            if (encodingDefinition is IXFieldEncodingDefinition)
            {
                var valueEncodingDefinition = (encodingDefinition as IXFieldEncodingDefinition);
                if (valueEncodingDefinition._getXDataFieldDefinition() != null)
                {
                    // The date check comes before the numeric check, so a date x-field becomes
                    // Date rather than Linear.
                    if (valueEncodingDefinition._getXDataFieldDefinition()._getDataField() is IDateDataField)
                        return ValueScaleType.Date;
                    if (!(valueEncodingDefinition._getXDataFieldDefinition()._getDataField() is IStringDataField) && !(valueEncodingDefinition._getXDataFieldDefinition()._getDataField() is IBooleanDataField))
                        return ValueScaleType.Linear;
                }
            }
            return ValueScaleType.Ordinal;
        }
    }
}
