/*
 * Builds a hierarchical legend by folding the hierarchical point views of a plot into a key tree,
 * then colouring that tree. _setUp runs first. It resolves which detail-field levels the legend
 * covers, fits every leaf path into _rootNode, and hangs each point view on its matching node. It
 * then emits one legend item per node at the start level. _apply later walks the same tree: nodes
 * above the start level take palette or provider colours, and deeper nodes inherit or tint their
 * parent's colour. The tree, level bounds and tint levels are shared state, so _apply depends on
 * _setUp having filled them.
 */
using agi = System.Collections.Generic;
using arv = System.Linq;
using aro = System.Text;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalLegendInitializer : _ItemizedLegendInitializer<_HierarchicalDataPointItemizedLegendDataModel, IHierarchicalFieldEncodingLegendDefinition>
    {
        /// <summary>
        /// Tree of path keys shared by setup and colouring; each node collects the point views
        /// whose path ends at it, plus its label and colour.
        /// </summary>
        HierachicalLegendScaleTreeNode _rootNode;
        /// <summary>
        /// Detail-field index where legend items are created; levels above it get distinct colours,
        /// levels at or below it derive from their parent.
        /// </summary>
        double _startLevel;
        double _endLevel;
        /// <summary>
        /// Levels whose children get tinted instead of inheriting the parent colour; stays { 0 }
        /// when getLegendLevels finds no level.
        /// </summary>
        agi.List<double> _tintLevels = new agi.List<double> { 0 };
        public _HierarchicalLegendInitializer(_HierarchicalDataPointItemizedLegendDataModel legend, IHierarchicalFieldEncodingLegendDefinition definition) : base(legend, definition)
        {
            _rootNode = new HierachicalLegendScaleTreeNode(null);
        }
        agi.List<string> getPath(IHierarchicalPointView pointView)
        {
            return pointView._path();
        }
        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            var definition = _definition._getPlotDefinition()._getEncodingsDefinition();
            if (definition is IHierarchicalEncodingsDefinition)
            {
                var encodingsDefinition = (definition as IHierarchicalEncodingsDefinition);
                if (encodingsDefinition._getAggregateValueEncodingDefinition() != null)
                {
                    if (encodingsDefinition._getHierarchicalFieldsDetailEncodingDefinition() != null)
                    {
                        // E.g. detail fields [Region, Country, City] with legend fields [Country,
                        // City] give keys [1, 2], so start is 1 and end is 2.
                        var keys = getLegendLevels(encodingsDefinition);
                        (this._startLevel, this._endLevel) = (ArrayExtension.get(keys, 0), ArrayExtension.get(keys, keys.Count - 1));
                        if (keys.Count > 0)
                        {
                            this._tintLevels = keys;
                        }
                        var pluginOptions = plotAreaView._getDefinition()._plotAreaOption.plugins;
                        var pluginCollection = plotAreaView._getDefinition()._pluginCollection;
                        foreach (var pointView in _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(_legend, pluginOptions, pluginCollection)._getPointViews(plotAreaView, _legend))
                        {
                            if (pointView is IHierarchicalPointView)
                            {
                                var hierarchicalView = (pointView as IHierarchicalPointView);
                                // Leaf paths are fitted before any point is attached, because
                                // attachPoints only hangs views on nodes that already exist.
                                fitPointPaths(hierarchicalView, this._endLevel);
                                attachPoints(hierarchicalView);
                            }
                        }

                        // Scratch stack of keys for the current branch; buildLegendItems pushes
                        // and pops it as it descends.
                        var legendKeys = new agi.List<string>();
                        buildLegendItems(_rootNode, legendKeys);
                    }
                }

                var encodings = encodingsDefinition._getColorEncodingDefinition();
                if (encodings is IHierarchicalFieldEncodingLegendDefinition)
                {
                    // A hierarchical colour encoding with no legend fields hides the legend, even
                    // when the legend items above were built.
                    if ((encodings as IHierarchicalFieldEncodingLegendDefinition)._getHierarchicalFieldLegendEncodingDefinition()._dataFieldDefinitions == null)
                    {
                        _legend._setAvailable(false);
                    }
                }
            }
        }

        void fitPointPaths(IHierarchicalPointView pointView, double level)
        {
            var paths = new agi.List<agi.List<string>>();
            // Shapes the tree up to the given level, whatever the depth of the point itself.
            collectLeafPaths(pointView, paths);
            foreach (var path in paths)
            {
                HierachicalLegendScaleTreeNode.fit(_rootNode, path, level);
            }
        }

        void collectLeafPaths(IHierarchicalPointView pointView, agi.List<agi.List<string>> paths)
        {
            // Below depth 1, children with a null key are skipped, so a view whose children are
            // all unkeyed counts as a leaf. Children at depth 1 or less are kept even without a
            // key.
            var pointViews = ArrayExtension.filter(pointView._children, (IHierarchicalPointView item) => item._depth() > 1 ? item._key() != null : true);
            if (pointViews.Count == 0)
            {
                ArrayExtension.push(paths, pointView._path());
            }
            foreach (var child in pointViews)
            {
                collectLeafPaths(child, paths);
            }
        }

        void attachPoints(IHierarchicalPointView pointView)
        {
            // Recurses over every child, keyed or not, but only views whose path matches an
            // existing node are recorded.
            var node = _rootNode.findChildByPath(pointView._path());
            if (node != null)
            {
                if (node.label == null)
                {
                    // The first view attached to a node names it; later views only add their
                    // points.
                    node.label = pointView._getName();
                }
                ArrayExtension.push(node.points, pointView);
            }
            foreach (var item in pointView._children)
            {
                attachPoints(item);
            }
        }

        void buildLegendItems(HierachicalLegendScaleTreeNode node, agi.List<string> path)
        {
            var children = node.children;
            var stringFormatBuilders = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders();
            var items = this._legend.__items;
            var stringFormating = stringFormatBuilders._stringFormating(null, _definition._pluginCollection);
            for (int i = 0; i < children.Count; ++i)
            {
                var child = children[i];
                agi.List<IPointView> pointViews = default(agi.List<IPointView>);
                DataValueType key = default(DataValueType);
                ILegendItemDataModel legend = default(ILegendItemDataModel);
                ArrayExtension.push(path, child.key);
                // Descent stops at the start level, so nodes below it never produce items; their
                // points are reached through the start-level node's own point list.
                if (child.level == _startLevel)
                {
                    // The key comes from the whole path, not just the child's key, so equal keys
                    // under different parents make separate items. A path already in
                    // _dataPointKeysMap reuses its list instead of adding a duplicate item.
                    key = _ItemizedHierarchicalPointLegendItemDataModel._generateKey(path);
                    pointViews = _legend._dataPointKeysMap._get(key);
                    if (pointViews == null)
                    {
                        pointViews = new agi.List<IPointView>();
                        legend = new _ItemizedHierarchicalPointLegendItemDataModel(
                            _legend,
                            child.key,
                            child.label,
                            path,
                            stringFormating);

                        _legend._dataPointKeysMap._set(key, pointViews);
                        ArrayExtension.push(items, legend);
                    }
                    ArrayExtension.push(pointViews, ArrayExtension.toArray(child.points));
                }
                else
                {
                    buildLegendItems(child, path);
                }
                // Pops this child's key so the next sibling starts from the parent's path.
                ArrayExtension.pop(path);
            }
        }

        protected override void _apply(IPlotAreaView plotAreaView)
        {
            // Only scale-encoding legends are coloured here; other legend types leave the tree
            // untouched.
            if (_LegendUtility._isType(_legend, LegendType.ScaleEncodingLegend)) _applyColor(plotAreaView);
        }
        protected void _applyColor(IPlotAreaView plotAreaView)
        {
            // Passing false reads the iterator's current colour without advancing it, so the root
            // does not consume a palette entry.
            _rootNode.color = nextColor(plotAreaView, false);
            applyNodeColors(plotAreaView, _rootNode, _startLevel, _endLevel);
        }

        ILegendItemDataModel findLegendItem(_HierarchicalDataPointItemizedLegendDataModel legend, IHierarchicalPointView pointView)
        {
            if (pointView == null) return null;

            var path = this.getPath(pointView);
            var items = legend._items();
            // An empty path or an empty item list gives no match.
            if (items.Count == 0 || path.Count <= 0) return null;
            var values = new agi.List<string>();
            foreach (var item in path)
            {
                // Undefined path entries are dropped before comparing, so they don't shift the
                // positions matched against item paths.
                if (Functions.TypeOf(item) != _Constants.UndefinedType)
                {
                    var value = item as string;
                    ArrayExtension.push(values, value);
                }
            }

            foreach (var item in items)
            {
                if (item is _ItemizedHierarchicalPointLegendItemDataModel)
                {
                    // Item paths hold the start-level node's full path, so only the first
                    // startLevel + 1 keys are compared; the first equal item wins.
                    var sliceItems = ArrayExtension.slice(values, 0, (int)_startLevel + 1);
                    if (_StringEqualityComparer._stringArrayEqualityComparer._equalsWith(sliceItems, (item as _ItemizedHierarchicalPointLegendItemDataModel)._path))
                    {
                        return (item as _ItemizedHierarchicalPointLegendItemDataModel);
                    }
                }
            }
            return null;
        }

        void applyNodeColors(IPlotAreaView plotAreaView, HierachicalLegendScaleTreeNode node, double startLevel, double endLevel)
        {
            var children = node.children;
            var i = 0;
            double level = node.level + 1;
            while (i < children.Count)
            {
                var child = ArrayExtension.get(children, i);
                IColor result = default(IColor);
                // Above the start level each child gets its own colour. The colour provider's
                // mapping for its key comes first, and the advancing palette is the fallback.
                if (node.level < startLevel)
                {
                    if (child.key != null)
                    {
                        result = _getColorProvider()._colorWithValue(child.key);
                    }
                    if (result == null)
                    {
                        result = nextColor(plotAreaView, true);
                    }
                    // Colours the legend item found through the child's first point, unless that
                    // item already has a colour.
                    var legend = findLegendItem(_legend, ArrayExtension.get(child.points, 0));
                    if (legend != null && legend._color() == null)
                        legend._updateColor(result);
                }
                else
                {
                    if (ArrayExtension.indexOf(_tintLevels, level) >= 0)
                    {
                        // Tint fraction is (i + 1) / (count + 1): three children get 1/4, 2/4 and
                        // 3/4, so none matches the parent exactly (0) or reaches the full fraction
                        // (1).
                        result = this.tintColor(node.color, i + 1, children.Count + 1);
                    }
                    else
                    {
                        // Levels not listed in _tintLevels reuse the parent colour unchanged.
                        result = node.color;
                    }
                }
                child.color = result;
                foreach (var point in child.points)
                {
                    // Every point on the node gets the node colour, and the recursion then colours
                    // its subtree from this result.
                    point._setLegendColor(result);
                }
                this.applyNodeColors(plotAreaView, child, startLevel, endLevel);
                i++;
            }
        }

        agi.List<double> getLegendLevels(IHierarchicalEncodingsDefinition encodingsDefinition)
        {
            var fieldNames = ArrayExtension.map(encodingsDefinition._getHierarchicalFieldsDetailEncodingDefinition()._dataFieldDefinitions, (IDataFieldDefinition arg0, double arg1, agi.List<IDataFieldDefinition> arg2) => arg0._getFieldName());
            var definition = _definition;
            var hierarchicalEncodingFieldNames = new agi.List<string>();
            if (definition._getHierarchicalFieldLegendEncodingDefinition()._dataFieldDefinitions != null)
            {
                foreach (var fieldDefinition in definition._getHierarchicalFieldLegendEncodingDefinition()._dataFieldDefinitions)
                {
                    ArrayExtension.push(hierarchicalEncodingFieldNames, fieldDefinition._getFieldName());
                }
            }

            // No legend fields means no levels; _setUp then keeps the default tint level.
            if (hierarchicalEncodingFieldNames.Count <= 0) return new agi.List<double>();
            if (hierarchicalEncodingFieldNames.Count == 1)
            {
                // A single legend field not found among the detail fields falls back to level 0.
                var value = ArrayExtension.indexOf(fieldNames, ArrayExtension.get(hierarchicalEncodingFieldNames, 0));
                if (value < 0) value = 0;
                return new agi.List<double> { value };
            }

            var count = 0;
            var keys = new agi.List<double>();
            for (int i = 0; i < fieldNames.Count; ++i)
            {
                // Legend fields are matched in order as a subsequence. For detail [A, B, C],
                // legend [A, C] gives [0, 2], but legend [C, A] gives only [2], because A is never
                // seen after C.
                if (ArrayExtension.get(fieldNames, i) == ArrayExtension.get(hierarchicalEncodingFieldNames, count))
                {
                    ArrayExtension.push(keys, i);
                    count++;
                    if (count == hierarchicalEncodingFieldNames.Count) break;
                }
            }
            return keys;
        }

        IColor nextColor(IPlotAreaView plotAreaView, bool advance)
        {
            // advance selects whether the iterator moves on after returning a colour.
            return _getColorIterator(plotAreaView)._next(advance);
        }

        IColor tintColor(IColor color, double index, double count)
        {
            // CSS and both gradient colour kinds are tinted by the index/count ratio; any other
            // colour type is returned unchanged.
            if (color is ICssColor)
            {
                return _ColorUtility._buildColorByTint(color, index / count);
            }
            if (color is ILinearGradientColor)
            {
                return _ColorUtility._buildColorByTint(color, index / count);
            }
            if (color is IRadialGradientColor)
            {
                return _ColorUtility._buildColorByTint(color, index / count);
            }
            return color;
        }
    }
}
