/*
 * Builds, lays out, draws and hit-tests one text label for each visible stack cluster of a
 * cartesian plot. _createLabelViews gets the owner's stack clusters from BELROVANClusterLabelUtil.
 * For each one it turns the option's template into text, wraps the text in a _BELROVANLabelShape
 * inside a _BELROVANClusterLabelFrame, and binds radial and rectangular attachment agents to the
 * frame. During layout every frame is laid out, Auto-positioned labels that stick far outside the
 * inner plot area are laid out again, and then each label is shifted back inside the owner's
 * outline rectangle. Drawing and hit testing skip frames that the overlap policy has marked as
 * overlapped.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The _labelViews list filled by _createLabelViews is read by layout, drawing, hit testing and
    /// bounds, and IBoxBounded lets callers query the union of the label boxes.
    /// </summary>
    public class _BelrovanBarCartesianClusterLabelContainerView : _BaseDataLabelContainerView<ICartesianPlotView, IBelrovanDataLabelDefinition, _BELROVANClusterLabelFrame>, IBoxBounded, IQueryInterface
    {
        public _BelrovanBarCartesianClusterLabelContainerView(ICartesianPlotView ownerView, IBelrovanDataLabelDefinition definition) : base(ownerView, definition)
        {
        }
        /// <summary>
        /// Returns an empty list when no stack clusters are found. Clusters that yield no frame,
        /// because they are hidden or have no text, are dropped, so the list can be shorter than
        /// the cluster list.
        /// </summary>
        protected override List<_BELROVANClusterLabelFrame> _createLabelViews()
        {
            List<_BELROVANClusterLabelFrame> labelViews = new List<_BELROVANClusterLabelFrame>();
            List<IStackClusterView> stackClusterViews = BELROVANClusterLabelUtil.extractStackClusterView(_owner);
            if (stackClusterViews != null)
            {
                foreach (IStackClusterView stackClusterView in stackClusterViews)
                {
                    _BELROVANClusterLabelFrame labelView = this.__createLabelView(stackClusterView);
                    if (labelView != null)
                    {
                        labelViews.push(labelView);
                    }
                }
            }
            return labelViews;
        }
        private _BELROVANClusterLabelFrame __createLabelView(IStackClusterView view)
        {
            // A new default formatter is built for every cluster from the definition's plugin
            // collection, with no explicit format argument.
            IStringFormatting format = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _definition._pluginCollection);
            return this.__createLabelView_(view, format);
        }
        private _BELROVANClusterLabelFrame __createLabelView_(IStackClusterView view, IStringFormatting format)
        {
            // A hidden cluster gets no label at all rather than a hidden label.
            if (view._visible() == false)
            {
                return null;
            }
            Options.IGCESDataLabelOption option = _definition._getBelrovanDataLabelOption();
            string label = this.__formatClusterLabel(view, option, format);
            // A null label means template evaluation gave no text, and the cluster gets no frame.
            if (label == null)
            {
                return null;
            }
            IGCESLabelShapePrototype shape = this.__createLabelShape(label, option);
            _BELROVANClusterLabelFrame labelView = this.__createLabelFrame(view._plotView(), label, shape, option);
            if (labelView != null)
            {
                // The radial and the rectangular agent share the same cluster, option and shape,
                // and the frame is anchored to the cluster through this manager.
                IAttachmentAgentManager attachmentAgentManager = new _AttachmentAgentManager(new _BELROVANRadialClusterAttachmentAgent(view, option, shape), new _BELROVANRectClusterAttachmentAgent(view, option, shape));
                if (shape == null || attachmentAgentManager == null)
                {
                    return null;
                }
                labelView._bind(attachmentAgentManager);
            }
            return labelView;
        }
        private string __formatClusterLabel(IStackClusterView view, Options.IGCESDataLabelOption option, IStringFormatting format)
        {
            // A missing template is treated as empty. The template is parsed again on every call
            // and evaluated against a proxy that exposes the cluster through the formatter.
            string template = option.template == null ? "" : option.template;
            _TemplateSyntaxEngine engine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            ITemplateSyntaxExpression syntaxExpression = engine.parse(template);
            _ClusterLabelTextProxy labelTextProxy = new _ClusterLabelTextProxy(view, format);
            // Custom plugins come from the owner plot's config option, while the formatter above
            // was built from the data label definition's plugin collection.
            List<Options.IConfigPluginOption> costomPlugins = _owner._getDefinition()._plotConfigOption.plugins;
            PluginCollection pluginCollection = _owner._getDefinition()._pluginCollection;
            string content_ = engine.evaluate(syntaxExpression, labelTextProxy, costomPlugins, pluginCollection);
            List<string> transformedTexts = this.__transformText(content_);
            if (transformedTexts != null && transformedTexts.Count > 0)
            {
                // Lines are joined again with no separator, so a template result of "a\nb" becomes
                // "ab" once each line's string objects are flattened.
                return transformedTexts.join("");
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Splits the text on newlines, parses each line into string objects, and replaces the line
        /// with the concatenated values of those objects. A null input gives an empty list.
        /// </summary>
        private List<string> __transformText(string label)
        {
            List<string> labels = new List<string>();
            if (label != null)
            {
                labels = label.split("\n");
                for (var i = 0; i < labels.Count; i++)
                {
                    List<IStringObject> so = StringObject._parse(labels.get(i));
                    string temp = "";
                    foreach (IStringObject item in so)
                    {
                        temp += item.value;
                    }
                    labels.set(i, temp);
                }
            }
            return labels;
        }
        private _BELROVANClusterLabelFrame __createLabelFrame(IPlotView plotView, string text, IGCESLabelShapePrototype shape, Options.IGCESDataLabelOption labelOption)
        {
            _BELROVANClusterLabelFrame labelFrame = new _BELROVANClusterLabelFrame(plotView, text, labelOption);
            // The offset is applied only when the option's offset parses to a coordinate;
            // otherwise the frame keeps its own x and y offsets.
            ICoordinateValue offset = AnnotationLib._parseCoordinateValue(labelOption.offset);
            labelFrame._setContent(shape);
            if (offset != null)
            {
                labelFrame.xOffset = offset.x;
                labelFrame.yOffset = offset.y;
            }
            // A shape content value in the option replaces the frame's shape.
            if (labelOption.shape != null && labelOption.shape.content != null)
            {
                labelFrame.shape = labelOption.shape.content;
            }
            return labelFrame;
        }
        private IGCESLabelShapePrototype __createLabelShape(string text, Options.IGCESDataLabelOption labelOption)
        {
            // Text style and alignment come from the inherited helpers, and the option's style
            // becomes the background style.
            _BELROVANLabelShape labelShape = new _BELROVANLabelShape(text, _buildTextStyle(labelOption), _getTextAlignment(labelOption));
            labelShape.backgroundStyle = labelOption.style;
            if (labelOption.shape != null && labelOption.shape.labelCenter != null)
            {
                // labelCenter and shapeScale are read as lists, with index 0 passed as the first
                // argument and index 1 as the second.
                labelShape._setShapeLocation(labelOption.shape.labelCenter.get(0), labelOption.shape.labelCenter.get(1));
            }
            if (labelOption.shape != null && labelOption.shape.shapeScale != null)
            {
                labelShape._setShapeScale(labelOption.shape.shapeScale.get(0), labelOption.shape.shapeScale.get(1));
            }
            labelShape._position(labelOption.position);
            return labelShape;
        }
        /// <summary>
        /// The order matters. Each frame needs its first layout before the overflow pass reads its
        /// bounding rectangle, and the clamp into the outline runs last so that it works on the
        /// final positions.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            foreach (_BELROVANClusterLabelFrame label in _labelViews)
            {
                label._layoutLabel(render, context);
            }
            __onLayoutOverflow(render, _owner, _labelViews, context);
            __onLayoutClusterOverlap(render, _owner, _labelViews, context);
        }
        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (context._renderLabel)
            {
                // The overlap policy runs first and marks the frames. Frames whose overlap is true
                // are not rendered, while null or false are drawn, and nothing is drawn unless the
                // context asks for labels.
                _getOverlapPolicy()._applyOverlap(this);
                foreach (_BELROVANClusterLabelFrame labelView in _labelViews)
                {
                    bool? overlap = labelView._getOverlap();
                    if (overlap.HasValue && overlap.Value)
                    {
                        continue;
                    }
                    labelView._render(render, context);
                }
            }
        }
        /// <summary>
        /// Answers only at this view's own z level. Frames are tried in reverse order on a copy of
        /// the list, so the label drawn last, on top, wins and _labelViews keeps its order.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel)
            {
                return null;
            }
            foreach (_BELROVANClusterLabelFrame labelFrame in _labelViews.concat().reverse())
            {
                if (labelFrame != null)
                {
                    bool? overlap = labelFrame._getOverlap();
                    if (overlap.HasValue && overlap.Value)
                    {
                        continue;
                    }
                    var result = labelFrame._hitTest(point, currentZLevel, prediction);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Unions the boxes of the visible frames that expose IBoxBounded, and returns null when
        /// none do.
        /// </summary>
        public override IRectangle _getBoundingRectangle()
        {
            List<IRectangle> rs = new List<IRectangle>();
            foreach (_BELROVANClusterLabelFrame labelFrame in _labelViews)
            {
                if (labelFrame._isVisible())
                {
                    IBoxBounded box = labelFrame.queryInterface("IBoxBounded") as IBoxBounded;
                    if (box != null)
                    {
                        rs.push(box._getBoundingRectangle());
                    }
                }
            }
            if (rs.Count > 0)
            {
                return _RectangleUtility._unionOfRectangles(rs.toArray());
            }
            return null;
        }
        /// <summary>
        /// Checks only frames whose option position is Auto. With swapped axes it tests the left
        /// and right edges, otherwise the top and bottom edges, each with a 50-unit tolerance. For
        /// example, a label top at -60 against a plot top of 0 overflows by 60, which is more than
        /// 50, so the label is laid out again with Auto position.
        /// </summary>
        private void __onLayoutOverflow(IRender render, ICartesianPlotView owerView, List<_BELROVANClusterLabelFrame> labelFrames, IRenderContext context)
        {
            IRectangle desireLabelRect;
            IRectangle plotRect = context._innerPlotAreaRect;
            // With no inner plot area in the context, the overflow pass is skipped.
            if (plotRect == null)
            {
                return;
            }
            var gaps = new List<double> { 50, 50, 50, 50 };
            bool swaped = owerView._isSwapedAxes();
            foreach (_BELROVANClusterLabelFrame label in labelFrames)
            {
                if (label.option.position != Options.BELROVANPosition.Auto)
                {
                    continue;
                }
                desireLabelRect = label._getBoundingRectangle();
                if (desireLabelRect == null)
                {
                    continue;
                }
                bool flag = false;
                if (swaped)
                {
                    if (plotRect.left - desireLabelRect.left > gaps.get(0) || desireLabelRect.right - plotRect.right > gaps.get(1))
                    {
                        flag = true;
                    }
                }
                else
                {
                    if (plotRect.top - desireLabelRect.top > gaps.get(0) || desireLabelRect.bottom - plotRect.bottom > gaps.get(2))
                    {
                        flag = true;
                    }
                }
                if (flag)
                {
                    IRotatableLabelShapePrototype shape = (IRotatableLabelShapePrototype)label._getContent();
                    shape._position(Options.BELROVANPosition.Auto);
                    label._layoutLabel(render, context);
                    shape._position(Options.BELROVANPosition.Auto);
                }
            }
        }
        /// <summary>
        /// Shifts each label so that it lies inside the owner's outline rectangle, with top
        /// overflow taking precedence over bottom and left over right. For example, a bound from 95
        /// to 115 against an outline right of 100 gives an xOffset of -15, and a label larger than
        /// the outline ends up aligned to the top or left edge.
        /// </summary>
        private void __onLayoutClusterOverlap(IRender render, ICartesianPlotView owerView, List<_BELROVANClusterLabelFrame> labelFrames, IRenderContext context)
        {
            IRectangle plotRect = owerView._getOutlineRectangle();
            if (plotRect == null)
            {
                return;
            }
            foreach (_BELROVANClusterLabelFrame labelFrame in labelFrames)
            {
                IRectangle bound = labelFrame._getBoundingRectangle();
                if (bound != null)
                {
                    double xOffset = 0;
                    double yOffset = 0;
                    if (bound.top < plotRect.top)
                    {
                        yOffset = (double)(plotRect.top - bound.top);
                    }
                    else if (bound.bottom > plotRect.bottom)
                    {
                        yOffset = (double)(plotRect.bottom - bound.bottom);
                    }
                    if (bound.left < plotRect.left)
                    {
                        xOffset = (double)(plotRect.left - bound.left);
                    }
                    else if (bound.right > plotRect.right)
                    {
                        xOffset = (double)(plotRect.right - bound.right);
                    }
                    labelFrame._translate(xOffset, yOffset);
                }
            }
        }
        public override Options.OverlappingLabels _getOverlappingLabels()
        {
            Options.OverlappingLabels policy = _definition._getDataLabelOption().overlappingLabels;
            // The policy is read from _getDataLabelOption, and an unset value of zero falls back
            // to Hide.
            if (policy == 0)
            {
                return Options.OverlappingLabels.Hide;
            }
            return policy;
        }
        /// <summary>
        /// "IBoxBounded" returns this view, "IBoxBounded._pack" returns a packed wrapper, and any
        /// other name yields null.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IBoxBounded")
            {
                return this;
            }
            else if (name == "IBoxBounded._pack")
            {
                return BoxBounded._pack(this);
            }
            return null;
        }
    }
}
