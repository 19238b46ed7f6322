/*
 * Merges chart legend data models so that compatible legends show as one, using several strategies
 * that subclasses combine in their own _merge. Every strategy walks a list, pairs a legend with
 * later or matching partners and swaps in a merged wrapper built from both. Whether two legends
 * may merge is decided by shared checks on their definitions and plot definitions: definition
 * compatibility, data schema, plot type, legend symbol options, color iterator and value color
 * provider. _mergeColorShapeLegend and _mergeSameTypeLegend work on a copy of the input, while
 * _mergeLinearLegend and _mergeValuesNameLegend remove merged entries from the list they are
 * given.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseLegendMergePolicy : ILegendMergePolicyBuilder, IQueryInterface, ILegendMergePolicy
    {
        public abstract ILegendMergePolicy _buildLegendMergePolicy(List<ILegendDataModel> legends);
        public abstract List<ILegendDataModel> _merge(List<ILegendDataModel> legends, ILegendOptionPickPolicy legendOptionPickPolicy);

        #region merge
        /// <summary>
        /// Pairs a Color legend with a Shape legend of the same plot into one value legend. The
        /// loop moves on after each merge, so a slot is merged at most once in this pass.
        /// </summary>
        protected List<ILegendDataModel> _mergeColorShapeLegend(List<ILegendDataModel> legends)
        {
            // Work on a copy so the caller's list keeps its entries.
            List<ILegendDataModel> mergedLegends = legends.slice();

            for (int i = 0; i < mergedLegends.Count; i++)
            {
                ILegendDataModel target = mergedLegends[i];

                // The search covers the whole list, including entries before i.
                int sameTypeIndex = _Utility._findIndex(mergedLegends, (a) => _canMergeSameColorShapeLegend(target, a));

                if (sameTypeIndex == -1)
                {
                    continue;
                }
                else
                {
                    mergedLegends[i] = new _MergedValueLegendDataModel(target, mergedLegends[sameTypeIndex]);

                    // The partner is dropped so it doesn't show twice.
                    mergedLegends.splice(sameTypeIndex, 1);
                }
            }

            return mergedLegends;
        }

        /// <summary>
        /// Folds together legends whose type bitmask matches, keeping the target slot until no more
        /// partners are found. Merged wrappers are accepted again as targets, so one slot can
        /// absorb several legends one after another.
        /// </summary>
        protected List<ILegendDataModel> _mergeSameTypeLegend(List<ILegendDataModel> legends)
        {
            List<ILegendDataModel> mergedLegends = legends.slice();

            int i = 0;
            while (i < mergedLegends.Count)
            {
                ILegendDataModel target = mergedLegends[i];

                var sameTypeIndex = _Utility._findIndex(mergedLegends, (a) => _canMergeSameTypeLegend(target, a));

                if (sameTypeIndex == -1)
                {
                    // i only moves forward when nothing more can merge into the current slot;
                    // after a merge the new wrapper is tested again.
                    i++;
                    continue;
                }
                else
                {
                    // The slot's own kind picks the wrapper, so a merged custom or range legend
                    // keeps growing as the same kind.
                    if(target is _CustomValueDataPointItemizedLegendDataModel || target is _MergedCustomLegendDataModel)
                    {
                        mergedLegends[i] = new _MergedCustomLegendDataModel(target, mergedLegends[sameTypeIndex]);
                    }
                    else if (target is _RangeDataPointItemizedLegendDataModel || target is _MergedRangeLegendDataModel)
                    {
                        mergedLegends[i] = new _MergedRangeLegendDataModel(target, mergedLegends[sameTypeIndex]);
                    }
                    else if (target is _ValueDataPointItemizedLegendDataModel || target is _MergedValueLegendDataModel)
                    {
                        mergedLegends[i] = new _MergedValueLegendDataModel(target, mergedLegends[sameTypeIndex]);
                    }

                    mergedLegends.splice(sameTypeIndex, 1);
                }
            }

            return mergedLegends;
        }

        /// <summary>
        /// Runs the checks that every pairwise merge shares, cheapest first; the first failing
        /// check returns false.
        /// </summary>
        private bool _canMerge(ILegendDataModel a, ILegendDataModel b)
        {
            var aDef = a._getDefinition();
            var bDef = b._getDefinition();

            if (!aDef._canMergeWith(bDef))
            {
                return false;
            }

            if (!this._isDataSchemaEquals(aDef._getPlotDefinition(), bDef._getPlotDefinition()))
            {
                return false;
            }

            if (!_isPlotTypeEquals(aDef._getPlotDefinition(), bDef._getPlotDefinition()))
            {
                return false;
            }

            if (!_isPlotLegendSymbolEquals(aDef._getPlotDefinition(), bDef._getPlotDefinition()))
            {
                return false;
            }

            if (!_isPlotColorIteratorEquals(aDef._getPlotDefinition(), bDef._getPlotDefinition()))
            {
                return false;
            }

            if (!_isPlotColorProviderEquals(aDef._getPlotDefinition(), bDef._getPlotDefinition()))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Merges later linear legends into each earlier one. Matched entries are removed from the
        /// input list itself, so the caller's list shrinks. Example: [A, B, C] where only A and C
        /// match gives i=0: B skipped, C merged and removed, list becomes [A, B], push Merged(A,
        /// C); i=1: push B; result [Merged(A, C), B].
        /// </summary>
        protected List<ILegendDataModel> _mergeLinearLegend(List<ILegendDataModel> legends)
        {
            var mergedLegends = new List<ILegendDataModel>();

            for (var i = 0; i < legends.Count; i++)
            {
                var j = i + 1;

                ILegendDataModel target = null;

                while (j < legends.Count)
                {
                    // After the first merge the running merged model becomes the target, so later
                    // candidates are tested against the merged result rather than the original
                    // legend.
                    var _target = target != null ? target : legends[i];

                    var source = legends[j];

                    if (_target is ILinearLegendDataModel && source is ILinearLegendDataModel)
                    {
                        var targetDef = _target._getDefinition();
                        var sourceDef = source._getDefinition();

                        // Plot type and legend symbol are not compared here, unlike in _canMerge.
                        if (targetDef._canMergeWith(sourceDef) && this._isDataSchemaEquals(targetDef._getPlotDefinition(), sourceDef._getPlotDefinition()) && _isPlotColorIteratorEquals(targetDef._getPlotDefinition(), sourceDef._getPlotDefinition())
                            && _isPlotColorProviderEquals(targetDef._getPlotDefinition(), sourceDef._getPlotDefinition()))
                        {
                            target = new _MergedLinearLegendDataModel(_target, source);

                            // j is not advanced after removal because the next candidate has
                            // shifted into index j.
                            legends.splice(j, 1);

                            continue;
                        }
                    }

                    j++;
                }

                mergedLegends.push(target != null ? target : legends[i]);
            }

            return mergedLegends;
        }

        /// <summary>
        /// Builds a bitmask of the legend types a model covers: Color 1, Shape 2, Size 4,
        /// BackgroundColor 8, Overlay 16. A merged model contributes every definition's type, so a
        /// merged Color+Shape gives 3, while a merged Color+Color gives 1, the same as a single
        /// Color legend. Other legend types add no bit, and a model that is neither single nor
        /// merged gives 0.
        /// </summary>
        private int _getTypeOfLegendDataModel(ILegendDataModel legendDataModel)
        {
            var value = 0;

            var legendTypes = new List<LegendType>();

            if (legendDataModel is ISingleLegendDataModel)
            {
                var singleLegendDataModel = legendDataModel as ISingleLegendDataModel;

                legendTypes.push(singleLegendDataModel._getDefinition()._legendType);
            }
            else if (legendDataModel is IMergedLegendDataModel)
            {
                var legendDataModels = (legendDataModel as IMergedLegendDataModel)._definitions;

                var mergedLegendDataModel = legendDataModels.map(def => def._legendType);

                legendTypes.push(mergedLegendDataModel.toArray());
            }

            foreach (var legendType in legendTypes)
            {
                switch (legendType)
                {
                    case LegendType.Color:
                        value = value | 1;
                        break;
                    case LegendType.Shape:
                        value = value | 2;
                        break;
                    case LegendType.Size:
                        value = value | 4;
                        break;
                    case LegendType.BackgroundColor:
                        value = value | 8;
                        break;
                    case LegendType.Overlay:
                        value = value | 16;
                        break;
                    default:
                        break;
                }
            }

            return value;
        }
        #endregion

        #region canMerge
        /// <summary>
        /// Allows a merge only for two single, itemized legends of the very same plot definition,
        /// one Color and one Shape, in either order.
        /// </summary>
        private bool _canMergeSameColorShapeLegend(ILegendDataModel legendDataModelA, ILegendDataModel legendDataModelB)
        {
            if (!this._canMerge(legendDataModelA, legendDataModelB))
            {
                return false;
            }

            if (!(legendDataModelA is ISingleLegendDataModel) || !(legendDataModelB is ISingleLegendDataModel)
                || !(legendDataModelA is IItemizedLegendDataModel) || !(legendDataModelB is IItemizedLegendDataModel))
            {
                return false;
            }

            if (!this._isPlotEquals(legendDataModelA._getDefinition()._getPlotDefinition(), legendDataModelB._getDefinition()._getPlotDefinition()))
            {
                return false;
            }

            return (_LegendUtility._isType(legendDataModelA, LegendType.Color) && _LegendUtility._isType(legendDataModelB, LegendType.Shape))
                || (_LegendUtility._isType(legendDataModelA, LegendType.Shape) && _LegendUtility._isType(legendDataModelB, LegendType.Color));
        }

        /// <summary>
        /// The candidate list includes the target itself, so identity is rejected here to keep a
        /// legend from merging with itself.
        /// </summary>
        private bool _canMergeSameTypeLegend(ILegendDataModel a, ILegendDataModel b)
        {
            if (a == b)
            {
                return false;
            }

            if (!this._canMerge(a, b))
            {
                return false;
            }

            // Bitmasks must match exactly: Color (1) does not merge with Color+Shape (3).
            return this._getTypeOfLegendDataModel(a) == this._getTypeOfLegendDataModel(b);
        }

        private bool _isDataSchemaEquals(IPlotDefinition a, IPlotDefinition b)
        {
            return a._dataSchema.equalsWith(b._dataSchema);
        }

        /// <summary>
        /// Reference equality: the same plot definition object, not equal content.
        /// </summary>
        protected bool _isPlotEquals(IPlotDefinition a, IPlotDefinition b)
        {
            return a == b;
        }

        protected bool _isPlotTypeEquals(IPlotDefinition a, IPlotDefinition b)
        {
            return a._getType() == b._getType();
        }

        protected bool _isPlotLegendSymbolEquals(IPlotDefinition plotA, IPlotDefinition plotB)
        {
            // The equality comparer comes from plotA's legend symbol builder and compares both
            // plots' config options.
            return plotA._legendSymbolViewBuilder._plotConfigOptionUsageEqualityComparer._equalsWith(plotA._plotConfigOption, plotB._plotConfigOption);
        }

        /// <summary>
        /// The same reference, including both null, counts as equal; exactly one null does not;
        /// otherwise the iterator's own comparison decides.
        /// </summary>
        protected bool _isPlotColorIteratorEquals(IPlotDefinition a, IPlotDefinition b)
        {
            var colorIterator = a._getColorIterator();
            var otherColorIterator = b._getColorIterator();

            if (colorIterator == otherColorIterator)
            {
                return true;
            }

            if (colorIterator != null && otherColorIterator != null)
            {
                return colorIterator._equalsWith(otherColorIterator);
            }

            return false;
        }

        protected bool _isPlotColorProviderEquals(IPlotDefinition a, IPlotDefinition b)
        {
            var valueColorProvider = a._valueColorProvider;
            var otherValueColorProvider = b._valueColorProvider;

            // A shortcut for the same reference or both null before the shared comparer is used.
            if (valueColorProvider == otherValueColorProvider)
            {
                return true;
            }

            return _ValueColorProviderEqualityComparer._valueColorProviderEqualityComparer._equalsWith(valueColorProvider, otherValueColorProvider);
        }
        #endregion

        #region merge name value
        /// <summary>
        /// Merges later legends into each earlier one when their plots match and their values-name
        /// encodings overlap. It removes merged entries from the input list in the same way as
        /// _mergeLinearLegend and doesn't require linear models or definition compatibility.
        /// </summary>
        protected List<ILegendDataModel> _mergeValuesNameLegend(List<ILegendDataModel> legends)
        {
            var mergedLegends = new List<ILegendDataModel>();

            for (var i = 0; i < legends.Count; i++)
            {
                var j = i + 1;

                ILegendDataModel target = null;

                while (j < legends.Count)
                {
                    var _target = target != null ? target : legends[i];

                    var source = legends[j];

                    var targetDef = _target._getDefinition();
                    var sourceDef = source._getDefinition();

                    var _targetPlotDefinition = targetDef._getPlotDefinition();
                    var _sourcePlotDefinition = sourceDef._getPlotDefinition();

                    if (_isPlotTypeEquals(_targetPlotDefinition, _sourcePlotDefinition)
                        && this._isDataSchemaEquals(_targetPlotDefinition, _sourcePlotDefinition)
                        && _isPlotColorIteratorEquals(_targetPlotDefinition, _sourcePlotDefinition)
                        && _isPlotColorProviderEquals(_targetPlotDefinition, _sourcePlotDefinition)
                        && _isPlotLegendSymbolEquals(_targetPlotDefinition, _sourcePlotDefinition)
                        && this._isEncodingEquals(_target, source))
                    {
                        target = new _MergedValuesNameLegendDataModel(_target, source);

                        legends.splice(j, 1);

                        continue;
                    }

                    j++;
                }

                mergedLegends.push(target != null ? target : legends[i]);
            }

            return mergedLegends;
        }

        /// <summary>
        /// Gathers the definitions on each side, one for a single values-name legend or all of them
        /// for a merged one, and returns true if any pair matches. Any other model kind gives an
        /// empty list and so false.
        /// </summary>
        private bool _isEncodingEquals(ILegendDataModel a, ILegendDataModel b)
        {
            var legendDefinitionsOfA = new List<ILegendDefinition>();
            if (a is _ValuesNameDataPointItemizedLegendDataModel)
            {
                legendDefinitionsOfA.push((a as _ValuesNameDataPointItemizedLegendDataModel)._getDefinition());
            }
            else if (a is _MergedValuesNameLegendDataModel)
            {
                legendDefinitionsOfA.push((a as _MergedValuesNameLegendDataModel)._definitions.toArray());
            }

            var legendDefinitionsOfB = new List<ILegendDefinition>();
            if (b is _ValuesNameDataPointItemizedLegendDataModel)
            {
                legendDefinitionsOfB.push((b as _ValuesNameDataPointItemizedLegendDataModel)._getDefinition());
            }
            else if (b is _MergedValuesNameLegendDataModel)
            {
                legendDefinitionsOfB.push((b as _MergedValuesNameLegendDataModel)._definitions.toArray());
            }

            foreach (var definitionOfA in legendDefinitionsOfA)
            {
                foreach (var definitionOfB in legendDefinitionsOfB)
                {
                    if (this._isValuesNameLegendEncodingEquals(definitionOfA, definitionOfB))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Requires at least one shared value identifier, and then at least one equal data field
        /// pair, unless both sides have no data fields. Example: values {x, y} versus {y}, with no
        /// fields on either side, gives true; with fields on only one side it gives false, because
        /// no pair can be found.
        /// </summary>
        private bool _isValuesNameLegendEncodingEquals(ILegendDefinition a, ILegendDefinition b)
        {
            if (a is IValuesNameEncodingLegendDefinition && b is IValuesNameEncodingLegendDefinition)
            {
                var definitionA = a as IValuesNameEncodingLegendDefinition;
                var definitionB = b as IValuesNameEncodingLegendDefinition;

                bool isValueIdentifierEquals = false;

                foreach (var valueA in definitionA._getValuesNameLegendEncodingDefinition()._valueEncodingDefinitions)
                {
                    foreach (var valueB in definitionB._getValuesNameLegendEncodingDefinition()._valueEncodingDefinitions)
                    {
                        if (valueA._getIdentifier() == valueB._getIdentifier())
                        {
                            isValueIdentifierEquals = true;
                            // This break only leaves the inner loop; the check below stops the
                            // outer one.
                            break;
                        }
                    }

                    if (isValueIdentifierEquals)
                    {
                        break;
                    }
                }

                if (!isValueIdentifierEquals)
                {
                    return false;
                }

                if (definitionA._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions.Count == 0
                    && definitionB._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions.Count == 0)
                {
                    return true;
                }

                var dataFieldIdentifierEquals = false;

                foreach (var dataFieldDefinitionA in definitionA._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions)
                {
                    foreach (var dataFieldDefinitionB in definitionB._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions)
                    {
                        if (dataFieldDefinitionA.equalsWith(dataFieldDefinitionB))
                        {
                            dataFieldIdentifierEquals = true;
                            // Only the inner loop stops; the outer loop keeps running, but the
                            // flag cannot go back to false.
                            break;
                        }
                    }
                }

                return dataFieldIdentifierEquals;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Name lookup is an exact string match on the two policy interface names; any other name,
        /// including "IQueryInterface", gets null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "ILegendMergePolicyBuilder" || name == "ILegendMergePolicy")
            {
                return this;
            }

            return null;
        }
    }
}
