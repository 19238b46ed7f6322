/*
 * Abstract base for a plot view's container of data label views, created from one data label
 * definition whose option it exposes. The label list starts empty and is rebuilt by useData
 * through the subclass's _createLabelViews. _layout clears overlap state through a lazily created
 * policy and then runs the subclass's _layoutContent. _drawView reapplies that policy and renders
 * only labels not flagged as overlapping. Hit testing, bounds and traversal all work from the same
 * list, and the element's id is built once from the owner's id plus a hash of the option's scope
 * and the definition's index.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.String;
	using GrapeCity.DataVisualization.TypeScript;

	using GrapeCity.DataVisualization.Options;



	public abstract class _BaseDataLabelContainerView<TOwnerView, TOption, TDefinition, TLabelView> : _BaseView<TOwnerView>, IDataLabelContainerView, IWithOption<TOption>, IBoxBounded
		where TOwnerView : class, IPlotView
		where TOption : class, IDataLabelOption
		where TDefinition : class, IDataLabelDefinition, IWithOption<TOption>
		where TLabelView : class, IOverlapLabelView, IViewWithHitTest
	{
		/// <summary>
		/// Filled on the first _id() call and never reset, so the id stays fixed even if the
		/// definition's position in the plot's list changes later.
		/// </summary>
		private string _identity;
		/// <summary>
		/// Null until the first _getOverlapPolicy call, which builds it from the overlappingLabels
		/// value at that moment; the policy then stays for the life of the view.
		/// </summary>
		private ILabelViewOverlapPolicy _overlapPolicy;
	

		protected readonly TDefinition _definition;



		/// <summary>
		/// Empty after construction and replaced as a whole by useData, so draw, hit test and
		/// bounds see no labels until useData has run.
		/// </summary>
		protected List<TLabelView> _labelViews;
		protected abstract List<TLabelView> _createLabelViews();
		protected abstract void _layoutContent(IRender render, IRenderContext context);
	

		public _BaseDataLabelContainerView(TOwnerView owner, TDefinition definition)
			: base(owner)
		{
			this._definition = definition;
			this._labelViews = new List<TLabelView>();
			this._overlapPolicy = null;
		}

		public TOption _getOption() { return this._definition._getOption(); }
	

		protected ILabelViewOverlapPolicy _getOverlapPolicy()
		{
			if (this._overlapPolicy == null) {
				this._overlapPolicy = this._createOverlapPolicy(this._getOverlappingLabels());
			}
			return this._overlapPolicy;
		}
	

		/// <summary>
		/// Nothing is drawn when the context turns labels off. The overlap policy runs before the
		/// loop so every label's flag is current, and a null flag counts as not overlapping.
		/// </summary>
		protected override void _drawView(IRender render, IRenderContext context)
		{
			if (!context._renderLabel) return;
			this._getOverlapPolicy()._applyOverlap(this);
			foreach (var labelView in this._labelViews) {
				bool? overlap = labelView._getOverlap();
				if (overlap == null || !overlap.Value) {
					labelView._render(render, context);
				}
			}
		}
		/// <summary>
		/// Returns null at once on a z-level mismatch. The list is copied and reversed so the last
		/// label, which is drawn on top, is tested first. Null entries and overlapped labels are
		/// skipped, and the first non-null result wins.
		/// </summary>
		public virtual IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
		{
			if (this._zLevel != currentZLevel) return null;
			foreach (var labelView in this._labelViews.concat().reverse()) {
				if (labelView != null) {
					bool? overlap = labelView._getOverlap();
					if (overlap == null || !overlap.Value) {
						IHitTestResult result = labelView._hitTest(point, currentZLevel, prediction);
						if (result != null) return result;
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Starts from a utility-built text style, then applies text style options from the dv
		/// config, the plot config and the given label option in that order, so the label's own
		/// settings go on last.
		/// </summary>
		protected IStyle _buildTextStyle(IDataLabelOption option)
		{
			IStyle style = _StyleUtility._buildTextStyle(null, null, dq.j("CKIP", 61966), dq.j("C0QVZ", 60648));
			_OptionUtility._applyTextStyleOption(style, this._getPlotView()._getPlotDefinition()._getDvConfigOption().textStyle);
			_OptionUtility._applyTextStyleOption(style, this._getPlotView()._getPlotDefinition()._plotConfigOption.textStyle);
			_OptionUtility._applyTextStyleOption(style, option.textStyle);
			return style;
		}
		/// <summary>
		/// Takes the alignment from the label option, then the plot config, then the dv config,
		/// stopping at the first non-null value; if none is set, the result is Center. For example,
		/// an option with no text style and a plot config set to Left gives Left.
		/// </summary>
		protected HAlign _getTextAlignment(IDataLabelOption option)
		{
			var plotDefinition = this._getPlotView()._getPlotDefinition();
			var alignment = option.textStyle == null ? (HAlign?) null : option.textStyle.alignment;
			if (alignment == null) {
				if (plotDefinition._plotConfigOption.textStyle != null) alignment = plotDefinition._plotConfigOption.textStyle.alignment;
			}
			if (alignment == null) {
				if (plotDefinition._getDvConfigOption().textStyle != null) alignment = plotDefinition._getDvConfigOption().textStyle.alignment;
			}
			if (alignment == null) alignment = HAlign.Center;
			return alignment.Value;
		}
		/// <summary>
		/// The definition's position in the plot definition's label list is appended to the
		/// option's scope, so the second definition contributes "1". A fixed prefix is added before
		/// hashing, which gives each definition under one owner its own id part.
		/// </summary>
		protected string _createIdentityContent()
		{
			string index=(this._owner._getPlotDefinition()._dataLabelDefinitions().indexOf(this._definition)).toString();
			var content = this._getOption().scope + index;
			return _Utility._hashCode(dq.j("SUtISb", 62978) + content);
		}
		/// <summary>
		/// Hide and HideAll each get their own policy; any other value gets the show policy.
		/// Subclasses can override this.
		/// </summary>
		protected virtual ILabelViewOverlapPolicy _createOverlapPolicy(OverlappingLabels overlappingLabels)
		{
			if (overlappingLabels == OverlappingLabels.Hide) return new _DataLabelViewHideOverlapPolicy();
			if (overlappingLabels == OverlappingLabels.HideAll) return new _DataLabelViewHideAllOverlapPolicy();
			return new _LabelViewShowOverlapPolicy();
		}
		public IDataLabelDefinition _getDataLabelDefinition()
		{
			return this._definition;
		}
		public virtual OverlappingLabels _getOverlappingLabels()
		{
			return this._getOption().overlappingLabels;
		}
		public void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context) where TContext : class, ITraverseContext
		{
			_TraverseUtility._traverseArrayWithTraverseContext<ILabelView, TLabelView, TContext>(callback, this._labelViews, context, true);
		}
		public IPlotView _getPlotView()
		{
			return this._owner;
		}
		public virtual OverlayDisplay _getOverlayDisplay()
		{
			return OverlayDisplay.Front;
		}
		/// <summary>
		/// Overlap flags from the previous pass are reset before the subclass lays out labels, so
		/// labels hidden earlier are measured and placed again.
		/// </summary>
		public virtual void _layout(IRender render, IRenderContext context)
		{
			this._getOverlapPolicy()._resetOverlap(this);
			this._layoutContent(render, context);
		}
		/// <summary>
		/// Replaces the whole list; any label views from an earlier call are dropped.
		/// </summary>
		public void useData()
		{
			this._labelViews = this._createLabelViews();
		}
		/// <summary>
		/// Only labels whose _isVisible() is exactly true, and that answer the box-bounded query,
		/// add a rectangle. The result is their union, or null when none qualify.
		/// </summary>
		public virtual IRectangle _getBoundingRectangle()
		{
			List<IRectangle> rectangles = new List<IRectangle>();
			foreach (var labelView in this._labelViews) {
				if (labelView._isVisible() == true) {
					IBoxBounded bounded = labelView.queryInterface(dq.j("BADOB", 63608)) as IBoxBounded;
					if (bounded != null) rectangles.push(bounded._getBoundingRectangle());
				}
			}
			if (rectangles.Count > 0) return _RectangleUtility._unionOfRectangles(rectangles.toArray());
			return null;
		}
		public string _id()
		{
			if (this._identity == null) {
				this._identity = this._owner._id() + this._createIdentityContent();
			}
			return this._identity;
		}
		public ElementType type { get { return ElementType.DataPointLabel; } }
		
		public IViewModel parent { get { return this._owner; } }
		/// <summary>
		/// Two name keys are answered: one returns this view and the other a box-bounded wrapper
		/// from _BoxBounded._pack; any other name returns null.
		/// </summary>
		public override IQueryInterface queryInterface(string name)
		{
			if (name == dq.j("GPlcQ", 60012)) return this;
			if (name == dq.j("VKBV", 61287)) return _BoxBounded._pack(this);
			return null;
		}
	}
}
