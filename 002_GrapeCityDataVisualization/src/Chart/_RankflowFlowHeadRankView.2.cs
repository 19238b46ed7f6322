/*
 * Measures and styles a rankflow label for a flow view, then lays it out through the shared
 * rankflow label layout policy. The text option's width and maxWidth decide the measured width,
 * and the default style is built on first request and cached in _defaultStyle.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _RankflowFlowHeadRankView : _BaseRankflowLabelView< IRankflowFlowView>
	{
		public _RankflowFlowHeadRankView( IRankflowFlowView  ownerView, string text, IRankflowPlotConfigTextOption  textOption) : base(ownerView,text,textOption)
		{
		}
		public override IRectangleViewMetricsResult _measure( IRender  render, ISize  suggestedSize)
		{
			var size = suggestedSize.clone();
			System.Nullable< double>  width = (this._textOption==null?default(System.Nullable< double>):this._textOption.width);
			System.Nullable< double>  maxWidth = (this._textOption==null?default(System.Nullable< double>):this._textOption.maxWidth);
			// With an explicit width, the result takes that width capped by maxWidth whatever
			// width the base measurement reported, e.g. width 150 and maxWidth 120 give 120.
			if ((((width.HasValue?0:1) == 0)))
			{
				if ((((maxWidth.HasValue?0:1) == 0)))
				{
					size.width = Math.min(width.Value,maxWidth.Value);
				}
				else
				{
					size.width = width.Value;
				}
				var r = base._measure(render,size);
				r._size.width = size.width;
				return r;
			}
			else
			{
				if ((((maxWidth.HasValue?0:1) == 0)))
				{
					size.width = Math.min(size.width,maxWidth.Value);
				}
				var b = base._measure(render,size);
				// Without a width, the width comes from the measured height: height 20 gives 24 ×
				// max(20,84) = 2016, which a maxWidth of 100 then cuts to 100.
				double  w = 24 * Math.max(b._size.height,84);
				if ((((maxWidth.HasValue?0:1) == 0) && w>maxWidth.Value))
				{
					w = maxWidth.Value;
				}
				b._size.width = w;
				return b;
			}
		}
		private IStyle  _defaultStyle = null;
		/// <summary>
		/// Built only once per instance, with a white fill and dark text; later calls return the
		/// same style object.
		/// </summary>
		protected override IStyle  _getDefaultStyle()
		{
			if ((((this._defaultStyle==null?0:1) == 0)))
			{
				this._defaultStyle = _StyleUtility._buildStyle(null,null,null,null,null,null,null);
				this._defaultStyle.fill = new  _CssColor( "white" );
				this._defaultStyle.textFill = "#3e3b3b";
			}
			return this._defaultStyle;
		}
		protected override void  _layoutContent( IRender  render, IRectangle  rectangle, IRenderContext context)
		{
			ISize  textSize = default(ISize);
			// The measured result is discarded; the layout policy receives the full rectangle size
			// as the text size.
			this._measure(render,DrawingFactory.buildSize(rectangle.width,rectangle.height));
			textSize = DrawingFactory.buildSize(rectangle.width,rectangle.height);
			_DefaultRankflowLabelViewLayoutPolicy._defaultLayoutPolicy._layoutRankflowLableView(render,rectangle,context,this,textSize);
		}
	}
}
