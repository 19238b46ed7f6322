/*
 * Measures, lays out and draws a straight axis: its line, ticks, tick labels, multi-level group
 * labels, grid lines, group separators, unit label and title. _measure finds the band thickness by
 * taking each part, in turn, out of the suggested size. _layoutContent clears the cached views and
 * rebuilds them inside the axis rectangle in a fixed order. Group labels and group grid lines both
 * come from a label trie, which is built lazily and dropped when data ticks change.
 * _axisLabelHeightList is filled during measuring and read when group grid lines are laid out, so
 * measuring must run before layout.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Subclasses supply one view per grid line through _createGridLineView. The type parameter
    /// only constrains the coordinate system view given to the constructor, which is passed to the
    /// base as a plain ICoordinateSystemView.
    /// </summary>
    public abstract class _BaseLineAxisView<TCoordinateSystemView> : _BaseAxisView<IAxisDefinition, ICoordinateSystemView>, ILineAxisView where TCoordinateSystemView : class, ICoordinateSystemView
    {
        /// <summary>
        /// Cached trie of hierarchical label keys. Null means stale; _buildGroupLabelTrie rebuilds
        /// it on its next call, and _onDataTicksChange resets it.
        /// </summary>
        private IAxisLabelTrie _axisLabelTrie = null;
        /// <summary>
        /// Cached group label levels, outermost level first, built by _groupLabelViews. Null means
        /// they must be rebuilt; _layoutContent sets it to null on every layout.
        /// </summary>
        private List<List<IAxisHierarchicalLabelView>> _groupLabelViewList = null;
        /// <summary>
        /// Group separator views produced by _layoutGroupGridLineViews. _layoutContent empties the
        /// list before each layout, and _renderGroupGridLineViews reads it.
        /// </summary>
        private readonly List<IAxisGroupGridLineView> _groupGridLineViewList = new List<IAxisGroupGridLineView>();
        /// <summary>
        /// Margins are stored only through the setters near the end of the class. Those setters
        /// ignore null, so a value stays until a non-null one replaces it.
        /// </summary>
        private double _leftMargin = 0;
        private double _rightMargin = 0;
        private double _topMargin = 0;
        private double _bottomMargin = 0;
        /// <summary>
        /// Plot area captured from the render context in _layoutContent. Grid lines and
        /// Inside/Cross group separators are sized against it, so it must be set before those
        /// layout steps run. It stays null until the first layout that has plot content.
        /// </summary>
        protected IRectangle _plotRectangle = null;

        /// <summary>
        /// Axis line view, created once in the constructor and reused by every layout and render.
        /// </summary>
        protected readonly ILineAxisLineView _lineView;
        /// <summary>
        /// Policy that measures, sizes and places the major tick labels. It is chosen from the
        /// built-in builders according to the axis definition's plugin options.
        /// </summary>
        private readonly ITickLabelLayoutPolicy _tickLabelLayoutPolicy;

        /// <summary>
        /// Factory for one grid line at a tick. Return null to skip that line; _layoutGridLineViews
        /// adds only non-null results.
        /// </summary>
        protected abstract IGridLineView _createGridLineView(double tick, bool isMajor, IPoint startPoint, IPoint endPoint);

        public _BaseLineAxisView(TCoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition) : base(coordinateSystemView, axisDefinition)
        {
            // Minimum band thickness used by _measure for an empty axis. If the unit label plus
            // title is thicker, that larger value is used instead.
            _emptyAxisHeight = 85;
            _axisLabelTrie = null;
            _groupLabelViewList = null;
            _lineView = _createAxisLineView();
            _leftMargin = 0;
            _rightMargin = 0;
            _topMargin = 0;
            _bottomMargin = 0;
            _axisLabelHeightList = new List<double>();
            // The policy depends on _definition's plugin options and plugin collection, so any
            // change to those options takes effect only for newly built views.
            _tickLabelLayoutPolicy = _BuildInTickLabelLayoutPolicyBuilderCollection._defaultBuilders()._tickLabelLayoutPolicy(this, _definition._option.plugins, _definition._pluginCollection);
        }

        protected readonly double _emptyAxisHeight;
        /// <summary>
        /// Thickness of each label level, in the order it was measured: one entry per group level
        /// (outermost first) from _measureGroupLabels, then the tick label band appended last by
        /// _measure. _layoutGroupGridLineViews sums a tail of this list to size its separators.
        /// </summary>
        protected List<double> _axisLabelHeightList;

        protected override void _onDataTicksChange(IAxisScale scale)
        {
            // The trie is built from the scale's data ticks, so it is stale once they change.
            // Clearing it here makes the next _buildGroupLabelTrie call rebuild it from the new
            // ticks.
            _axisLabelTrie = null;
            base._onDataTicksChange(scale);
        }

        /// <summary>
        /// Builds the trie once and caches it. Each ordinal data tick is inserted under its label
        /// keys. A post-order walk then sets each inner node's range to the span of its children's
        /// ranges. Children are visited before their parent, so a parent always reads final child
        /// ranges. Example: children with ranges 0..1 and 2..4 give their parent 0..4.
        /// </summary>
        private IAxisLabelTrie _buildGroupLabelTrie()
        {
            if (_axisLabelTrie == null)
            {
                // If any major tick label already holds more than one key, an empty trie is
                // cached. That empty trie produces no group labels and no group separators.
                if (!_isTableGroupLabelView())
                {
                    var axisOrdinalTicks = new List<double>();
                    // Only an ordinal scale supplies ticks. Any other scale leaves the list empty,
                    // so nothing is inserted.
                    if (_scaleModel._scale is IOrdinalAxisScale)
                        axisOrdinalTicks = (_scaleModel._scale as IOrdinalAxisScale)._dataTicks();

                    _axisLabelTrie = new _AxisLabelTrie();
                    foreach (var tick in axisOrdinalTicks)
                    {
                        _axisLabelTrie._insert(tick, _axisDataModel._getLabelKeys(tick));
                    }
                    _axisLabelTrie._traversePostOrder((node, depth) => {
                        // Leaf nodes keep the range they got on insertion. Only nodes with
                        // children are rewritten from their children.
                        if (node._getChildren().Count == 0)
                            return;
                        // The walk starts from +infinity and −infinity so that any finite child
                        // range replaces them. A node whose children all keep infinite values ends
                        // up with a non-finite range, and later steps skip such nodes.
                        var min = double.PositiveInfinity;
                        var max = double.NegativeInfinity;
                        foreach (var child in node._getChildren())
                        {
                            min = Math.min(child._range._min, min);
                            max = Math.max(child._range._max, max);
                        }
                        node._range._min = min;
                        node._range._max = max;
                    });
                }
                else
                {
                    _axisLabelTrie = new _AxisLabelTrie();
                }
            }
            return _axisLabelTrie;
        }

        private bool _isTableGroupLabelView()
        {
            // Returns true at the first hierarchical label with more than one key. Returns false
            // for an empty label list or when every label has at most one key.
            foreach (var label in _majorTickLabelViews())
            {
                if (label is IAxisHierarchicalLabelView && ((IAxisHierarchicalLabelView)label)._keys.Count > 1)
                    return true;
            }
            return false;
        }
        public override List<IAxisLabelView> _labelViews()
        {
            // Major tick labels come first in the result, so overlap handling and margins treat
            // them before any group label.
            List<IAxisLabelView> views = _majorTickLabelViews().slice().asArray<IAxisLabelView>();
            // _groupLabelViews stores the outermost level first. Reversing it appends the levels
            // from the one next to the tick labels outward. Example: levels [year, quarter] are
            // appended as quarter labels, then year labels.
            foreach (List<IAxisHierarchicalLabelView> groupViews in _groupLabelViews().slice().reverse())
            {
                foreach (IAxisHierarchicalLabelView view in groupViews)
                    views.push(view);
            }
            return views;
        }

        /// <summary>
        /// Builds the levels lazily. Hierarchical major tick labels that have keys go into a map
        /// under their joined keys. Each inner trie node with a finite range and keys gets a new
        /// group label, which becomes the parent of each child view found in the map.
        /// _buildGroupLabelViews then gathers the parents level by level.
        /// </summary>
        protected List<List<IAxisHierarchicalLabelView>> _groupLabelViews()
        {
            if (_groupLabelViewList == null)
            {
                _groupLabelViewList = new List<List<IAxisHierarchicalLabelView>>();

                var baseLabels = new List<IAxisHierarchicalLabelView>();
                var viewMaps = new _Map<string, IAxisHierarchicalLabelView>();
                foreach (var labelView in _majorTickLabelViews())
                {
                    if (labelView is IAxisHierarchicalLabelView)
                    {
                        var hView = (IAxisHierarchicalLabelView)labelView;
                        if (hView._keys.Count > 0)
                        {
                            baseLabels.push(hView);
                            // The map key is the key list joined with no separator. A later view
                            // with the same joined key replaces the earlier entry.
                            viewMaps._set(hView._keys.join(""), hView);
                        }
                    }
                }
                var stringFormatting = _stringFormatting;
                _buildGroupLabelTrie()._traversePostOrder((node, depth) => {
                    if (node._getChildren().Count == 0)
                        return;
                    // Nodes without keys or with a non-finite range get no label. Because the walk
                    // is post-order, a child's group view is already in the map when its parent
                    // runs, so parent links chain up through every level.
                    if (Functions.isFinite((double)node._range._min) && Functions.isFinite((double)node._range._max) && node._keys.Count > 0)
                    {
                        // The label sits at the middle of the node's range after clamping the
                        // range to the scale's nice bounds. Example: range 2..6 with niceMin 0 and
                        // niceMax 5 gives bottom 2, top 5, and a label at 3.5.
                        var bottomV = Math.max((double)node._range._min, _scaleModel._scale.niceMin());
                        var topV = Math.min((double)node._range._max, _scaleModel._scale.niceMax());
                        var avgTick = (bottomV + topV) / 2;
                        List<DataValueType> keys = node._keys;
                        // The label text is formatted from the last key, which belongs to this
                        // node's own level. The full key path is passed along so the view keeps
                        // its place in the hierarchy.
                        var label = _AxisLabelBuilder.defaultAxisLabelBuilder().buildLabel(this, stringFormatting, keys[keys.Count - 1], keys);
                        var labelView = _createGroupLabelView(label, avgTick, keys);
                        // Registering the new group view lets the node's own parent, visited later
                        // in post-order, find it and link to it.
                        viewMaps._set(keys.join(""), labelView);
                        foreach (var child in node._getChildren())
                        {
                            var childKey = child._keys.join("");
                            if (viewMaps._has(childKey))
                                viewMaps._get(childKey)._setParent(labelView);
                        }
                    }
                });
                // Only views reached through parent links become levels. The base tick labels only
                // seed the walk and are not added here.
                _buildGroupLabelViews(baseLabels);
                // Levels were collected from the innermost outward. Reversing them puts the
                // outermost level at index 0, and the measuring and layout loops rely on that
                // order.
                _groupLabelViewList.reverse();
            }
            return _groupLabelViewList;
        }

        /// <summary>
        /// Collects the distinct parents of the given labels, by _id and in first-seen order, as
        /// one level. It then recurses on that level and stops when a level has no parents, so the
        /// recursion depth equals the number of group levels. Labels without a parent add nothing.
        /// </summary>
        private void _buildGroupLabelViews(List<IAxisHierarchicalLabelView> labels)
        {
            var parentViews = new List<IAxisHierarchicalLabelView>();
            var parentViewMap = new _Map<string, IAxisHierarchicalLabelView>();
            foreach (var label in labels)
            {
                var parent = label._getParent();
                if (parent != null)
                {
                    if (!parentViewMap._has(parent._id()))
                    {
                        parentViews.push(parent);
                        parentViewMap._set(parent._id(), parent);
                    }
                }
            }
            if (parentViews.Count > 0)
            {
                this._groupLabelViewList.push(parentViews);
                _buildGroupLabelViews(parentViews);
            }
        }

        protected List<IAxisGroupGridLineView> _groupGridLineViews()
        {
            return _groupGridLineViewList;
        }

        protected override IAxisTickLabelView _createAxisTickLabelView(string label, double tick, DataValueType value, List<DataValueType> keys)
        {
            // Tick labels receive the word-wrap separators of the current label layout policy,
            // which they use when wrapping text.
            return new _LineAxisLabelView(this, label, tick, value, keys, _axisLabelLayoutPolicy._wordWrapSeparators());
        }
        #region title
        protected override IAxisTitleView _createTitleView()
        {
            // A vertical axis rotates its title: −90 degrees on the Near side and 90 degrees
            // otherwise. A horizontal axis keeps the title's default angle.
            var title = new _LineAxisTitleView(this);
            if (_orientation() == Orientation.Vertical)
            {
                if (position == AxisPosition.Near)
                    title._setTextAngle(-90);
                else
                    title._setTextAngle(90);
            }
            return title;
        }

        protected ILineAxisLineView _createAxisLineView()
        {
            return new _LineAxisLineView(this);
        }
        #endregion
        protected virtual IAxisHierarchicalLabelView _createGroupLabelView(string label, double value, List<DataValueType> keys)
        {
            // The view is placed by value: the midpoint tick computed in _groupLabelViews, cast to
            // DataValueType. The last argument is passed as null.
            return new _LineAxisGroupLabelView(this, label, (DataValueType)value, keys, null);
        }
        #region layout
        //最适合的高度
        public double _getSuggestHeight(double viewHeight)
        {
            // A forced height wins but is capped by the maximum. Example: height 50% of 400 gives
            // 200; with a 150 px maximum the result is 150. With only one of the two options set,
            // that one is used. With neither, the whole view height is suggested.
            var maxHeight = _getForceMaxHeight(viewHeight);
            var forceHeight = _getForceHeight(viewHeight);
            if (maxHeight != null && forceHeight != null)
            {
                return Math.min(forceHeight, maxHeight);
            }
            else if (forceHeight != null)
            {
                return (double)forceHeight;
            }
            else if (maxHeight != null)
            {
                return (double)maxHeight;
            }
            return viewHeight;
        }
        //获得最大高度限制
        public double? _getForceMaxHeight(double viewHeight)
        {
            // Pixel values are used as they are. Percentage multiplies the value by the view
            // height, so 0.25 with 400 gives 100. A missing option or any other type gives null,
            // meaning no limit.
            double? retVal = null;
            var maxHeight = _definition._option.maxHeight;
            if (maxHeight != null)
            {
                switch (maxHeight.type)
                {
                    case ValueOptionType.Pixel:
                        retVal = maxHeight.value;
                        break;
                    case ValueOptionType.Percentage:
                        retVal = maxHeight.value * viewHeight;
                        break;
                    default:
                        break;
                }
            }
            return retVal;
        }
        //获得高度限制
        public double? _getForceHeight(double viewHeight)
        {
            // Same conversion as _getForceMaxHeight, applied to the height option. Null means no
            // forced height.
            double? retVal = null;
            var height = _definition._option.height;
            if (height != null)
            {
                switch (height.type)
                {
                    case ValueOptionType.Pixel:
                        retVal = height.value;
                        break;
                    case ValueOptionType.Percentage:
                        retVal = height.value * viewHeight;
                        break;
                    default:
                        break;
                }
            }
            return retVal;
        }
        //最适合的宽度
        public double _getSuggestWidth(double viewWidth)
        {
            // Same rules as _getSuggestHeight for the width options. Example: width 300 px with a
            // max width of 25% of 800 (200) gives 200.
            var maxWidth = _getForceMaxWidth(viewWidth);
            var forceWidth = _getForceWidth(viewWidth);
            if (maxWidth != null && forceWidth != null)
            {
                return Math.min(forceWidth, maxWidth);

            }
            else if (forceWidth != null)
            {
                return (double)forceWidth;
            }
            else if (maxWidth != null)
            {
                return (double)maxWidth;
            }
            return viewWidth;
        }
        //获得最大宽度限制
        public double? _getForceMaxWidth(double viewWidth)
        {
            // Pixel or Percentage conversion of the maxWidth option against viewWidth. It returns
            // null when the option is missing or of another type.
            double? retVal = null;
            var maxWidth = _definition._option.maxWidth;
            if (maxWidth != null)
            {
                switch (maxWidth.type)
                {
                    case ValueOptionType.Pixel:
                        retVal = maxWidth.value;
                        break;
                    case ValueOptionType.Percentage:
                        retVal = maxWidth.value * viewWidth;
                        break;
                    default:
                        break;
                }
            }
            return retVal;
        }
        //获得宽度限制
        public double? _getForceWidth(double viewWidth)
        {
            // Pixel or Percentage conversion of the width option against viewWidth. It returns
            // null when the option is missing or of another type.
            double? retVal = null;
            var width = _definition._option.width;
            if (width != null)
            {
                switch (width.type)
                {
                    case ValueOptionType.Pixel:
                        retVal = width.value;
                        break;
                    case ValueOptionType.Percentage:
                        retVal = width.value * viewWidth;
                        break;
                    default:
                        break;
                }
            }
            return retVal;
        }
        //获取坐标轴线的线宽
        protected double _getAxisLineWidth()
        {
            // The line counts toward the band only when the axis line is shown and its stroke
            // width is above 1. A width of 1 or less, or no line style at all, counts as 0.
            // Example: a stroke width of 3 reserves 3.
            if (_axisLine())
            {
                var lineOption = _definition._option.lineStyle;
                double? lineWidth = lineOption != null ? lineOption.strokeWidth : null;
                if (lineWidth != null && lineWidth > 1)
                {
                    return (double)lineWidth;
                }
            }
            return 0;
        }
        //是否为空
        protected bool _isEmpty()
        {
            // An axis is empty only when no dimension has an encoding definition and there are no
            // label views at all. Any encoded dimension makes it non-empty. The _labelViews call
            // may build and cache the group levels as a side effect.
            var flag = false;
            bool emptyDefination = true;
            foreach (var de in _axisDataModel._getDimensions())
            {
                if (de._getDefinition() != null)
                {
                    if (de._getDefinition()._getEncodingDefinition() != null)
                    {
                        emptyDefination = false;
                        break;
                    }
                }
            }
            if (emptyDefination)
            {
                if (_labelViews().Count == 0)
                {
                    flag = true;
                }
            }
            return flag;
        }
        //测量轴线大小
        protected double _measureLine(IRender render, ISize suggestedSize)
        {
            // The suggested size is not used; the line adds only its own width.
            return _getAxisLineWidth();
        }
        //测量tick大小
        protected double _measureTicks(IRender render, ISize suggestedSize)
        {
            // Each tick kind adds the length it extends below the axis, which depends on its tick
            // mark kind and size. The larger of the two is then capped to the suggested thickness,
            // with a negative suggestion treated as 0. Example: major 6, minor 3, suggestion 4
            // gives 4.
            var majorTickSize = _getTickHeightBelowAxis(_majorTicks(), _majorTickSize());
            var minorTickSize = _getTickHeightBelowAxis(_minorTicks(), _minorTickSize());
            var maxTickSize = Math.max(majorTickSize, minorTickSize);
            if (suggestedSize != null)
            {
                // This compares against the orientation enum's zero value. That branch caps by
                // height; every other orientation caps by width.
                if (0 == _orientation())
                {
                    maxTickSize = Math.min(maxTickSize, (suggestedSize.height > 0 ? suggestedSize.height : 0));
                }
                else
                {
                    maxTickSize = Math.min(maxTickSize, (suggestedSize.width > 0 ? suggestedSize.width : 0));
                }
            }
            return maxTickSize;
        }

        private ISize _getPolarAxisAutoSize(ISize suggestedSizeL, ISize realSize, double num, double angle)
        {
            // Splits the along-axis extent evenly across num labels and keeps the full cross
            // extent. With angle 0 the result is (ySize, xSize); every other angle gives (xSize,
            // ySize). Example: horizontal, 600×40, num 6 gives ySize 100 and xSize 40, so 100×40
            // at angle 0 and 40×100 otherwise.
            var ySize = 0.0;
            var xSize = 0.0;
            var suggestedSize = suggestedSizeL.clone();
            if (_orientation() == Orientation.Vertical)
            {
                ySize = suggestedSizeL.height;
                xSize = suggestedSizeL.width / num;
            }
            else
            {
                ySize = suggestedSizeL.width / num;
                xSize = suggestedSizeL.height;
            }
            // pi_hudu is acos(label height / ySize) converted to degrees. It is NaN when the ratio
            // falls outside [−1, 1], for instance when the label is taller than its slot.
            var pi_hudu = Math.acos(realSize.height / ySize) * 180 / Math.PI;
            if (angle == 0)
            {
                suggestedSize = DrawingFactory.buildSize(ySize, xSize);
            }
            else
            {
                if (angle >= 90 || angle <= -90)
                {
                    suggestedSize = DrawingFactory.buildSize(xSize, ySize);
                }
                else if (Functions.isNaN(pi_hudu))
                {
                    suggestedSize = DrawingFactory.buildSize(xSize, ySize);
                }
                else if (Math.abs(pi_hudu) >= Math.abs(angle))
                {
                    suggestedSize = DrawingFactory.buildSize(xSize, ySize);
                }
                else
                {
                    suggestedSize = DrawingFactory.buildSize(xSize, ySize);
                }
            }
            return suggestedSize;
        }

        //测量Label大小
        protected ISize _measureLabels(IRender render, ISize suggestedSize)
        {
            // Delegates to the tick label policy with all major tick labels. The returned size is
            // what _measure adds to the band, after padding.
            var axisLabelSize = _tickLabelLayoutPolicy._measure(this, _majorTickLabelViews(), _axisLabelLayoutPolicy, render, suggestedSize);
            return axisLabelSize;
        }

        //测量GroupLabel大小
        protected double _measureGroupLabels(IRender render, ISize suggestedSize)
        {
            // For each group level, finds its widest rotated label, records that thickness in
            // _axisLabelHeightList and adds it to the total. On the zero-orientation branch the
            // extent is width·|sin a| + height·|cos a| + padding. Example: a 60×20 label at 30°
            // gives 30 + 17.3 + padding. An axis without group levels returns 0 and records
            // nothing.
            var axisLabelGroups = _groupLabelViews();
            if (axisLabelGroups.Count == 0)
            {
                return 0;
            }
            // The text style is applied inside a transform so that it affects only these
            // measurements; restoreTransform near the end undoes it.
            render.beginTransform();
            _OptionUtility._applyTextStyleOption(render, _labelStyle());
            var totalSize = 0.0;
            var labelAngles = _groupLabelAngles();
            // Padding surrounds each level on both sides, hence twice the default label padding.
            double padding = _definition._getDefaultLabelPadding() * 2;

            for (var i = 0; i < axisLabelGroups.Count; i++)
            {
                var groupSize = 0.0;
                var angle = 0.0;
                // A level with no configured angle, or with a null entry, is measured unrotated.
                if (labelAngles.Count > i)
                {
                    var aTemp = labelAngles[i];
                    if (aTemp != null)
                    {
                        angle = aTemp.Value;
                    }
                }

                var axisLabelGroup = axisLabelGroups[i];
                foreach (var labelView in axisLabelGroup)
                {
                    ISize tempSize = null;
                    // Clip labels are measured with no size limit. Other labels get a per-label
                    // slot from _labelsOverflowSize. When that returns null because the text
                    // cannot wrap, they fall back to the suggested size minus padding.
                    if (labelView._textOverflow() != TextOverflow.Clip)
                    {
                        tempSize = _labelsOverflowSize(render, suggestedSize, labelView, axisLabelGroup.Count, angle);
                        if (tempSize == null)
                        {
                            tempSize = suggestedSize.clone();
                            tempSize.height -= padding;
                        }
                    }
                    var labelViewSize = labelView._measure(render, tempSize)._size;
                    var targetAngel = angle * Math.PI / 180;
                    if (0 == _orientation())
                    {
                        groupSize = Math.max(labelViewSize.width * Math.abs(Math.sin(targetAngel)) + labelViewSize.height * Math.abs(Math.cos(targetAngel)) + padding, groupSize);
                    }
                    else
                    {
                        groupSize = Math.max(labelViewSize.width * Math.abs(Math.cos(targetAngel)) + labelViewSize.height * Math.abs(Math.sin(targetAngel)) + padding, groupSize);
                    }
                }
                // Each level's thickness is recorded even if the total is zeroed below, so group
                // separators still get their lengths.
                _axisLabelHeightList.push(groupSize);
                totalSize += groupSize;
            }

            var result = totalSize;
            // With labels hidden and group grid lines off or drawn Inside, the group levels take
            // no space in the band.
            if (_labels() == AxisPosition.None && (_groupGrid() == TickMark.None || _groupGrid() == TickMark.Inside))
            {
                result = 0;
            }
            render.restoreTransform();

            return result;
        }

        //测量单位标签大小
        protected virtual ISize _measureUnitLabel(IRender render, ISize suggestedSize)
        {
            var unitLabelView = _unitLabelView();
            // The unit label takes space only when labels are shown and its text is non-empty.
            // Otherwise it contributes a zero size.
            if (_labels() != AxisPosition.None && unitLabelView != null && unitLabelView._getOption().text != null && unitLabelView._getOption().text != "")
            {
                return unitLabelView._measure(render, suggestedSize)._size;
            }
            return DrawingFactory.buildSize(0, 0);
        }
        //测量标题大小
        protected ISize _measureTitle(IRender render, ISize suggestedSize)
        {
            var titleView = _titleView();
            // With no title view the title contributes a zero size. Otherwise it is measured under
            // the title text style, applied inside a transform.
            if (titleView == null)
            {
                return DrawingFactory.buildSize(0, 0);
            }
            render.beginTransform();
            _OptionUtility._applyTextStyleOption(render, _titleStyle());
            var measureResult = titleView._measure(render, suggestedSize);
            render.restoreTransform();
            return measureResult._size;
        }
        //标题的高度
        public double _getTitleHeight(IRender render, ISize suggestedSize = null)
        {
            // Returns the title's thickness: the measured height on a horizontal axis and the
            // measured width for any other orientation. It returns 0 when there is no title.
            IRectangleViewMetricsResult titleMeasureResult = null;
            var titleView = _titleView();
            if (titleView == null)
            {
                return 0;
            }
            render.beginTransform();
            _OptionUtility._applyTextStyleOption(render, _titleStyle());
            titleMeasureResult = titleView._measure(render, suggestedSize);
            render.restoreTransform();
            switch (_orientation())
            {
                case Orientation.Horizontal:
                    return titleMeasureResult._size.height;
                case Orientation.Vertical:
                default:
                    return titleMeasureResult._size.width;
            }
        }
        //label最小空间
        public ISize _measureLabelSize(IRender render, ISize suggestedSize, IAxisTickLabelView label)
        {
            render.beginTransform();
            _OptionUtility._applyTextStyleOption(render, _textStyle());
            _OptionUtility._applyStyleOption(render, _style());
            _OptionUtility._applyTextStyleOption(render, _labelStyle());
            var isHorizontal = _orientation() == Orientation.Horizontal;

            var guideLineSize = _measureLine(render, suggestedSize);
            if (isHorizontal)
            {
                suggestedSize.height -= guideLineSize;
            }
            else
            {
                suggestedSize.width -= guideLineSize;
            }

            // Ticks are measured against the size already reduced by the line, so the cap in
            // _measureTicks uses the remaining thickness.
            var tickSize = _measureTicks(render, suggestedSize);
            if (isHorizontal)
            {
                suggestedSize.height -= tickSize;
            }
            else
            {
                suggestedSize.width -= tickSize;
            }

            var labelSize = _tickLabelLayoutPolicy._calculateLabelSize(this, label, _axisLabelLayoutPolicy, render, suggestedSize);
            render.restoreTransform();
            return labelSize;
        }

        //label最大空间
        public ISize _measureMaxLabelSize(IRender render, ISize suggestedSize)
        {
            // Same reductions as _measureLabelSize, but the policy is asked for the largest size
            // over all major tick labels. suggestedSize is again changed in place.
            render.beginTransform();
            _OptionUtility._applyTextStyleOption(render, _textStyle());
            _OptionUtility._applyTextStyleOption(render, _labelStyle());
            _OptionUtility._applyStyleOption(render, _style());
            var isHorizontal = _orientation() == Orientation.Horizontal;

            var guideLineSize = _measureLine(render, suggestedSize);
            if (isHorizontal)
            {
                suggestedSize.height -= guideLineSize;
            }
            else
            {
                suggestedSize.width -= guideLineSize;
            }

            var tickSize = _measureTicks(render, suggestedSize);
            if (isHorizontal)
            {
                suggestedSize.height -= tickSize;
            }
            else
            {
                suggestedSize.width -= tickSize;
            }

            var labelSize = _tickLabelLayoutPolicy._calculateMaxLabelSize(this, _majorTickLabelViews(), _axisLabelLayoutPolicy, render, suggestedSize);
            render.restoreTransform();
            return labelSize;
        }

        /// <summary>
        /// Maps the axis position to a side. Near is the bottom for a horizontal axis and the left
        /// for a vertical one; any other non-None position gives the opposite side. None, or an
        /// unknown orientation, gives None.
        /// </summary>
        public Position getViewPosition()
        {
            if (_position() == AxisPosition.None)
                return Position.None;
            if (_orientation() == Orientation.Horizontal)
            {
                if (_position() != AxisPosition.Near)
                    return Position.Top;
                return Position.Bottom;
            }
            else if (_orientation() == Orientation.Vertical)
            {
                if (_position() != AxisPosition.Near)
                { return Position.Right; }
                return Position.Left;
            }
            return Position.None;
        }

        public Position getLabelPosition()
        {
            // Hidden labels give None. A null labels setting falls back to the axis side.
            // Otherwise the labels setting picks the side, using the same Near/other rule as
            // getViewPosition.
            if (_labels() == AxisPosition.None)
                return Position.None;
            var labelPos = _labels();
            if (labelPos == null)
            {
                return getViewPosition();
            }

            if (_orientation() == Orientation.Horizontal)
            {
                if (labelPos != AxisPosition.Near)
                {
                    return Position.Top;
                }
                return Position.Bottom;
            }
            else if (_orientation() == Orientation.Vertical)
            { //垂直方向
                if (labelPos == AxisPosition.Near)
                {
                    return Position.Left;
                }
                return Position.Right;
            }
            return Position.None;
        }

        //对坐标轴上的Label进行文字碰撞处理
        protected void _overlapAxis(IRenderContext context)
        {
            // Hides overlaps greedily. For each visible label that has a shape, the following
            // labels that intersect it are hidden, until the first one that does not intersect, is
            // null or has no shape; that one ends the inner scan. Example: if A overlaps B but not
            // C, B is hidden, the scan stops at C, and B is then skipped as an anchor.
            var labels = _labelViews();
            for (var i = 0; i < labels.Count; i++)
            {
                var label = labels[i];
                if (label != null)
                {
                    if (label._isVisible() && label._getRotatedRectangle() != null)
                    {
                        for (var j = i + 1; j < labels.Count; j++)
                        {
                            var nextlabel = labels[j];
                            if (nextlabel == null)
                            {
                                break;
                            }
                            if (nextlabel._getRotatedRectangle() == null)
                            {
                                break;
                            }
                            if (!_ShapeUtil._whetherIntersect(label._getRotatedRectangle(), nextlabel._getRotatedRectangle()))
                            {
                                break;
                            }
                            nextlabel._visible = false;
                        }
                    }
                }
            }

            // The additional overlap policy runs only when the render context asks for overlap
            // checking.
            if (context._checkOverlap)
            {
                _axisLabelViewOverlapPolicy._applyOverlap(this);
            }
        }

        public bool _isLabelViewsOverlapped()
        {
            // Checks every pair of major tick labels whose first member is visible and has a
            // shape. The second member's visibility is not checked. It returns true on the first
            // intersecting pair and false otherwise.
            var labels = _majorTickLabelViews();
            for (var i = 0; i < labels.Count; i++)
            {
                var label = labels[i];
                if (label != null)
                {
                    if (label._isVisible() && label._getRotatedRectangle() != null)
                    {
                        for (var j = i + 1; j < labels.Count; j++)
                        {
                            var nextlabel = labels[j];
                            if (nextlabel != null)
                            {
                                if (nextlabel._getRotatedRectangle() != null)
                                {
                                    if (_ShapeUtil._whetherIntersect(label._getRotatedRectangle(), nextlabel._getRotatedRectangle()))
                                        return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        //层数,为0代表无布局过程
        public double _getLayoutCount()
        {
            // Forwards to the label layout policy, so the count reflects the policy's most recent
            // layout.
            return _axisLabelLayoutPolicy._layoutCount();
        }
        //自动调整的角度
        public double _autoChangeAngle()
        {
            // The policy adapts the automatic angle held by the base view, _autoAngle.
            return _axisLabelLayoutPolicy._autoChangeAngle(_autoAngle);
        }
        //自动调整的自动换行
        public TextOverflow? _autoChangeOverflow()
        {
            // The overflow mode is derived from the corrected label angle, so the angle must be
            // settled first.
            return _axisLabelLayoutPolicy._autoOverflow(_getCorrectAngle());
        }

        protected ISize _labelsOverflowSize(IRender render, ISize baseSize, IAxisLabelView labelView, double labelViewsCount, double labelAngle)
        {
            // Works out the space a non-clipped label may use. Padding across the thickness is
            // removed from the base size, which is first swapped for non-horizontal axes so that
            // height always holds the thickness. The result is then split per label by
            // _getPolarAxisAutoSize. It returns null for Clip labels and for Wrap labels that
            // cannot wrap into that size.
            var paddingSize = 0.0;

            bool isOrientationHorizontal = _orientation() == Orientation.Horizontal;
            var padding = _labelPadding();
            if (_orientation() == Orientation.Vertical)
            {
                // A padding object with only some sides set counts the missing sides as 0. Only a
                // missing padding object falls back to twice the default.
                var left = (padding != null && padding.left != null ? padding.left.value : 0.0);
                var right = (padding != null && padding.right != null ? padding.right.value : 0.0);
                paddingSize = (padding == null ? _definition._getDefaultLabelPadding() * 2 : left + right);
            }
            else if (_orientation() == Orientation.Horizontal)
            {
                var top = (padding != null && padding.top != null ? padding.top.value : 0.0);
                var bottom = (padding != null && padding.bottom != null ? padding.bottom.value : 0.0);
                paddingSize = (padding == null ? _definition._getDefaultLabelPadding() * 2 : top + bottom);
            }

            //需要计算间隔时，必须先计算overflow
            ISize orientatedSizes = null;
            if (labelView._textOverflow() != TextOverflow.Clip)
            {
                // The label is measured with no size limit; its natural height is what
                // _getPolarAxisAutoSize compares against the slot.
                var labelSize = labelView._measure(render, null)._size;
                var tempSizes = isOrientationHorizontal ? baseSize.clone() : DrawingFactory.buildSize(baseSize.height, baseSize.width);
                // Example: a horizontal base of 600×40 with no padding option and default padding
                // 4 removes 8, giving 600×32. Six labels at angle 0 then get 100×32 each.
                tempSizes.height -= paddingSize;
                orientatedSizes = this._getPolarAxisAutoSize(tempSizes, labelSize, labelViewsCount, labelAngle);
                if (labelView._textOverflow() == TextOverflow.Wrap && !labelView._canLabelWrap(_axisLabelLayoutPolicy, render, orientatedSizes))
                {
                    orientatedSizes = null;
                }
            }
            return orientatedSizes;
        }

        //画标签
        protected virtual void _layoutLabelViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var labels = _majorTickLabelViews();
            // Tick label placement is left entirely to the policy, which receives the current
            // label layout policy and the render context.
            _tickLabelLayoutPolicy._layout(this, labels, _axisLabelLayoutPolicy, render, rectangle, context);
        }

        protected bool _isNear()
        {
            // Near unless labels are forced Far. A Far axis always counts as far, even when its
            // labels are set to Near.
            var isNear = _position() == AxisPosition.Near;
            if (_labels() == AxisPosition.Far)
            {
                isNear = false;
            }
            return isNear;
        }

        #region helper
        //轴所有要显示的label的padding
        protected double _getPadding()
        {
            // Without a padding option the default label padding is used. With one, near
            // horizontal axes take top and far ones bottom, while near vertical axes take right
            // and far ones left. Unset sides give 0.
            var orientation = _orientation();
            var isHorizontal = orientation == Orientation.Horizontal;
            var isNear = _isNear();
            var labelPadding = _labelPadding();
            var padding = _getDefinition()._getDefaultLabelPadding();
            if (labelPadding != null)
            {
                if (isHorizontal)
                {
                    padding = isNear ? (labelPadding.top != null ? labelPadding.top.value : 0.0) : (labelPadding.bottom != null ? labelPadding.bottom.value : 0.0);
                }
                else
                {
                    padding = isNear ? (labelPadding.right != null ? labelPadding.right.value : 0.0) : (labelPadding.left != null ? labelPadding.left.value : 0.0);
                }
            }
            return padding;
        }

        private IRectangle _getBoundingBoxFromLeftPoint(IPoint point, ISize size, double angle)
        {
            // Axis-aligned box for text anchored at its left point. Near 0° the point is the box's
            // left middle. Angles between 0° and 90° put the box above the point and angles
            // between 0° and −90° below it. At 90° or more, or −90° or less, the bottom or top
            // anchor is used with angle 0, which returns at once, so the helpers never loop.
            if (Math.abs(angle) < 1e-6)
                return DrawingFactory.buildRectangle(point.x, point.y - size.height / 2, size.width, size.height);
            if (angle > 0)
            {
                if (angle >= 90)
                    return _getBoundingBoxFromBottomPoint(point, size, 0);
                return DrawingFactory.buildRectangle(point.x, point.y - size.height, size.width, size.height);
            }
            if (angle <= -90)
                return _getBoundingBoxFromTopPoint(point, size, 0);
            return DrawingFactory.buildRectangle(point.x, point.y, size.width, size.height);
        }

        private IRectangle _getBoundingBoxFromRightPoint(IPoint point, ISize size, double angle)
        {
            // Right-point anchor. Near 0° the box lies left of the point and is centred on it
            // vertically. Angles between 0° and 90° put it below-left and angles between 0° and
            // −90° above-left. At 90° or more the top anchor is used, and at −90° or less the
            // bottom anchor.
            if (Math.abs(angle) < 1e-6)
                return DrawingFactory.buildRectangle(point.x - size.width, point.y - size.height / 2, size.width, size.height);
            if (angle > 0)
            {
                if (angle >= 90)
                    return _getBoundingBoxFromTopPoint(point, size, 0);
                return DrawingFactory.buildRectangle(point.x - size.width, point.y, size.width, size.height);
            }
            if (angle <= -90)
                return _getBoundingBoxFromBottomPoint(point, size, 0);
            return DrawingFactory.buildRectangle(point.x - size.width, point.y - size.height, size.width, size.height);
        }

        private IRectangle _getBoundingBoxFromTopPoint(IPoint point, ISize size, double angle)
        {
            // Top-point anchor. Near 0° the box is centred horizontally below the point. Angles
            // between 0° and 90° put it to the lower right and angles between 0° and −90° to the
            // lower left. At 90° or more the left anchor is used, and at −90° or less the right
            // anchor.
            if (Math.abs(angle) < 1e-6)
                return DrawingFactory.buildRectangle(point.x - size.width / 2, point.y, size.width, size.height);
            if (angle > 0)
            {
                if (angle >= 90)
                    return _getBoundingBoxFromLeftPoint(point, size, 0);
                return DrawingFactory.buildRectangle(point.x, point.y, size.width, size.height);
            }
            if (angle <= -90)
                return _getBoundingBoxFromRightPoint(point, size, 0);
            return DrawingFactory.buildRectangle(point.x - size.width, point.y, size.width, size.height);
        }

        private IRectangle _getBoundingBoxFromBottomPoint(IPoint point, ISize size, double angle)
        {
            // Bottom-point anchor. Near 0° the box is centred horizontally above the point. Angles
            // between 0° and 90° put it to the upper left and angles between 0° and −90° to the
            // upper right. At 90° or more the right anchor is used, and at −90° or less the left
            // anchor.
            if (Math.abs(angle) < 1e-6)
                return DrawingFactory.buildRectangle(point.x - size.width / 2, point.y - size.height, size.width, size.height);
            if (angle > 0)
            {
                if (angle >= 90)
                    return _getBoundingBoxFromRightPoint(point, size, 0);
                return DrawingFactory.buildRectangle(point.x - size.width, point.y - size.height, size.width, size.height);
            }
            if (angle <= -90)
                return _getBoundingBoxFromLeftPoint(point, size, 0);
            return DrawingFactory.buildRectangle(point.x, point.y - size.height, size.width, size.height);
        }

        protected virtual void _layoutLineView(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The line view lays itself out within the axis rectangle.
            _lineView._layout(render, rectangle, context);
        }

        //刻度线layout
        protected virtual void _layoutTickViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Creates one view per major tick and then per minor tick whose scale position is
            // defined and not NaN, dropping null views. Near/far here follows only the axis
            // position, not the labels setting. The lists being filled were emptied in
            // _layoutContent, so calling this twice without that reset would duplicate ticks.
            var isNear = _position() == AxisPosition.Near;
            var isHorizontal = _orientation() == Orientation.Horizontal;
            var majorTickHeightBelowAxis = _getTickHeightBelowAxis(_majorTicks(), _majorTickSize());
            var minorTickHeightBelowAxis = _getTickHeightBelowAxis(_minorTicks(), _minorTickSize());
            var majorTickSize = _majorTickSize();
            var minorTickSize = _minorTickSize();
            var lineWidth = _getAxisLineWidth();

            var majorTickStyle = _buildTickStyle(true);
            foreach (var tick in _scaleModel._scale._getMajorTicks())
            {
                var position = _scaleModel._value(tick);
                if (position != null && !Functions.isNaN(position))
                {
                    var coordinate = _getTickCoordinate(lineWidth, true, isHorizontal, isNear);
                    // The tick line starts at the tick's scale position along the axis and at the
                    // edge coordinate chosen for its tick mark kind.
                    var line = _getTickRotatedLine(isHorizontal, (double)position, coordinate, rectangle, majorTickHeightBelowAxis, majorTickSize, isNear);
                    var tickView = _createTickView(tick, line, majorTickStyle);
                    if (tickView != null)
                    {
                        _majorTickViews().push(tickView);
                    }
                }
            }
            var minorTicks = _scaleModel._scale._getMinorTicks();
            var minorTickStyle = _buildTickStyle(false);
            foreach (var tick in minorTicks)
            {
                var position = _scaleModel._value(tick);
                if (position != null && !Functions.isNaN(position))
                {
                    var coordinate = _getTickCoordinate(lineWidth, false, isHorizontal, isNear);
                    var line = _getTickRotatedLine(isHorizontal, (double)position, coordinate, rectangle, minorTickHeightBelowAxis, minorTickSize, isNear);
                    var tickView = _createTickView(tick, line, minorTickStyle);
                    if (tickView != null)
                    {
                        _minorTickViews().push(tickView);
                    }
                }
            }
        }

        //计算每个tick的layout
        private _RotatedLine _getTickRotatedLine(bool isHorizontal, double position, double coordinate, IRectangle rect, double tickHeightBelowAxis, double tickSize, bool isNear)
        {
            // Horizontal: the line starts at (position, coordinate) with angle 0 when near and π
            // when far. The below-axis length is capped by the rectangle's height, and the
            // remainder, tickSize minus the below-axis length, is passed uncapped. Vertical: x and
            // y swap, and the angle is +π/2 when near and −π/2 when far.
            if (isHorizontal)
            {
                return new _RotatedLine(position, coordinate, Math.min(rect.height, tickHeightBelowAxis), tickSize - tickHeightBelowAxis, isNear ? 0 : Math.PI);
            }
            return new _RotatedLine(coordinate, position, Math.min(rect.width, tickHeightBelowAxis), tickSize - tickHeightBelowAxis, Math.PI / 2 * (isNear ? 1 : -1));
        }
        //计算positon -> 坐标
        private double _getTickCoordinate(double lineWidth, bool isMajor, bool isHorizontal, bool isNear)
        {
            // Chooses the tick mark kind (major or minor) and the horizontal or vertical rule. The
            // coordinate does not depend on the tick value, so it is the same for every tick of
            // one kind.
            var value = 0.0;
            if (isMajor)
            {
                if (isHorizontal)
                {
                    value = _getHorTickCoordinate(_majorTicks(), lineWidth, isNear);
                }
                else
                {
                    value = _getVerTickCoordinate(_majorTicks(), lineWidth, isNear);
                }
            }
            else
            {
                if (isHorizontal)
                {
                    value = _getHorTickCoordinate(_minorTicks(), lineWidth, isNear);
                }
                else
                {
                    value = _getVerTickCoordinate(_minorTicks(), lineWidth, isNear);
                }
            }
            return value;
        }
        //水平方向刻度线的坐标
        private double _getHorTickCoordinate(TickMark tickmark, double lineWidth, bool isNear)
        {
            // Near axes start from the rectangle's top, far ones from its bottom. The default sits
            // half a line width in, Cross a full line width in, and Outside right at the edge.
            // Example: top 100 and line width 2 give 101, 102 and 100.
            var value = isNear ? _rectangle().top + lineWidth / 2 : _rectangle().bottom - lineWidth / 2;
            if (tickmark == TickMark.Cross)
            {
                value = isNear ? _rectangle().top + lineWidth : _rectangle().bottom - lineWidth;
            }
            else if (tickmark == TickMark.Outside)
            {
                value = isNear ? _rectangle().top : _rectangle().bottom;
            }
            return value;
        }
        //垂直方向刻度线的坐标
        private double _getVerTickCoordinate(TickMark tickmark, double lineWidth, bool isNear)
        {
            // Mirror of the horizontal rule: near axes start from the right edge, far ones from
            // the left. Example: right 50 and line width 2 give 49 by default, 48 for Cross and 50
            // for Outside.
            var value = isNear ? _rectangle().right - lineWidth / 2 : _rectangle().left + lineWidth / 2;
            if (tickmark == TickMark.Cross)
            {
                value = isNear ? _rectangle().right - lineWidth : _rectangle().left + lineWidth;
            }
            else if (tickmark == TickMark.Outside)
            {
                value = isNear ? _rectangle().right : _rectangle().left;
            }
            return value;
        }

        protected void _layoutGridLineViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Grid lines take their along-axis position from each tick view's start point and span
            // the whole plot rectangle. They therefore need _layoutTickViews to have run and
            // _plotRectangle to be set.
            var isHorizontal = _orientation() == Orientation.Horizontal;
            if (_majorGrid())
            {
                foreach (var tickView in _majorTickViews())
                {
                    var value = tickView._tick;

                    IGridLineView gridLineView = null;
                    if (isHorizontal)
                    {
                        var start = DrawingFactory.buildPoint(tickView._rotateLine.startPoint.x, _plotRectangle.top);
                        var end = DrawingFactory.buildPoint(tickView._rotateLine.startPoint.x, _plotRectangle.bottom);
                        gridLineView = _createGridLineView(value, true, start, end);
                    }
                    else
                    {
                        var left = DrawingFactory.buildPoint(_plotRectangle.left, tickView._rotateLine.startPoint.y);
                        var right = DrawingFactory.buildPoint(_plotRectangle.right, tickView._rotateLine.startPoint.y);
                        gridLineView = _createGridLineView(value, true, left, right);
                    }
                    if (gridLineView != null)
                    {
                        _majorGridLineViews().push(gridLineView);
                    }
                }
            }


            if (_minorGrid())
            {
                foreach (var tickView in _minorTickViews())
                {
                    var value = tickView._tick;

                    IGridLineView gridLineView = null;
                    if (isHorizontal)
                    {
                        var start = DrawingFactory.buildPoint(tickView._rotateLine.startPoint.x, _plotRectangle.top);
                        var end = DrawingFactory.buildPoint(tickView._rotateLine.startPoint.x, _plotRectangle.bottom);
                        gridLineView = _createGridLineView(value, false, start, end);
                    }
                    else
                    {
                        var left = DrawingFactory.buildPoint(_plotRectangle.left, tickView._rotateLine.startPoint.y);
                        var right = DrawingFactory.buildPoint(_plotRectangle.right, tickView._rotateLine.startPoint.y);
                        gridLineView = _createGridLineView(value, false, left, right);
                    }
                    if (gridLineView != null)
                    {
                        _minorGridLineViews().push(gridLineView);
                    }
                }
            }
        }
        //多级标签背景线layout
        protected void _layoutGroupGridLineViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // For each inner trie node, places separators at both ends of its range, clamped to
            // the nice bounds. Values already used are skipped, so a boundary shared by
            // neighbouring groups gets a single line. Each separator's length is the tick length
            // plus the group label thickness computed below.
            var avgPos = new List<double>();
            var style = _buildGroupGridLineStyle();

            _buildGroupLabelTrie()._traverseDFS((node, depth) => {
                if (node._getChildren().Count == 0)
                    return;
                // The tick length is measured against the full axis rectangle on every node; it
                // does not depend on the node.
                var tickSize = _measureTicks(render, _rectangle().size);
                var gridLineViewSize = tickSize;
                // The label thickness sums the recorded level thicknesses from index depth to the
                // end, capped by the rectangle thickness minus the line width. Example: [20, 15,
                // 30] at depth 1 gives 45, plus 5 for ticks, gives 50 when the rectangle allows
                // it.
                var sizes = _axisLabelHeightList.slice(depth);
                if (sizes.Count > 0)
                {
                    var labelsSize = sizes.reduce((a, b) => a + b, 0);
                    var lineWidth = _lineView == null ? 0 : _lineView._getWidth();
                    if (_orientation() == Orientation.Horizontal)
                    {
                        labelsSize = Math.min(_rectangle().height - lineWidth, labelsSize);
                    }
                    else
                    {
                        labelsSize = Math.min(_rectangle().width - lineWidth, labelsSize);
                    }
                    gridLineViewSize += Math.max(0, labelsSize);
                }
                var bottomValue = _scaleModel._scale.niceMin();
                var topValue = _scaleModel._scale.niceMax();
                if (Functions.isFinite((double)node._range._min) && Functions.isFinite((double)node._range._max))
                {
                    double value = (double)node._range._min;
                    // The lower end is raised to niceMin. It is used only if it does not exceed
                    // niceMax, so a range that lies entirely above the scale adds no lower
                    // separator.
                    if (value < bottomValue)
                        value = bottomValue;
                    if (value <= topValue && !avgPos.Contains(value))
                    {
                        var groupGridLineView = _createGroupGridLineView(value, gridLineViewSize, style);
                        if (groupGridLineView != null)
                        {
                            _groupGridLineViews().push(groupGridLineView);
                            avgPos.push(value);
                        }
                    }
                    value = (double)node._range._max;
                    // The upper end is lowered to niceMax. It is used only if it is not below
                    // niceMin.
                    if (value > topValue)
                        value = topValue;
                    if (value >= bottomValue && !avgPos.Contains(value))
                    {
                        var groupGridLineView = _createGroupGridLineView(value, gridLineViewSize, style);
                        if (groupGridLineView != null)
                        {
                            _groupGridLineViews().push(groupGridLineView);
                            avgPos.push(value);
                        }
                    }
                }
            });
        }

        protected virtual IAxisGroupGridLineView _createGroupGridLineView(double position, double height, IStyle style)
        {
            // Converts the value to a screen position. A value the scale cannot map yields no
            // view.
            var value = _scaleModel._value(position);
            if (value != null)
            {
                var line = _getGroupRotatedLine((double)value, height);
                var groupGrid = new _AxisGroupGridLineView(this, line, style);
                return groupGrid;
            }
            return null;
        }

        private _RotatedLine _getGroupRotatedLine(double value, double height)
        {
            // Builds a separator at the given screen position, starting from the axis rectangle's
            // edge on the chosen side. size is the gap between that edge and the plot rectangle's
            // matching edge. Outside uses the label band length, Inside uses the gap, and Cross
            // uses both. It returns null when the group grid is None or matches no known kind.
            if (_groupGrid() == TickMark.None)
                return null;
            var isHorizontal = _orientation() == Orientation.Horizontal;
            var isNear = _position() == AxisPosition.Near;
            // Same near/far rule as _isNear: labels forced Far make the axis count as far.
            if (_labels() == AxisPosition.Far)
                isNear = false;
            _RotatedLine line = null;
            if (isHorizontal)
            {
                var lineWidth = height;
                // Example: a near horizontal axis whose top is 420 and whose plot top is 20 gives
                // size 400, the distance an Inside line reaches.
                var size = isNear ? _rectangle().top - _plotRectangle.top : _plotRectangle.bottom - _rectangle().bottom;
                if (_groupGrid() == TickMark.Outside)
                {
                    if (isNear)
                        line = new _RotatedLine(value, _rectangle().top, lineWidth, 0, 0);
                    else
                        line = new _RotatedLine(value, _rectangle().bottom, 0, lineWidth, 0);
                }
                else if (_groupGrid() == TickMark.Inside)
                {
                    if (isNear)
                        line = new _RotatedLine(value, _rectangle().top, 0, size, 0);
                    else
                        line = new _RotatedLine(value, _rectangle().bottom, size, 0, 0);
                }
                else if (_groupGrid() == TickMark.Cross)
                {
                    if (isNear)
                        line = new _RotatedLine(value, _rectangle().top, lineWidth, size, 0);
                    else
                        line = new _RotatedLine(value, _rectangle().bottom, size, lineWidth, 0);
                }
            }
            else
            {
                var tickSize = height;
                // The vertical equivalent uses the gap to the plot's right edge when near and to
                // its left edge when far. Lines are rotated by π/2.
                var size = isNear ? _plotRectangle.right - _rectangle().right : _rectangle().left - _plotRectangle.left;
                if (_groupGrid() == TickMark.Outside)
                {
                    if (isNear)
                        line = new _RotatedLine(_rectangle().right, value, tickSize, 0, Math.PI / 2);
                    else
                        line = new _RotatedLine(_rectangle().left, value, 0, tickSize, Math.PI / 2);
                }
                else if (_groupGrid() == TickMark.Inside)
                {
                    if (isNear)
                        line = new _RotatedLine(_rectangle().right, value, 0, size, Math.PI / 2);
                    else
                        line = new _RotatedLine(_rectangle().left, value, size, 0, Math.PI / 2);
                }
                else if (_groupGrid() == TickMark.Cross)
                {
                    if (isNear)
                        line = new _RotatedLine(_rectangle().right, value, tickSize, size, Math.PI / 2);
                    else
                        line = new _RotatedLine(_rectangle().left, value, size, tickSize, Math.PI / 2);
                }
            }
            return line;
        }
        //单位标签的layout
        protected virtual void _layoutUnitLabelView(IRender render, IRectangle rectangle, IRenderContext context)
        {
        }
        //title的layout
        protected void _layoutTitleView(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The title is laid out in the axis rectangle, never in the other-side rectangle.
            var titleView = _titleView();
            if (titleView != null)
            {
                titleView._layout(render, rectangle, context);
            }
        }
        //多级标签的layout
        protected virtual void _layoutGroupLabelViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Places the group levels outward from the rectangle's edge on the labels' side: top
            // for near horizontal, bottom for far, right for near vertical, left for far. Each
            // level is measured like _measureGroupLabels but with single padding. Its labels are
            // placed at their scaled values, then the offset moves outward by the level thickness
            // plus padding.
            render.beginTransform();
            _OptionUtility._applyTextStyleOption(render, _textStyle());
            _OptionUtility._applyTextStyleOption(render, _labelStyle());
            var isNear = _isNear();
            var isHorizontal = _orientation() == Orientation.Horizontal;
            var padding = _definition._getDefaultLabelPadding();
            var labelAngles = _groupLabelAngles();
            var offset = 0.0;
            if (isHorizontal)
            {
                offset = isNear ? rectangle.top : rectangle.bottom;
            }
            else
            {
                offset = isNear ? rectangle.right : rectangle.left;
            }
            ISize suggestedSize = rectangle.size;

            var labelViews = _groupLabelViews();
            // Levels are stored outermost first, so iterating from the last index starts with the
            // level next to the tick labels.
            for (var i = labelViews.Count - 1; i >= 0; i--)
            {
                var axisLabelGroup = labelViews[i];
                var angle = 0.0;
                if (labelAngles.Count > i)
                {
                    var aTemp = labelAngles[i];
                    if (aTemp != null)
                    {
                        // Angles are looked up by level index, using the same list and index as
                        // _measureGroupLabels.
                        angle = (double)aTemp;
                    }
                }
                var targetAngel = angle * Math.PI / 180;
                var bottomValue = _scaleModel._scale.niceMin();
                var topValue = _scaleModel._scale.niceMax();

                // Labels outside the nice scale bounds are hidden. They are still measured and
                // laid out below.
                foreach (var labelView in axisLabelGroup)
                {
                    var value = (double)labelView.value;
                    if (value < bottomValue || value > topValue)
                    {
                        labelView._visible = false;
                    }
                }
                var size = 0.0;
                foreach (var labelView in axisLabelGroup)
                {
                    // The level's label count decides how the available length is split, matching
                    // the division in _getPolarAxisAutoSize.
                    var tempSize = _labelsOverflowSize(render, suggestedSize, labelView, axisLabelGroup.Count, (double)angle);
                    var labelViewSize = labelView._measure(render, tempSize)._size;
                    if (isHorizontal)
                    {
                        size = Math.max(labelViewSize.width * Math.abs(Math.sin(targetAngel)) + labelViewSize.height * Math.abs(Math.cos(targetAngel)) + padding, size);
                    }
                    else
                    {
                        size = Math.max(labelViewSize.width * Math.abs(Math.cos(targetAngel)) + labelViewSize.height * Math.abs(Math.sin(targetAngel)) + padding, size);
                    }
                }
                foreach (var labelView in axisLabelGroup)
                {
                    // Placement uses the text size recorded by the measure call above, so the
                    // measure loop must come first.
                    var textSize = labelView._textView()._getMeasureInfo()._size;
                    var value = (double)labelView.value;
                    if (isHorizontal)
                    {
                        var position = _scaleModel._value(value);
                        // A value the scale cannot map, or maps to NaN, hides the label and skips
                        // its placement.
                        if (position == null || Functions.isNaN(position))
                        {
                            labelView._visible = false;
                            continue;
                        }

                        if (isNear)
                        {
                            // Near horizontal levels hang below the offset by one padding. Far
                            // ones sit above it, anchored at their bottom point.
                            var offsetY = offset + padding;
                            var point = DrawingFactory.buildPoint((double)position, offsetY);
                            labelView._setRotatedRectangle(_RectangleShape._fromTopConnectingPoint(point, textSize, targetAngel));
                            labelView._setTextLocation(point);
                            labelView._setTextAngle(angle);
                            labelView._layout(render, _getBoundingBoxFromTopPoint(point, textSize, angle), context);
                        }
                        else
                        {
                            var offsetY = offset - padding;
                            var point = DrawingFactory.buildPoint((double)position, offsetY);
                            labelView._setRotatedRectangle(_RectangleShape._fromBottomConnectingPoint(point, textSize, targetAngel));
                            labelView._setTextLocation(point);
                            labelView._setTextAngle(angle);
                            labelView._layout(render, _getBoundingBoxFromBottomPoint(point, textSize, angle), context);
                        }
                    }
                    else
                    {
                        var position = _scaleModel._value(value);
                        if (position == null || Functions.isNaN(position))
                        {
                            labelView._visible = false;
                            continue;
                        }
                        // On vertical axes, x depends on labelAlignment. Example: near, offset 80,
                        // level thickness 30, padding 4 gives 46 for Left, 61 for Center, and 76
                        // for Right or any other value.
                        var labelAlign = _getDefinition()._option.labelAlignment;
                        var point = DrawingFactory.buildPoint(0, (double)position);

                        if (isNear)
                        {
                            if (labelAlign == HAlign.Left)
                                point.x = offset - size - padding;
                            else if (labelAlign == HAlign.Center)
                                point.x = offset - size / 2 - padding;
                            else
                                point.x = offset - padding;
                        }
                        else
                        {
                            if (labelAlign == HAlign.Right)
                                point.x = offset + size + padding;
                            else if (labelAlign == HAlign.Center)
                                point.x = offset + size / 2 + padding;
                            else
                                point.x = offset + padding;
                        }
                        labelView._setTextLocation(point);
                        labelView._setTextAngle(angle);

                        // The anchor shape matches the alignment. For any other value, near axes
                        // anchor text at its right point and far axes at its left point, so text
                        // always extends away from the plot.
                        if (labelAlign == HAlign.Left)
                        {
                            labelView._setRotatedRectangle(_RectangleShape._fromLeftConnectingPoint(point, textSize, targetAngel));
                            labelView._layout(render, _getBoundingBoxFromLeftPoint(point, textSize, angle), context);
                        }
                        else if (labelAlign == HAlign.Center)
                        {
                            labelView._setRotatedRectangle(new _RectangleShape(point.x, point.y, textSize.width, textSize.height, targetAngel));
                            labelView._layout(render, DrawingFactory.buildRectangle(point.x - textSize.width / 2, point.y - textSize.height / 2, textSize.width, textSize.height), context);
                        }
                        else if (labelAlign == HAlign.Right)
                        {
                            labelView._setRotatedRectangle(_RectangleShape._fromRightConnectingPoint(point, textSize, targetAngel));
                            labelView._layout(render, _getBoundingBoxFromRightPoint(point, textSize, angle), context);
                        }
                        else
                        {
                            if (isNear)
                            {
                                labelView._setRotatedRectangle(_RectangleShape._fromRightConnectingPoint(point, textSize, targetAngel));
                                labelView._layout(render, _getBoundingBoxFromRightPoint(point, textSize, angle), context);
                            }
                            else
                            {
                                labelView._setRotatedRectangle(_RectangleShape._fromLeftConnectingPoint(point, textSize, targetAngel));
                                labelView._layout(render, _getBoundingBoxFromLeftPoint(point, textSize, angle), context);
                            }
                        }
                    }
                }

                // Horizontal: the offset grows for near axes and shrinks for far ones. Vertical:
                // it shrinks for near axes and grows for far ones. Example: near horizontal offset
                // 100, thickness 20, padding 4 puts the next level at 124. The suggested size
                // shrinks by the thickness only.
                if (isHorizontal)
                {
                    suggestedSize.height -= size;
                    if (isNear)
                    {
                        offset += size + padding;
                    }
                    else
                    {
                        offset -= size + padding;
                    }
                }
                else
                {
                    suggestedSize.width -= size;
                    if (isNear)
                    {
                        offset -= size + padding;
                    }
                    else
                    {
                        offset += size + padding;
                    }
                }
            }
            render.restoreTransform();
        }
        #endregion
        #endregion
        #region overrider

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The rectangle is stored first so that getters work even when there is no plot
            // content. For vertical axes it is stored with width and height swapped.
            var lineCartesianRect = context._lineCartesianCoordinateSystemContent;
            if (_orientation() == Orientation.Vertical)
            {
                _updateRectangle(DrawingFactory.buildRectangle(rectangle.left, rectangle.top, rectangle.height, rectangle.width));
            }
            else
            {
                _updateRectangle(rectangle.clone());
            }

            // Without plot content, layout stops here and leaves the earlier views untouched.
            if (lineCartesianRect == null)
            {
                return;
            }

            // Negative plot sizes are clamped to 0 on the context's own rectangle object.
            if (lineCartesianRect.width < 0)
            {
                lineCartesianRect.width = 0;
            }
            if (lineCartesianRect.height < 0)
            {
                lineCartesianRect.height = 0;
            }
            // The scale is refreshed before any tick or label position is computed.
            this._scaleModel._scale._refresh();


            var unitLabelView = _unitLabelView();
            if (unitLabelView != null)
            {
                unitLabelView._visible = true;
            }

            var titleView = _titleView();
            if (titleView != null)
            {
                titleView._visible = true;
            }

            // Each layout empties the view lists and drops the group label cache, so they are
            // rebuilt from the refreshed scale. The label trie is kept until data ticks change.
            _majorGridLineViews().setLength(0);
            _minorGridLineViews().setLength(0);
            _majorTickViews().setLength(0);
            _minorTickViews().setLength(0);
            _groupGridLineViews().setLength(0);
            ___categoryValueViews = null;
            _groupLabelViewList = null;
            _plotRectangle = lineCartesianRect;
            // Later steps work on a copy, so changes made during layout do not alter the stored
            // rectangle.
            rectangle = _rectangle().clone();
            var otherSideRect = context._otherSideRect;
            _layoutLineView(render, rectangle, context);
            _layoutTickViews(render, rectangle, context);

            IRectangle symmetricRect = rectangle;
            // When the context supplies a rectangle for the other side, labels, group separators,
            // group labels, grid lines and the unit label use it, swapped for vertical axes like
            // the axis rectangle. The line, ticks and title keep the axis rectangle.
            if (otherSideRect != null)
            {
                if (_orientation() == Orientation.Vertical)
                {
                    otherSideRect = DrawingFactory.buildRectangle(otherSideRect.left, otherSideRect.top, otherSideRect.height, otherSideRect.width);
                }
                symmetricRect = otherSideRect;
            }
            // Order matters: grid lines need the tick views laid out above, group separators read
            // measured level thicknesses, and _afterLayout needs every label placed.
            _layoutLabelViews(render, symmetricRect, context);
            _layoutGroupGridLineViews(render, symmetricRect, context);
            _layoutGroupLabelViews(render, symmetricRect, context);
            _layoutGridLineViews(render, symmetricRect, context);
            _layoutUnitLabelView(render, symmetricRect, context);
            _layoutTitleView(render, rectangle, context);
            _afterLayout(render, symmetricRect, context);
        }

        protected virtual void _afterLayout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // Overlap handling is skipped only when overlapping labels are set to Show. The
            // rectangle returned by _setMargin is discarded here.
            if (_overlappingLabels() != OverlappingLabels.Show)
                this._overlapAxis(context);
            _setMargin();
        }

        public double? _getAxisLinePosition(IRender render)
        {
            // Returns the edge coordinate where the axis line is drawn, or null when the effective
            // stroke has zero width or is transparent. The effective stroke is the default line
            // style overlaid by the configured line style. Near vertical axes use the right edge,
            // near horizontal ones the top edge.
            double? position = null;
            render.beginTransform();
            _StyleUtility._applyStyle(render, _defaultLineStyle());
            _OptionUtility._applyLineStyleFromStyleOption(render, _lineStyle());
            var isNear = _position() == AxisPosition.Near;
            var isVertical = _orientation() == Orientation.Vertical;
            if (render.strokeWidth > 0)
            {
                if (!_ColorUtility._isTransparent(render.stroke))
                {
                    if (isVertical)
                    {
                        position = isNear ? this._rectangle().right : this._rectangle().left;
                    }
                    else
                    {
                        position = isNear ? this._rectangle().top : this._rectangle().bottom;
                    }
                }
            }
            render.restoreTransform();
            return position;
        }
        protected override IRectangle _getClipRectangle()
        {
            // When the line view reports a clipping rectangle, the clip area is the union of that
            // rectangle and the axis rectangle. Otherwise it is a copy of the axis rectangle.
            if (_lineView != null)
            {
                if (_lineView._getClippingRectangle() != null)
                {
                    return _RectangleUtility._unionOfRectangles(_rectangle(), _lineView._getClippingRectangle());
                }
            }
            return _rectangle().clone();
        }

        protected override void _renderContentGroup(IRender groupRender, IRenderContext context)
        {
            // Paint order, back to front: grid lines, ticks, group separators, axis line, labels,
            // unit label, title.
            _renderGridLineViews(groupRender, context);
            _renderTickViews(groupRender, context);
            _renderGroupGridLineViews(groupRender, context);
            _renderAxisLine(groupRender, context);
            _renderLabelViews(groupRender, context);
            _renderUnitLabelView(groupRender, context);
            _renderTitleView(groupRender, context);
        }

        protected override void _renderTickViews(IRender render, IRenderContext context)
        {
            // An empty axis draws no ticks.
            if (_isEmpty())
                return;

            base._renderTickViews(render, context);
        }


        protected override void _renderAxisLine(IRender render, IRenderContext context)
        {
            // The axis line is drawn only in the label pass, when the axis line is enabled and the
            // axis has a position.
            if ((context._renderLabel) && (_axisLine()))
            {
                if ((_position() == AxisPosition.None))
                    return;
                if (_lineView == null)
                    return;
                _lineView._render(render, context);
            }
        }

        protected override void _renderLabelViews(IRender render, IRenderContext context)
        {
            // An empty axis draws no labels.
            if (_isEmpty())
                return;

            base._renderLabelViews(render, context);
        }

        protected void _renderGroupGridLineViews(IRender render, IRenderContext context)
        {
            // Group separators are drawn only outside the label pass, and only when both the axis
            // and its labels are shown. Each separator gets its own drawing group.
            if ((!context._renderLabel) && (_position() != AxisPosition.None) && (_labels() != AxisPosition.None))
            {
                var groupGridLineViews = _groupGridLineViews();
                if (groupGridLineViews.Count == 0)
                    return;
                foreach (var groupGridLineView in groupGridLineViews)
                {
                    if (_groupGrid() != TickMark.None)
                        render.drawGroup($"", null, null, (groupRender) => groupGridLineView._render(groupRender, context));
                }
            }
        }

        protected virtual IRectangle _setMargin()
        {
            // Unions the axis rectangle with the axis-aligned bounds of every visible label's
            // rotated shape while labels are shown, and returns the result. The margin fields are
            // not changed here. Example: corners spanning x 10..50 and y 0..30 add the box (10, 0,
            // 40, 30).
            var rectangle = _rectangle().clone();
            foreach (var labelView in _labelViews())
            {
                if (labelView._isVisible())
                {
                    if (_labels() != AxisPosition.None)
                    {
                        var rotatedRectangle = labelView._getRotatedRectangle() as _RectangleShape;
                        var maxY = Math.max(rotatedRectangle.leftTop.y, rotatedRectangle.rightTop.y, rotatedRectangle.rightBottom.y, rotatedRectangle.leftBottom.y);
                        var minX = Math.min(rotatedRectangle.leftTop.x, rotatedRectangle.rightTop.x, rotatedRectangle.rightBottom.x, rotatedRectangle.leftBottom.x);
                        var minY = Math.min(rotatedRectangle.leftTop.y, rotatedRectangle.rightTop.y, rotatedRectangle.rightBottom.y, rotatedRectangle.leftBottom.y);
                        var maxX = Math.max(rotatedRectangle.leftTop.x, rotatedRectangle.rightTop.x, rotatedRectangle.rightBottom.x, rotatedRectangle.leftBottom.x);
                        rectangle = _RectangleUtility._unionOfRectangles(rectangle, DrawingFactory.buildRectangle(minX, minY, maxX - minX, maxY - minY));
                    }
                }
            }
            return rectangle;
        }
        #endregion
        #region API
        public double _getLeftMargin()
        {
            return _leftMargin;
        }

        public void _setLeftMargin(double? value)
        {
            // A null value is ignored, so the margin keeps its previous value.
            if (value != null)
            {
                _leftMargin = (double)value;
            }
        }

        public double _getRightMargin()
        {
            return _rightMargin;
        }

        public void _setRightMargin(double? value)
        {
            if (value != null)
            {
                _rightMargin = (double)value;
            }
        }

        public double _getTopMargin()
        {
            return _topMargin;
        }

        public void _setTopMargin(double? value)
        {
            if (value != null)
            {
                _topMargin = (double)value;
            }
        }


        public double _getBottomMargin()
        {
            return _bottomMargin;
        }

        public void _setBottomMargin(double? value)
        {
            if (value != null)
            {
                _bottomMargin = (double)value;
            }
        }

        public IRectangle _plotRect()
        {
            // Plot rectangle captured by the last layout that had plot content; null before that.
            return _plotRectangle;
        }
        #endregion
        #region implement _IAxisLayoutBase
        public override List<_RectangleShape> _getLayoutShapes(bool containTitle)
        {
            // An axis with no position contributes no shapes. Empty axes, and axes whose labels
            // sit on the other side, also add their whole rectangle before the base shapes.
            var shapes = new List<_RectangleShape>();
            if (_position() == AxisPosition.None)
            {
                return shapes;
            }

            if ((_isEmpty()) || ((_hasOtherSide())))
            {
                shapes.push(_ShapeBuilder._defaultShapeBuilder._BuildRectangleShapeFromRect(_rectangle()));
            }

            shapes.push(base._getLayoutShapes(containTitle).toArray());
            return shapes;
        }

        public override List<_RectangleShape> _getLayoutLabelShapes()
        {
            var shapes = new List<_RectangleShape>();
            // Label shapes are reported only while labels are shown. The expand policy chosen from
            // the plugin options may add one extra rectangle.
            if (getLabelPosition() != Position.None)
            {
                shapes.push(base._getLayoutLabelShapes().toArray());
                IAxisLabelExpandPolicy labelExpandPolicy = _BuildInAxisLabelExpandPolicyBuilderCollection.defaultBuildInAxisLabelExpandPolicyBuilders()._axisLabelExpandPolicy(this, _definition._option.plugins, _definition._pluginCollection);
                if (labelExpandPolicy != null)
                {
                    var labelPosistion = labelExpandPolicy._expand(this);
                    if (labelPosistion != null)
                    {
                        shapes.push(_ShapeBuilder._defaultShapeBuilder._BuildRectangleShapeFromRect(labelPosistion));
                    }
                }
            }
            return shapes;
        }

        public List<_RectangleShape> _getLayoutLineShapes()
        {
            // Line shapes are the axis rectangle plus the title's rotated shape when the title is
            // visible; no shapes when the axis has no position.
            var shapes = new List<_RectangleShape>();
            if (_position() != AxisPosition.None)
            {
                shapes.push(_ShapeBuilder._defaultShapeBuilder._BuildRectangleShapeFromRect(_rectangle()));
                var titleView = _titleView();
                if (titleView != null)
                {
                    if (titleView._isVisible())
                    {
                        shapes.push(titleView._rotatedRectangle());
                    }
                }
            }
            return shapes;
        }
        #endregion

        public bool _hasOtherSide()
        {
            // Returns false when the labels setting is null. Otherwise it returns true when an
            // actual origin is set, or, with no origin, when the label side differs from the axis
            // side.
            var value = _getAcutalOrigin();
            var viewPosition = getViewPosition();
            var labelPosition = getLabelPosition();
            if (_labels() == null)
            {
                return false;
            }
            if (value == null)
            {
                if (labelPosition != viewPosition)
                    return true;
                else
                    return false;
            }
            else
            {
                return true;
            }
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only hits at this view's z-level count. The base test runs first; if it misses, any
            // point inside the axis rectangle hits the axis as a whole, unless the prediction
            // rejects that result.
            if (_zLevel != currentZLevel)
            {
                return null;
            }
            IHitTestResult retValue = base._hitTest(point, currentZLevel, prediction);
            if (retValue == null)
            {
                var rect = _rectangle();
                if (rect != null)
                {
                    if (rect.contains(point))
                    {
                        retValue = new HitTestResult(point, this, this, GrapeCity.DataVisualization.Options.ElementType.Axis, null);
                        if (prediction != null)
                        {
                            if (prediction != null && !prediction.predicate((IHitTestResult)retValue))
                            {
                                return null;
                            }
                        }
                        return retValue;
                    }
                }
            }
            return retValue;
        }

        public override IAxisViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            double utilityTransfer;

            var isHorizontal = _orientation() == Orientation.Horizontal;
            // In sizeInfo, width is the length along the axis (width for horizontal axes, height
            // otherwise) and height receives the thickness at the end.
            var sizeInfo = isHorizontal ? DrawingFactory.buildSize(suggestedSize.width, 0) : DrawingFactory.buildSize(suggestedSize.height, 0);

            _scaleModel._scale._refresh();
            // Emptying the list lets this pass record its group levels and its tick label band
            // from scratch.
            _axisLabelHeightList.splice(0);

            //line
            render.beginTransform();

            _OptionUtility._applyStyleOption(render, _style());
            _OptionUtility._applyTextStyleOption(render, _textStyle());

            utilityTransfer = _measureLine(render, suggestedSize);
            if (isHorizontal)
            {
                suggestedSize.height -= utilityTransfer;
            }
            else
            {
                suggestedSize.width -= utilityTransfer;
            }
            //majorTick
            var majorTickSize = _measureTicks(render, suggestedSize);
            if (isHorizontal)
            {
                suggestedSize.height -= majorTickSize;
            }
            else
            {
                suggestedSize.width -= majorTickSize;
            }

            //group
            var groupSize = 0.0;
            ISize labelSize = null;
            if (_labels() != AxisPosition.None)
            {
                // Padding across the thickness: the explicit sides when a padding option exists,
                // with missing sides counted as 0; otherwise twice the default padding.
                var padding = 0.0;
                var labelPadding = _labelPadding();
                if (_orientation() == Orientation.Vertical)
                {
                    var left = labelPadding != null && labelPadding.left != null ? labelPadding.left.value : 0.0;
                    var right = labelPadding != null && labelPadding.right != null ? labelPadding.right.value : 0.0;
                    padding = labelPadding == null ? _definition._getDefaultLabelPadding() * 2 : left + right;
                }
                else if (_orientation() == Orientation.Horizontal)
                {
                    var top = labelPadding != null && labelPadding.top != null ? labelPadding.top.value : 0.0;
                    var bottom = labelPadding != null && labelPadding.bottom != null ? labelPadding.bottom.value : 0.0;
                    padding = labelPadding == null ? _definition._getDefaultLabelPadding() * 2 : top + bottom;
                }
                labelSize = _measureLabels(render, suggestedSize);
                if (isHorizontal)
                {
                    groupSize += labelSize.height;
                    // The labelSize returned to the caller always includes padding. groupSize gets
                    // the padding only when the labels take some space.
                    labelSize.height += padding;
                }
                else
                {
                    groupSize += labelSize.width;
                    labelSize.width += padding;
                }
                if (groupSize > 0)
                    groupSize += padding;
            }
            if (isHorizontal)
            {
                suggestedSize.height -= groupSize;
            }
            else
            {
                suggestedSize.width -= groupSize;
            }
            // Group levels are measured in what is left after the line, ticks and tick labels, and
            // record their own thicknesses in _axisLabelHeightList.
            var groupLabelsSize = _measureGroupLabels(render, suggestedSize);
            if (isHorizontal)
            {
                suggestedSize.height -= groupLabelsSize;
            }
            else
            {
                suggestedSize.width -= groupLabelsSize;
            }

            var _utilityLabelSize = _measureUnitLabel(render, suggestedSize);
            var _utilityLabelSize2 = isHorizontal ? _utilityLabelSize.height : _utilityLabelSize.width;
            if (isHorizontal)
            {
                suggestedSize.height -= _utilityLabelSize2;
            }
            else
            {
                suggestedSize.width -= _utilityLabelSize2;
            }

            //title
            var titleSize = _measureTitle(render, suggestedSize);
            // The tick label band is appended after the group levels, making it the last entry
            // that _layoutGroupGridLineViews sums.
            _axisLabelHeightList.push(groupSize);
            render.restoreTransform();
            var titleSize2 = !isHorizontal ? titleSize.width : titleSize.height;

            var usedSise = 0.0;
            if (_isEmpty())
            {
                usedSise = _utilityLabelSize2 + titleSize2;
                sizeInfo.height = utilityTransfer + (usedSise > _emptyAxisHeight ? usedSise : _emptyAxisHeight);
            }
            else
            {
                sizeInfo.height = utilityTransfer + majorTickSize + groupSize + groupLabelsSize + _utilityLabelSize2 + titleSize2;
            }
            var titleAndLabelGroupSize = groupSize + groupLabelsSize + _utilityLabelSize2;
            // What remains after removing the label, group and unit parts is the line, the ticks
            // and the title. The full size collapses to zero when the axis has no position, while
            // the other result sizes are still returned.
            var labelSize2 = sizeInfo.height - titleAndLabelGroupSize;
            return new _AxisViewMetricsResult(_position() == AxisPosition.None ? DrawingFactory.buildSize(0, 0) : sizeInfo, DrawingFactory.buildSize(sizeInfo.width, labelSize2), DrawingFactory.buildSize(sizeInfo.width, titleAndLabelGroupSize), labelSize, titleSize);
        }
    }
}
