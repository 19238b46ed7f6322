/*
 * Builds, lays out, draws and hit-tests one text label for each visible stack cluster of a
 * cartesian plot. _createLabelViews gets the owner's stack cluster views from
 * _BelrovanClusterLabelUtility. For each cluster it renders a template into text, wraps the text
 * in a label shape and frame, and binds an attachment manager that holds a radial and a rect
 * cluster agent. Layout runs in three steps: it lays out every frame, lays out again as Inside any
 * Outside label that overflows the inner plot area, and then shifts labels back into the owner's
 * outline rectangle. Drawing and hit testing both skip frames whose overlap flag is true once the
 * overlap policy has run.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanBarCartesianClusterLabelContainerView<TOwnerView, TOption, TDefinition> : _BaseDataLabelContainerView<TOwnerView, TOption, TDefinition, _BELROVANClusterLabelFrame>, IBoxBounded, IQueryInterface where TOwnerView : class, ICartesianPlotView where TOption : class, IGCESDataLabelOption where TDefinition : class, IDataLabelDefinition, IWithOption<TOption>
    {
        public _BelrovanBarCartesianClusterLabelContainerView(TOwnerView owner, TDefinition definition) : base(owner, definition)
        {
        }
        /// <summary>
        /// Returns an empty list, never null, when the utility finds no cluster views. Clusters
        /// that are invisible or produce no text are left out, so the result can be shorter than
        /// the cluster list.
        /// </summary>
        protected override List<_BELROVANClusterLabelFrame> _createLabelViews()
        {
            List<_BELROVANClusterLabelFrame> list = new List<_BELROVANClusterLabelFrame>();
            List<IStackClusterView> list2 = _BelrovanClusterLabelUtility.extractStackClusterView(this._owner);
            bool flag = list2 != null;
            if (flag)
            {
                foreach (IStackClusterView view in list2)
                {
                    _BELROVANClusterLabelFrame item = this._createClusterLabel(view);
                    bool flag2 = item != null;
                    if (flag2)
                    {
                        list.push(new _BELROVANClusterLabelFrame[]{ item });
                    }
                }
            }
            return list;
        }
        private _BELROVANClusterLabelFrame _createClusterLabel(IStackClusterView clusterView)
        {
            // The formatter comes from the default built-in string format builders, with a null
            // format argument and the definition's plugin collection, and it is rebuilt for every
            // cluster.
            IStringFormatting stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._definition._pluginCollection);
            return this._createClusterLabel(clusterView, stringFormatting);
        }
        private _BELROVANClusterLabelFrame _createClusterLabel(IStackClusterView clusterView, IStringFormatting formatting)
        {
            // An invisible cluster gets no frame at all, not a hidden one, so it takes no part in
            // layout, overlap or hit testing.
            bool flag = !clusterView._visible();
            _BELROVANClusterLabelFrame result;
            if (flag)
            {
                result = null;
            }
            else
            {
                IGCESDataLabelOption option = (IGCESDataLabelOption)this._getOption();
                // A null text drops the cluster too, which happens when the evaluated template
                // yields no pieces.
                string str = this._buildLabelText(clusterView, option, formatting);
                bool flag2 = str == null;
                if (flag2)
                {
                    result = null;
                }
                else
                {
                    IGCESLabelShapePrototype content = this._createLabelShape(str, option);
                    // The frame is tied to the cluster's own plot view, not to the owner passed to
                    // the container.
                    _BELROVANClusterLabelFrame labelFrame = this._createLabelFrame(clusterView._plotView(), str, content, option);
                    bool flag3 = labelFrame != null;
                    if (flag3)
                    {
                        // The manager holds two agents, radial first and rect second, and both
                        // share the same shape content and option.
                        IAttachmentAgentManager manager = new _AttachmentAgentManager(new _AttachmentAgent[]{ new _BELROVANRadialClusterAttachmentAgent(clusterView, option, content), new _BELROVANRectClusterAttachmentAgent(clusterView, option, content) });
                        // A null shape throws away the frame already built and returns null, so no
                        // unbound frame reaches the label list.
                        bool flag4 = content == null || manager == null;
                        if (flag4)
                        {
                            return null;
                        }
                        labelFrame._bind(manager);
                    }
                    result = labelFrame;
                }
            }
            return result;
        }
        private string _buildLabelText(IStackClusterView clusterView, IGCESDataLabelOption option, IStringFormatting formatting)
        {
            // The default template is AnnotationDefaults.content, then two spaces and a {{y}}
            // placeholder in parentheses. It is used only when option.template is null.
            string text = AnnotationDefaults.content + "  ({{y}})";
            string text2 = option.template == null ? text : option.template;
            _TemplateSyntaxEngine engine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            ITemplateSyntaxExpression templateExpression = engine.parse(text2);
            // The proxy supplies placeholder values from the cluster view, formatted through the
            // given formatter.
            _ClusterLabelTextProxy item = new _ClusterLabelTextProxy(clusterView, formatting);
            // Plugins and the plugin collection for evaluation come from the owner's plot
            // definition, while the formatter above used this container's definition.
            List<IConfigPluginOption> plugins = this._owner._getPlotDefinition()._plotConfigOption.plugins;
            PluginCollection pluginCollection = this._owner._getPlotDefinition()._pluginCollection;
            string content = engine.evaluate(templateExpression, item, plugins, pluginCollection);
            // The evaluated text is split on single spaces, each piece is normalised, and the
            // pieces are joined with two spaces, so "A B" becomes "A  B".
            List<string> list = this._splitLabelText(content);
            if (list != null && list.Count > 0)
            {
                return list.join("  ");
            }
            // Null is returned only for an empty piece list, which _splitLabelText gives when
            // evaluation returned null.
            return null;
        }
        /// <summary>
        /// Each space-separated piece is replaced in place by the concatenated values of the
        /// objects _StringObject._parse returns for it. Null content gives an empty list, which
        /// makes the caller return null text.
        /// </summary>
        private List<string> _splitLabelText(string content)
        {
            List<string> list = new List<string>();
            bool flag = content == null;
            if (flag)
            {
                return list;
            }
            list = content.split(" ");
            for (int num = 0; num < list.Count; num++)
            {
                List<IStringObject> list2 = _StringObject._parse(list.get(num));
                string text = "";
                List<IStringObject>.Enumerator enumerator = list2.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        IStringObject current = enumerator.Current;
                        text += current.value;
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
                list.set(num, text);
            }
            return list;
        }
        private _BELROVANClusterLabelFrame _createLabelFrame(IPlotView plotView, string text, IGCESLabelShapePrototype content, IGCESDataLabelOption option)
        {
            _BELROVANClusterLabelFrame labelFrame = new _BELROVANClusterLabelFrame(plotView, text, option);
            labelFrame._setContent(content);
            // The offset is copied onto the frame only when option.offset parses to a coordinate
            // value. Otherwise the frame keeps its own default offsets.
            ICoordinateValue offset = _AnnotationLib._parseCoordinateValue(option.offset);
            bool flag = offset != null;
            if (flag)
            {
                labelFrame.xOffset = offset.x;
                labelFrame.yOffset = offset.y;
            }
            // The frame's shape is overridden only when option.shape and its content are both
            // non-null.
            bool flag2 = option.shape == null;
            if (!flag2)
            {
                bool flag3 = option.shape.content == null;
                if (!flag3)
                {
                    labelFrame.shape = option.shape.content;
                }
            }
            return labelFrame;
        }
        private IGCESLabelShapePrototype _createLabelShape(string text, IGCESDataLabelOption option)
        {
            // Text style and alignment come from the option through the base container's helpers,
            // and the background style is copied from option.style.
            _BELROVANLabelShape belroVanLabelShape = new _BELROVANLabelShape(text, this._buildTextStyle(option), this._getTextAlignment(option));
            belroVanLabelShape.backgroundStyle = option.style;
            bool flag = option.shape != null;
            if (flag)
            {
                bool flag2 = option.shape.labelCenter != null;
                if (flag2)
                {
                    // labelCenter is read as a two-element list, and its items 0 and 1 are passed
                    // as the shape location. shapeScale below is read the same way for the scale.
                    belroVanLabelShape._setShapeLocation(option.shape.labelCenter.get(0), option.shape.labelCenter.get(1));
                }
            }
            bool flag3 = option.shape != null;
            if (flag3)
            {
                bool flag4 = option.shape.shapeScale != null;
                if (flag4)
                {
                    belroVanLabelShape._setShapeScale(option.shape.shapeScale.get(0), option.shape.shapeScale.get(1));
                }
            }
            // The position from the option is set last, after location and scale.
            belroVanLabelShape._position(option.position);
            return belroVanLabelShape;
        }
        /// <summary>
        /// Each frame must be laid out before the two correction passes read its bounding
        /// rectangle. The overflow pass runs before the outline pass, so a label that was laid out
        /// again as Inside is still pulled into the outline afterwards.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            using (List<_BELROVANClusterLabelFrame>.Enumerator enumerator = this._labelViews.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current._layoutLabel(render, context);
                }
            }
            this._moveOverflowingLabelsInside(render, this._owner, this._labelViews, context);
            this._keepLabelsInOutline(render, this._owner, this._labelViews, context);
        }
        protected override void _drawView(IRender render, IRenderContext context)
        {
            // When the context turns label rendering off, nothing is drawn and the overlap policy
            // is not applied either.
            bool renderLabel = context._renderLabel;
            if (renderLabel)
            {
                // The overlap policy runs on every draw, before frames are visited, and sets the
                // flags checked below. A frame whose flag is still null is drawn, just like one
                // flagged false.
                this._getOverlapPolicy()._applyOverlap(this);
                using (List<_BELROVANClusterLabelFrame>.Enumerator enumerator = this._labelViews.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        _BELROVANClusterLabelFrame current = enumerator.Current;
                        bool? overlap = current._getOverlap();
                        bool flag = !overlap.HasValue || !overlap.Value;
                        if (flag)
                        {
                            current._render(render, context);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Answers only at this view's own z level. Frames are tried in reverse order on a copy of
        /// the list, so the label drawn last, and so on top, wins. Null frames and frames flagged
        /// as overlapping are skipped, while frames with no flag are still tested.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            bool flag = this._zLevel != currentZLevel;
            IHitTestResult result;
            if (flag)
            {
                result = null;
            }
            else
            {
                using (List<_BELROVANClusterLabelFrame>.Enumerator enumerator = this._labelViews.concat().reverse().GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        _BELROVANClusterLabelFrame current = enumerator.Current;
                        bool flag2 = current != null;
                        if (flag2)
                        {
                            bool? overlap = current._getOverlap();
                            bool flag3 = !overlap.HasValue;
                            if (!flag3)
                            {
                                overlap = current._getOverlap();
                                bool flag4 = overlap.Value;
                                if (flag4)
                                {
                                    continue;
                                }
                            }
                            IHitTestResult hitTestResult = current._hitTest(point, currentZLevel, prediction);
                            bool flag5 = hitTestResult != null;
                            if (flag5)
                            {
                                return hitTestResult;
                            }
                        }
                    }
                }
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Returns the union of the bounding rectangles of visible frames that expose IBoxBounded.
        /// It returns null when no frame qualifies, including when there are no labels.
        /// </summary>
        public override IRectangle _getBoundingRectangle()
        {
            List<IRectangle> list = new List<IRectangle>();
            using (List<_BELROVANClusterLabelFrame>.Enumerator enumerator = this._labelViews.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    _BELROVANClusterLabelFrame current = enumerator.Current;
                    bool flag = !current._isVisible();
                    if (!flag)
                    {
                        IBoxBounded boxBounded = current.queryInterface("IBoxBounded") as IBoxBounded;
                        bool flag2 = boxBounded != null;
                        if (flag2)
                        {
                            list.push(new IRectangle[]{ boxBounded._getBoundingRectangle() });
                        }
                    }
                }
            }
            bool flag3 = list.Count > 0;
            IRectangle result;
            if (flag3)
            {
                result = _RectangleUtility._unionOfRectangles(list.toArray());
            }
            else
            {
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Only labels whose option position is Outside are checked, and the pass does nothing
        /// without an inner plot area rectangle. The four margins are read as top 0, right 1,
        /// bottom 2 and left 3. With all margins zero, any overflow counts: for an inner top of 10
        /// and a label top of 4, 10 - 4 = 6 &gt; 0. With swapped axes only left and right overflow
        /// is tested, otherwise only top and bottom.
        /// </summary>
        private void _moveOverflowingLabelsInside(IRender render, TOwnerView owner, List<_BELROVANClusterLabelFrame> labels, IRenderContext context)
        {
            IRectangle innerPlotAreaRect = context._innerPlotAreaRect;
            if (innerPlotAreaRect == null)
            {
                return;
            }
            List<double> list = new List<double>
            {
                0.0,
                0.0,
                0.0,
                0.0
            };
            bool swapAxes = owner._getSwapAxes();
            using (List<_BELROVANClusterLabelFrame>.Enumerator enumerator = labels.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    _BELROVANClusterLabelFrame label = enumerator.Current;
                    bool flag = label.option.position != BELROVANPosition.Outside;
                    if (flag)
                    {
                        continue;
                    }
                    IRectangle rectangle = label._getBoundingRectangle();
                    bool flag2 = rectangle == null;
                    if (flag2)
                    {
                        continue;
                    }
                    bool overflow = false;
                    if (swapAxes)
                    {
                        overflow = innerPlotAreaRect.left - rectangle.left > list.get(3) || rectangle.right - innerPlotAreaRect.right > list.get(1);
                    }
                    else
                    {
                        overflow = innerPlotAreaRect.top - rectangle.top > list.get(0) || rectangle.bottom - innerPlotAreaRect.bottom > list.get(2);
                    }
                    if (overflow)
                    {
                        ((IRotatableLabelShapePrototype)label._getContent())._position(BELROVANPosition.Inside);
                        label._layoutLabel(render, context);
                        ((IRotatableLabelShapePrototype)label._getContent())._position(BELROVANPosition.Outside);
                    }
                }
            }
        }
        /// <summary>
        /// Each label with a bounding rectangle is moved by the least amount that brings its top or
        /// bottom, and its left or right, back inside the owner's outline. Top is checked before
        /// bottom and left before right. For an outline of top 0 and bottom 100, a label spanning
        /// -5 to 20 moves down by 5, and a label whose right is 110 against an outline right of 100
        /// moves by -10. Labels already inside are translated by (0, 0), and the pass does nothing
        /// when the outline is null.
        /// </summary>
        private void _keepLabelsInOutline(IRender render, TOwnerView owner, List<_BELROVANClusterLabelFrame> labels, IRenderContext context)
        {
            // num is reset for each label below, so its outer declaration carries no value between
            // labels.
            double num = 0.0;
            IRectangle outlineRectangle = owner._getOutlineRectangle();
            bool flag = outlineRectangle == null;
            if (!flag)
            {
                using (List<_BELROVANClusterLabelFrame>.Enumerator enumerator = labels.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        _BELROVANClusterLabelFrame current = enumerator.Current;
                        IRectangle rectangle = current._getBoundingRectangle();
                        bool flag2 = rectangle == null;
                        if (!flag2)
                        {
                            double num2 = 0.0;
                            num = 0.0;
                            if (rectangle.top < outlineRectangle.top)
                            {
                                num = outlineRectangle.top - rectangle.top;
                            }
                            else if (rectangle.bottom > outlineRectangle.bottom)
                            {
                                num = outlineRectangle.bottom - rectangle.bottom;
                            }
                            if (rectangle.left < outlineRectangle.left)
                            {
                                num2 = outlineRectangle.left - rectangle.left;
                            }
                            else if (rectangle.right > outlineRectangle.right)
                            {
                                num2 = outlineRectangle.right - rectangle.right;
                            }
                            current._translate(num2, num);
                        }
                    }
                }
            }
        }
        public override OverlappingLabels _getOverlappingLabels()
        {
            // Auto is resolved to Hide for these cluster labels, and any other setting is returned
            // unchanged.
            OverlappingLabels overlappingLabels = this._getOption().overlappingLabels;
            bool flag = overlappingLabels == OverlappingLabels.Auto;
            OverlappingLabels result;
            if (flag)
            {
                result = OverlappingLabels.Hide;
            }
            else
            {
                result = overlappingLabels;
            }
            return result;
        }
        /// <summary>
        /// Returns this container for the name in AnnotationDefaults.connector, a packed
        /// IBoxBounded wrapper for "IBoxBounded", and null for any other name.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            bool flag = name == AnnotationDefaults.connector;
            IQueryInterface result;
            if (flag)
            {
                result = this;
            }
            else
            {
                bool flag2 = name == "IBoxBounded";
                if (flag2)
                {
                    result = _BoxBounded._pack(this);
                }
                else
                {
                    result = null;
                }
            }
            return result;
        }
    }
}
