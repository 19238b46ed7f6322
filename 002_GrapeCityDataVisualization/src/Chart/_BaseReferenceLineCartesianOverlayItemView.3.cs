/*
 * Base view for one reference line on a cartesian overlay. It holds the line's numeric value, the
 * protected polyline shape (which this class only reads), and optional legend and label templates
 * that are re-evaluated whenever data is updated. Callers inject a label layouter, push the value
 * through _updateData, then call _layout, which lays out content and lazily creates the label view
 * before drawing. Drawing runs in two passes chosen by the render context: one strokes the shape's
 * points, the other renders the label view. The class also answers template token and identifier
 * lookups, rendering $value as a date when the axis field holds dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseReferenceLineCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, ICartesianOverlayItemView, IReferenceLineCartesianOverlayItemView, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy, IShapeModel
		where TOption : class, IReferenceLineOverlayOption
		where TDefinition : class, IOverlayDefinition
		where TOwnerView : class, IReferenceLineCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
	{

		/// <summary>
		/// Label text after template evaluation; _inputLabel keeps the raw template it is rebuilt
		/// from.
		/// </summary>
		private string ___stringValueOfValue;
		private string _inputLabel;
		/// <summary>
		/// Legend text after template evaluation; _inputLegend keeps the raw template, and its
		/// presence alone decides _hasLegend.
		/// </summary>
		private string ___legend;
		private string _inputLegend;
		private _ReferenceLineLabelView ___labelView;
		private readonly IOverlayLabelOption _labelOption;
		private double? ___value;
		private readonly _CartesianOverlayDataSlice ___slice;
		private IReferenceLineLabelLayout layouter;
		private readonly _OverlayShader shader;

		protected IPolylineShape ___shape;
		/// <summary>
		/// Returned as is by _xs and _ys; null until something assigns them.
		/// </summary>
		protected List<double> ___xs = null;
		protected List<double> ___ys = null;
		private readonly IStringFormatting stringFormatting;

		public _BaseReferenceLineCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice)
			: base(overlayView, overlayGroupView)
		{
			this.___slice = slice;
			this._labelOption = this._getOption().label;
			this.shader = new _OverlayShader(overlayView);
			// Built from the default formatters plus the overlay's plugins; it supplies the
			// default number format and formats every token value returned by getTokenValue.
			this.stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._owner._getOverlayDefinition()._pluginCollection);
		}

		public List<IShape> shapes
		{
			get
			{
				// Always a one-element list, so it holds null while the shape is unset.
				return new List<IShape> { this._shape() };
			}
		}

		public override void _initializeStyle()
		{
			this.shader._applyPaletteColor();
		}

		/// <summary>
		/// The first injected layouter wins; later calls are ignored.
		/// </summary>
		public void _injectLabelLayouter(IReferenceLineLabelLayout layouter)
		{
			if (this.layouter == null)
			{
				this.layouter = layouter;
			}
		}

		public override ElementType type => ElementType.ReferenceLineOverlayItem;

		public _CartesianOverlayDataSlice _slice()
		{
			return this.___slice;
		}

		/// <summary>
		/// Doubles as getter and setter: a null argument only reads. Setting stores the text both
		/// as the template and as the displayed value until the next _updateData re-evaluates it.
		/// </summary>
		public string _label(string value = null)
		{
			if (value != null)
			{
				this._inputLabel = value;
				this.___stringValueOfValue = value;
			}
			return this.___stringValueOfValue;
		}

		public string _getLegendLabel()
		{
			return this.___legend;
		}

		public void _setLegendText(string value)
		{
			this._inputLegend = value;
			this._legend(value);
		}

		public double? _value()
		{
			return this.___value;
		}

		public IShape _shape()
		{
			return this.___shape;
		}

		/// <summary>
		/// The value must be stored before the templates are evaluated, because evaluation reads
		/// $value back through getTokenValue.
		/// </summary>
		public void _updateData(double? value)
		{
			this.___value = value;
			this.___legend = this._evaluateTemplateString(this._inputLegend);
			this.___stringValueOfValue = this._evaluateTemplateString(this._inputLabel);
		}

		public _ReferenceLineLabelView _labelView()
		{
			return this.___labelView;
		}

		private void _legend(string a)
		{
			this.___legend = a;
		}

		protected override void _drawView(IRender render, IRenderContext context)
		{
			// A null or NaN value means there is no line, so neither pass draws anything.
			if ((this.___value == null || Functions.isNaN(this.___value)) == true)
			{
				return;
			}
				
			// The same view is drawn twice per frame; the context flag selects the line pass or
			// the label pass.
			if (context._renderLabel == false)
			{
				render.beginTransform();
				_StyleUtility._applyStyle(render, this._getStyle());
				if (this.___shape != null)
				{
					// Points are projected into parallel x and y lists taken from the shape's
					// points.
					List<IPoint> points = _ShapeUtil._getShapePoints(this.___shape);
					List<double> xs = ArrayExtension.map<double, IPoint>(points, a => a.x);
					List<IPoint> yPoints = _ShapeUtil._getShapePoints(this.___shape);
					List<double> ys = ArrayExtension.map<double, IPoint>(yPoints, a => a.y);
					// Exactly two points become a single segment, e.g. (0,50) to (300,50) for a
					// horizontal line; any other count is drawn as a polyline.
					switch (xs.Count)
					{
						case 2:
							render.drawLine(ArrayExtension.get<double>(xs, 0), ArrayExtension.get<double>(ys, 0), ArrayExtension.get<double>(xs, 1), ArrayExtension.get<double>(ys, 1), null, null);
							break;
						default:
							render.drawLines(xs, ys, null, null);
							break;
					}
				}
				// Pairs with beginTransform so the applied stroke style does not leak into later
				// drawing.
				render.restoreTransform();
			}
			else
			{
				if (this.___labelView != null)
				{
					this.___labelView._render(render, context);
				}
			}
		}

		public override void _layout(IRender render, IRenderContext context)
		{
			if ((this.___value == null || Functions.isNaN(this.___value)) == true)
			{
				return;
			}
			// Content layout runs before the label checks, so the line is laid out even when no
			// label is shown.
			this._layoutContent(render, context);
			if (this._displayLabel() == false || this.layouter == null)
			{
				return;
			}

			// The label view is created once, capturing the label text current at that moment.
			if (this.___labelView == null)
			{
				this.___labelView = this._createLabelView();
			}
			this.layouter.layout(render, context);
		}

		private _ReferenceLineLabelView _createLabelView()
		{
			return new _ReferenceLineLabelView(this, this._label(), this._labelOption.textStyle, this._labelOption.style);
		}

		public override bool _hasLegend()
		{
			return this._inputLegend != null;
		}

		private bool _displayLabel()
		{
			// A label is shown only when a label option exists, the text is non-null and
			// non-empty, and the option's display flag is true.
			if ((this._labelOption != null && this._label() != null) && (this._label() != "") )
			{
				return this._labelOption.display;
			}
			return false;
		}

		/// <summary>
		/// Parses the template, evaluates it with this view as the source of tokens and
		/// identifiers, then passes the result through FormatContentTxt and joins the pieces. A
		/// null template yields null.
		/// </summary>
		private string _evaluateTemplateString(string a)
		{
			string input = a;
			if (input == null)
			{
				return null;
			}
			_TemplateSyntaxEngine engine = _TemplateSyntaxEngine._defaultSyntaxEngine();
			ITemplateSyntaxExpression expression = engine.parse(input);
			string stat = engine.evaluate(expression, this, this._owner._getOverlayDefinition()._getPlotConfigOption().plugins, this._owner._getOverlayDefinition()._pluginCollection);
			List<string> args = this.FormatContentTxt(stat);
			if (args != null)
			{
				return ArrayExtension.join<string>(args, "");
			}
			return input;
		}

		private List<string> FormatContentTxt(string a)
		{
			int i;
			List<string> bs = new List<string>();
			if (a != null)
			{
				// Zero-width lookbehind split after each closing brace, e.g. "A{x}B" becomes
				// "A{x}" and "B", so each piece holds at most one braced part.
				var contentFormatter = StringExtension.split(a, @"(?<=[}])");
				for (i = 0; i < contentFormatter.Count; i += 1)
				{
					// Each piece is parsed and replaced in place by the concatenation of its
					// parsed item values.
					var items = _StringObject._parse(ArrayExtension.get<string>(contentFormatter, i));
					string output = "";
					foreach(var item in items)
					{
						output += item.value;
					}
					ArrayExtension.set<string>(contentFormatter, i, output);
				}
				return contentFormatter;
			}
			return bs;
		}

		public IReferenceLineCartesianOverlayView _cartesianReferenceLineOverlayView()
		{
			return (IReferenceLineCartesianOverlayView)base._owner;
		}

		private IColor _getShapeColor()
		{
			// The series color is used only when the slice has a series view and no legend text is
			// set; otherwise the palette color applied in _initializeStyle is used.
			if (this._slice()._seriesView() != null && this._hasLegend() == false)
			{
				ICartesianSeriesView seriesView = this._slice()._seriesView();
				if (seriesView != null)
				{
					return seriesView._getSeriesColor();
				}
			}
			return this.shader._baseColor;
		}

		public double? getStrokeWidth()
		{
			var style = this._getStyle();
			return style.strokeWidth;
		}

		public IStyle _getStyle()
		{
			double? strokeWidth = default;
			// Layers apply in order: base stroke style, option style, then the color fallback only
			// if no stroke was given, and the internal style model last so it overrides all
			// earlier layers.
			IStyle style = _StyleUtility._buildStrokeStyle(strokeWidth, null, 1, null, null);
			_OptionUtility._applyStyleOption(style, this._getOption().style);
			if (style.stroke == null)
			{
				style.stroke = this._getShapeColor();
			}
			_OptionUtility._applyStyleOption(style, this._internalStyleOptionModel);
			return style;
		}

		public override IQueryInterface queryInterface(string name)
		{
			if (name == "ReferenceLineCartesianOverlayItemView")
			{
				return this;
			}

			return base.queryInterface(name);
		}

		public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
		{
			// Only items on the z level being tested can be hit.
			if (this._zLevel != currentZLevel)
			{
				return null;
			}
			// A hit on the line's stroke returns this view unless the prediction rejects it; a
			// miss defers to the base hit test.
			if (_ShapeUtil._shapeStrokeContainsPoint(this.___shape, point) == true)
			{
				IHitTestResult result = new HitTestResult(point, this, this, ElementType.ReferenceLineOverlayItem, null);
				if ((prediction == null) == false)
				{
					if ((prediction == null || prediction.predicate(result) == false) == true)
					{
						return null;
					}
				}
				return result;
			}
			return base._hitTest(point, currentZLevel, prediction);
		}

		public List<double> _xs()
		{
			return this.___xs;
		}

		public List<double> _ys()
		{
			return this.___ys;
		}

		public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
		{
			// The default format is always numeric, whatever the expression.
			return this.stringFormatting.defaultFormat(DataType.Number, false);
		}

		public string _getDefaultFormatType()
		{
			return null;
		}

		public IStringFormatting _getStringFormatting()
		{
			return this.stringFormatting;
		}

		/// <summary>
		/// Returns true as soon as any cartesian group's encoding for the given axis (X encoding
		/// for X, Y value definition for Y) is bound to a date field. Three encoding kinds are
		/// checked, each exposing its field definition differently.
		/// </summary>
		private bool _isDateData(ICartesianPlotView a, AxisType b)
		{
			foreach (var c in a._getCartesianPlotDataModel()._getCartesianGroupsData())
			{
				IEncodingDefinition d = null;
				switch (b)
				{
					case AxisType.X:
						d = c._xEncodingDefinition();
						break;
					case AxisType.Y:
						d = c._yValueDefinition();
						break;
				}
				if (d != null)
				{
					IXFieldEncodingDefinition e = d is IXFieldEncodingDefinition ? (IXFieldEncodingDefinition)d : null;
					if (e != null)
					{
						if (e._getXDataFieldDefinition() != null)
						{
							if (e._getXDataFieldDefinition()._getDataField() is IDateDataField)
							{
								return true;
							}
						}
					}
					IAggregateValueEncodingDefinition f = d is IAggregateValueEncodingDefinition ? (IAggregateValueEncodingDefinition)d : null;
					if (f != null)
					{
						if (f._fieldDefinition != null)
						{
							if (f._fieldDefinition._getDataField() is IDateDataField)
							{
								return true;
							}
						}
					}
					IXyValueEncodingDefinition g = d is IXyValueEncodingDefinition ? (IXyValueEncodingDefinition)d : null;
					if (g != null)
					{
						if (g._getDataFieldDefinition() != null)
						{
							if (g._getDataFieldDefinition()._getDataField() is IDateDataField)
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		public IValue getTokenValue(string token, string path, double? index)
		{
			if (token == null)
			{
				return null;
			}
			// $series yields the slice's value field name or "". $category yields a value only
			// when the slice has a detail key. Any other token, or a missing key or value, gives
			// null.
			if (token == "$series")
			{
				return new _DataValueInfo(this._slice()._valueField() == null ? "" : this._slice()._valueField(), this.stringFormatting);
			}
			else if (token == "$category")
			{
				if (this._slice()._detailKey() != (DataValueType)null)
				{
					return new _DataValueInfo(this._slice()._detailKey(), this.stringFormatting);
				}
			}
			else if (token == "$value")
			{
				if (this.___value != null)
				{
					DataValueType x = (DataValueType)this.___value;
					// When the option's axis is bound to date data, the number is wrapped as a
					// Date so the label formats as a date.
					if (this._isDateData(this._overlayGroupView._getCartesianGroupView()._getCartesianPlotView(), this._getOption().axis) == true)
					{
						x = (DataValueType)new Date(this.___value, null);
					}
					return new _DataValueInfo(x, this.stringFormatting);
				}
			}
			return null;
		}

		public object getIdentifierValue(string identifier)
		{
			if (identifier == "$this")
			{
				return this;
			}
			// Identifiers starting with "$_templateProperty_" resolve the remainder as a value
			// binding on this view; the strict length test means the bare prefix returns null.
			if (identifier.Length > "$_templateProperty_".Length)
			{
				if (StringExtension.substring(identifier, 0, "$_templateProperty_".Length) == "$_templateProperty_")
				{
					var accessor = new _AnyValueBinding(StringExtension.substring(identifier, "$_templateProperty_".Length));
					return accessor._getValue(this);
				}
			}
			return null;
		}
	}
}
