/*
 * Base container for one plot's data-point label views. useData fills the label list from the
 * subclass, _layout clears overlap marks and then lays out content, and _drawView applies the
 * overlap policy and renders only labels not marked as overlapping. Hit testing walks the labels
 * from last to first and skips overlapped ones. Text style and alignment are resolved from the
 * global config, then the plot config, then the label option. The overlap policy and the id are
 * computed once and cached.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart {
	abstract public class _BaseDataLabelContainerView<TOwnerView,TOption,TDefinition, TLabelView>:_BaseView<TOwnerView>, IDataLabelContainerView, IWithOption<TOption>, IBoxBounded where TOwnerView:class,IPlotView where TOption:class,IDataLabelOption where TDefinition:class,IDataLabelDefinition,IWithOption<TOption> where TLabelView:class,IOverlapLabelView,IViewWithHitTest {
		abstract protected List<TLabelView> _createLabelViews();

		abstract protected void _layoutContent(IRender render, IRenderContext context);

		readonly protected TDefinition _definition;

		protected List<TLabelView> _labelViews;

		string _idv;
		public _BaseDataLabelContainerView(TOwnerView owner, TDefinition definition):base(owner){
			_definition = definition;
			_labelViews = new List<TLabelView>();

			_overlapPolicy = null;
		}
		public TOption _getOption(){
			return _definition._getOption();
		}

		/// <summary>
		/// Built on first use from the option's overlappingLabels and then kept, so later changes
		/// to that option do not affect this view.
		/// </summary>
		ILabelViewOverlapPolicy _overlapPolicy;
		protected ILabelViewOverlapPolicy _getOverlapPolicy() {
			if(_overlapPolicy == null) {
				_overlapPolicy = _createOverlapPolicy(_getOverlappingLabels());
			}
			return _overlapPolicy;
		}

		protected override void _drawView(IRender render, IRenderContext context) {
			if(context._renderLabel) {
				// Overlap is decided just before rendering, after _layout has reset it for this
				// pass.
				_getOverlapPolicy()._applyOverlap(this);

				foreach(TLabelView labelView in _labelViews) {
				   // Comparing with true lets every value other than true render.
				   if(labelView._getOverlap() != true) {
						labelView._render(render, context);
					}
				}
			}
		}

		public virtual IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction){
			// Returns null for any z-level other than this view's own.
			if (_zLevel != currentZLevel){
				return null;
			}
			var labelViews = _labelViews;
			// Labels drawn later are tested first, so where labels cover one another the one on
			// top answers the hit.
			foreach (var labelView in labelViews.concat().reverse()){
				if (labelView != null) {
					if (labelView._getOverlap() == true) {
						continue;
					}
					IHitTestResult hitTestResult = labelView._hitTest(point, currentZLevel, prediction);
					if (hitTestResult != null){
						return hitTestResult;
					}
				}
			}
			return null;
		}

		protected IStyle _buildTextStyle(IDataLabelOption option) {
			// Each later application may override the earlier ones, so the label's own text style
			// takes precedence over the plot config, which takes precedence over the global
			// config.
			IStyle style = _StyleUtility._buildTextStyle(null, null);
			_OptionUtility._applyTextStyleOption(style, _getPlotView()._getPlotDefinition()._getDvConfigOption().textStyle);
			_OptionUtility._applyTextStyleOption(style, _getPlotView()._getPlotDefinition()._plotConfigOption.textStyle);
			_OptionUtility._applyTextStyleOption(style, option.textStyle);
			return style;
		}
		protected HAlign _getTextAlignment(IDataLabelOption option) {
			IPlotDefinition plotDefinition = _getPlotView()._getPlotDefinition();
			// Falls back from the label option to the plot config, then the global config, then
			// Center; with no alignment set anywhere the result is HAlign.Center.
			HAlign? alignment = option.textStyle ?.alignment;

			if(alignment == null) {
				if(plotDefinition._plotConfigOption.textStyle != null) {
					alignment = plotDefinition._plotConfigOption.textStyle.alignment; 
				}
			}
			if(alignment == null) {
				if(plotDefinition._getDvConfigOption().textStyle != null) {
					alignment = plotDefinition._getDvConfigOption().textStyle.alignment;
				}
			}
			if(alignment == null) {
				alignment = HAlign.Center;
			}
			return (HAlign)alignment;
		}

		protected string _createIdentityContent() {
			// The definition's position among the plot's data-label definitions is appended to the
			// scope, so two definitions with the same scope hash different strings.
			string index = _owner._getPlotDefinition()._dataLabelDefinitions().indexOf(_definition).toString();
			string scope = _getOption().scope + index;
			return _Utility._hashCode("去点数据标签:" + scope);
		}
		protected virtual ILabelViewOverlapPolicy _createOverlapPolicy(OverlappingLabels overlappingLabels){
			// The enum's default value is handled the same way as Hide.
			if (overlappingLabels == OverlappingLabels.Hide || overlappingLabels == default(OverlappingLabels)){
				return new _DataLabelViewHideOverlapPolicy();
			}
			else if (overlappingLabels == OverlappingLabels.HideAll){
				return new _DataLabelViewHideAllOverlapPolicy();
			}
			// Any other value uses the show policy.
			return new _LabelViewShowOverlapPolicy();
		}

		public IDataLabelDefinition _getDataLabelDefinition() {
			return _definition;
		}

		public virtual OverlappingLabels _getOverlappingLabels() {
			return _getOption().overlappingLabels;
		}
		public void _traverseLabelView<TContext>(ITraverseCallbackWithContext<ILabelView, TContext> callback, TContext context) where TContext:class,ITraverseContext {
			_TraverseUtility._traverseArrayWithTraverseContext(callback, _labelViews, context, false);
		}
		public IPlotView _getPlotView() {
			return _owner;
		}

		public virtual OverlayDisplay _getOverlayDisplay() {
			return OverlayDisplay.Front;
		}


		public virtual void _layout(IRender render, IRenderContext context){
			// Clears the previous pass's overlap marks before positions are recomputed.
			_getOverlapPolicy()._resetOverlap(this);
			_layoutContent(render, context);
		}
		/// <summary>
		/// Replaces the whole label list, so _layout and _drawView only see labels after this has
		/// run.
		/// </summary>
		public void useData(){
			_labelViews = _createLabelViews();
		}
		/// <summary>
		/// Unions the bounds of visible labels that expose IBoxBounded and returns null when none
		/// qualify, for example when every label is hidden.
		/// </summary>
		public virtual IRectangle _getBoundingRectangle(){
			var boundingRectangles = new List<IRectangle>();
			foreach (var labelView in _labelViews){
				if (labelView._isVisible()){
					var boxBounded = labelView.queryInterface("IBoxBounded") as IBoxBounded;
					if (boxBounded != null){
						boundingRectangles.push(boxBounded._getBoundingRectangle());
					}
				}
			}
			if (boundingRectangles.Count > 0){
				return _RectangleUtility._unionOfRectangles(boundingRectangles.toArray());
			}
			return null;
		}

		public string _id() {
			// Cached on first call as the owner's id followed by this container's hashed identity.
			if (_idv == null) {
				_idv = _owner._id() + _createIdentityContent();
			}
			return _idv;
		}

		public ElementType type {
			get {
				return ElementType.DataPointLabel;
			}
		}
		public IViewModel parent {
			get {
				return _owner;
			}
		}

		public override IQueryInterface queryInterface(string name)
		{
			if (name == "IDataLabelContainerView") {
				return this;
			}
			else if (name == "IBoxBounded") {
				return _BoxBounded._pack(this);
			}
			return null;
		}
	}
}
