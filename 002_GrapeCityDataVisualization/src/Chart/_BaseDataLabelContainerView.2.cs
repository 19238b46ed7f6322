/*
 * Manages the data labels of one plot, drawn as one container element. `useData` builds the label
 * list through the subclass, `_layout` resets overlap state before the subclass positions the
 * labels, and `_drawView` applies the overlap policy and then renders only the labels left
 * unmarked. Hit testing and bounds use the same list and skip overlapped or invisible labels. The
 * overlap policy and the element id are created on first use and then cached for the life of the
 * container.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseDataLabelContainerView<TOwnerView, TDefinition, TLabelView> : _BaseView<TOwnerView>, IDataLabelContainerView, IBoxBounded
        where TOwnerView : IPlotView
        where TDefinition : IDataLabelDefinition
        where TLabelView : IOverlapLabelView
    {
        /// <summary>
        /// The label definition this container was built from; it supplies the label option and the
        /// scope used for the id.
        /// </summary>
        protected readonly TDefinition _definition;

        /// <summary>
        /// Rebuilt by `useData`; it holds an empty list until then, so drawing, hit testing and
        /// bounds find nothing.
        /// </summary>
        protected List<TLabelView> _labelViews;

        private string _elementId;
        private ILabelViewOverlapPolicy _overlapPolicy;

        public _BaseDataLabelContainerView(TOwnerView owner, TDefinition definition) : base(owner)
        {
            _definition = definition;
            _labelViews = new List<TLabelView>();
            _overlapPolicy = null;
        }

        /// <summary>
        /// Builds the policy from `_getOverlappingLabels` on the first call only, so later changes
        /// to that option do not replace the cached policy.
        /// </summary>
        protected ILabelViewOverlapPolicy _getOverlapPolicy()
        {
            if (_overlapPolicy == null)
            {
                _overlapPolicy = _createOverlapPolicy(_getOverlappingLabels());
            }

            return _overlapPolicy;
        }
        /// <summary>
        /// Overlap is applied just before drawing, after `_layout` has reset it, so each draw
        /// judges overlap against the current positions.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (context._renderLabel)
            {
                _getOverlapPolicy()._applyOverlap(this);

                foreach (var labelView in _labelViews)
                {
                    var overlap = labelView._getOverlap();
                    if (overlap == null || !overlap.Value)
                    {
                        labelView._render(render, context);
                    }
                }
            }
        }

        /// <summary>
        /// Labels are tested in reverse list order, so the label drawn last, which is on top, wins.
        /// Overlapped labels cannot be hit, and a z-level other than the container's returns null
        /// at once.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            foreach (var labelView in _labelViews.concat().reverse())
            {
                if (labelView != null)
                {
                    {
                        var overlap = labelView._getOverlap();
                        if (overlap == null || !overlap.Value)
                        {
                            var result = labelView._hitTest(point, currentZLevel, prediction);
                            if (result != null)
                            {
                                return result;
                            }
                        }
                    }
                }
            }
            return null;
        }

        protected abstract List<TLabelView> _createLabelViews();

        /// <summary>
        /// Starts from an empty style with text fill and font size set to empty strings, then
        /// applies the data visualization config text style, the plot config text style and finally
        /// the label option's text style.
        /// </summary>
        protected IStyle _buildTextStyle(IDataLabelOption option)
        {
            IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            style.textFill = "";
            style.fontSize = "";
            _OptionUtility._applyTextStyleOption(style, _getPlotView()._getDefinition()._getDvConfigOption().textStyle);
            _OptionUtility._applyTextStyleOption(style, _getPlotView()._getDefinition()._plotConfigOption.textStyle);

            _OptionUtility._applyTextStyleOption(style, option.textStyle);

            return style;
        }

        /// <summary>
        /// Looks for an alignment in the label option, then the plot config, then the data
        /// visualization config, and uses Center if none of them sets one.
        /// </summary>
        protected HAlign _getTextAlignment(IDataLabelOption option)
        {
            var plotDefinition = _getPlotView()._getDefinition();

            var alignment = option.textStyle == null ? default(HAlign?) : option.textStyle.alignment;

            if (alignment == null)
            {
                if (plotDefinition._plotConfigOption.textStyle != null)
                {
                    alignment = plotDefinition._plotConfigOption.textStyle.alignment;
                }
            }

            if (alignment == null)
            {
                if (plotDefinition._getDvConfigOption().textStyle != null)
                {
                    alignment = plotDefinition._getDvConfigOption().textStyle.alignment;
                }
            }

            if (alignment == null)
            {
                alignment = HAlign.Center;
            }
            return alignment.Value;
        }

        /// <summary>
        /// Hashes "FDL:" plus the option scope plus this definition's index in the owner's list.
        /// For example, scope "a" at index 2 hashes "FDL:a2", so two label definitions with the
        /// same scope still get different ids.
        /// </summary>
        protected string _createIdentityContent()
        {
            var index = _owner._getDefinition()._dataLabelDefinitions().indexOf(_definition).toString();

            var definition = _definition;
            var scope = definition._getDataLabelOption().scope + index;

            return _Utility._hashCode("FDL:" + scope);
        }

        /// <summary>
        /// Show, or the enum's default value, selects `_DataLabelViewHideOverlapPolicy`. Hide
        /// selects `_DataLabelViewHideAllOverlapPolicy`. Any other value selects
        /// `_LabelViewShowOverlapPolicy`.
        /// </summary>
        protected virtual ILabelViewOverlapPolicy _createOverlapPolicy(OverlappingLabels overlappingLabels)
        {
            if ((overlappingLabels == OverlappingLabels.Show || overlappingLabels == default(OverlappingLabels)))
            {
                return new _DataLabelViewHideOverlapPolicy();
            }

            if (overlappingLabels == OverlappingLabels.Hide)
            {
                return new _DataLabelViewHideAllOverlapPolicy();
            }

            return new _LabelViewShowOverlapPolicy();
        }

        public IDataLabelDefinition _getDataLabelDefinition()
        {
            return _definition;
        }

        public virtual OverlappingLabels _getOverlappingLabels()
        {
            var definition = _definition;
            return definition._getDataLabelOption().overlappingLabels;
        }

        public void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context) where TContext : class, ITraverseContext
        {
            _TraverseUtility._traverseArrayWithTraverseContext(callback, _labelViews, context, false);
        }

        public IPlotView _getPlotView()
        {
            return _owner;
        }

        public virtual OverlayDisplay _getOverlayDisplay()
        {
            return OverlayDisplay.Front;
        }

        /// <summary>
        /// The reset must come before `_layoutContent` so overlap flags from an earlier layout do
        /// not carry over.
        /// </summary>
        public virtual void _layout(IRender render, IRenderContext context)
        {
            _getOverlapPolicy()._resetOverlap(this);
            _layoutContent(render, context);
        }

        /// <summary>
        /// Replaces the label list outright; the cached overlap policy and id are kept.
        /// </summary>
        public void useData()
        {
            _labelViews = _createLabelViews();
        }

        /// <summary>
        /// Combines the bounds of the visible labels that expose IBoxBounded, and returns null when
        /// there are none.
        /// </summary>
        public virtual IRectangle _getBoundingRectangle()
        {
            var rectangles = new List<IRectangle>();

            foreach (var labelView in this._labelViews)
            {
                if (labelView._isVisible())
                {
                    var boundedLabelView = labelView.queryInterface("IBoxBounded") as IBoxBounded;
                    if (boundedLabelView != null)
                    {
                        rectangles.push(boundedLabelView._getBoundingRectangle());
                    }
                }
            }

            if (rectangles.Count > 0)
            {
                return _RectangleUtility._unionOfRectangles(rectangles.toArray());
            }

            return null;
        }

        /// <summary>
        /// Combines the owner's id with the hashed identity content and caches the result after the
        /// first call.
        /// </summary>
        public string _id()
        {
            if (_elementId == null)
            {
                _elementId = _owner._id() + _createIdentityContent();
            }

            return _elementId;
        }

        public IOption option => _definition._getDataLabelOption();
        public ElementType type => ElementType.Container;
        public IViewModel parent => _owner;

        /// <summary>
        /// Answers only the two names checked here and returns null for every other name.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IPlotAdditionView")
            {
                return this;
            }
            else if (name == "IBoxBounded")
            {
                return BoxBounded._pack(this);
            }
            return null;
        }

        protected abstract void _layoutContent(IRender render, IRenderContext context);
    }
}
