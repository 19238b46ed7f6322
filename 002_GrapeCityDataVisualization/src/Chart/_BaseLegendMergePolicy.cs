/*
 * Provides the shared merge steps for legend merge policies. Each protected step takes a list of
 * legend data models and returns a list in which compatible legends are replaced by merged legend
 * models. Two legends are paired through plot comparisons: merge permission, data schema, plot
 * type, legend symbol, color iterator and value color provider. Each step uses its own subset of
 * these checks. The color/shape and same-type steps call slice on the input before editing, while
 * the linear and values-name steps splice the very list they are given.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 适用于内置 merge policy 的基类，提供一些常用的用于判断合并图例的逻辑。
    /// </summary>
    public abstract class _BaseLegendMergePolicy : ILegendMergePolicyBuilder, IQueryInterface, ILegendMergePolicy
    {
        public abstract ILegendMergePolicy _buildLegendMergePolicy(List<ILegendDataModel> legends);
        /// <summary>
        /// Abstract; the protected merge steps below are the building blocks available to an
        /// implementation.
        /// </summary>
        public abstract List<ILegendDataModel> _merge(List<ILegendDataModel> legends, ILegendOptionPickPolicy legendOptionPickPolicy);
        /// <summary>
        /// 合并同一 Plot 上的颜色图例与形状图例
        /// </summary>
        protected List<ILegendDataModel> _mergeColorShapeLegend(List<ILegendDataModel> legends)
        {
            int tempIndex;
            // Later splices act on the list returned by slice, not on the parameter's original
            // reference.
            legends = legends.slice();

            for (int i = 0; i < legends.Count; i++)
            {
                var currentLegend = legends[i];

                // _findIndex scans the whole list from the start, so the partner may lie before or
                // after i. Beyond the general compatibility check, both legends must be single and
                // itemized, sit on the same plot instance, and be one Color and one Shape legend.
                tempIndex = _Utility._findIndex(legends, legend =>
                {
                    if (this._canMergeLegend(currentLegend, legend))
                    {
                        if (currentLegend is ISingleLegendDataModel && legend is ISingleLegendDataModel)
                        {
                            if (currentLegend is IItemizedLegendDataModel && legend is IItemizedLegendDataModel)
                            {
                                if (this._isPlotEquals(currentLegend._getDefinition()._getPlotDefinition(), legend._getDefinition()._getPlotDefinition()))
                                {
                                    if (_LegendUtility._isType(currentLegend, LegendType.Color) && _LegendUtility._isType(legend, LegendType.Shape) ||
                                        _LegendUtility._isType(currentLegend, LegendType.Shape) && _LegendUtility._isType(legend, LegendType.Color))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }

                    return false;
                });

                // No partner means the legend stays as it is and the for loop moves on.
                if (tempIndex == -1)
                {
                    continue;
                }

                // The merged model takes the current legend's slot and the partner is removed, so
                // a plot's color and shape legends end up as one entry.
                legends[i] = new _MergedValueLegendDataModel(currentLegend, legends[tempIndex]);

                legends.splice(tempIndex, 1);
            }

            return legends;
        }
        /// <summary>
        /// 合并所有同类型的图例
        /// </summary>
        protected List<ILegendDataModel> _mergeSameTypeLegend(List<ILegendDataModel> legends)
        {
            int tempIndex;
            // i is advanced by hand inside the loop rather than by a for header, because the same
            // index must be retried after each merge.
            int i = 0;
            legends = legends.slice();

            while (i < legends.Count)
            {
                var currentLegend = legends[i];

                tempIndex = _Utility._findIndex(legends, legend =>
                 {
                     // The self test is by reference, so the current legend never pairs with
                     // itself even though _findIndex scans the whole list.
                     if (currentLegend == legend)
                     {
                         return false;
                     }

                     // 判断是否同一个grapp
                     if (!this._canMergeLegend(currentLegend, legend))
                     {
                         return false;
                     }

                     // 判断是否为同一类型
                     return this._getLegendTypeFlags(currentLegend) == this._getLegendTypeFlags(legend);
                 });

                // i only advances when nothing matches, so the model at i is tested again and
                // keeps absorbing compatible legends with equal flags. Example: three compatible
                // Color legends A, B, C become merge(A,B), then merge(merge(A,B),C), leaving one
                // entry, provided the merged model reports the same flags.
                if (tempIndex == -1)
                {
                    i++;
                    continue;
                }

                // The merged class follows the current legend's kind. A model already merged
                // therefore keeps growing within the same merged class on later passes.
                if (currentLegend is _CustomValueDataPointItemizedLegendDataModel || currentLegend is _MergedCustomLegendDataModel)
                {
                    legends[i] = new _MergedCustomLegendDataModel(currentLegend, legends[tempIndex]);
                }
                else if (currentLegend is _RangeDataPointItemizedLegendDataModel || currentLegend is _MergedRangeLegendDataModel)
                {
                    legends[i] = new _MergedRangeLegendDataModel(currentLegend, legends[tempIndex]);
                }
                else if (currentLegend is _ValueDataPointItemizedLegendDataModel || currentLegend is _MergedValueLegendDataModel)
                {
                    legends[i] = new _MergedValueLegendDataModel(currentLegend, legends[tempIndex]);
                }

                legends.splice(tempIndex, 1);
            }

            return legends;
        }
        /// <summary>
        /// All six conditions must hold and the first failing one returns false. _mergeLinearLegend
        /// inlines a shorter version of this chain without the type and symbol checks.
        /// </summary>
        private bool _canMergeLegend(ILegendDataModel a, ILegendDataModel b)
        {
            var aGrappDefinition = a._getDefinition();
            var bGrappDefinition = b._getDefinition();
            if (aGrappDefinition._canMergeWith(bGrappDefinition))
            {
                if (this._isPlotDataSchemaEquals(aGrappDefinition._getPlotDefinition(), bGrappDefinition._getPlotDefinition()))
                {
                    if (_isPlotTypeEquals(aGrappDefinition._getPlotDefinition(), bGrappDefinition._getPlotDefinition()))
                    {
                        if (_isPlotLegendSymbolEquals(aGrappDefinition._getPlotDefinition(), bGrappDefinition._getPlotDefinition()))
                        {
                            if (_isPlotColorIteratorEquals(aGrappDefinition._getPlotDefinition(), bGrappDefinition._getPlotDefinition()))
                            {
                                if (_isPlotColorProviderEquals(aGrappDefinition._getPlotDefinition(), bGrappDefinition._getPlotDefinition()))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// 用于合并所有数据模型为线性的图例
        /// </summary>
        protected List<ILegendDataModel> _mergeLinearLegend(List<ILegendDataModel> legends)
        {
            List<ILegendDataModel> result = new List<ILegendDataModel>();

            for (int i = 0; i < legends.Count; i++)
            {
                // Only later entries are compared, so each pair is checked once from the earlier
                // side.
                int compareIndex = i + 1;
                _MergedLinearLegendDataModel currentLegend = null;

                while (compareIndex < legends.Count)
                {
                    // After the first merge the accumulated model stands in for legends[i], so
                    // further partners are checked against the growing merge.
                    ILegendDataModel obj = currentLegend != null ? currentLegend : legends[i];

                    var compareLegend = legends[compareIndex];

                    var grappA = obj._getDefinition();
                    var grappB = compareLegend._getDefinition();

                    // Pairs where either side is not linear are skipped, so a non-linear legend at
                    // i is copied to the result unchanged.
                    if (!(obj is ILinearLegendDataModel && compareLegend is ILinearLegendDataModel))
                    {
                        compareIndex++;
                        continue;
                    }

                    if (grappA._canMergeWith(grappB))
                    {
                        if (this._isPlotDataSchemaEquals(grappA._getPlotDefinition(), grappB._getPlotDefinition()))
                        {
                            if (_isPlotColorIteratorEquals(grappA._getPlotDefinition(), grappB._getPlotDefinition()))
                            {
                                if (_isPlotColorProviderEquals(grappA._getPlotDefinition(), grappB._getPlotDefinition()))
                                {
                                    currentLegend = new _MergedLinearLegendDataModel(obj, compareLegend);

                                    // The partner is removed from the caller's list itself.
                                    // compareIndex stays put because the next entry has shifted
                                    // into that slot.
                                    legends.splice(compareIndex, 1);

                                    continue;
                                }
                            }
                        }

                    }

                    compareIndex++;
                }

                // One entry per surviving legend: the merge if any partner was found, otherwise
                // the original.
                result.push(new ILegendDataModel[] { currentLegend != null ? currentLegend : legends[i] });
            }

            return result;
        }
        /// <summary>
        /// Encodes legend types as bits: Color 1, Shape 2, Size 4, BackgroundColor 8, Overlay 16;
        /// other types add nothing. A merged Color and Shape legend gives 1|2 = 3. A merge of two
        /// Color legends still gives 1, the same as a single Color legend. A model that is neither
        /// single nor merged gives 0.
        /// </summary>
        private int _getLegendTypeFlags(ILegendDataModel a)
        {
            var result = 0;

            List<LegendType> _definitionTypes = new List<LegendType>();

            if (a is ISingleLegendDataModel)
            {
                var singleLegend = a as ISingleLegendDataModel;

                _definitionTypes.push(singleLegend._getDefinition()._legendType);
            }
            else if (a is IMergedLegendDataModel)
            {
                var mergedLegend = a as IMergedLegendDataModel;
                // A merged model contributes the legend type of each definition it holds, so its
                // flags are the union of its parts.
                var types = mergedLegend._definitions.map(d => d._legendType);

                _definitionTypes.push(types.toArray());
            }

            foreach (var type in _definitionTypes)
            {
                switch (type)
                {
                    case LegendType.Color: result |= 1; break;
                    case LegendType.Shape: result |= 2; break;
                    case LegendType.Size: result |= 4; break;
                    case LegendType.BackgroundColor: result |= 8; break;
                    case LegendType.Overlay: result |= 16; break;
                }
            }

            return result;
        }
        /// <summary>
        /// 判断Plot是否相同。
        /// </summary>
        /// <param name="a">Plot定义。</param>
        /// <param name="b">Plot定义。</param>
        /// <returns>如果Plot相同返回true，否则返回false。</returns>
        protected bool _isPlotEquals(IPlotDefinition a, IPlotDefinition b)
        {
            // Reference equality: two distinct definitions with identical settings count as
            // different plots.
            return a == b;
        }
        private bool _isPlotDataSchemaEquals(IPlotDefinition a, IPlotDefinition b)
        {
            return a._dataSchema.equalsWith(b._dataSchema);
        }
        /// <summary>
        /// 判断plot类型是否相同。
        /// </summary>
        /// <param name="a">plot定义。</param>
        /// <param name="b">plot定义。</param>
        /// <returns>如果plot类型相同返回true，否则返回false。</returns>
        protected bool _isPlotTypeEquals(IPlotDefinition a, IPlotDefinition b)
        {
            return a._getType() == b._getType();
        }
        /// <summary>
        /// Determines whether the legend drawing symbols of the two plots are equal.
        /// </summary>
        /// <param name="plotA">Plot definition.</param>
        /// <param name="plotB">Plot definition.</param>
        /// <returns>Returns true if the legend drawing symbols of the two plots are equal, otherwise returns false.</returns>
        protected bool _isPlotLegendSymbolEquals(IPlotDefinition plotA, IPlotDefinition plotB)
        {
            // The comparer is taken from plotA only and applied to both plots' config options.
            return plotA._legendSymbolViewBuilder._plotConfigOptionUsageEqualityComparer._equalsWith(plotA._plotConfigOption, plotB._plotConfigOption);
        }
        /// <summary>
        /// 判断颜色迭代器是否相同。
        /// </summary>
        /// <param name="a">Plot定义。</param>
        /// <param name="b">Plot定义。</param>
        /// <returns>如果颜色迭代器相同返回true，否则返回false。</returns>
        protected bool _isPlotColorIteratorEquals(IPlotDefinition a, IPlotDefinition b)
        {
            var colorIterator = a._getColorIterator();
            var compareColorIterator = b._getColorIterator();

            // The same reference, including both null, counts as equal. Exactly one null counts as
            // different. Otherwise the iterator's own _equalsWith decides.
            if (colorIterator == compareColorIterator)
            {
                return true;
            }

            if (colorIterator != null && compareColorIterator != null)
            {
                return colorIterator._equalsWith(compareColorIterator);
            }

            return false;
        }
        /// <summary>
        /// 判断迭代值颜色映射是否相同。
        /// </summary>
        /// <param name="a">Plot定义。</param>
        /// <param name="b">Plot定义。</param>
        /// <returns>如果迭代值颜色映射相同返回true，否则返回false。</returns>
        protected bool _isPlotColorProviderEquals(IPlotDefinition a, IPlotDefinition b)
        {
            var valueColorProvider = a._valueColorProvider;
            var compareValueColorProvider = b._valueColorProvider;

            // The same reference, including both null, short-cuts to true. All other cases, nulls
            // included, are handed to the shared comparer.
            if (valueColorProvider == compareValueColorProvider)
            {
                return true;
            }

            return _ValueColorProviderEqualityComparer._valueColorProviderEqualityComparer._equalsWith(valueColorProvider, compareValueColorProvider);
        }
        /// <summary>
        /// 合并所有 _ValuesName_DataPointItemized_LegendDataModel
        /// </summary>
        protected List<ILegendDataModel> _mergeValuesNameLegend(List<ILegendDataModel> legends)
        {
            var result = new List<ILegendDataModel>();
            for (var i = 0; i < legends.Count; i++)
            {
                // Same accumulate-and-splice scan as _mergeLinearLegend: later entries only, with
                // the running merge standing in for legends[i].
                var compareIndex = i + 1;
                _MergedValuesNameLegendDataModel currentMergedLegend = null;
                while (compareIndex < legends.Count)
                {
                    ILegendDataModel obj;
                    obj = currentMergedLegend != null ? currentMergedLegend : legends[i];
                    var compareLegend = legends[compareIndex];

                    IPlotDefinition grappPlotA = obj._getDefinition()._getPlotDefinition();
                    IPlotDefinition grappPlotB = compareLegend._getDefinition()._getPlotDefinition();

                    // Unlike the other steps, no _canMergeWith check is made. Plot type, schema,
                    // color iterator, color provider and legend symbol must all match before the
                    // values-name overlap is tested.
                    if (!_isPlotTypeEquals(grappPlotA, grappPlotB))
                    {
                        compareIndex++;
                        continue;
                    }

                    if (!this._isPlotDataSchemaEquals(grappPlotA, grappPlotB))
                    {
                        compareIndex++;
                        continue;
                    }

                    if (!_isPlotColorIteratorEquals(grappPlotA, grappPlotB))
                    {
                        compareIndex++;
                        continue;
                    }

                    if (!_isPlotColorProviderEquals(grappPlotA, grappPlotB))
                    {
                        compareIndex++;
                        continue;
                    }

                    if (!_isPlotLegendSymbolEquals(grappPlotA, grappPlotB))
                    {
                        compareIndex++;
                        continue;
                    }

                    // On overlap the partner is folded into the running merge and spliced out of
                    // the input list. compareIndex stays because the next legend moves into that
                    // slot.
                    if (this._isValuesNameIntersected(obj, compareLegend))
                    {
                        currentMergedLegend = new _MergedValuesNameLegendDataModel(obj, compareLegend);

                        legends.splice(compareIndex, 1);

                        continue;
                    }

                    compareIndex++;
                }

                // One entry per legend left in the list after splicing.
                result.push(new ILegendDataModel[] { currentMergedLegend != null ? currentMergedLegend : legends[i] });
            }

            return result;
        }
        /// <summary>
        /// Only values-name itemized legends and their merged form contribute definitions. Any
        /// other model yields an empty list and thus false. A merged model contributes all its
        /// definitions, so one matching definition is enough.
        /// </summary>
        private bool _isValuesNameIntersected(ILegendDataModel a, ILegendDataModel b)
        {
            var aLegends = new List<ILegendDefinition>();
            var bLegends = new List<ILegendDefinition>();

            if (a is _ValuesNameDataPointItemizedLegendDataModel)
            {
                aLegends.push(new ILegendDefinition[] { (a as _ValuesNameDataPointItemizedLegendDataModel)._getDefinition() });
            }
            else
            {
                if (a is _MergedValuesNameLegendDataModel)
                {
                    aLegends.push<ILegendDefinition>((a as _MergedValuesNameLegendDataModel)._definitions.toArray());
                }
            }

            if (b is _ValuesNameDataPointItemizedLegendDataModel)
            {
                bLegends.push(new ILegendDefinition[] { (b as _ValuesNameDataPointItemizedLegendDataModel)._getDefinition() });
            }
            else
            {
                if (b is _MergedValuesNameLegendDataModel)
                {
                    bLegends.push<ILegendDefinition>((b as _MergedValuesNameLegendDataModel)._definitions.toArray());
                }
            }

            foreach (var aLegend in aLegends)
            {
                foreach (var bLegend in bLegends)
                {
                    if (this._isValuesNameEncodingMatched(aLegend, bLegend))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Both definitions must carry values-name encodings and share at least one value encoding
        /// identifier. If neither has data fields, the match holds. Otherwise some pair of data
        /// fields must be equal, so a side with fields never matches a side without. Example:
        /// identifiers {p, q} against {q}, with no fields on either side, returns true. With fields
        /// {f} against none, it returns false.
        /// </summary>
        private bool _isValuesNameEncodingMatched(ILegendDefinition a, ILegendDefinition b)
        {
            bool aEncode = false;

            if (a is IValuesNameEncodingLegendDefinition)
            {
                if (b is IValuesNameEncodingLegendDefinition)
                {
                    var aDefinition = a as IValuesNameEncodingLegendDefinition;
                    var compareDefinition = b as IValuesNameEncodingLegendDefinition;

                    foreach (var aValue in aDefinition._getValuesNameLegendEncodingDefinition()._valueEncodingDefinitions)
                    {
                        foreach (var compareValue in compareDefinition._getValuesNameLegendEncodingDefinition()._valueEncodingDefinitions)
                        {
                            if (aValue._getIdentifier() == compareValue._getIdentifier())
                            {
                                aEncode = true;
                                // The break leaves only the inner loop; the flag check below then
                                // leaves the outer one.
                                break;
                            }
                        }
                        if (aEncode)
                        {
                            break;
                        }
                    }
                    if (!aEncode)
                    {
                        return false;
                    }
                    // This branch is skipped only when both sides have no data fields; one empty
                    // side with the other non-empty finds no equal pair and returns false.
                    if (!(aDefinition._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions.Count == 0 &&
                          compareDefinition._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions.Count == 0))
                    {
                        foreach (var aDataField in aDefinition._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions)
                        {
                            foreach (var compareDataField in compareDefinition._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions)
                            {
                                if (aDataField.equalsWith(compareDataField))
                                {
                                    return true;
                                }
                            }
                        }
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Both names resolve to this instance because the class implements both the builder and
        /// the policy interfaces. Any other name yields null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "legendMergePolicyBuilder" || name == "legendMergePolicy")
            {
                return this;
            }

            return null;
        }
    }
}
