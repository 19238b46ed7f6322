/*
 * Turns the nodes of a Sankey plot into text labels, then lays out and draws them. The owner plot
 * view walks its node views. The text builder makes each label's text from the node's text option,
 * and the injected view builder wraps that text in a label view of the matching kind. Layout and
 * drawing both go through _labelViews, and drawing is skipped when the render context turns labels
 * off.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyNodeLabelContainerView<TOwnerView, TOption, TDefinition> : _BaseDataLabelContainerView<TOwnerView, TOption, TDefinition, ISankeyNodeLabelView>
    where TOwnerView : class, ISankeyPlotView
    where TOption : class, IDataLabelOption
    where TDefinition : class, ISankeyNodeLabelDefinition, IWithOption<TOption>

    {
        /// <summary>
        /// Supplied by the caller; _SankeyNodeLabelDefinition passes the Xy or radial builder that
        /// matches the plot view.
        /// </summary>
        private ISankeyNodeLabelViewBuilder _builder;
        private ISankeyNodeLabelTextBuilder _textBuilder;

        public _SankeyNodeLabelContainerView(TOwnerView plotView, TDefinition definition, ISankeyNodeLabelViewBuilder nodeLabelViewBuilder)
            : base(plotView, definition)
        {
            this._builder = nodeLabelViewBuilder;
            this._textBuilder = new _SankeyNodeLabelTextBuilder();
        }

        /// <summary>
        /// A node whose built text is null gets no label, so the list can be shorter than the node
        /// count, and it is empty when there are no nodes.
        /// </summary>
        protected override List<ISankeyNodeLabelView> _createLabelViews()
        {
            var views = new List<ISankeyNodeLabelView>();
            this._owner._traverseNodeView(delegate(ISankeyNodeView nodeView, ITraverseContext traverseContext)
            {
                var text = this._textBuilder._buildNodeLabelText(nodeView, nodeView._textOption);
                if(text != null)
                {
                    views.push(this._builder._buildNodeLabelView(nodeView, text, nodeView._textOption));
                }
            }, null);

            return views;
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {           
            foreach (var item in this._labelViews)
            {
                item._layout(render, context);
            }
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (context._renderLabel)
            {
                // The overlap policy works on the whole container before any label is rendered, so
                // whatever it changes shows in the drawn output.
                this._getOverlapPolicy()._applyOverlap(this);

                foreach (var item in this._labelViews)
                {
                    item._render(render, context);
                }
            }
        }

        /// <summary>
        /// Only the exact name IDataLabelContainerView returns this container; any other name
        /// returns null.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IDataLabelContainerView")
                return this;
            else
                return null;
        }
    }
}
