/*
 * Builds, lays out and draws the text labels for the nodes of a Sankey plot. Label views come from
 * walking the owning plot's node views: an internally created text builder produces each node's
 * text from its text option, and the view builder passed to the constructor turns that text into a
 * label view. Layout and drawing then loop over the resulting label views, and drawing happens
 * only when the render context asks for labels.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _SankeyNodeLabelContainerView用于处理节点文本的容器，具体实现根据plotView来确定。
    /// </summary>
    public class _SankeyNodeLabelContainerView<TOwnerView, TOption, TDefinition>
        : _BaseDataLabelContainerView<TOwnerView, TOption, TDefinition, ISankeyNodeLabelView>
        where TOwnerView : class, ISankeyPlotView
        where TOption : class, Options.IDataLabelOption
        where TDefinition : class, ISankeyNodeLabelDefinition, Options.IWithOption<TOption>
    {
        //文本构建和视图构建服务
        private ISankeyNodeLabelViewBuilder _nodeLabelViewBuilder;
        /// <summary>
        /// Always created in the constructor, so unlike the view builder it cannot be supplied by
        /// the caller.
        /// </summary>
        private ISankeyNodeLabelTextBuilder _nodeLabelTextBuilder;

        /// <summary>
        /// 构造函数
        /// </summary>
        public _SankeyNodeLabelContainerView(TOwnerView plotView, TDefinition definition,
            ISankeyNodeLabelViewBuilder nodeLabelViewBuilder)
            : base(plotView, definition)
        {
            this._nodeLabelViewBuilder = nodeLabelViewBuilder;
            this._nodeLabelTextBuilder = new _SankeyNodeLabelTextBuilder();
        }

        protected override List<ISankeyNodeLabelView> _createLabelViews()
        {
            List<ISankeyNodeLabelView> labelViews = new List<ISankeyNodeLabelView>();

            // The traversal is given a null context; the callback never reads it.
            _owner._traverseNodeView<ITraverseContext>((nodeView, context) =>
            {
                string text = _nodeLabelTextBuilder._buildNodeLabelText(nodeView, nodeView._textOption);
                // A null text means the node gets no label, so the list may hold fewer labels than
                // nodes, or none.
                if (text != null)
                {
                    labelViews.push(_nodeLabelViewBuilder._buildNodeLabelView(nodeView, text, nodeView._textOption));
                }
            }, null);

            return labelViews;
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            foreach (var t in _labelViews)
            {
                t._layout(render, context);
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (context._renderLabel)
            {
                // The overlap policy is applied on every draw, before any label is rendered.
                this._getOverlapPolicy()._applyOverlap(this);

                foreach (var t in _labelViews)
                {
                    t._render(render, context);
                }
            }
        }


        public override IQueryInterface queryInterface(string name)
        {
            if (name == InterfaceNames._SankeyNodeLabelContainerView)
            {
                return this;
            }

            // Any other interface name yields null; no base-class lookup is attempted.
            return null;
        }
    }
}
