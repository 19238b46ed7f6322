using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalLegendInitializer : _ItemizedLegendInitializer<_HierarchicalDataPointItemizedLegendDataModel, IHierarchicalFieldEncodingLegendDefinition>
    {
        private _HierachicalLegendScaleTreeNode _scaleTreeRoot;
        private double _max;
        private double _min;
        private List<double> _parentLevels = new List<double>() { 0 };
        public _HierarchicalLegendInitializer(_HierarchicalDataPointItemizedLegendDataModel legend, IHierarchicalFieldEncodingLegendDefinition definition) : base(legend, definition)
        {
            _scaleTreeRoot = new _HierachicalLegendScaleTreeNode(null); ;
        }
        private List<string> _getPath(IHierarchicalPointView p)
        {
            return p._path();
        }
        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            var encodingsDefinition = _definition._getPlotDefinition()._getEncodingsDefinition();
            if (encodingsDefinition is IHierarchicalEncodingsDefinition)
            {
                var hierarchicalEncodingsDefinition = (IHierarchicalEncodingsDefinition)encodingsDefinition;
                if (hierarchicalEncodingsDefinition._getAggregateValueEncodingDefinition() != null)
                {
                    if (hierarchicalEncodingsDefinition._getHierarchicalFieldsDetailEncodingDefinition() != null)
                    {
                        var parents = _getParentLevels(hierarchicalEncodingsDefinition);
                        if (parents.Count > 0)
                        {
                            _min = parents.get(0);
                            _max = parents.get(parents.Count - 1);
                            _parentLevels = parents;
                        }
                        var pluginOptions = plotAreaView._getDefinition()._plotAreaOption.plugins;
                        var pluginCollection = plotAreaView._getDefinition()._pluginCollection;
                        var dataPoints = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(this._legend, pluginOptions, pluginCollection)._getPointViews(plotAreaView, this._legend);
                        foreach (var point in dataPoints)
                        {
                            if (point is IHierarchicalPointView)
                            {
                                var hierarchicalPoint = (IHierarchicalPointView)point;
                                _fit(hierarchicalPoint, _max);
                                _insert(hierarchicalPoint);
                            }
                        }
                        var p = new List<string>();
                        _insert(_scaleTreeRoot, p);
                    }
                }
                var colorEncodingDefinition = hierarchicalEncodingsDefinition._getColorEncodingDefinition();
                if (colorEncodingDefinition is IHierarchicalFieldEncodingLegendDefinition)
                {
                    var hierarchicalFieldEncodingLegendDefinition = (IHierarchicalFieldEncodingLegendDefinition)colorEncodingDefinition;
                    var dataFieldDefinitions = hierarchicalFieldEncodingLegendDefinition._getHierarchicalFieldLegendEncodingDefinition()._dataFieldDefinitions;
                    if (dataFieldDefinitions == null)
                    {
                        this._legend._setAvailable(false);
                    }
                }
            }
        }
        private void _fit(IHierarchicalPointView point, double max)
        {
            var paths = new List<List<string>>();
            _getChildrenPath(point, paths);
            foreach (var path in paths)
            {
                _HierachicalLegendScaleTreeNode.fit(_scaleTreeRoot, path, max);
            }
        }
        private void _getChildrenPath(IHierarchicalPointView point, List<List<string>> paths)
        {
            var children = point._children.filter(p =>
            {
                return p._depth() <= 1 || p._key() != (DataValueType)null;
            });
            if (children.Count == 0)
            {
                paths.push(point._path());
            }
            foreach (var child in children)
            {
                this._getChildrenPath(child, paths);
            }
        }
        private void _insert(IHierarchicalPointView point)
        {
            var node = _scaleTreeRoot.findChildByPath(point._path());
            if (node != null)
            {
                if (node.label == null)
                {
                    node.label = point._getName();
                }
                node.points.push(point);
            }
            foreach (var child in point._children)
            {
                this._insert(child);
            }
        }
        private void _insert(_HierachicalLegendScaleTreeNode node, List<string> path)
        {
            var dataValue = _ItemizedHierarchicalPointLegendItemDataModel._generateKey(path);
            var stringFormat = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._definition._pluginCollection);
            foreach (var child in node.children)
            {
                path.push(child.key);
                var points = this._legend._dataPointKeysMap._get(dataValue);
                if (child.level == _min)
                {
                    if (points == null)
                    {
                        points = new List<IPointView>();
                        this._legend._dataPointKeysMap._set(dataValue, points);
                        var item = new _ItemizedHierarchicalPointLegendItemDataModel(this._legend, child.key, child.label, path, stringFormat);
                        this._legend.__items.push(item);
                    }
                    points.push(child.points.ToArray());
                }
                else
                {
                    this._insert(child, path);
                }
                path.pop();
            }
        }
        protected override void _apply(IPlotAreaView plotAreaView)
        {
            if (_LegendUtility._isType(this._legend, LegendType.Color))
            {
                this._applyColor(plotAreaView);
            }
        }
        protected void _applyColor(IPlotAreaView plotAreaView)
        {
            this._scaleTreeRoot.color = this._getDefaultColor(plotAreaView, false);
            this._applyScaleColor(plotAreaView, _scaleTreeRoot, _min, _max);
        }
        private ILegendItemDataModel _getItemFromPoint(_HierarchicalDataPointItemizedLegendDataModel legend, IHierarchicalPointView point)
        {
            ILegendItemDataModel item = null;
            if (point == null)
            {
                return item;
            }
            var path = this._getPath(point);
            var items = legend._items();
            var nodePath = new List<string>();
            foreach (var p in path)
            {
                if (TypeScript.Functions.TypeOf((DataValueType)p) != "object")
                {
                    nodePath.push(p);
                }
            }
            if (items.Count == 0)
            {
                return null;
            }
            if (nodePath.Count > 0)
            {
                foreach (var entity in items)
                {
                    if (entity is _ItemizedHierarchicalPointLegendItemDataModel)
                    {
                        if (_StringEqualityComparer._stringArrayEqualityComparer._equalsWith(nodePath.slice(0, (int)_min + 1), ((_ItemizedHierarchicalPointLegendItemDataModel)entity)._path))
                        {
                            item = (_ItemizedHierarchicalPointLegendItemDataModel)entity;
                            break;
                        }
                    }
                }
                return item;
            }
            else
            {
                return null;
            }
        }
        private void _applyScaleColor(IPlotAreaView plotAreaView, _HierachicalLegendScaleTreeNode node, double minLevel, double maxLevel)
        {
            var key = node.level + 1;
            var children = node.children;
            for (int i = 0; i < children.Count; i++)
            {
                var scaleNode = children.get(i);
                IColor color = null;
                if (node.level < minLevel)
                {
                    if (scaleNode.key != null)
                    {
                        color = this._getColorProvider()._colorWithValue(_DataValueTypeUtility._fromStringOrNull(scaleNode.key));
                    }
                    if (color == null)
                    {
                        color = this._getDefaultColor(plotAreaView, true);
                    }
                    var childColor = this._getItemFromPoint(this._legend, scaleNode.points.get(0));
                    if (childColor != null && childColor._color() == null)
                    {
                        childColor._updateColor(color);
                    }
                }
                else
                {
                    if (_parentLevels.indexOf(key) >= 0)
                    {
                        color = _buildTintColor(node.color, i + 1, children.Count + 1);
                    }
                    else
                    {
                        color = node.color;
                    }
                }
                scaleNode.color = color;
                foreach (var point in scaleNode.points)
                {
                    point._setLegendColor(color);
                }
                this._applyScaleColor(plotAreaView, scaleNode, minLevel, maxLevel);
            }
        }
        private List<double> _getParentLevels(IHierarchicalEncodingsDefinition encodingDefinition)
        {
            var details = encodingDefinition._getHierarchicalFieldsDetailEncodingDefinition()._dataFieldDefinitions.map(_ => _._getDataField()._getEncodingName());
            List<string> encodingNames = new List<string>();
            IHierarchicalFieldEncodingLegendDefinition definition = _definition;
            if (definition._getHierarchicalFieldLegendEncodingDefinition()._dataFieldDefinitions != null)
            {
                foreach (var dataField in definition._getHierarchicalFieldLegendEncodingDefinition()._dataFieldDefinitions)
                {
                    encodingNames.push(dataField._getDataField()._getEncodingName());
                }
            }
            if (encodingNames.Count <= 0)
            {
                return new List<double>();
            }
            if (encodingNames.Count == 1)
            {
                var level = details.indexOf(encodingNames.get(0));
                if (level < 0)
                {
                    level = 0;
                }
                return new List<double> { level };
            }
            else
            {
                double deatailIndex = 0;
                var parentLevels = new List<double>();
                for (int i = 0; i < details.Count; i++)
                {
                    if (details.get(i) == encodingNames.get(deatailIndex))
                    {
                        parentLevels.push(i);
                        deatailIndex = deatailIndex + 1;
                        if (deatailIndex == encodingNames.Count) { break; }
                    }
                }
                return parentLevels;
            }
        }
        private IColor _getDefaultColor(IPlotAreaView a, bool b)
        {
            return _getColorIterator(a)._next(b);
        }
        private IColor _buildTintColor(IColor a, double b, double c)
        {
            if (a is ICssColor)
            {
                return _ColorUtility._buildColorByTint(a, b / c);
            }
            else if (a is ILinearGradientColor)
            {
                return _ColorUtility._buildColorByTint(a, b / c);
            }
            else if (a is IRadialGradientColor)
            {
                return _ColorUtility._buildColorByTint(a, b / c);
            }
            return a;
        }
    }
}
