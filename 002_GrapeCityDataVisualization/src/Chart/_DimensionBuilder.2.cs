/*
 * Turns an encoding definition and an optional axis option into a dimension made of a definition,
 * its data field definitions, its scale type, and a label for identifier encodings. The scale type
 * comes from the axis option when that option sets one, and otherwise from the default rules in
 * _getDefaultScaleType. build then applies two overrides: hierarchical category encodings without
 * a date mode become Linear, and value-list scales over a date x field become DateList. The field
 * list comes from _getDataFieldDefinitionListByEncodings, which throws for an encoding it cannot
 * map, so build throws as well.
 */
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Common;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

using static GrapeCity.DataVisualization.TypeScript.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DimensionBuilder
    {
        public IDimension build(IEncodingDefinition encodingDefinition, IAxisOption axisOption)
        {
            // A null encoding yields an empty dimension with a ValueList scale and no label.
            if (encodingDefinition == null)
            {
                return new _Dimension(new _DimensionDefinition(null, new List<IDataFieldDefinition>(), ValueScaleType.ValueList), null);
            }

            string labelString = null;
            if (encodingDefinition is IIdentifierEncodingDefinition)
            {
                labelString = (encodingDefinition as IIdentifierEncodingDefinition)._getLabel();
            }
            var dataFieldDefinitions = _getDataFieldDefinitionListByEncodings(encodingDefinition);

            var scaleType = axisOption?.scale?.type != null ? axisOption.scale.type.Value : _getDefaultScaleType(encodingDefinition);
            // This override runs after the axis option is read. A hierarchical category encoding
            // with no date mode is therefore Linear even when the axis asks for another type.
            if (encodingDefinition is ICartesianHierarchicalCategoryEncodingDefinition)
            {
                if ((encodingDefinition as ICartesianHierarchicalCategoryEncodingDefinition)._dateMode == null)
                {
                    scaleType = ValueScaleType.Linear;
                }
            }

            // This branch is also reached when the axis option itself asks for ValueList, so a
            // date x field turns that request into DateList.
            if (scaleType == ValueScaleType.ValueList)
            {
                var xFieldEncodingDefinition = encodingDefinition is IXFieldEncodingDefinition ? encodingDefinition as IXFieldEncodingDefinition : null;
                if (xFieldEncodingDefinition != null)
                {
                    if (xFieldEncodingDefinition._getXDataFieldDefinition() != null)
                    {
                        if (xFieldEncodingDefinition._getXDataFieldDefinition()._getDataField() is IDateDataField)
                        {
                            scaleType = ValueScaleType.DateList;
                        }
                    }
                }
            }

            return new _Dimension(new _DimensionDefinition(encodingDefinition, dataFieldDefinitions, scaleType), labelString);
        }

        /// <summary>
        /// Checks run in a fixed order and the first match wins, which matters when an encoding
        /// implements several of these interfaces. For example, a numeric aggregate field with Sum
        /// returns ValueList. With List it falls past the switch to the range and x-field checks,
        /// and it ends at Linear when neither of them applies.
        /// </summary>
        public static ValueScaleType _getDefaultScaleType(IEncodingDefinition encodingDefinition)
        {
            Aggregate? aggregate;
            if (encodingDefinition is ICartesianHierarchicalCategoryEncodingDefinition)
            {
                var cartesianHierarchicalCategoryEncodingDefinition = (encodingDefinition as ICartesianHierarchicalCategoryEncodingDefinition);
                // A date mode gives DateList only when there is no sort definition; a sorted date
                // hierarchy falls back to Linear.
                if (cartesianHierarchicalCategoryEncodingDefinition._dateMode != null &&
                cartesianHierarchicalCategoryEncodingDefinition._sortDefinition == null)
                {
                    return ValueScaleType.DateList;
                }

                return ValueScaleType.Linear;
            }
            var xyValueEncodingDefinition = encodingDefinition is IXyValueEncodingDefinition ? encodingDefinition as IXyValueEncodingDefinition : null;
            if (xyValueEncodingDefinition != null)
            {
                if (xyValueEncodingDefinition._getDataFieldDefinition() != null)
                {
                    // A numeric or percent field is not decided here and falls through to the
                    // later checks.
                    if (xyValueEncodingDefinition._getDataFieldDefinition()._getDataField()._type() != DataType.Number &&
                        xyValueEncodingDefinition._getDataFieldDefinition()._getDataField()._type() != DataType.Percent)
                    {
                        return ValueScaleType.ValueList;
                    }
                }
            }

            var aggregateValueEncodingDefinition = encodingDefinition is IAggregateValueEncodingDefinition ? encodingDefinition as IAggregateValueEncodingDefinition : null;
            if (aggregateValueEncodingDefinition != null)
            {
                if (aggregateValueEncodingDefinition._fieldDefinition != null)
                {
                    switch (aggregateValueEncodingDefinition._fieldDefinition._getDataField()._type())
                    {
                        case DataType.Number:
                        case DataType.Percent:
                            aggregate = aggregateValueEncodingDefinition._aggregate;
                            // The break leaves only the switch, so a List aggregate continues with
                            // the checks below. Any other aggregate on a numeric field returns
                            // ValueList, and so does any other field type.
                            if (aggregate == Aggregate.List)
                            {
                                break;
                            }
                            return ValueScaleType.ValueList;
                        default:
                            return ValueScaleType.ValueList;
                    }
                }
            }

            // Range encodings always get ValueList, whatever their field types are.
            var rangeValueEncodingDefinition = encodingDefinition is IRangeValueEncodingDefinition ? encodingDefinition as IRangeValueEncodingDefinition : null;
            if (rangeValueEncodingDefinition != null)
            {
                return ValueScaleType.ValueList;
            }

            var xFieldEncodingDefinition = encodingDefinition is IXFieldEncodingDefinition ? encodingDefinition as IXFieldEncodingDefinition : null;
            if (xFieldEncodingDefinition != null)
            {
                if (xFieldEncodingDefinition._getXDataFieldDefinition() != null)
                {
                    // The date check comes first, so a date field gives DateList before its type
                    // is compared with Number or Percent.
                    if (xFieldEncodingDefinition._getXDataFieldDefinition()._getDataField() is IDateDataField)
                    {
                        return ValueScaleType.DateList;
                    }
                    else if (xFieldEncodingDefinition._getXDataFieldDefinition()._getDataField()._type() != DataType.Number &&
                    xFieldEncodingDefinition._getXDataFieldDefinition()._getDataField()._type() != DataType.Percent)
                    {
                        return ValueScaleType.ValueList;
                    }
                }
            }

            return ValueScaleType.Linear;
        }

        /// <summary>
        /// Returns the field definitions the dimension reads, trying the encoding kinds in order. A
        /// kind whose field definition is null falls through to the next check, and an encoding
        /// that matches none of them raises AssertError.
        /// </summary>
        private List<IDataFieldDefinition> _getDataFieldDefinitionListByEncodings(IEncodingDefinition encodingDefinition)
        {
            if (encodingDefinition is ICartesianHierarchicalCategoryEncodingDefinition)
            {
                // The encoding's own list is returned directly instead of a new list.
                return (encodingDefinition as ICartesianHierarchicalCategoryEncodingDefinition)._dataFieldDefinitions;
            }
            if (encodingDefinition is IXyValueEncodingDefinition)
            {
                var xyValueEncodingDefinition = encodingDefinition as IXyValueEncodingDefinition;
                if (xyValueEncodingDefinition._getDataFieldDefinition() != null)
                {
                    return new List<IDataFieldDefinition> { xyValueEncodingDefinition._getDataFieldDefinition() };
                }
            }
            if (encodingDefinition is IXFieldEncodingDefinition)
            {
                var xFieldEncodingDefinition = encodingDefinition as IXFieldEncodingDefinition;
                if (xFieldEncodingDefinition._getXDataFieldDefinition() != null)
                {
                    return new List<IDataFieldDefinition> { xFieldEncodingDefinition._getXDataFieldDefinition() };
                }
            }
            if (encodingDefinition is IAggregateValueEncodingDefinition)
            {
                var aggregateValueEncodingDefinition = encodingDefinition as IAggregateValueEncodingDefinition;
                if (aggregateValueEncodingDefinition._fieldDefinition != null)
                {
                    return new List<IDataFieldDefinition> { aggregateValueEncodingDefinition._fieldDefinition };
                }
            }
            if (encodingDefinition is IRangeValueEncodingDefinition)
            {
                var rangeValueEncodingDefinition = encodingDefinition as IRangeValueEncodingDefinition;
                if (rangeValueEncodingDefinition._lowerFieldDefinition != null)
                {
                    // Only the lower field is checked for null. The upper one goes into the list
                    // as it is, giving the order lower, then upper.
                    return new List<IDataFieldDefinition> { rangeValueEncodingDefinition._lowerFieldDefinition, rangeValueEncodingDefinition._upperFieldDefinition };
                }
            }
            throw new AssertError(ErrorCode.Common_AssertError);
        }
    }
}
