/*
 * Holds the shared state of a chart axis (its option, scale, pixel rectangle and tick label views)
 * and runs the layout-then-draw cycle that derived axes customize. _layout forwards to the virtual
 * _layoutContent, which rebuilds the label list by formatting each scale tick and passing it to
 * the overridable _createAxisLabelView. _drawView applies the layered style and calls the virtual
 * _renderAxis, wrapped in a named group when _styleClassName supplies one. The base _renderAxis
 * draws nothing, so derived classes supply the geometry.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// 坐标轴视图抽象基类。
	/// </summary>
	public abstract class _AxisView : _BaseView<IPlotView> {
		/// <summary>
		/// 配置对象。
		/// </summary>
		private readonly IAxisOption __option;
		/// <summary>
		/// 像素空间矩形。
		/// </summary>
		private IRectangle __rectangle;
		/// <summary>
		/// 刻度标签。
		/// </summary>
		private List<IParallelAxisLabelView> _axisLabels;
		/// <summary>
		/// 刻度比例尺。
		/// </summary>
		private readonly IAxisScale __scale;
		public _AxisView(IPlotView ownerView, IAxisOption option, IAxisScale scale) : base(ownerView) {
			// Starts from the shared read-only rectangle until a subclass supplies its own through
			// _updateRectangle.
			this.__rectangle = _Rectangle.ReadOnlyRect;
			this._axisLabels = new List<IParallelAxisLabelView>();
			this.__option = option;
			this.__scale = scale;
		}
		public IPlotView _plotView() {
			return this._owner;
		}
		public IRectangle _rectangle() {
			return this.__rectangle;
		}
		protected void _updateRectangle(IRectangle value) {
			this.__rectangle = value;
		}
		public IAxisScale _scale() {
			return this.__scale;
		}
		public IAxisOption _option() {
			return this.__option;
		}
		public virtual string _format() {
			// A format option without a value object yields null, and that null is passed on to
			// the string formatter as the format.
			return _option().format == null ? null : _option().format.value;
		}
		protected List<IParallelAxisLabelView> _axisLabelViews() {
			return this._axisLabels;
		}
		protected virtual string _styleClassName() {
			return null;
		}
		protected IStyle _defaultLineStyle() {
			return _ViewUtility._defaultLineStyle();
		}
		protected IStyle _defaultMajorTickStyle() {
			return _ViewUtility._defaultLineStyle();
		}
		protected IStyle _defaultMinorTickStyle() {
			return _ViewUtility._defaultLineStyle();
		}
		protected double _majorTickSize() {
			var option = this._option();
			// Defaults to 12 when majorTickSize is unset; _minorTickSize below defaults to 2.
			return option.majorTickSize == null ? 12 : ((double)option.majorTickSize);
		}
		protected double _minorTickSize() {
			var option = this._option();
			return option.minorTickSize == null ? 2 : ((double)option.minorTickSize);
		}
		/// <summary>
		/// 根据渲染上下文和限定的矩形，计算出当前对象中各子对象的布局矩形。
		/// </summary>
		/// <param name="rectangle">限定的矩形。</param>
		/// <param name="context">渲染上下文。</param>
		public void _layout(IRender render, IRectangle rectangle, IRenderContext context) {
			this._layoutContent(render, rectangle, context);
		}
		/// <summary>
		/// 根据刻度创建坐标轴刻度标签视图。
		/// </summary>
		/// <param name="rectangle">可供布局的矩形。</param>
		/// <param name="context">渲染上下文。</param>
		protected virtual void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context) {
			// The formatter is resolved from the axis option's plugins together with the plot
			// definition's plugin collection.
			IStringFormatting formatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(_option().plugins, _plotView()._getDefinition()._pluginCollection);
			var format = this._format();
			var axisOption = this._option();
			_StyleUtility._applyStyle(render, this._defaultMajorTickStyle());
			_OptionUtility._applyLineStyleFromStyleOption(render, axisOption.majorTickStyle);
			render.beginTransform();
			var scale = this._scale();
			// A fresh list replaces the old one, so repeated layouts do not accumulate labels from
			// earlier passes.
			this._axisLabels = new List<IParallelAxisLabelView>();
			foreach (var tick in scale.ticks())
			{
				var text = formatting.format(format, (DataValueType)tick, null);
				var labelView = this._createAxisLabelView(text, tick);
				// An overriding factory may return null to leave that tick without a label.
				if (labelView != null)
				{
					ArrayExtension.push(this._axisLabelViews(), labelView);
				}
			}
			render.restoreTransform();
		}
		/// <summary>
		/// 实现绘制子组件的模板。
		/// </summary>
		protected override void _drawView(IRender render, IRenderContext context) {
			var styleClassName = this._styleClassName();
			this._applyStyle(render);
			render.beginTransform();
			_StyleUtility._clearStyle(render);
			// The base _styleClassName returns null, so by default the axis is drawn straight into
			// the current render; a non-empty class name wraps the same _renderAxis call in a
			// named group.
			if (styleClassName != null && styleClassName.Length > 0)
			{
				render.drawGroup(this._styleClassName(), null, null, (r) => this._renderAxis(r, context));
			}
			else
			{
				this._renderAxis(render, context);
			}
			render.restoreTransform();
		}
		/// <summary>
		/// 渲染坐标轴。
		/// </summary>
		/// <param name="render">渲染器。</param>
		/// <param name="context">渲染上下文。</param>
		protected virtual void _renderAxis(IRender render, IRenderContext context) {
		}
		/// <summary>
		/// 创建坐标轴刻度标签渲染管理器。
		/// </summary>
		/// <param name="title">标签文本。</param>
		/// <param name="tick">刻度值。</param>
		/// <returns>坐标轴刻度标签渲染管理器</returns>
		protected virtual IParallelAxisLabelView _createAxisLabelView(string title, double tick) {
			return new _ParallelAxisLabelView(this, title, tick);
		}
		protected void _applyStyle(IStyle style) {
			// Style options are applied in a fixed order: plot area, then this axis, then the
			// global configuration.
			var plotDefinition = this._plotView()._getDefinition();
			_OptionUtility._applyStyleOption(style, plotDefinition._getPlotAreaOption().style);
			_OptionUtility._applyStyleOption(style, this._option().style);
			_OptionUtility._applyStyleOption(style, plotDefinition._getDvConfigOption().style);
		}
	}
}
