/*
 * Measures, lays out, draws and hit-tests a chart axis that runs along one straight edge of the
 * plot, together with its line, major and minor ticks, tick labels, hierarchical group labels and
 * their separator lines, plot grid lines, unit label and title. _measure consumes a suggested size
 * piece by piece (line, ticks, labels, group labels, unit label, title) and reports the axis
 * thickness; _layoutContent then places the parts in a fixed order, because grid lines read the
 * tick views and group grid lines read label heights recorded while measuring. Group labels come
 * from a trie of data ticks keyed by their label keys; both the trie and the derived group label
 * levels are cached and are rebuilt lazily after data ticks change or a new layout starts.
 * Positions are stored for a horizontal frame: for vertical axes width and height are swapped, so
 * "height" in sizes means thickness across the axis.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Subclasses must supply _createGridLineView and may override the virtual creation and layout
    /// hooks. The constructor argument is handed to the base typed as ICoordinateSystemView, so
    /// members here see it only through that interface.
    /// </summary>
    public abstract class _BaseLineAxisView<TCoordinateSystemView> : _BaseAxisView<IAxisDefinition, ICoordinateSystemView>, ILineAxisView, IAxisView, IView, IQueryInterface, IIdentityView, IAxisDimensionListModel, IAxisModel, IViewModel, IModel, ITickValueModelBuilder, IWithLabelViewTraversal
       where TCoordinateSystemView : ICoordinateSystemView
    {
        /// <summary>
        /// Each of the four margins starts at zero and can only be changed through its setter; the
        /// getters return the stored number unchanged.
        /// </summary>
        private double _leftMargin = 0;
        private double _rightMargin = 0;
        private double _toptMargin = 0;
        private double _bottomMargin = 0;

        public double _getLeftMargin()
        {
            return _leftMargin;
        }

        /// <summary>
        /// A null argument is ignored rather than clearing the margin, so after _setLeftMargin(5)
        /// and then _setLeftMargin(null) the getter still returns 5. The other three setters follow
        /// the same rule.
        /// </summary>
        public void _setLeftMargin(double? value)
        {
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
            return _toptMargin;
        }

        public void _setTopMargin(double? value)
        {
            if (value != null)
            {
                _toptMargin = (double)value;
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
        /// <summary>
        /// Replaced in _layoutContent by the context's plot content rectangle. Grid lines span from
        /// one of its edges to the other, and inside group grid lines reach to its edge, so it must
        /// be assigned before those layout steps run.
        /// </summary>
        protected IRectangle _plotRectangle = null;
        /// <summary>
        /// Created once in the constructor and never replaced; its width caps label heights for
        /// group grid lines and its clipping rectangle widens the axis clip area.
        /// </summary>
        protected readonly ILineAxisLineView _lineView = null;
        /// <summary>
        /// Built from the default builder collection with the axis definition's plugins; it
        /// performs the tick-label measuring, per-label and maximum size calculation and placement.
        /// </summary>
        private readonly ITickLabelLayoutPolicy _tickLabelLayoutPolicy;
        /// <summary>
        /// Minimum thickness reported by _measure for an axis with no encoded dimension and no
        /// labels; a larger unit label plus title length replaces it.
        /// </summary>
        protected readonly double _emptyAxisHeight = Utility.cast(84);
        public IRectangle _plotRect()
        {
            return _plotRectangle;
        }
        /// <summary>
        /// Cleared at the start of _measure; _measureGroupLabels appends one height per group level
        /// in cache order, and _measure then appends the tick label height last.
        /// _layoutGroupGridLineViews sums the tail of this list to size group separators.
        /// </summary>
        protected List<double> _axisLabelHeightList = new List<double>();

        /// <summary>
        /// Refilled by _layoutGroupGridLineViews and emptied at the start of each _layoutContent,
        /// so lines from an earlier layout never accumulate.
        /// </summary>
        private readonly List<IAxisGroupGridLineView> _groupGridLineViewList = new List<IAxisGroupGridLineView>();

        /// <summary>
        /// The line view is created before the tick label policy; both depend only on the
        /// definition passed to the base constructor, which must already have its option and plugin
        /// collection set.
        /// </summary>
        public _BaseLineAxisView(TCoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
            : base(coordinateSystemView, axisDefinition)
        {
            _lineView = _createAxisLineView();
            _tickLabelLayoutPolicy = _BuildInTickLabelLayoutPolicyBuilderCollection._defaultBuilders()._tickLabelLayoutPolicy(this,
                _definition._option.plugins, _definition._pluginCollection);
           
        }

        /// <summary>
        /// Lazily built by _prepareLabelTrie and dropped whenever the data ticks change, so the
        /// next call rebuilds it from the current scale.
        /// </summary>
        IAxisLabelTrie _prepareLabelTrieCache = null;

        /// <summary>
        /// Clearing the trie first means anything triggered by the base handler that asks for the
        /// trie will see a fresh one built from the new ticks.
        /// </summary>
        protected override void _onDataTicksChange(IAxisScale scale)
        {
            _prepareLabelTrieCache = null;

            base._onDataTicksChange(scale);
        }

        /// <summary>
        /// Returns the cached trie or builds one. The trie is filled only when at least one major
        /// tick label carries hierarchical keys; otherwise an empty trie is cached, so later
        /// traversals visit nothing and no group labels or group grid lines appear.
        /// </summary>
        private IAxisLabelTrie _prepareLabelTrie()
        {
            if (_prepareLabelTrieCache == null)
            {
                if (this._needUpdateTieNodePosition())
                {
                    // Only an ordinal scale provides data ticks here; with any other scale the
                    // list stays empty and the trie ends up with no entries.
                    var dataTicks = new List<double>();
                    if (_scaleModel._scale is IOrdinalAxisScale)
                    {
                        dataTicks= (_scaleModel._scale as IOrdinalAxisScale)._dataTicks();
                    }

                    _prepareLabelTrieCache = new _AxisLabelTrie();
                    foreach (var tick in dataTicks)
                    {
                        // Each tick is inserted under the path formed by its label keys, so ticks
                        // sharing leading keys share ancestor nodes.
                        _prepareLabelTrieCache._insert(tick, _axisDataModel._getLabelKeys(tick));
                    }
                    // Post-order visits children before their parent, so each inner node's range
                    // is computed from children whose ranges are already final. Leaf nodes keep
                    // the ranges they already hold.
                    _prepareLabelTrieCache._traversePostOrder((node, depth) =>
                    {
                        if (node._getChildren().Count == 0)
                        {
                            return;
                        }

                        // The starting bounds are replaced by the first child; for children with
                        // ranges [0,0], [1,1] and [2,2] the parent ends with min 0 and max 2.
                        double min = Utility.cast(1000000);
                        double max = Utility.cast(-1000000);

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
                    _prepareLabelTrieCache = new _AxisLabelTrie();
                }
            }

            return _prepareLabelTrieCache;
        }

        /// <summary>
        /// True as soon as one major tick label is hierarchical and has at least one key; labels of
        /// other types are skipped.
        /// </summary>
        private bool _needUpdateTieNodePosition()
        {
            foreach (var tickLabel in _majorTickLabelViews())
            {
                if (tickLabel is IAxisHierarchicalLabelView)
                {
                    var axisHierarchicalLabelView = tickLabel as IAxisHierarchicalLabelView;
                    if (axisHierarchicalLabelView._keys.Count > 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Tick labels come first, followed by group labels level by level. The cache is stored
        /// outermost level first, so reversing a copy yields the level nearest the tick labels
        /// next, then the levels further out.
        /// </summary>
        public override List<IAxisLabelView> _labelViews()
        {
            var labelViews = _majorTickLabelViews().slice<IAxisTickLabelView>().asArray<IAxisLabelView>();
            
            foreach (var group in _groupLabelViews().slice().reverse())
            {
                foreach (var label in group)
                {
                    labelViews.push(label);
                }
            }

            return labelViews;
        }

        /// <summary>
        /// Holds group label levels, outermost first. Built on demand and set to null at the start
        /// of each _layoutContent so levels are rebuilt from the current tick labels.
        /// </summary>
        List<List<IAxisHierarchicalLabelView>> _groupLabelViewsCache = null;

        /// <summary>
        /// Builds the cache in three steps: registers hierarchical tick labels by their joined
        /// keys, creates a group label for each inner trie node and links children to it, then
        /// collects the levels upward from the tick labels.
        /// </summary>
        protected List<List<IAxisHierarchicalLabelView>> _groupLabelViews()
        {
            if(_groupLabelViewsCache==null)
            {
                _groupLabelViewsCache = new List<List<IAxisHierarchicalLabelView>>();

                var ignoreNodes = new List<IAxisHierarchicalLabelView>();

                // Keys are the joined label keys, so a child node finds its view, whether a tick
                // label or an already created group label, by the same string.
                var map = new _Map<string, IAxisHierarchicalLabelView>();

                
                foreach (var tickLabel in _majorTickLabelViews())
                {
                    if (tickLabel is IAxisHierarchicalLabelView)
                    {
                       var axisHierarchicalLabelView=tickLabel as IAxisHierarchicalLabelView;
                        if(axisHierarchicalLabelView._keys.Count>0)
                        {
                            ignoreNodes.push(axisHierarchicalLabelView);
                            map._set(axisHierarchicalLabelView._keys.join(), axisHierarchicalLabelView);
                        }
                    }
                }
                

                IStringFormatting _stringFormatting = this._stringFormatting;
                // Post-order guarantees a node's children have already been created or registered
                // in the map before the node links them to its own label view.
                _prepareLabelTrie()._traversePostOrder((node, depth) =>
                {
                    if (node._getChildren().Count == 0)
                    {
                        return;
                    }

                    // Nodes whose range is not finite or which have no keys get no group label,
                    // and their children are left without a parent link from this node.
                    if (!Functions.isFinite((double)node._range._min.Value) || !Functions.isFinite((double)node._range._max.Value)
                        || node._keys.Count == 0)
                    {
                        return;
                    }

                    var keys = node._keys;

                    // The label sits at the middle of the node's range clipped to the scale's nice
                    // bounds. For range [2,5] with niceMin 0 and niceMax 4 the value is (2 + 4) /
                    // 2 = 3.
                    var value = (Math.max(node._range._min, _scaleModel._scale.niceMin())
                                + Math.min(node._range._max, _scaleModel._scale.niceMax())) / Utility.cast(2);

                    // The label text is built from the last key of the node's path, the key for
                    // this level, while the full key list is kept on the view.
                    var labelView = this._createGroupLabelView(_AxisLabelBuilder.defaultAxisLabelBuilder().buildLabel(this, _stringFormatting, keys[keys.Count- 1], keys),
                        value, keys);

                    var key = keys.join();

                    map._set(key, labelView);

                    // Children without an entry in the map, such as skipped nodes, are passed
                    // over, so their views keep whatever parent they had.
                    foreach (var child in node._getChildren())
                    {
                        var childLabel = child._keys.join();

                        if (!map._has(childLabel))
                        {
                            continue;
                        }

                        var childView = map._get(childLabel);
                        childView._setParent(labelView);
                    }
                });

                // Walks upward from the registered tick labels, pushing each parent level into the
                // cache, then reverses it so the outermost level is first.
                _loopGroupLabvelViewToSortOut(ignoreNodes);

                this._groupLabelViewsCache.reverse();
            }

      

            return _groupLabelViewsCache;
        }

        /// <summary>
        /// Collects the distinct parents of the given views, deduplicated by id, as one level,
        /// pushes it and recurses on that level. Recursion stops at the first level where no view
        /// has a parent, so the cache gets one entry per ancestor level.
        /// </summary>
        private void _loopGroupLabvelViewToSortOut(List<IAxisHierarchicalLabelView> views)
        {
            var parentList = new List<IAxisHierarchicalLabelView>();

            var parentMap= new _Map<string, IAxisHierarchicalLabelView>();

            foreach (var labelView in views)
            { 
                var parentLabelView = labelView._getParent();

                if(parentLabelView==null)
                {
                    continue;
                }

                if (parentMap._has(parentLabelView._id()))
                {
                    continue;
                }

                parentList.push(parentLabelView);
                parentMap._set(parentLabelView._id(), parentLabelView);
            }


            if (parentList.Count > 0)
            {
                this._groupLabelViewsCache.push(parentList);

                _loopGroupLabvelViewToSortOut(parentList);
            }
        }

        protected List<IAxisGroupGridLineView> _groupGridLineViews()
        {
            return _groupGridLineViewList;
        }

        /// <summary>
        /// Tick labels receive the word-wrap separators of the axis label layout policy, which
        /// decide where the text may break.
        /// </summary>
        protected override IAxisTickLabelView _createAxisTickLabelView(string label, double tick, DataValueType value,
           List<DataValueType> keys)
        {
            return new _LineAxisLabelView(this, label, tick, value, keys, _axisLabelLayoutPolicy._wordWrapSeparators());
        }

        /// <summary>
        /// A vertical axis rotates its title 270 degrees on the near side and 90 degrees on the far
        /// side; a horizontal title keeps its default angle.
        /// </summary>
        protected override IAxisTitleView _createTitleView()
        {
            var axisTitleView = new _LineAxisTitleView(this);

            if (_orientation() == AxisOrientation.Vertical)
            {
                if (this.position == AxisPosition.near)
                {
                    axisTitleView._setTextAngle(270);
                }
                else
                {
                    axisTitleView._setTextAngle(90);
                }
            }

            return axisTitleView;
        }

        protected ILineAxisLineView _createAxisLineView()
        {
            return new _LineAxisLineView(this);
        }

        /// <summary>
        /// Subclasses may override this to use another group label type; the numeric position is
        /// stored as the label's value and later mapped through the scale in
        /// _layoutGroupLabelViews.
        /// </summary>
        protected virtual IAxisHierarchicalLabelView _createGroupLabelView(string label, double value, List<DataValueType> keys)
        {
            return new _LineAxisGroupLabelView(this, label, (DataValueType)value, keys, null);
        }

        /// <summary>
        /// Picks the height from the axis options: both a fixed height and a maximum give the
        /// smaller one, either alone gives itself, neither gives viewHeight. With height 50% and
        /// maxHeight 150 on a 400 view, 200 and 150 give 150.
        /// </summary>
        public double _getSuggestHeight(double viewHeight)
        {
            var maxHeight = _getForceMaxHeight(viewHeight);
            var height = _getForceHeight(viewHeight);

            if (maxHeight != null && height != null)
            {
                return Math.min(height, maxHeight);
            }

            if (height != null)
            {
                return (double)height;
            }
            if (maxHeight != null)
            {
                return (double)maxHeight;
            }

            return viewHeight;
        }

        /// <summary>
        /// A percentage option is multiplied directly by viewHeight, so a value of 0.5 on a 400
        /// view yields 200; a number is used as is; any other type, or no option, yields null.
        /// </summary>
        public double? _getForceMaxHeight(double viewHeight)
        {
            double? forceMaxHeight = null;

            var maxHeight = this._definition._option.maxHeight;
            if (maxHeight != null)
            {
                switch (maxHeight.type)
                {
                    case ValueOptionType.percentage:
                        forceMaxHeight = maxHeight.value * viewHeight;
                        break;
                    case ValueOptionType.number:
                        forceMaxHeight = maxHeight.value;
                        break;
                    default:
                        break;
                }
            }

            return forceMaxHeight;
        }

        /// <summary>
        /// Same conversion as _getForceMaxHeight but for the height option; the local name
        /// notwithstanding, the result is the forced height, not a maximum.
        /// </summary>
        public double? _getForceHeight(double viewHeight)
        {
            double? forceMaxHeight = null;

            var height = this._definition._option.height;

            if (height != null)
            {
                switch (height.type)
                {
                    case ValueOptionType.percentage:
                        forceMaxHeight = height.value * viewHeight;
                        break;
                    case ValueOptionType.number:
                        forceMaxHeight = height.value;
                        break;
                    default:
                        break;
                }
            }

            return forceMaxHeight;
        }

        /// <summary>
        /// Width counterpart of _getSuggestHeight: the smaller of forced width and maximum width,
        /// whichever of them exists alone, or else viewWidth.
        /// </summary>
        public double _getSuggestWidth(double viewWidth)
        {
            var maxWidth = _getForceMaxWidth(viewWidth);
            var width = _getForceWidth(viewWidth);

            if (maxWidth != null && width != null)
            {
                return Math.min(width, maxWidth);
            }

            if (width != null)
            {
                return (double)width;
            }
            if (maxWidth != null)
            {
                return (double)maxWidth;
            }

            return viewWidth;
        }

        /// <summary>
        /// Percentage values scale viewWidth, numbers pass through, other types or a missing option
        /// return null.
        /// </summary>
        public double? _getForceMaxWidth(double viewWidth)
        {
            double? forceMaxWidth = null;

            var maxWidth = this._definition._option.maxWidth;
            if (maxWidth != null)
            {
                switch (maxWidth.type)
                {
                    case ValueOptionType.percentage:
                        forceMaxWidth = maxWidth.value * viewWidth;
                        break;
                    case ValueOptionType.number:
                        forceMaxWidth = maxWidth.value;
                        break;
                    default:
                        break;
                }
            }

            return forceMaxWidth;
        }

        public double? _getForceWidth(double viewWidth)
        {
            double? forceMaxWidth = null;

            var width = this._definition._option.width;

            if (width != null)
            {
                switch (width.type)
                {
                    case ValueOptionType.percentage:
                        forceMaxWidth = width.value * viewWidth;
                        break;
                    case ValueOptionType.number:
                        forceMaxWidth = width.value;
                        break;
                    default:
                        break;
                }
            }

            return forceMaxWidth;
        }

        /// <summary>
        /// Reports a width only when the axis line is shown and its stroke width exceeds 1; a
        /// stroke width of 1 or less, or a missing line style, counts as 0, so thin lines take no
        /// thickness in measuring or tick placement.
        /// </summary>
        protected double _getAxisLineWidth()
        {
            if (_axisLine())
            {
                var strokeWidth = _definition._option.lineStyle?.strokeWidth ?? null;

                if (strokeWidth != null)
                {
                    if (strokeWidth > Utility.cast(1))
                    {
                        return (double)strokeWidth;
                    }
                }
            }

            return Utility.cast(0);
        }

        /// <summary>
        /// An axis counts as empty only when no dimension has an encoding definition and there are
        /// no label views at all; calling _labelViews here also builds the group label cache if
        /// needed.
        /// </summary>
        protected bool _isEmpty()
        {
            bool isEmpty = false;
            bool hasNoEncoding = true;

            foreach (IDimension dimension in _axisDataModel._getDimensions())
            {
                if (dimension._getDefinition() != null && dimension._getDefinition()._getEncodingDefinition() != null)
                {
                    hasNoEncoding = false;
                    break;
                }
            }

            if (hasNoEncoding && this._labelViews().Count == 0)
            {
                isEmpty = true;
            }

            return isEmpty;
        }

        /// <summary>
        /// The thickness taken by the axis line is the stroke width from _getAxisLineWidth; the
        /// render and size arguments are not consulted.
        /// </summary>
        protected double _measureLine(IRender render, ISize suggestedSize)
        {
            return _getAxisLineWidth();
        }

        /// <summary>
        /// Uses the larger of the major and minor tick extents below the axis, then caps it by the
        /// available thickness; a negative suggested size counts as 0. Major 6 and minor 3 with 4
        /// available yields 4.
        /// </summary>
        protected double _measureTicks(IRender render, ISize suggestedSize)
        {
            var _majorTickHeight = _getTickHeightBelowAxis(_majorTicks(), _majorTickSize());
            var _minorTickHeight = _getTickHeightBelowAxis(_minorTicks(), _minorTickSize());

            double ticksSize = Math.max(_majorTickHeight, _minorTickHeight);

            if (suggestedSize != null)
            {
                if (this._orientation() == AxisOrientation.Horizontal)
                {
                    ticksSize = Math.min(ticksSize,
                        ((suggestedSize.height) > Utility.cast(0)) ? suggestedSize.height : Utility.cast(0));
                }
                else
                {
                    ticksSize = Math.min(ticksSize,
                        ((suggestedSize.width) > Utility.cast(0)) ? suggestedSize.width : Utility.cast(0));
                }
            }

            return ticksSize;
        }

        /// <summary>
        /// Gives a label's room as (d2, w), where w is the slot per label along the axis (width
        /// divided by labelCount when horizontal, the height when vertical) and d2 the thickness (0
        /// when vertical). Angle 0 returns (w, d2); any other angle returns the size swapped.
        /// Horizontal 300 wide, 5 labels, 20 high: w = 60, d2 = 20.
        /// </summary>
        private ISize _rotateBox(ISize size, ISize lineSize, double labelCount, double labelAngle)
        {
            double w, d2;
            ISize retSize = size.clone();

            if (this._orientation() == AxisOrientation.Vertical)
            {
                w = size.height; d2 = Utility.cast(0);
            }
            else
            {
                w = size.width / labelCount; d2 = size.height;
            }

            double angle = (Math.acos(lineSize.height / w) * Utility.cast(180) / Math.PI);

            if (labelAngle == Utility.cast(0))
            {
                return retSize = DrawingFactory.buildSize(w, d2);
            }

            if (labelAngle >= Utility.cast(90) || labelAngle <= Utility.cast(-90))
            {
                return retSize = DrawingFactory.buildSize(d2, w);
            }

            if (Functions.isNaN(angle))
            {
                return retSize = DrawingFactory.buildSize(d2, w);
            }

            var componentAngle = Math.abs(angle);
            var targetAngle = Math.abs(labelAngle);
            if (componentAngle >= targetAngle)
            {
                return retSize = DrawingFactory.buildSize(d2, w);
            }

            return retSize = DrawingFactory.buildSize(d2, w);
        }

        /// <summary>
        /// Measurement of tick labels is left entirely to the tick label layout policy with the
        /// current major tick labels.
        /// </summary>
        protected ISize _measureLabels(IRender render, ISize suggestedSize)
        { 
            return _tickLabelLayoutPolicy._measure(this, _majorTickLabelViews(), _axisLabelLayoutPolicy, render, suggestedSize);
        }

        /// <summary>
        /// Returns the total thickness of all group label levels and records each level's height in
        /// _axisLabelHeightList. It returns 0 before any render transform is opened when there are
        /// no levels, so nothing is appended then.
        /// </summary>
        protected double _measureGroupLabels(IRender render, ISize suggestedSize)
        {
            double retSize = Utility.cast(0);
            List<double?> angles;

            var groupLabelViews = _groupLabelViews();
            if (groupLabelViews.Count == 0)
            {
                return Utility.cast(0);
            }
           

            render.beginTransform();
            _OptionUtility._applyTextStyleOption(render, _labelStyle());

            // Padding is counted on both sides of each level; the same amount is later used once
            // on each side in _layoutGroupLabelViews.
            var lineData = _definition._getDefaultLabelPadding() * Utility.cast(2);

            angles = _groupLabelAngles();

            for (var labelIndex = 0; labelIndex < groupLabelViews.Count; labelIndex++)
            {
                double labelHeight = Utility.cast(0);
                double labelAngle = Utility.cast(0);
                // Angles are matched to levels by index; a missing or null angle leaves the level
                // unrotated.
                if (angles.Count > labelIndex)
                {
                    var angle = angles.get(labelIndex);
                    if (angle != null)
                    {
                        labelAngle = (double)angle;
                    }
                }

                var levels = groupLabelViews.get(labelIndex);

                foreach (var level in levels)
                {
                    ISize levelSize = null;
                    // Labels with an overflow mode get a bounded size; when no bounded size is
                    // found, a copy of the suggested size less the padding is used so the text
                    // still has a limit.
                    if (level._textOverflow() != TextOverflow.none)
                    {
                        levelSize = _labelsOverflowSize(render, suggestedSize, level, levels.Count, labelAngle);
                        if (levelSize == null)
                        {
                            levelSize = suggestedSize.clone();
                            levelSize.height -= lineData;
                        }
                    }

                    var size = level._measure(render, levelSize)._size;

                    // A level's height is the largest rotated extent among its labels. For a 40 by
                    // 12 label at 90 degrees on a horizontal axis it is 40 * 1 + 12 * 0 plus
                    // padding; at 0 degrees it is 12 plus padding.
                    var circleRadian = labelAngle * Math.PI / Utility.cast(180);

                    if (this._orientation() == AxisOrientation.Horizontal)
                    {
                        labelHeight = Math.max((size.width * Math.abs(Math.sin(circleRadian)))
                            + (size.height * Math.abs(Math.cos(circleRadian))) + lineData, labelHeight);
                    }
                    else
                    {
                        labelHeight = Math.max((size.width * Math.abs(Math.cos(circleRadian)))
                            + (size.height * Math.abs(Math.sin(circleRadian))) + lineData, labelHeight);
                    }
                }

                // Heights are recorded even when the final result is zeroed below, because group
                // grid lines still use them.
                _axisLabelHeightList.push(labelHeight);
                retSize += labelHeight;
            }

            double measuredSize = retSize;
            // With labels hidden and group grid lines absent or drawn inside, the group levels
            // take no thickness in the measured axis.
            if (this._labels() == AxisPosition.none
                && (this._groupGrid() == TickMark.none || this._groupGrid() == TickMark.inside))
            {
                measuredSize = Utility.cast(0);
            }

            render.restoreTransform();
            return measuredSize;
        }

        /// <summary>
        /// Takes space only when labels are shown and the unit label has non-empty text; otherwise
        /// a zero size keeps the unit label out of the thickness sum.
        /// </summary>
        protected virtual ISize _measureUnitLabel(IRender render, ISize suggestedSize)
        {
            IAxisUnitLabelView unitLabelView = this._unitLabelView();
            if (this._labels() != AxisPosition.none && unitLabelView != null && unitLabelView._getOption().text != null 
                && unitLabelView._getOption().text != "")
            {
                return unitLabelView._measure(render, suggestedSize)._size;

            }
            else
            {
               return DrawingFactory.buildSize(Utility.cast(0), Utility.cast(0));
            }
        }

        /// <summary>
        /// Measures the title with the title text style applied inside its own transform, and
        /// restores the render before returning.
        /// </summary>
        protected ISize _measureTitle(IRender render, ISize suggestedSize)
        {
            var titleView = this._titleView();
            if (titleView == null)
            {
                return DrawingFactory.buildSize(Utility.cast(0), Utility.cast(0));
            }

            render.beginTransform();
            {
                _OptionUtility._applyTextStyleOption(render, _titleStyle());
                var textMetricsResult= titleView._measure(render, suggestedSize);
                render.restoreTransform();
                return textMetricsResult._size;
            }
        }

        /// <summary>
        /// Returns the title's extent across the axis: its height for a horizontal axis and its
        /// width for a vertical one, or 0 without a title.
        /// </summary>
        public double _getTitleHeight(IRender render, ISize suggestedSize = null)
        {
            var titleView = this._titleView();
            if (titleView == null)
            {
                return Utility.cast(0);
            }
            render.beginTransform();
            {
                _OptionUtility._applyTextStyleOption(render, _titleStyle());
                var size = titleView._measure(render, suggestedSize);
                render.restoreTransform();
                if (_orientation() == AxisOrientation.Horizontal)
                {
                    return size._size.height;
                }
                else
                {
                    return size._size.width;
                }
            }
        }

        /// <summary>
        /// The suggested size is reduced in place by the line width and the tick extent before the
        /// policy sizes the single label, so callers see the reduced size afterwards.
        /// </summary>
        public ISize _measureLabelSize(IRender render, ISize suggestedSize, IAxisTickLabelView label)
        {
            render.beginTransform();
            {
                _OptionUtility._applyStyleOption(render, this._style());
                _OptionUtility._applyTextStyleOption(render, this._textStyle());
                _OptionUtility._applyTextStyleOption(render, this._labelStyle());

                bool _isHorizontal = this._orientation() == AxisOrientation.Horizontal;

                // Line and ticks are subtracted in the same order as in _measure, so the label
                // gets the same remaining room it would get there.
                var _height = this._measureLine(render, suggestedSize);
                if (_isHorizontal)
                {
                    suggestedSize.height -= _height;
                }
                else
                {
                    suggestedSize.width -= _height;
                }

                var _ticksHeight = this._measureTicks(render, suggestedSize);
                if (_isHorizontal)
                {
                    suggestedSize.height -= _ticksHeight;
                }
                else
                {
                    suggestedSize.width -= _ticksHeight;
                }

                var ret = _tickLabelLayoutPolicy._calculateLabelSize(this, label, _axisLabelLayoutPolicy, render, suggestedSize);
                render.restoreTransform();

                return ret;
            }
        }

        /// <summary>
        /// Same reduction of the suggested size as _measureLabelSize, but the policy computes the
        /// largest size over all major tick labels.
        /// </summary>
        public ISize _measureMaxLabelSize(IRender render, ISize suggestedSize)
        {
            render.beginTransform();
            {
                _OptionUtility._applyStyleOption(render, this._style());
                _OptionUtility._applyTextStyleOption(render, this._textStyle());
                _OptionUtility._applyTextStyleOption(render, this._labelStyle());

                bool _isHorizontal = this._orientation() == AxisOrientation.Horizontal;

                var _height = this._measureLine(render, suggestedSize);
                if (_isHorizontal)
                {
                    suggestedSize.height -= _height;
                }
                else
                {
                    suggestedSize.width -= _height;
                }

                var _ticksHeight = this._measureTicks(render, suggestedSize);
                if (_isHorizontal)
                {
                    suggestedSize.height -= _ticksHeight;
                }
                else
                {
                    suggestedSize.width -= _ticksHeight;
                }

                var ret= _tickLabelLayoutPolicy._calculateMaxLabelSize(this, _majorTickLabelViews(), _axisLabelLayoutPolicy, render, suggestedSize);
                render.restoreTransform();

                return ret;
            }
        }

        /// <summary>
        /// Maps the axis position onto a side of the plot: horizontal near is bottom and far is
        /// top, vertical near is left and far is right; position none gives none.
        /// </summary>
        public Position getViewPosition()
        {
            if (_position() == AxisPosition.none)
            {
                return Position.none;
            }

            if (_orientation() == AxisOrientation.Horizontal)
            {
                if (_position() == AxisPosition.near)
                {
                    return Position.bottom;
                }
                return Position.top;
            }

            if (_orientation() == AxisOrientation.Vertical)
            {
                if (_position() == AxisPosition.near)
                {
                    return Position.left;
                }
                return Position.right;
            }

            return Position.none;

        }

        /// <summary>
        /// An explicit label position is mapped like the axis position; a null label position
        /// inherits the axis side and none hides labels.
        /// </summary>
        public Position getLabelPosition()
        {
            if (this._labels() == AxisPosition.none)
            {
                return Position.none;
            }

            if (this._labels() == null)
            {
                return getViewPosition();
            }

            if (_orientation() == AxisOrientation.Horizontal)
            {
                if (this._labels() == AxisPosition.near)
                {
                    return Position.bottom;
                }
                return Position.top;
            }

            if (_orientation() == AxisOrientation.Vertical)
            {
                if (this._labels() == AxisPosition.near)
                {
                    return Position.left;
                }

                return Position.right;
            }

            return Position.none;

        }

        /// <summary>
        /// Hides later labels that overlap an earlier visible one. The inner scan stops at the
        /// first label that is null, has no rectangle or does not intersect, so only runs of
        /// consecutive overlapping labels are hidden. A hidden label is no longer used as an
        /// anchor.
        /// </summary>
        protected void _overlapAxis(IRenderContext context)
        {
            var axisLabels = _labelViews();
            for (var index = 0; index < axisLabels.Count; index++)
            {
                var axisLable = axisLabels.get(index);

                if (axisLable != null && axisLable._isVisible() && axisLable._getRotatedRectangle() != null)
                {
                    for (var thatIndex = index + 1; thatIndex < axisLabels.Count; thatIndex++)
                    {
                        var thatAxisLable = axisLabels.get(thatIndex);
                        if (thatAxisLable == null)
                        {
                            break;
                        }

                        if (thatAxisLable._getRotatedRectangle() == null)
                        {
                            break;
                        }

                        if (!_ShapeUtil._whetherIntersect(axisLable._getRotatedRectangle(), thatAxisLable._getRotatedRectangle()))
                        {
                            break;
                        }

                        thatAxisLable._visible = false;
                    }
                }
            }

            // When the context asks for an overlap check, the axis overlap policy gets a further
            // pass after the pairwise hiding above.
            if (context._checkOverlap)
            {
                _axisLabelViewOverlapPolicy._applyOverlap(this);
            }

        }

        /// <summary>
        /// Checks every pair of major tick labels whose first member is visible and has a
        /// rectangle; unlike _overlapAxis, it skips unusable or non-intersecting labels and keeps
        /// scanning, returning true on the first intersection.
        /// </summary>
        public bool _isLabelViewsOverlapped()
        {
            var axisLabels = _majorTickLabelViews();
            for (var index = 0; index < axisLabels.Count; index++)
            {
                var axisLable = axisLabels.get(index);

                if (axisLable != null && axisLable._isVisible() && axisLable._getRotatedRectangle()!=null)
                {
                    for (var thatIndex = index + 1; thatIndex < axisLabels.Count; thatIndex++)
                    {
                        var thatAxisLable = axisLabels.get(thatIndex);
                        if (thatAxisLable == null || thatAxisLable._getRotatedRectangle() == null)
                        {
                            continue;
                        }

                        if (!_ShapeUtil._whetherIntersect(axisLable._getRotatedRectangle(), thatAxisLable._getRotatedRectangle()))
                        {
                            continue;
                        }

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// These three helpers forward to the axis label layout policy, passing the automatic angle
        /// or the corrected angle where the policy needs one.
        /// </summary>
        public double _getLayoutCount()
        {
            return _axisLabelLayoutPolicy._layoutCount();
        }

        public double _autoChangeAngle()
        {
            return _axisLabelLayoutPolicy._autoChangeAngle(_autoAngle);
        }

        public TextOverflow? _autoChangeOverflow()
        {
            return _axisLabelLayoutPolicy._autoOverflow(_getCorrectAngle());
        }

        /// <summary>
        /// Returns the room available to an overflowing label, or null when the label has no
        /// overflow mode or wrapping cannot fit. Label padding is taken off the thickness; without
        /// a padding option twice the default padding is used.
        /// </summary>
        protected ISize _labelsOverflowSize(IRender render, ISize baseSize, IAxisLabelView labelView, double labelViewsCount, double labelAngle)
        {
            double overflowReduceVal = Utility.cast(0);

            bool _isHorizontal = this._orientation() == AxisOrientation.Horizontal;
            var _padding = this._labelPadding();
            // Vertical axes take left plus right padding and horizontal axes top plus bottom, a
            // missing side counting as 0; with any other orientation nothing is subtracted.
            if (this._orientation() == AxisOrientation.Vertical)
            {
                double left = (_padding == null || _padding.left == null) ? Utility.cast(0) : _padding.left.value;
                double right = (_padding == null || _padding.right == null) ? Utility.cast(0) : _padding.right.value;
                overflowReduceVal = (_padding == null) ? _definition._getDefaultLabelPadding() * 2 : left + right;
            }
            else
            {
                if (_isHorizontal)
                {
                    double top = (_padding == null || _padding.top == null) ? Utility.cast(0) : _padding.top.value;
                    double bottom = (_padding == null || _padding.bottom == null) ? Utility.cast(0) : _padding.bottom.value;
                    overflowReduceVal = (_padding == null) ? _definition._getDefaultLabelPadding() * 2 : top + bottom;
                }
            }

            ISize _overflowLabelSuggestSize = null;
            if (labelView._textOverflow() != TextOverflow.none)
            {
                var size = labelView._measure(render, null)._size;
                // For vertical axes the base size is swapped so that height always means the
                // thickness across the axis before padding is removed.
                var _suggestSize = (_isHorizontal) ? baseSize.clone() : DrawingFactory.buildSize(baseSize.height, baseSize.width);

                _suggestSize.height -= overflowReduceVal;

                _overflowLabelSuggestSize = _rotateBox(_suggestSize, size, labelViewsCount, labelAngle);

                // For wrapping labels the computed room is kept only if the label reports that it
                // can wrap within it; otherwise null tells callers to fall back to their own size.
                if (labelView._textOverflow() == TextOverflow.wrap)
                {
                    var _canLabelWrap = labelView._canLabelWrap(_axisLabelLayoutPolicy,render, _overflowLabelSuggestSize);
                    if (!_canLabelWrap)
                    {
                        _overflowLabelSuggestSize = null;
                    }
                }

            }

            return _overflowLabelSuggestSize;
        }

        /// <summary>
        /// Tick label placement is handled wholly by the layout policy inside the given rectangle.
        /// </summary>
        protected virtual void _layoutLabelViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var labelViews = _majorTickLabelViews();

            _tickLabelLayoutPolicy._layout(this, labelViews, _axisLabelLayoutPolicy, render, rectangle, context);
        }

        /// <summary>
        /// Near unless the labels are explicitly placed on the far side; a near axis with far
        /// labels counts as not near.
        /// </summary>
        protected bool _isNear()
        {
            bool isNear = this._position() == AxisPosition.near;

            if (this._labels() == AxisPosition.far)
            {
                isNear = false;
            }

            return isNear;
        }

        /// <summary>
        /// Without a padding option the default padding is returned. Otherwise a horizontal axis
        /// uses top padding when near and bottom when far, a vertical axis right when near and left
        /// when far; a missing side gives 0.
        /// </summary>
        protected double _getPadding()
        {
            bool _isNear = this._isNear();
            var labelPadding = this._labelPadding();
            double padding = Utility.cast(0);
            bool _isHorizontal = this._orientation() == AxisOrientation.Horizontal;
            if (_isHorizontal)
            {
                if (labelPadding == null)
                {
                    padding = _getDefinition()._getDefaultLabelPadding();
                }
                else if (_isNear)
                {
                    padding = (labelPadding.top != null) ? labelPadding.top.value : Utility.cast(0);
                }
                else
                {
                    padding = (labelPadding.bottom != null) ? labelPadding.bottom.value : Utility.cast(0);
                }
            }
            else
            {
                if (labelPadding == null)
                {
                    padding = _getDefinition()._getDefaultLabelPadding();
                }
                else if (_isNear)
                {
                    padding = (labelPadding.right != null) ? labelPadding.right.value : Utility.cast(0);
                }
                else
                {
                    padding = (labelPadding.left != null) ? labelPadding.left.value : Utility.cast(0);
                }
            }

            return padding;
        }

        /// <summary>
        /// Builds the box for text attached at its left edge to point. Within 3 degrees of zero the
        /// box is centred vertically on the point. Angles between 3 and 90 put the box above the
        /// point, between -3 and -90 below it; at 90 or beyond the bottom-edge rule is used, at -90
        /// or below the top-edge rule.
        /// </summary>
        private IRectangle _leftConnectingRectangle(IPoint point, ISize size, double angle)
        {
            if (Math.abs(angle) < Utility.cast(3))
            {
                return DrawingFactory.buildRectangle(point.x, point.y - size.height / Utility.cast(2), size.width, size.height);
            }
            else
            {
                if (angle > Utility.cast(0))
                {
                    if (angle >= Utility.cast(90))
                    {
                        return _bottomConnectingRectangle(point, size, Utility.cast(0));
                    }
                    else
                    {
                        return DrawingFactory.buildRectangle(point.x, point.y - size.height, size.width, size.height);
                    }
                }
                else
                {
                    if (angle <= Utility.cast(-90))
                    {
                        return _topConnectingRectangle(point, size, Utility.cast(0));
                    }
                    else
                    {
                        return DrawingFactory.buildRectangle(point.x, point.y, size.width, size.height);
                    }

                }
            }
        }

        /// <summary>
        /// Mirror of the left rule with the box ending at point.x: centred when nearly level, below
        /// the point for positive angles, above for negative ones, and switching to the top or
        /// bottom rule at plus or minus 90 degrees.
        /// </summary>
        private IRectangle _rightConnectingRectangle(IPoint point, ISize size, double angle)
        {
            if (Math.abs(angle) < Utility.cast(3))
            {
                return DrawingFactory.buildRectangle(point.x - size.width, point.y - size.height / Utility.cast(2), size.width, size.height);
            }
            else
            {
                if (angle > Utility.cast(0))
                {
                    if (angle >= Utility.cast(90))
                    {
                        return _topConnectingRectangle(point, size, Utility.cast(0));
                    }
                    else
                    {
                        return DrawingFactory.buildRectangle(point.x - size.width, point.y, size.width, size.height);
                    }
                }
                else
                {
                    if (angle <= Utility.cast(-90))
                    {
                        return _bottomConnectingRectangle(point, size, Utility.cast(0));
                    }
                    else
                    {
                        return DrawingFactory.buildRectangle(point.x - size.width, point.y - size.height, size.width, size.height);
                    }

                }
            }
        }

        /// <summary>
        /// Box hanging from point by its top edge: horizontally centred when nearly level, to the
        /// right of the point for positive angles and to the left for negative ones, switching to
        /// the left or right rule at plus or minus 90 degrees.
        /// </summary>
        private IRectangle _topConnectingRectangle(IPoint point, ISize size, double angle)
        {
            if (Math.abs(angle) < Utility.cast(3))
            {
                return DrawingFactory.buildRectangle(point.x - size.width / Utility.cast(2), point.y, size.width, size.height);
            }
            else
            {
                if (angle > Utility.cast(0))
                {
                    if (angle >= Utility.cast(90))
                    {
                        return _leftConnectingRectangle(point, size, Utility.cast(0));
                    }
                    else
                    {
                        return DrawingFactory.buildRectangle(point.x, point.y, size.width, size.height);
                    }
                }
                else
                {
                    if (angle <= Utility.cast(-90))
                    {
                        return _rightConnectingRectangle(point, size, Utility.cast(0));
                    }
                    else
                    {
                        return DrawingFactory.buildRectangle(point.x - size.width, point.y, size.width, size.height);
                    }

                }
            }
        }

        /// <summary>
        /// Box resting on point by its bottom edge: centred when nearly level, to the left for
        /// positive angles and to the right for negative ones. The fallbacks pass angle 0, so the
        /// mutual calls among these four rules always end in a centred case.
        /// </summary>
        private IRectangle _bottomConnectingRectangle(IPoint point, ISize size, double angle)
        {
            if (Math.abs(angle) < Utility.cast(3))
            {
                return DrawingFactory.buildRectangle(point.x - size.width / Utility.cast(2), point.y - size.height, size.width, size.height);
            }
            else
            {
                if (angle > Utility.cast(0))
                {
                    if (angle >= Utility.cast(90))
                    {
                        return _rightConnectingRectangle(point, size, Utility.cast(0));
                    }
                    else
                    {
                        return DrawingFactory.buildRectangle(point.x - size.width, point.y - size.height, size.width, size.height);
                    }
                }
                else
                {
                    if (angle <= Utility.cast(-90))
                    {
                        return _leftConnectingRectangle(point, size, Utility.cast(0));
                    }
                    else
                    {
                        return DrawingFactory.buildRectangle(point.x, point.y - size.height, size.width, size.height);
                    }

                }
            }
        }

        /// <summary>
        /// The line view lays itself out in the axis rectangle; ticks and grid lines are placed
        /// relative to the same rectangle afterwards.
        /// </summary>
        protected virtual void _layoutLineView(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _lineView._layout(render, rectangle, context);
        }

        /// <summary>
        /// Appends a tick view for each major and minor tick of the scale. The flag named
        /// _isVertical actually holds whether the axis position is near; it selects the rectangle
        /// edge the ticks start from and their direction.
        /// </summary>
        protected virtual void _layoutTickViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            bool _isVertical = this._position() == AxisPosition.near;

            bool _isHorizontal = this._orientation() == AxisOrientation.Horizontal;
            var _majorTickHeight = this._getTickHeightBelowAxis(_majorTicks(), this._majorTickSize());
            var _minorTickHeight = this._getTickHeightBelowAxis(_minorTicks(), this._minorTickSize());
            var _majorTickSize = this._majorTickSize();
            var _minorTickSize = this._minorTickSize();
            var lineWidth = this._getAxisLineWidth();

            {
                var majorTicks = this._scaleModel._scale._getMajorTicks();

                var tickStyle = this._buildTickStyle(true);

                foreach (double tick in majorTicks)
                {
                    var _data = this._scaleModel._value(tick);

                    // Ticks the scale cannot map to a coordinate are skipped, so no tick view, and
                    // later no grid line, is created for them.
                    if (_data == null || Functions.isNaN(_data))
                    {
                        continue;
                    }

                    // Major ticks use the major tick mark setting and minor ticks the minor one,
                    // so they can sit differently relative to the line.
                    var pos = _layoutTickPosition(lineWidth, true, _isHorizontal, _isVertical);

                    var startPoint = _updatePosition(_isHorizontal, (double)_data, pos, rectangle, _majorTickHeight, _majorTickSize, _isVertical);

                    var tickView = this._createTickView(tick, startPoint, tickStyle);

                    if (tickView != null)
                    {
                        this._majorTickViews().push(tickView);
                    }

                }
            }

            {
                var minorTicks = this._scaleModel._scale._getMinorTicks();
                var tickStyle = this._buildTickStyle(false);
                foreach (var tick in minorTicks)
                {
                    var data = this._scaleModel._value(tick);
                    if (data == null || Functions.isNaN(data))
                    {
                        continue;
                    }

                    var pos = this._layoutTickPosition(lineWidth, false, _isHorizontal, _isVertical);

                    var startPoint = this._updatePosition(_isHorizontal, (double)data, pos, rectangle, _minorTickHeight, _minorTickSize, _isVertical);

                    var tickView = this._createTickView(tick, startPoint, tickStyle);

                    if (tickView != null)
                    {
                        this._minorTickViews().push(tickView);
                    }
                }
            }
        }

        /// <summary>
        /// Horizontal ticks start at (data, pos) with angle 0 on the near side and PI on the far
        /// side; vertical ones at (pos, data) with plus or minus PI/2. The first length is the
        /// below-axis height capped by the rectangle, the second the rest of the tick size: size 8,
        /// height 5 and rectangle 3 give 3 and 3.
        /// </summary>
        private _RotatedLine _updatePosition(bool horizontal, double data, double pos, IRectangle rectangle, double _tickHeight, double _tickSize, bool vertical)
        {
            if (horizontal)
            {
                var proj = new _RotatedLine(data, pos, Math.min(rectangle.height, _tickHeight), _tickSize - _tickHeight, vertical ? Utility.cast(0) : Math.PI);
                return proj;
            }
            else
            {
                var proj = new _RotatedLine(pos, data, Math.min(rectangle.width, _tickHeight), _tickSize - _tickHeight,
                    Math.PI / Utility.cast(2) * (vertical ? Utility.cast(1) : Utility.cast(-1)));
                return proj;
            }
        }

        /// <summary>
        /// Chooses the major or minor tick mark setting by the flag and computes the start
        /// coordinate on the correct edge for the orientation.
        /// </summary>
        private double _layoutTickPosition(double lineWidth, bool position_value, bool horizontal, bool vertical)
        {
            double pos = Utility.cast(0);
            if (position_value)
            {
                if (horizontal)
                {
                    pos = _horizontalTickPosition(this._majorTicks(), lineWidth, vertical);
                }
                else
                {
                    pos = _verticalTickPosition(this._majorTicks(), lineWidth, vertical);
                }
            }
            else
            {
                if (horizontal)
                {
                    pos = _horizontalTickPosition(this._minorTicks(), lineWidth, vertical);
                }
                else
                {
                    pos = _verticalTickPosition(this._minorTicks(), lineWidth, vertical);
                }
            }

            return pos;
        }

        /// <summary>
        /// Near horizontal axes use the top edge and far ones the bottom edge. By default the tick
        /// starts half a line width in, outside one full width in and inside exactly on the edge:
        /// top 100 and width 2 give 101, 102 and 100.
        /// </summary>
        private double _horizontalTickPosition(TickMark _tickMark, double lineWidth, bool vertical)
        {
            double pos = vertical ? _rectangle().top + lineWidth / Utility.cast(2) : _rectangle().bottom - lineWidth / Utility.cast(2);
            if (_tickMark == TickMark.outside)
            {
                pos = vertical ? _rectangle().top + lineWidth : _rectangle().bottom - lineWidth;
            }
            else if (_tickMark == TickMark.inside)
            {
                pos = vertical ? _rectangle().top : _rectangle().bottom;
            }

            return pos;
        }

        /// <summary>
        /// Near vertical axes use the right edge and far ones the left edge, with the same half,
        /// full or zero line-width offsets as horizontal ticks.
        /// </summary>
        private double _verticalTickPosition(TickMark _tickMark, double lineWidth, bool vertical)
        {
            double pos = vertical ? _rectangle().right - lineWidth / Utility.cast(2) : _rectangle().left + lineWidth / Utility.cast(2);
            if (_tickMark == TickMark.outside)
            {
                pos = vertical ? _rectangle().right - lineWidth : _rectangle().left + lineWidth;
            }
            else if (_tickMark == TickMark.inside)
            {
                pos = vertical ? _rectangle().right : _rectangle().left;
            }

            return pos;
        }

        /// <summary>
        /// Every grid line starts from the x (horizontal) or y (vertical) of a tick view's start
        /// point and crosses the whole plot rectangle, so tick views must be laid out first and
        /// _plotRectangle must be current.
        /// </summary>
        protected void _layoutGridLineViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            bool _isHorizontal = this._orientation() == AxisOrientation.Horizontal;

            if (_majorGrid())
            {
                foreach (var tick in _majorTickViews())
                {
                    IGridLineView gridLineView = null;

                    var position = tick._tick;

                    if (_isHorizontal)
                    {
                        var startPoint = DrawingFactory.buildPoint(tick._rotateLine.startPoint.x, _plotRectangle.top);

                        var endPoint = DrawingFactory.buildPoint(tick._rotateLine.startPoint.x, _plotRectangle.bottom);

                        gridLineView = _createGridLineView(position, true, startPoint, endPoint);
                    }
                    else
                    {
                        var startPoint = DrawingFactory.buildPoint(_plotRectangle.left, tick._rotateLine.startPoint.y);

                        var endPoint = DrawingFactory.buildPoint(_plotRectangle.right, tick._rotateLine.startPoint.y);

                        gridLineView = this._createGridLineView(position, true, startPoint, endPoint);

                    }

                    if (gridLineView != null)
                    {
                        this._majorGridLineViews().push(gridLineView);
                    }

                }
            }

            if (_minorGrid())
            {
                foreach (var tick in _minorTickViews())
                {
                    IGridLineView gridLineView = null;

                    var position = tick._tick;

                    if (_isHorizontal)
                    {
                        var startPoint = DrawingFactory.buildPoint(tick._rotateLine.startPoint.x, _plotRectangle.top);

                        var endPoint = DrawingFactory.buildPoint(tick._rotateLine.startPoint.x, _plotRectangle.bottom);

                        gridLineView = _createGridLineView(position, false, startPoint, endPoint);
                    }
                    else
                    {
                        var startPoint = DrawingFactory.buildPoint(_plotRectangle.left, tick._rotateLine.startPoint.y);

                        var endPoint = DrawingFactory.buildPoint(_plotRectangle.right, tick._rotateLine.startPoint.y);

                        gridLineView = _createGridLineView(position, false, startPoint, endPoint);

                    }

                    if (gridLineView != null)
                    {
                        this._minorGridLineViews().push(gridLineView);
                    }
                }
            }
        }

        protected abstract IGridLineView _createGridLineView(double tick, bool isMajor, IPoint startPoint, IPoint endPoint);

        /// <summary>
        /// Adds one separator line at each end of every inner trie node's range. The positions list
        /// prevents duplicates where neighbouring groups share a boundary, so groups [0,3] and
        /// [3,6] get lines at 0, 3 and 6.
        /// </summary>
        protected void _layoutGroupGridLineViews(IRender render,
            IRectangle rectangle, IRenderContext context)
        {
            var positions = new List<double>();
            var style = _buildGroupGridLineStyle();

            _prepareLabelTrie()._traverseDFS((node, depth) =>
            {
                if (node._getChildren().Count == 0)
                {
                    return;
                }

                // A separator spans the tick extent plus the label heights from this depth
                // outward.
                double height = _measureTicks(render, _rectangle().size);

                // The tail of the recorded heights is summed: with heights [20, 16, 14] and depth
                // 1, 16 + 14 = 30 is added. The sum is capped by the axis thickness less the line
                // width, and never goes below 0.
                var labelHeights = _axisLabelHeightList.slice(depth);
                if (labelHeights.Count > 0)
                {
                    double labelsHeight = labelHeights.reduce((a, b) => a + b, 0.0);
                    double lineWidth = _lineView == null ? Utility.cast(0) : _lineView._getWidth();
                    if (this._orientation() == AxisOrientation.Horizontal)
                    {
                        labelsHeight = Math.min(_rectangle().height - lineWidth, labelsHeight);
                    }
                    else
                    {
                        labelsHeight = Math.min(_rectangle().width - lineWidth, labelsHeight);
                    }

                    height += Math.max(Utility.cast(0), labelsHeight);
                }

                // Boundaries are clamped to the scale's nice range; a start beyond niceMax or an
                // end below niceMin lies outside the scale and is dropped.
                double min = _scaleModel._scale.niceMin();
                double max = _scaleModel._scale.niceMax();

                if (!Functions.isFinite((double)node._range._min.Value) || !Functions.isFinite((double)node._range._max.Value))
                {
                    return;
                }

                double start = (double)node._range._min.Value;
                if (start < min)
                {
                    start = min;
                }

                if (start <= max && positions.indexOf(start) == -1)
                {
                    var startLineView = _createGroupGridLineView(start, height, style);
                    if (startLineView != null)
                    {
                        _groupGridLineViews().push(startLineView);
                        positions.push(start);
                    }
                }

                double end = (double)node._range._max.Value;
                if (end > max)
                {
                    end = max;
                }

                if (end >= min && positions.indexOf(end) == -1)
                {
                    var endLineView = _createGroupGridLineView(end, height, style);
                    if (endLineView != null)
                    {
                        _groupGridLineViews().push(endLineView);
                        positions.push(end);
                    }
                }
            });
        }

        /// <summary>
        /// Maps the data position through the scale; when the scale gives no coordinate, no view is
        /// returned and the caller adds nothing.
        /// </summary>
        protected virtual IAxisGroupGridLineView _createGroupGridLineView(double position, double height, IStyle style)
        {
            var pos = _scaleModel._value(position);

            if (pos != null)
            {
                var rotatedLine = this._buildGroupGridLineAxis((double)pos, height);
                return new _AxisGroupGridLineView(this, rotatedLine, style);
            }

            return null;
        }

        /// <summary>
        /// Builds the separator as a rotated line anchored on the axis rectangle edge next to the
        /// plot. Outside separators take only the label band height, inside ones only the distance
        /// to the plot edge, cross ones both. The flag named _isVertical means near labels here,
        /// and no line is built without a group grid.
        /// </summary>
        private _RotatedLine _buildGroupGridLineAxis(double position, double height)
        {
            if (this._groupGrid() == TickMark.none)
            {
                return null;
            }

            bool _isHorizontal = this._orientation() == AxisOrientation.Horizontal;
            bool _isVertical = this._position() == AxisPosition.near;
            if (this._labels() == AxisPosition.far)
            {
                _isVertical = false;
            }

            _RotatedLine proj = null;
            if (_isHorizontal)
            {
                double start = height;
                // For horizontal axes the inside length is the gap between the axis rectangle and
                // the plot: top minus plot top on the near side, plot bottom minus bottom on the
                // far side.
                double end = _isVertical ? _rectangle().top - _plotRectangle.top : _plotRectangle.bottom - _rectangle().bottom;

                // The two length arguments swap between near and far so that the outside length
                // always points away from the plot and the inside length toward it.
                if (this._groupGrid() == TickMark.outside)
                {
                    if (_isVertical)
                    {
                        proj = new _RotatedLine(position, _rectangle().top, start, Utility.cast(0), Utility.cast(0));
                    }
                    else
                    {
                        proj = new _RotatedLine(position, _rectangle().bottom, Utility.cast(0), start, Utility.cast(0));
                    }
                }
                else if (this._groupGrid() == TickMark.inside)
                {
                    if (_isVertical)
                    {
                        proj = new _RotatedLine(position, _rectangle().top, Utility.cast(0), end, Utility.cast(0));
                    }
                    else
                    {
                        proj = new _RotatedLine(position, _rectangle().bottom, end, Utility.cast(0), Utility.cast(0));
                    }
                }
                else if (this._groupGrid() == TickMark.cross)
                {
                    if (_isVertical)
                    {
                        proj = new _RotatedLine(position, _rectangle().top, start, end, Utility.cast(0));
                    }
                    else
                    {
                        proj = new _RotatedLine(position, _rectangle().bottom, end, start, Utility.cast(0));
                    }
                }

            }
            else
            {
                double start = height;
                // Vertical axes measure the gap horizontally and anchor at the right edge when
                // near or the left edge when far, with angle PI/2 to turn the line.
                double end = _isVertical ? _plotRectangle.right - _rectangle().right : _rectangle().left - _plotRectangle.left;

                if (this._groupGrid() == TickMark.outside)
                {
                    if (_isVertical)
                    {
                        proj = new _RotatedLine(_rectangle().right, position, start, Utility.cast(0), Math.PI / 2);
                    }
                    else
                    {
                        proj = new _RotatedLine(_rectangle().left, position, Utility.cast(0), start, Math.PI / 2);
                    }
                }
                else if (this._groupGrid() == TickMark.inside)
                {
                    if (_isVertical)
                    {
                        proj = new _RotatedLine(_rectangle().right, position, Utility.cast(0), end, Math.PI / 2);
                    }
                    else
                    {
                        proj = new _RotatedLine(_rectangle().left, position, end, Utility.cast(0), Math.PI / 2);
                    }
                }
                else if (this._groupGrid() == TickMark.cross)
                {
                    if (_isVertical)
                    {
                        proj = new _RotatedLine(_rectangle().right, position, start, end, Math.PI / 2);
                    }
                    else
                    {
                        proj = new _RotatedLine(_rectangle().left, position, end, start, Math.PI / 2);
                    }
                }
            }

            return proj;
        }

        /// <summary>
        /// Has no layout of its own here; subclasses that show a unit label override it.
        /// </summary>
        protected virtual void _layoutUnitLabelView(IRender render, IRectangle rectangle, IRenderContext context)
        {
        }

        protected void _layoutTitleView(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var titleView = this._titleView();
            if (titleView != null)
            {
                titleView._layout(render, rectangle, context);
            }
        }

        /// <summary>
        /// Places group label levels outward from the tick labels, starting at the rectangle edge
        /// on the label side. Each level's height is remeasured at its angle and then the position
        /// moves past it by that height plus padding.
        /// </summary>
        protected virtual void _layoutGroupLabelViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            render.beginTransform();
            _OptionUtility._applyTextStyleOption(render, _textStyle());
            _OptionUtility._applyTextStyleOption(render, _labelStyle());

            bool isNear = this._isNear();
            bool isHorizontal = this._orientation() == AxisOrientation.Horizontal;
            var lineData = _definition._getDefaultLabelPadding();
            var angles = _groupLabelAngles();

            // Horizontal near labels grow downward from the top edge and far ones upward from the
            // bottom; vertical near labels grow leftward from the right edge and far ones
            // rightward from the left edge.
            double groupPosition = Utility.cast(0);
            if (isHorizontal)
            {
                groupPosition = isNear ? rectangle.top : rectangle.bottom;
            }
            else
            {
                groupPosition = isNear ? rectangle.right : rectangle.left;
            }

            // The room for overflowing labels is reduced by each laid-out level's height, so outer
            // levels get what the inner ones leave.
            var labelsOverflowSuggestedSize = rectangle.size;
            var groupLabelViews = _groupLabelViews();

            // The cache stores the outermost level first, so iterating backwards lays out the
            // level next to the tick labels first.
            for (var labelIndex = groupLabelViews.Count - 1; labelIndex >= 0; labelIndex--)
            {
                var levels = groupLabelViews.get(labelIndex);

                double labelAngle = Utility.cast(0);
                if (angles.Count > labelIndex)
                {
                    var angle = angles.get(labelIndex);
                    if (angle != null)
                    {
                        labelAngle = (double)angle;
                    }
                }

                var circleRadian = labelAngle * Math.PI / Utility.cast(180);

                var min = _scaleModel._scale.niceMin();
                var max = _scaleModel._scale.niceMax();

                // Labels whose value lies outside the nice range are hidden but still measured and
                // positioned below.
                foreach (var levelLabelView in levels)
                {
                    var value = (double)levelLabelView.value;
                    if (value < min || value > max)
                    {
                        levelLabelView._visible = false;
                    }
                }

                double labelHeight = Utility.cast(0);

                foreach (var level in levels)
                {
                    var levelSize = _labelsOverflowSize(render, labelsOverflowSuggestedSize, level, levels.Count, labelAngle);

                    var size = level._measure(render, levelSize)._size;

                    if (isHorizontal)
                    {
                        labelHeight = Math.max((size.width * Math.abs(Math.sin(circleRadian)))
                            + (size.height * Math.abs(Math.cos(circleRadian))) + lineData, labelHeight);
                    }
                    else
                    {
                        labelHeight = Math.max((size.width * Math.abs(Math.cos(circleRadian)))
                            + (size.height * Math.abs(Math.sin(circleRadian))) + lineData, labelHeight);
                    }
                }

                foreach (var label in levels)
                {
                    // The label's measured text size from the measuring pass is used for its box,
                    // so labels must have been measured earlier.
                    var textRectangle = label._textView()._getMeasureInfo()._size;
                    var value = (double)label.value;

                    // Labels the scale cannot map are hidden and skipped, so they get no rotated
                    // rectangle from this pass.
                    var pos = _scaleModel._value(value);
                    if (pos == null || Functions.isNaN(pos))
                    {
                        label._visible = false;
                        continue;
                    }

                    // On horizontal axes the label is anchored padding away from the current
                    // position and attached by its top edge when near or its bottom edge when far,
                    // so it rotates about that anchor.
                    if (isHorizontal)
                    {
                        if (isNear)
                        {
                            var point = DrawingFactory.buildPoint((double)pos.Value, groupPosition + lineData);
                            label._setRotatedRectangle(_RectangleShape._fromTopConnectingPoint(point, textRectangle, circleRadian));
                            label._setTextLocation(point);
                            label._setTextAngle(labelAngle);
                            label._layout(render, _topConnectingRectangle(point, textRectangle, labelAngle), context);
                        }
                        else
                        {
                            var point = DrawingFactory.buildPoint((double)pos.Value, groupPosition - lineData);
                            label._setRotatedRectangle(_RectangleShape._fromBottomConnectingPoint(point, textRectangle, circleRadian));
                            label._setTextLocation(point);
                            label._setTextAngle(labelAngle);
                            label._layout(render, _bottomConnectingRectangle(point, textRectangle, labelAngle), context);
                        }

                        continue;
                    }

                    // Vertical axes use the label alignment option to place the anchor across the
                    // level. Near side, position 100, level height 30, padding 4: near alignment
                    // gives 66, center 81, any other 96; the far side mirrors this.
                    var labelOption = _getDefinition()._option.labelAlignment;
                    var labelPoint = DrawingFactory.buildPoint(Utility.cast(0), (double)pos.Value);

                    if (isNear)
                    {
                        if (labelOption == HAlign.near)
                        {
                            labelPoint.x = groupPosition - labelHeight - lineData;
                        }
                        else if (labelOption == HAlign.center)
                        {
                            labelPoint.x = groupPosition - labelHeight / Utility.cast(2) - lineData;
                        }
                        else
                        {
                            labelPoint.x = groupPosition - lineData;
                        }
                    }
                    else if (labelOption == HAlign.far)
                    {
                        labelPoint.x = groupPosition + labelHeight + lineData;
                    }
                    else if (labelOption == HAlign.center)
                    {
                        labelPoint.x = groupPosition + labelHeight / Utility.cast(2) + lineData;
                    }
                    else
                    {
                        labelPoint.x = groupPosition + lineData;
                    }

                    label._setTextLocation(labelPoint);
                    label._setTextAngle(labelAngle);

                    // The anchor edge follows the alignment: near attaches the left edge, center
                    // the box's middle, far the right edge; without an alignment, near-side labels
                    // hang by their right edge and far-side ones by their left edge.
                    if (labelOption == HAlign.near)
                    {
                        label._setRotatedRectangle(_RectangleShape._fromLeftConnectingPoint(labelPoint, textRectangle, circleRadian));
                        label._layout(render, _leftConnectingRectangle(labelPoint, textRectangle, labelAngle), context);
                    }
                    else if (labelOption == HAlign.center)
                    {
                        label._setRotatedRectangle(new _RectangleShape(labelPoint.x, labelPoint.y, textRectangle.width, textRectangle.height, circleRadian));
                        label._layout(render, DrawingFactory.buildRectangle(labelPoint.x - textRectangle.width / Utility.cast(2), labelPoint.y - textRectangle.height / Utility.cast(2),
                            textRectangle.width, textRectangle.height), context);
                    }
                    else if (labelOption == HAlign.far)
                    {
                        label._setRotatedRectangle(_RectangleShape._fromRightConnectingPoint(labelPoint, textRectangle, circleRadian));
                        label._layout(render, _rightConnectingRectangle(labelPoint, textRectangle, labelAngle), context);
                    }
                    else
                    {
                        if (isNear)
                        {
                            label._setRotatedRectangle(_RectangleShape._fromRightConnectingPoint(labelPoint, textRectangle, circleRadian));
                            label._layout(render, _rightConnectingRectangle(labelPoint, textRectangle, labelAngle), context);
                        }
                        else
                        {
                            label._setRotatedRectangle(_RectangleShape._fromLeftConnectingPoint(labelPoint, textRectangle, circleRadian));
                            label._layout(render, _leftConnectingRectangle(labelPoint, textRectangle, labelAngle), context);
                        }
                    }
                }

                // The move includes one padding beyond the level height, matching the spacing the
                // next level's anchor expects.
                if (isHorizontal)
                {
                    labelsOverflowSuggestedSize.height -= labelHeight;

                    if (isNear)
                    {
                        groupPosition += labelHeight + lineData;
                    }
                    else
                    {
                        groupPosition -= labelHeight + lineData;
                    }
                }
                else
                {
                    labelsOverflowSuggestedSize.width -= labelHeight;

                    if (isNear)
                    {
                        groupPosition -= labelHeight + lineData;
                    }
                    else
                    {
                        groupPosition += labelHeight + lineData;
                    }
                }
            }

            render.restoreTransform();
        }

        /// <summary>
        /// Lays out every part in a fixed order: line, ticks, tick labels, group grid lines, group
        /// labels, grid lines, unit label and title, then the overlap pass. Grid lines need the
        /// tick views and group separators need the label heights recorded in _measure.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var _layoutableRect = context._lineCartesianCoordinateSystemContent;
            if (this._orientation() == AxisOrientation.Vertical)
            {
                // Vertical axes store their rectangle with width and height swapped, keeping the
                // same frame as _measure where height means thickness.
                this._updateRectangle(DrawingFactory.buildRectangle(rectangle.left, rectangle.top, rectangle.height, rectangle.width));
            }
            else
            {
                this._updateRectangle(rectangle.clone());
            }

            // Without a plot content rectangle only the axis rectangle is updated; the old views
            // and caches are kept and nothing is laid out.
            if (_layoutableRect == null) return;

            // Negative plot sizes are clamped to zero on the context's rectangle itself, which is
            // then used as the plot rectangle.
            if (_layoutableRect.width < Utility.cast(0))
            {
                _layoutableRect.width = Utility.cast(0);
            }

            if (_layoutableRect.height < Utility.cast(0))
            {
                _layoutableRect.height = Utility.cast(0);
            }

            this._scaleModel._scale._refresh();

            {
                // Unit label and title are made visible again before layout, so a visibility
                // change from an earlier pass does not persist.
                var unitLabelView = this._unitLabelView();
                if (unitLabelView != null)
                {
                    unitLabelView._visible = true;
                }

                var titleView = this._titleView();
                if (titleView != null)
                {
                    titleView._visible = true;
                }
            }

            // All view lists are emptied before they are refilled, so repeated layouts do not
            // accumulate ticks or grid lines.
            this._majorGridLineViews().setLength(0);
            this._minorGridLineViews().setLength(0);
            this._majorTickViews().setLength(0);
            this._minorTickViews().setLength(0);
            this._groupGridLineViews().setLength(0);

            // Dropping the caches forces category values and group label levels to be rebuilt from
            // the current tick labels during this layout.
            ___categoryValueViews = null;

            _groupLabelViewsCache = null;

            _plotRectangle = _layoutableRect;

            // From here on the local rectangle is a copy of the stored axis rectangle, already
            // swapped for vertical axes.
            rectangle = this._rectangle().clone();

            var otherSideRect = context._otherSideRect;

            this._layoutLineView(render, rectangle, context);

            this._layoutTickViews(render, rectangle, context);

            var contetnRect = rectangle;

            // When another rectangle is supplied for the opposite side, labels, group grid lines,
            // grid lines and the unit label use it (swapped for vertical axes) while line, ticks
            // and title keep the axis rectangle.
            if (otherSideRect != null)
            {
                if (_orientation() == AxisOrientation.Vertical)
                {
                    otherSideRect =
                        DrawingFactory.buildRectangle(otherSideRect.left, otherSideRect.top, otherSideRect.height,
                            otherSideRect.width);
                }

                contetnRect = otherSideRect;
            }

            this._layoutLabelViews(render, contetnRect, context);

            this._layoutGroupGridLineViews(render, contetnRect, context);

            this._layoutGroupLabelViews(render, contetnRect, context);

            this._layoutGridLineViews(render, contetnRect, context);

            this._layoutUnitLabelView(render, contetnRect, context);

            this._layoutTitleView(render, rectangle, context);

            this._afterLayout(render, contetnRect, context);

        }

        /// <summary>
        /// Unless overlapping labels are set to show, overlapping labels are hidden first;
        /// _setMargin then sees only the labels that remain visible.
        /// </summary>
        protected virtual void _afterLayout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (this._overlappingLabels() != OverlappingLabels.show)
            {
                this._overlapAxis(context);
            }

            this._setMargin();
        }

        /// <summary>
        /// Returns the edge coordinate where a visible line would lie, or null when the effective
        /// stroke is absent, zero-width or transparent. A horizontal near axis sits below the plot,
        /// so its line is at the top edge of the axis rectangle; a vertical near axis uses the
        /// right edge.
        /// </summary>
        public double? _getAxisLinePosition(IRender render)
        {
            bool _isVertical = this._position() == AxisPosition.near;
            bool _isHorizontal = this._orientation() != AxisOrientation.Vertical;

            double? position = null;

            render.beginTransform();
            {
                _StyleUtility._applyStyle(render, this._defaultLineStyle());
                _OptionUtility._applyLineStyleFromStyleOption(render, _lineStyle());

                // Default line style and the option's line style are applied inside a transform,
                // so the check reads the resulting stroke without changing the caller's render
                // state.
                if (render.strokeWidth != null && render.strokeWidth > Utility.cast(0)
                    && (!_ColorUtility._isTransparent(render.stroke)))
                {
                    if (!_isHorizontal)
                    {
                        if (!_isVertical)
                        {
                            position = _rectangle().left;
                        }
                        else
                        {
                            position = _rectangle().right;
                        }
                    }
                    else
                    {
                        if (!_isVertical)
                        {
                            position = _rectangle().bottom;
                        }
                        else
                        {
                            position = _rectangle().top;
                        }
                    }
                }

            }
            render.restoreTransform();
            return position;
        }

        /// <summary>
        /// The clip area grows to include the line view's clipping rectangle when it has one, so a
        /// thick line at the edge is not cut off.
        /// </summary>
        protected override IRectangle _getClipRectangle()
        {
            if (this._lineView != null)
            {
                if (this._lineView._getClippingRectangle() != null)
                {
                    return _RectangleUtility._unionOfRectangles(this._rectangle(), this._lineView._getClippingRectangle());
                }
            }

            return this._rectangle().clone();
        }

        /// <summary>
        /// Drawing order sets stacking: grid lines first so everything else covers them, then
        /// ticks, group separators, the line, labels, unit label and title on top.
        /// </summary>
        protected override void _renderContentGroup(IRender groupRender, IRenderContext context)
        {
            this._renderGridLineViews(groupRender, context);

            this._renderTickViews(groupRender, context);

            this._renderGroupGridLineViews(groupRender, context);

            this._renderAxisLine(groupRender, context);

            this._renderLabelViews(groupRender, context);

            this._renderUnitLabelView(groupRender, context);

            this._renderTitleView(groupRender, context);
        }

        /// <summary>
        /// Empty axes draw no ticks and, in _renderLabelViews, no labels, although the line may
        /// still be drawn.
        /// </summary>
        protected override void _renderTickViews(IRender render, IRenderContext context)
        {
            if (_isEmpty())
            {
                return;
            }

            base._renderTickViews(render, context);
        }

        /// <summary>
        /// The line is drawn only when the label pass is not explicitly off, the axis line is
        /// enabled, the axis has a position and a line view exists.
        /// </summary>
        protected override void _renderAxisLine(IRender render, IRenderContext context)
        {
            if (context._renderLabel == false)
            {
                return;
            }

            if (_axisLine() == false)
            {
                return;
            }


            if (this._position() == AxisPosition.none || this._lineView == null)
            {
                return;
            }

            this._lineView._render(render, context);
        }

        protected override void _renderLabelViews(IRender render, IRenderContext context)
        {
            if (_isEmpty())
            {
                return;
            }

            base._renderLabelViews(render, context);
        }



        /// <summary>
        /// Group separators are drawn only when the context is not rendering labels, and only when
        /// both the axis and its labels have a position. Each separator is drawn inside its own
        /// group.
        /// </summary>
        protected void _renderGroupGridLineViews(IRender render, IRenderContext context)
        {
            if (context._renderLabel)
            {
                return;
            }

            if (this._position() == AxisPosition.none || this._labels() == AxisPosition.none)
            {
                return;
            }

            var groupGridLineViews = this._groupGridLineViews();
            if (groupGridLineViews.Count == 0)
            {
                return;
            }

            foreach (var groupGrid in groupGridLineViews)
            {
                if (this._groupGrid() == TickMark.none)
                {
                    continue;
                }

                render.drawGroup("", null, null, _render =>
                {
                    groupGrid._render(_render, context);
                });
            }
        }

        /// <summary>
        /// Returns the union of the axis rectangle and the bounding boxes of all visible labels'
        /// rotated rectangles; with labels hidden it is just a copy of the axis rectangle.
        /// </summary>
        protected virtual IRectangle _setMargin()
        {
            var rect = this._rectangle().clone();

            foreach (var labelView in this._labelViews())
            {
                if (labelView._isVisible() == false)
                {
                    continue;
                }

                if (this._labels() == AxisPosition.none)
                {
                    continue;
                }

                // Each rotated rectangle is expected to be a _RectangleShape; its four corners
                // give the axis-aligned bounding box merged into the result.
                var shape = labelView._getRotatedRectangle() as _RectangleShape;
        
                var left = Math.min(shape.leftTop.x, shape.rightTop.x, shape.rightBottom.x, shape.leftBottom.x);

                var top = Math.min(shape.leftTop.y, shape.rightTop.y, shape.rightBottom.y, shape.leftBottom.y);

                var right = Math.max(shape.leftTop.x, shape.rightTop.x, shape.rightBottom.x, shape.leftBottom.x);

                var bottom = Math.max(shape.leftTop.y, shape.rightTop.y, shape.rightBottom.y, shape.leftBottom.y);

                rect = _RectangleUtility._unionOfRectangles(rect, DrawingFactory.buildRectangle(left, top, right - left, bottom - top));
            }

            return rect;
        }

        /// <summary>
        /// An axis with no position contributes no shapes. Otherwise the whole axis rectangle is
        /// added first when the axis is empty or has labels on another side, followed by the base
        /// shapes.
        /// </summary>
        public override List<_RectangleShape> _getLayoutShapes(bool containTitle)
        {
            var shapes = new List<_RectangleShape>();

            if (this._position() != AxisPosition.none)
            {
                if (this._isEmpty() || this._hasOtherSide())
                {
                    shapes.push(_ShapeBuilder._defaultShapeBuilder._BuildRectangleShapeFromRect(_rectangle()));
                }

                shapes.push(base._getLayoutShapes(containTitle).toArray());
            }

            return shapes;
        }

        /// <summary>
        /// No label shapes when labels have no position. Beyond the base label shapes, a
        /// plugin-built expand policy may add one more rectangle around the labels.
        /// </summary>
        public override List<_RectangleShape> _getLayoutLabelShapes()
        {
            var shapes = new List<_RectangleShape>();

            if (getLabelPosition() == Position.none)
            {
                return shapes;
            }

            shapes.push(base._getLayoutLabelShapes().toArray());

            var expandPolicy = _BuildInAxisLabelExpandPolicyBuilderCollection.defaultBuildInAxisLabelExpandPolicyBuilders()
                ._axisLabelExpandPolicy(this, _definition._option.plugins, _definition._pluginCollection);
            if (expandPolicy == null)
            {
                return shapes;
            }

            var expandRect = expandPolicy._expand(this);
            if (expandRect != null)
            {
                shapes.push(_ShapeBuilder._defaultShapeBuilder._BuildRectangleShapeFromRect(expandRect));
            }

            return shapes;
        }

        /// <summary>
        /// Gives the axis rectangle and, when visible, the title's rotated rectangle, as long as
        /// the axis has a position.
        /// </summary>
        public List<_RectangleShape> _getLayoutLineShapes()
        {
            var shapes = new List<_RectangleShape>();

            if (this._position() != AxisPosition.none)
            {
                shapes.push(_ShapeBuilder._defaultShapeBuilder._BuildRectangleShapeFromRect(_rectangle()));

                var titleView = this._titleView();
                if (titleView != null && titleView._isVisible())
                {
                    shapes.push(titleView._rotatedRectangle());
                }
            }

            return shapes;
        }

        /// <summary>
        /// False when the labels option is null. Otherwise true when an origin is set or the labels
        /// sit on a different side than the axis, as with a horizontal near axis, at the bottom,
        /// whose labels are far, at the top.
        /// </summary>
        public bool _hasOtherSide()
        {
            var origin = _getAcutalOrigin();
            var viewPosition = getViewPosition();
            var labelPosition = getLabelPosition();
            var labels = this._labels();

            if (labels != null)
            {
                if (origin != null || viewPosition == labelPosition)
                {
                    return origin != null;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Only answers on its own z level. Child hits from the base take priority; otherwise a
        /// point inside the axis rectangle counts as a hit on the axis itself, unless the
        /// prediction rejects it.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            var hitTestResult = base._hitTest(point, currentZLevel, prediction);
            if (hitTestResult == null)
            {
                var rect = _rectangle();
                if (rect != null && rect.contains(point))
                {
                    hitTestResult = new HitTestResult(point, this, this, ElementType.axis, null);
                    if (prediction != null && !prediction.predicate(hitTestResult))
                    {
                        return null;
                    }

                    return hitTestResult;
                }
            }

            return hitTestResult;
        }

        /// <summary>
        /// Returns the axis thickness and its parts. The suggested size is consumed in place, part
        /// by part, so each later part sees only the remaining room; line, ticks, labels, group
        /// labels, unit label and title are measured in that order.
        /// </summary>
        public override IAxisViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            double _height;
            bool _isHorizontal = this._orientation() == AxisOrientation.Horizontal;
            // Width is the length along the axis and height the thickness, so vertical axes take
            // the suggested height as their length.
            ISize _size = _isHorizontal ? DrawingFactory.buildSize(suggestedSize.width, 0) : DrawingFactory.buildSize(suggestedSize.height, 0);

            // The scale is refreshed and the recorded label heights cleared so both reflect the
            // current data before anything is measured.
            this._scaleModel._scale._refresh();

            this._axisLabelHeightList.splice(0);

            render.beginTransform();

            _OptionUtility._applyStyleOption(render, this._style());
            _OptionUtility._applyTextStyleOption(render, this._textStyle());

            _height = this._measureLine(render, suggestedSize);
            if (_isHorizontal)
            {
                suggestedSize.height -= _height;
            }
            else
            {
                suggestedSize.width -= _height;
            }

            var _ticksHeight = this._measureTicks(render, suggestedSize);

            if (_isHorizontal)
            {
                suggestedSize.height -= _ticksHeight;
            }
            else
            {
                suggestedSize.width -= _ticksHeight;
            }

            var _labelsSize = (ISize)null;
            double _labelHeight = Utility.cast(0);

            {
                var _pos = this._labels();
                if (_pos != AxisPosition.none)
                {
                    // Labels get padding on both sides across the axis; without a padding option
                    // twice the default is used, otherwise the two relevant sides, a missing one
                    // counting as 0.
                    double _textPadding = Utility.cast(0);
                    {
                        var _labelPadding = this._labelPadding();
                        if (_orientation() == AxisOrientation.Vertical)
                        {
                            var _leftPaddingSize = (_labelPadding == null || _labelPadding.left == null) ? Utility.cast(0) : _labelPadding.left.value;
                            var _rightPaddingSize = (_labelPadding == null || _labelPadding.right == null) ? Utility.cast(0) : _labelPadding.right.value;
                            _textPadding = (_labelPadding == null) ? _definition._getDefaultLabelPadding() * Utility.cast(2) : (_leftPaddingSize + _rightPaddingSize);
                        }
                        else if (_orientation() == AxisOrientation.Horizontal)
                        {
                            var _topPaddingSize = (_labelPadding == null || _labelPadding.top == null) ? Utility.cast(0) : _labelPadding.top.value;
                            var _bottomPaddingSize = (_labelPadding == null || _labelPadding.bottom == null) ? Utility.cast(0) : _labelPadding.bottom.value;
                            _textPadding = (_labelPadding == null) ? _definition._getDefaultLabelPadding() * Utility.cast(2) : (_topPaddingSize + _bottomPaddingSize);
                        }
                    }

                    // Padding is added to the label size across the axis, and to the label height
                    // only when labels took any space, so an axis with empty labels gains no
                    // padding: label height 14 with default padding 4 gives 22.
                    _labelsSize = this._measureLabels(render, suggestedSize);
                    if (_orientation() == AxisOrientation.Horizontal)
                    {
                        _labelHeight += _labelsSize.height;

                        _labelsSize.height +=_textPadding;
                    }
                    else
                    {
                        _labelHeight += _labelsSize.width;
                        _labelsSize.width += _textPadding;
                    }

                    if (_labelHeight > Utility.cast(0))
                    {
                        _labelHeight += _textPadding;
                    }
                }

                if (_isHorizontal)
                {
                    suggestedSize.height -= _labelHeight;
                }
                else
                {
                    suggestedSize.width -= _labelHeight;
                }
            }

            // Group levels are measured in the room left after tick labels, and their recorded
            // heights precede the tick label height pushed below.
            var _groupLabelHeight = this._measureGroupLabels(render, suggestedSize);
            if (_isHorizontal)
            {
                suggestedSize.height -= _groupLabelHeight;
            }
            else
            {
                suggestedSize.width -= _groupLabelHeight;
            }

            var _unitLabelSize = this._measureUnitLabel(render, suggestedSize);
            var _unitLabelLength = _isHorizontal ? _unitLabelSize.height : _unitLabelSize.width;
            if (_isHorizontal)
            {
                suggestedSize.height -= _unitLabelLength;
            }
            else
            {
                suggestedSize.width -= _unitLabelLength;
            }

            var titleSize = this._measureTitle(render, suggestedSize);

            // Appending the tick label height last completes the list that
            // _layoutGroupGridLineViews slices by depth.
            this._axisLabelHeightList.push(_labelHeight);
            render.restoreTransform();

            var _titleLength = _isHorizontal ? titleSize.height : titleSize.width;
            // An empty axis is sized from its line plus the larger of unit label and title length
            // and _emptyAxisHeight, so it keeps a minimum thickness even with nothing to show.
            if (this._isEmpty())
            {
                var _overEmptyLength = _unitLabelLength + _titleLength;
                _size.height = _height + (_overEmptyLength > this._emptyAxisHeight ? _overEmptyLength : this._emptyAxisHeight);
            }
            else
            {
                _size.height = _height + _ticksHeight + _labelHeight + _groupLabelHeight + _unitLabelLength + _titleLength;
            }

            // The breadth excludes labels, group labels and the unit label, leaving line, ticks
            // and title; for example a total of 60 with 30 of label parts leaves 30.
            var _overLabelSize = _labelHeight + _groupLabelHeight + _unitLabelLength;
            var _breadth = _size.height - _overLabelSize;
            // An axis with no position reports a zero size but still returns the breadth, label
            // band, label size and title size it measured.
            return new _AxisViewMetricsResult(this._position() != AxisPosition.none ? _size : DrawingFactory.buildSize(Utility.cast(0), Utility.cast(0)),
                DrawingFactory.buildSize(_size.width, _breadth),
                DrawingFactory.buildSize(_size.width, _overLabelSize),
                _labelsSize,
                titleSize);
        }
    }
}
