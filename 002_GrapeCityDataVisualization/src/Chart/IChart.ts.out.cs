// Copies kept out of the build, moved unchanged from IChart.ts.cs: the built copies stand in other files.
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Chart.Annotations;
using GrapeCity.DataVisualization.Chart.CoordinateSystems.Core;
using GrapeCity.DataVisualization.Chart.CoordinateSystems.Core.CartesianCoordinateSystem;
using GrapeCity.DataVisualization.Chart.CoordinateSystems.Core.PolarCoordinateSystem;
using GrapeCity.DataVisualization.Chart.CoordinateSystems.Core.RadarCoordinateSystem;
using GrapeCity.DataVisualization.Chart.CoordinateSystems.Core.RelationalCoordinateSystem;
using GrapeCity.DataVisualization.Chart.CoordinateSystems.Core.TimeSeriesCoordinateSystem;
using GrapeCity.DataVisualization.Chart.CoordinateSystems.Core.TopologicalCoordinateSystem;
using GrapeCity.DataVisualization.Chart.CoordinateSystems.Core.UnitCoordinateSystem;
using GrapeCity.DataVisualization.Chart.Mapping;
using GrapeCity.DataVisualization.Chart.Models;
using GrapeCity.DataVisualization.Chart.Plots;
using GrapeCity.DataVisualization.Chart.Plots.Axes;
using GrapeCity.DataVisualization.Chart.Plots.ConditionalFormatting;
using GrapeCity.DataVisualization.Chart.Plots.Gridlines;
using GrapeCity.DataVisualization.Chart.Plots.Legend;
using GrapeCity.DataVisualization.Chart.Plots.PlotContainers;
using GrapeCity.DataVisualization.Chart.Plots.ReferenceElements;
using GrapeCity.DataVisualization.Chart.Plots.ReferenceLines;
using GrapeCity.DataVisualization.Chart.Styles.Charts;
using GrapeCity.DataVisualization.Chart.Styles.Charts.Core;
using GrapeCity.DataVisualization.Chart.Styles.Charts.Core.OrdinalBar;
using GrapeCity.DataVisualization.Chart.Styles.Visual;
using GrapeCity.DataVisualization.Chart.Styles.Visual.Drawings;
using GrapeCity.DataVisualization.Chart.Tools.Parsers;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.Utilities;
using GrapeCity.DataVisualization.Chart.VisualTrees.Core;
using System.Text.Json;
using Date = GrapeCity.DataVisualization.TypeScript.Date;
using Math = GrapeCity.DataVisualization.TypeScript.Math;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Ordered list of displayables that are drawn and hit-tested in list order; a displayable
    /// whose _cutOff is true ends both walks.
    /// </summary>
    public class _DisplayablePipeLine : IDisplayablePipeLine, IQueryInterface
    {
        private readonly List<IDisplayable> _displayables;

        /// <summary>
        /// A null array is allowed, and null entries are dropped through _push.
        /// </summary>
        public _DisplayablePipeLine(params IDisplayable[] ops)
        {
            _displayables = new List<IDisplayable>();
            if (ops != null)
            {
                for (int i = 0; i < ops.Length; i++)
                {
                    var op = ops[i];
                    _push(op);
                }
            }
        }

        /// <summary>
        /// Nulls are ignored here and in _unshift, the only ways entries are added, so the list
        /// never holds a null.
        /// </summary>
        public void _push(IDisplayable op)
        {
            if (op != null)
            {
                _displayables.push(op);
            }
        }

        /// <summary>
        /// Same null rule as _push, but inserts at the front so the entry is drawn first.
        /// </summary>
        public void _unshift(IDisplayable op)
        {
            if (op != null)
            {
                _displayables.unshift(op);
            }
        }

        /// <summary>
        /// An empty list gives null rather than calling shift on it; _pop does the same at the
        /// other end.
        /// </summary>
        public IDisplayable _shift()
        {
            return _displayables.Count > 0 ? _displayables.shift() : null;
        }

        public IDisplayable _pop()
        {
            return _displayables.Count > 0 ? _displayables.pop() : null;
        }

        /// <summary>
        /// Removes only the first entry that is the same object as op; == on interface types
        /// compares references, and an absent op leaves the list as it is.
        /// </summary>
        public void _delete(IDisplayable op)
        {
            for (int i = 0; i < _displayables.Count; i++)
            {
                if (_displayables[i] == op)
                {
                    _displayables.splice(i, 1);
                    break;
                }
            }
        }

        public double _indexOf(IDisplayable op)
        {
            return _displayables.indexOf(op);
        }

        public void _flush(IRender render, IRenderContext context)
        {
            foreach (var op in _displayables)
            {
                // _cutOff is read before drawing; a cut-off displayable is still drawn and only
                // the ones after it are skipped.
                var cutOff = op._cutOff();
                op._draw(render, context);
                if (cutOff)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Unlike _flush, the hit test stops at a cut-off displayable without testing it. Example:
        /// with [a, b (cut-off), c], _flush draws a and b, while contains tests only a.
        /// </summary>
        public bool contains(IPoint point)
        {
            foreach (var op in _displayables)
            {
                if (op._cutOff())
                {
                    break;
                }

                var r = op._contains(point.x, point.y);
                if (r)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the entries the callback accepts, in list order; the pipeline's own list is not
        /// changed.
        /// </summary>
        public List<IDisplayable> _filter(IDisplayableCheckCallBack callback)
        {
            return _displayables.filter(a => callback(a));
        }

        /// <summary>
        /// Answers null for every name, as the model wrappers below also do, so no interface is
        /// reachable from these objects through queryInterface.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _ImageProvider : IImageProvider
    {
        readonly IImageInfoBuilder _imageInfoBuilder;
        readonly IAsyncResourcePool _asyncResourcePool;
        public _ImageProvider(IImageInfoBuilder imageInfoBuilder = null, IAsyncResourcePool asyncResiurcePool = null)
        {
            // Without a builder the shared _ImageInfoBuilder._imageInfoBuilder is used; the
            // resource pool has no default and reaches the builder even when null.
            _imageInfoBuilder = imageInfoBuilder != null ? imageInfoBuilder : _ImageInfoBuilder._imageInfoBuilder;
            _asyncResourcePool = asyncResiurcePool;
        }
        public IImageInfo getImageInfo(string src)
        {
            // Each call goes to the builder with the stored pool; the provider keeps no result of
            // its own.
            return _imageInfoBuilder.buildImageInfo(src, _asyncResourcePool);
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _AxisCategoryModel : IAxisCategoryModel, IQueryInterface
    {
        readonly List<ICategoryValueView> _categoryValues;
        public _AxisCategoryModel(List<ICategoryValueView> categoryValues)
        {
            _categoryValues = categoryValues;
        }

        /// <summary>
        /// Builds a new list on every read with one entry per category value view; an entry that
        /// fails the type test becomes null, so the list keeps the source length.
        /// </summary>
        public List<ICategoryValueModel> categoryValues
        {
            get
            {
                return _categoryValues.map(a => a is IAxisCategoryModel ? a as ICategoryValueModel : null);
            }
        }

        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _AxisConditionalFormattingRuleRunner
    {
        public void _apply(IAxisView axisView)
        {
            // Rules are built from the axis definition's options each time _apply runs, then
            // applied to the label views the axis holds at that moment.
            _applyAxisLabelConditionFormattingRules(axisView, _createAxisLabelConditionalFormattingRules(axisView, axisView._getDefinition()._option.rules));
        }

        protected void _applyAxisLabelConditionFormattingRules(IAxisView axisView, List<IConditionalFormattingRule> rules)
        {
            foreach (var rule in rules)
            {
                // Only rules of type "condition" touch labels; each such rule is applied to every
                // label view, rule by rule in list order.
                if (rule._option.type == "condition")
                {
                    foreach (var labelView in axisView._labelViews())
                    {
                        labelView._applyConditionFormattingRule(rule);
                    }
                }
            }
        }

        protected List<IConditionalFormattingRule> _createAxisLabelConditionalFormattingRules(IAxisView axisView, List<IRuleOption> ruleOptions)
        {
            List<IConditionalFormattingRule> conditionalFormattingRules = new List<IConditionalFormattingRule>();

            // Null options give an empty list, so _apply then changes nothing.
            if (ruleOptions == null)
            {
                return conditionalFormattingRules;
            }

            foreach (var ruleOption in ruleOptions)
            {
                if (ruleOption != null)
                {
                    // A fresh empty config list is passed for each rule option.
                    List<IConfigPluginOption> configs = new List<IConfigPluginOption>();
                    var pluginCollection = axisView._getCoordinateSystemView()._getCoordinateSystemDefinition()._pluginCollection;
                    // Rules come from the default built-in builder collection with the coordinate
                    // system definition's plugin collection; options the builder answers with null
                    // are dropped.
                    var rule = _BuildInConditionalFormattingRuleBuilderCollection._defaultBuildInConditionalFormattingRuleBuilders()._conditionalFormattingRule(ruleOption, configs, pluginCollection);
                    if (rule != null)
                    {
                        conditionalFormattingRules.push(rule);
                    }
                }
            }
            return conditionalFormattingRules;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _AxisLabel : IAxisLabel, IQueryInterface
    {
        readonly List<IAxisLabelView> _axisLabelViews;
        public _AxisLabel(List<IAxisLabelView> axisLabelViews)
        {
            _axisLabelViews = axisLabelViews;
        }

        public List<IAxisLabelModel> labels()
        {
            // Hands back the label views typed as label models through asArray.
            return _axisLabelViews.asArray<IAxisLabelModel>();
        }

        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _AxisTitle : IAxisTitle, IQueryInterface
    {
        readonly IAxisTitleView _axisTitleView;
        public _AxisTitle(IAxisTitleView axisTitleView)
        {
            _axisTitleView = axisTitleView;
        }

        public IAxisTitleModel title()
        {
            // Throws RuntimeError with ErrorCode.InterfaceNotFound when the title view does not
            // answer IAxisTitleModel, instead of returning null.
            var queryInterface = _axisTitleView.queryInterface("IAxisTitleModel");
            if (queryInterface != null)
            {
                return queryInterface as IAxisTitleModel;
            }
            throw new RuntimeError(ErrorCode.InterfaceNotFound);
        }

        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _DetailValueEqualityComparer : IEqualityComparer<IDetailValue>
    {
        /// <summary>
        /// Shared instance; the comparer holds no state of its own.
        /// </summary>
        public static readonly _DetailValueEqualityComparer _detailValueEqualityComparer = new _DetailValueEqualityComparer();

        /// <summary>
        /// Two nulls are equal and one null is not; otherwise the same reference, or keys equal
        /// under the data value comparer together with the same definition object, makes two detail
        /// values equal.
        /// </summary>
        public bool _equalsWith(IDetailValue a, IDetailValue b)
        {
            if (a == null && b == null)
            {
                return true;
            }

            if (a == null || b == null)
            {
                return false;
            }

            if (a == b)
            {
                return true;
            }

            if (_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(a._key(), b._key()))
            {
                return a._definition() == b._definition();
            }

            return false;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _DetailValue : IDetailValue
    {
        readonly ISingleFieldDetailEncodingDefinition _detailDefinition;
        readonly DataValueType _detailKey;

        public _DetailValue(ISingleFieldDetailEncodingDefinition definition, DataValueType key)
        {
            // Must be assigned before _buildKey runs, because _buildKey reads this field rather
            // than its definition parameter.
            _detailDefinition = definition;

            _detailKey = _buildKey(definition, key);
        }


        public ISingleFieldDetailEncodingDefinition _definition()
        {
            return _detailDefinition;
        }

        public DataValueType _key()
        {
            return _detailKey;
        }

        /// <summary>
        /// A string key for a date field with a date parser becomes the parsed date value; any
        /// other key, or a string the parser returns null for, is kept as given.
        /// </summary>
        DataValueType _buildKey(ISingleFieldDetailEncodingDefinition definition, DataValueType key)
        {
            var dataField = _detailDefinition._dataFieldDefinition._getDataField();
            if (_DataValueTypeUtility._isString(key))
            {
                if (dataField is IDateDataField)
                {
                    var dateStringParser = (dataField as IDateDataField)._dateParser();

                    if (dateStringParser != null)
                    {
                        var date = dateStringParser._parseDate(_DataValueTypeUtility._toSystemString(key));
                        if (date != null)
                        {
                            return _DataValueTypeUtility._toDataValueTypeOrNull(date);
                        }
                    }
                }
            }

            return key;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _GridLine : IGridLine, IQueryInterface
    {
        readonly List<IGridLineView> _gridLineViews;
        public _GridLine(List<IGridLineView> gridLineViews)
        {
            _gridLineViews = gridLineViews;
        }

        /// <summary>
        /// Returns only views whose _visible equals true and that answer IGridLineModel; other
        /// views are skipped without error.
        /// </summary>
        public List<IGridLineModel> gridLines()
        {
            List<IGridLineModel> gridLines = new List<IGridLineModel>();
            foreach (IGridLineView gridLine in _gridLineViews)
            {
                if (gridLine._visible == true)
                {
                    var axisGridLine = gridLine.queryInterface("IGridLineModel");
                    if (axisGridLine != null)
                    {
                        IGridLineModel axisGridLineCollection = axisGridLine as IGridLineModel;
                        gridLines.push(axisGridLineCollection);
                    }
                }
            }

            return gridLines;
        }

        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}
