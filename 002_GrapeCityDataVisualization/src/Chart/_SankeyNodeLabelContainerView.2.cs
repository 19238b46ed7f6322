/*
 * Builds, lays out and draws the text labels for the nodes of a sankey plot. _createLabelViews
 * hands a callback to the owning plot's node traversal. For each node, the callback asks the text
 * builder for label text and, when text comes back, has the injected view builder make a label
 * view. _layoutContent lays out every collected label. _drawView runs the overlap policy over the
 * container and then renders each label, and it does nothing when the render context turns labels
 * off.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
  public class _SankeyNodeLabelContainerView<TPlotView> : _BaseDataLabelContainerView<TPlotView, ISankeyNodeLabelDefinition, ISankeyNodeLabelView> where TPlotView : ISankeyPlotView
  {
    private ISankeyNodeLabelViewBuilder __nodeLabelViewBuilder;
    private ISankeyNodeLabelTextBuilder _nodeLabelTextBuilder;
    public _SankeyNodeLabelContainerView(TPlotView plotView, ISankeyNodeLabelDefinition definition, ISankeyNodeLabelViewBuilder nodeLabelViewBuilder)
      : base(plotView, definition)
    {
      this.__nodeLabelViewBuilder = nodeLabelViewBuilder;
      // Only the view builder comes from the caller; the text builder is always the built-in one
      // created here.
      this._nodeLabelTextBuilder = (ISankeyNodeLabelTextBuilder) new _SankeyNodeLabelTextBuilder();
    }

    private ISankeyPlotView _getOwner()
    {
      // Narrows the base owner to the sankey plot interface so that node traversal can be reached.
      return (ISankeyPlotView) this._owner;
    }

    protected override List<ISankeyNodeLabelView> _createLabelViews()
    {
      List<ISankeyNodeLabelView> nodeLabelViews = new List<ISankeyNodeLabelView>();
      this._getOwner()._traverseNodeView<ITraverseContext>(new ITraverseCallbackWithContext<ISankeyNodeView, ITraverseContext>((nodeView, traverseContext) =>
      {
        string text = this._nodeLabelTextBuilder._buildNodeLabelText(nodeView, nodeView._textOption);
        // A null result means the node gets no label, while an empty string still produces a label
        // view.
        if (text != null)
          ArrayExtension.push<ISankeyNodeLabelView>(nodeLabelViews, new ISankeyNodeLabelView[] { this.__nodeLabelViewBuilder._buildNodeLabelView(nodeView, text, nodeView._textOption) });
      }), (ITraverseContext) null);
      return nodeLabelViews;
    }

    protected override void _layoutContent(IRender render, IRenderContext context)
    {
      using (List<ISankeyNodeLabelView>.Enumerator enumerator = this._labelViews.GetEnumerator())
      {
        while (enumerator.MoveNext())
          enumerator.Current._layout(render, context);
      }
    }

    protected override void _drawView(IRender render, IRenderContext context)
    {
      if (!context._renderLabel)
        return;
      // Overlap is applied on every draw, before rendering, so the overlap state a policy sets on
      // the labels is in place when each label decides whether it is visible.
      this._getOverlapPolicy()._applyOverlap(this);
      using (List<ISankeyNodeLabelView>.Enumerator enumerator = this._labelViews.GetEnumerator())
      {
        while (enumerator.MoveNext())
          enumerator.Current._render(render, context);
      }
    }

    public override IQueryInterface queryInterface(string name)
    {
      // Any other name, including those of base interfaces, gets null.
      if (name == "sankeyNodeLabelContainer")
        return (IQueryInterface) this;
      return (IQueryInterface) null;
    }
  }
}
