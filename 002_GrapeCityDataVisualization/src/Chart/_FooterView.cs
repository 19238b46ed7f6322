/*
 * Lays out and draws a chart footer as a rectangular view holding one text view for the footer
 * title. The footer's options are merged with the chart-wide config options, with the footer's own
 * values taking priority. _measure turns the width, height and maxHeight options into a size and
 * passes it to the base measure, which reaches the text view through _measureInnerContent. Layout
 * and render then pass to the same cached text view. Hit testing reports a Footer element only at
 * the footer's own z-level.
 */
using System;
using System.Collections.Generic;

using GrapeCity.DataVisualization.Basic;
using GrapeCity.DataVisualization.Chart.Styles;
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Styles.Text;
using GrapeCity.DataVisualization.Mini._Disposables;

using IColor = GrapeCity.DataVisualization.Drawing.IColor;
using IStyle = GrapeCity.DataVisualization.Chart.Styles.IStyle;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _FooterView : _RectangleView<IDvView>, IFooterView
	{
		#region Methodw
		#region Fields
		/// <summary>
		/// Cached by _textView on first use and never rebuilt, so later option changes do not reach
		/// it.
		/// </summary>
		private ITextView _textView2;
		/// <summary>
		/// Cached merged text style, built once by _buildTextStyle.
		/// </summary>
		private IStyle _style2;
		protected readonly GrapeCity.DataVisualization.Options.IFooterOption _option;
		#endregion Fields

		#region Constructor
		public _FooterView(IDvView ownerView, GrapeCity.DataVisualization.Options.IFooterOption option)
			:base( ownerView)
		{
			this._option = option;
		}
		#endregion Constructor

		#region Methods
		protected GrapeCity.DataVisualization.Options.IConfigOption _getDvConfigOption(){
			return _owner._getDefinition()._dvConfigOption;
		}
		
		public IShape _shape(){	
			// Converts the layout rectangle, stored with its center point, into a rectangle shape
			// with zero rotation.
			return new _RectangleShape(this._getRectangle().center.x , this._getRectangle().center.y,this._getRectangle().width, this._getRectangle().height,0);
		}
		
		private string _title()
		{
			return this._option.title;
		}

		protected override string _getClassName(){
			return "footer";
		}

		/// <summary>
		/// The footer's own textStyle overflow is used first, then the config's; if both are null
		/// the result is Ellipsis.
		/// </summary>
		public  GrapeCity.DataVisualization.Options.TextOverflow _textOverflow(){
			var _option_overflow =(this._option.textStyle==null)?null:this._option.textStyle.overflow;
			if(_option_overflow == null)
			{
				if(this._getDvConfigOption().textStyle!=null){
					_option_overflow= this._getDvConfigOption().textStyle.overflow;
				}
			} 
			return _EnumExtension._toNonNullEnum<GrapeCity.DataVisualization.Options.TextOverflow>(_option_overflow, GrapeCity.DataVisualization.Options.TextOverflow.Ellipsis);
		}
		
		/// <summary>
		/// Same lookup order as _textOverflow, but with no default, so the result can be null.
		/// </summary>
		private GrapeCity.DataVisualization.Options.HAlign? _hAlign()
		{
			var _option_align =(this._option.textStyle==null)?null:this._option.textStyle.alignment;
			if(_option_align == null)
			{
				if(this._getDvConfigOption().textStyle!=null){
					_option_align= this._getDvConfigOption().textStyle.alignment;
				}
			} 
			return _option_align;
		}

		private IStyle _buildTextStyle()
		{
			if(this._style2==null){
				IStyle _style = _StyleUtility._buildStyle();
				// Config text style goes first and the footer's is applied after it, so the
				// footer's values can override it.
				_OptionUtility._applyTextStyleOption(_style,this._getDvConfigOption().textStyle);
				_OptionUtility._applyTextStyleOption(_style,this._option.textStyle);
				this._style2=_style;
			}
			return this._style2;
		}

		protected  ITextView _textView(){
			if(this._textView2==null){
				// The title, overflow, padding, alignments and style are read once here, when the
				// text view is created.
				this._textView2=new _TextView(this,this._title(),this._textOverflow(),this._option.padding,this._option.hAlign,this._option.vAlign,this._buildTextStyle(),null,this._hAlign(),null);
			}
			return this._textView2;
		}
		

		public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize){
			double width=suggestedSize.width;
			// Set only for an "Auto" width; it keeps the text's measured width instead of forcing
			// the computed one.
			bool _explicitInDesignMeasureWidth = false;
			double maxHeight = double.MaxValue;
			bool _explicitHeight = false;
			GrapeCity.DataVisualization.Options.IValueOption _option_height = this._option.height;
			var _option_width=this._option.width;
			// A null width option leaves the suggested width unchanged. A string width other than
			// "Auto" does the same.
			if(_option_width!=null)
			{	
				if(_option_width.type==GrapeCity.DataVisualization.Options.ValueOptionType.String)
				{
					if (_EnumExtension._equalWithEnum<GrapeCity.DataVisualization.Options.HeaderFooterWidthOptionType>(_option_width.value, GrapeCity.DataVisualization.Options.HeaderFooterWidthOptionType.Auto))
					{
						width = double.MaxValue;
						_explicitInDesignMeasureWidth = true;
					}

				}
				else if (_option_width.type == GrapeCity.DataVisualization.Options.ValueOptionType.Number)
				{
					width = (double)(_option_width.value);
				}
				else if (_option_width.type == GrapeCity.DataVisualization.Options.ValueOptionType.Percentage)
				{
					// Percentage values act as fractions. For example, 0.5 against a suggested
					// width of 400 gives 200.
					var _number_width = (double)_option_width.value;
					width = _number_width*suggestedSize.width;
				}
			}
			var _option_maxHeight = this._option.maxHeight;
			double _height=suggestedSize.height;
			// The height option counts only when maxHeight is absent. A percentage or a number
			// then fixes the final height.
			if(_option_maxHeight==null && _option_height!=null)
			{
				if(_option_height.type==GrapeCity.DataVisualization.Options.ValueOptionType.Percentage)
				{
					var _number_height = (double)_option_height.value;
					_height=_number_height*suggestedSize.height;
					_explicitHeight = true;
				}
				else if(_option_height.type==GrapeCity.DataVisualization.Options.ValueOptionType.Number)
				{
					var _number_height = (double)_option_height.value;
					_height=_number_height;
					_explicitHeight = true;
				}
			}
			else if(_option_maxHeight!=null)
			{
				if(_option_maxHeight.type==GrapeCity.DataVisualization.Options.ValueOptionType.Percentage)
				{
					var _number_maxHeight = (double)_option_maxHeight.value;
					_height=	maxHeight=_number_maxHeight*suggestedSize.height;
				}
				else if(_option_maxHeight.type==GrapeCity.DataVisualization.Options.ValueOptionType.Number)
				{
					var _number_maxHeight = (double)_option_maxHeight.value;
					_height=	maxHeight=_number_maxHeight;
				}
			
			}
			var size=DrawingFactory.buildSize(width,_height);
			var textMetricsResult =base._measure(render, size);
			// Unless the width is "Auto", the result width is forced to the computed width,
			// whatever the text needed.
			if (!_explicitInDesignMeasureWidth)
			{
				textMetricsResult._size.width = width;			
			}
			// Measured heights above maxHeight are clamped. For example, 80 measured with a
			// maxHeight of 50 gives 50. Otherwise an explicit height replaces the measured one.
			if (textMetricsResult._size.height > maxHeight)
			{
				textMetricsResult._size.height = maxHeight;			
			}
			else if (_explicitHeight)
			{
				textMetricsResult._size.height = _height;			
			}
			return textMetricsResult;		
		}
		protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
		{
			return this._textView()._measure(render,suggestedSize);
		}
		
		protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			this._textView()._layout(render,rectangle,context);
		}
		protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			var _title_rect = this._getRectangle().clone();
			// At another z-level the text is drawn without clipping. At the footer's own level it
			// is clipped to the footer rectangle.
			if (this._zLevel != context._currentZLevel)
			{
				this._textView()._render(render, context);
				return;
			}
			var _clipping = RegionBuilder.defaultRegionBuilder.buildRectangleRegion(_title_rect.left, _title_rect.top, _title_rect.width, _title_rect.height);
			render.drawGroup(null, _clipping, null, (g) =>
			{
				this._textView()._render(g, context);
			});
		}

		public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
		{
			// Footers are hit only at their own z-level; any other level returns null at once.
			if (this._zLevel != currentZLevel)
				return null;
			var rect = this._getRectangle();
			if (rect != null && rect.contains(point))
			{
				var hitResult = new HitTestResult(point, this, this, GrapeCity.DataVisualization.Options.ElementType.Footer, null);
				// A prediction that rejects the footer hit makes the result null, with no fallback
				// to the base.
				if (prediction != null && !prediction.predicate(hitResult))
					return null;
				return hitResult;
			}
			// Points outside the rectangle, or a null rectangle, are passed to the base hit test.
			return base._hitTest(point, currentZLevel, prediction);
		}

		protected override IStyle _getStyle()
		{
			// Built once: config style, default border, no fill, then the footer's own style last.
			if(this._style==null){
				this._style = _StyleUtility._buildStyle();
				_OptionUtility._applyStyleOption(this._style, this._getDvConfigOption().style);
				_StyleUtility._applyStyle(this._style, _ViewUtility._defaultBorderStyle());
				_StyleUtility._applyFill(this._style, _CssColor._none());
				_OptionUtility._applyStyleOption(this._style,this._option.style);
			}
			return this._style;
		}
		
		#endregion Methods

		#endregion Methodw
		#region IFooterView Membery
		public string title
		{
			get
			{
				return	this._title();
			}
		}
		#endregion IFooterView Membery

		#region IShapeModel Members
		public List<IShape> shapes
		{
			get
			{
				// A new one-element list, built from the current rectangle on each read.
				return new List<IShape>() { _shape() };
			}
		}
		#endregion IShapeModel Members

		#region IHeaderFooterModel Membery
		public GrapeCity.DataVisualization.Options.ElementType type
		{
			get
			{
				return GrapeCity.DataVisualization.Options.ElementType.Footer;
			}
		}
		#endregion IHeaderFooterModel Membery

		#region IModel Members
		public IViewModel parent
		{
			get
			{

				return this._owner;
			}
		}
		#endregion IModel Members

		#region IView Members
		/// <summary>
		/// Only the names "View", "FooterView" and "RectangleView" resolve to this view. Any other
		/// name returns null.
		/// </summary>
		public override IQueryInterface queryInterface(string name)
		{
			if (name == "View")
				return this;
			else if (name == "FooterView")
				return this;
			else if (name == "RectangleView")
				return this;
			return null;
		}
		#endregion IView Members
	}
}
