/*
 * Draws one cartesian reference line at a single value, with an optional text label and a legend
 * entry. _updateData stores the value and evaluates the legend and label templates against this
 * item; the template engine reads values back through getTokenValue and getIdentifierValue.
 * _layout runs only when the value is present and not NaN: it asks the subclass's _layoutContent
 * to build ___shape, ___xs and ___ys, then creates the label view once and runs the injected label
 * layouter. _drawView strokes that shape in the normal pass and renders the label in the label
 * pass, and _hitTest tests the same shape's stroke.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseReferenceLineCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, ICartesianOverlayItemView, IOverlayItemView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IReferenceLineCartesianOverlayItemView, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy, IShapeModel where TOption : class, IReferenceLineOverlayOption where TDefinition : class, IOverlayDefinition where TOwnerView : class, IReferenceLineCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
	{
		/// <summary>
		/// Evaluated label text; labelTemplate below keeps the raw template so it can be evaluated
		/// again on each _updateData.
		/// </summary>
		private string labelText;

		private string labelTemplate;

		private string legendLabel;

		/// <summary>
		/// Raw legend template; a non-null value is what makes _hasLegend true, and legendLabel
		/// holds its evaluated form.
		/// </summary>
		private string legendText;

		private _ReferenceLineLabelView referenceLabelView;

		private readonly IOverlayLabelOption labelOption;

		/// <summary>
		/// Null or NaN here makes both _layout and _drawView do nothing.
		/// </summary>
		private double? currentValue;

		private readonly _CartesianOverlayDataSlice dataSlice;

		private IReferenceLineLabelLayout labelLayouter;

		private readonly _OverlayShader overlayShader;

		/// <summary>
		/// Built by the subclass in _layoutContent; until the first layout it is null, so drawing
		/// skips it and shapes holds a null element.
		/// </summary>
		protected IPolylineShape ___shape;

		protected List<double> ___xs;

		protected List<double> ___ys;

		private readonly IStringFormatting stringFormatting;

		/// <summary>
		/// A new one-element list is built on each access.
		/// </summary>
		public List<IShape> shapes => new List<IShape> { _shape() };

		public override ElementType type => ElementType.ReferenceLineOverlayItem;

		public _BaseReferenceLineCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice)
			: base(overlayView, overlayGroupView)
		{
			dataSlice = slice;
			labelOption = _getOption().label;
			overlayShader = new _OverlayShader(overlayView);
			// Built once from the default built-in format builders plus the owner definition's
			// plugin collection, then shared by token values and _getDefaultFormat.
			stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _owner._getOverlayDefinition()._pluginCollection);
		}

		public override void _initializeStyle()
		{
			overlayShader._applyPaletteColor();
		}

		/// <summary>
		/// The first layouter injected is kept; later calls are ignored.
		/// </summary>
		public void _injectLabelLayouter(IReferenceLineLabelLayout layouter)
		{
			if (labelLayouter == null)
			{
				labelLayouter = layouter;
			}
		}

		public _CartesianOverlayDataSlice _slice()
		{
			return dataSlice;
		}

		/// <summary>
		/// A non-null argument sets both template and text, so the raw template is shown until the
		/// next _updateData evaluates it; a null argument only reads.
		/// </summary>
		public string _label(string value = null)
		{
			if (value != null)
			{
				labelTemplate = value;
				labelText = value;
			}
			return labelText;
		}

		public string _getLegendLabel()
		{
			return legendLabel;
		}

		public void _setLegendText(string value)
		{
			// The legend label briefly holds the raw text; _updateData replaces it with the
			// evaluated result.
			legendText = value;
			setLegendLabel(value);
		}

		public double? _value()
		{
			return currentValue;
		}

		public IShape _shape()
		{
			return ___shape;
		}

		/// <summary>
		/// The value must be stored before the templates are evaluated, because evaluation reads it
		/// back through getTokenValue.
		/// </summary>
		public void _updateData(double? value)
		{
			currentValue = value;
			legendLabel = evaluateTemplate(legendText);
			labelText = evaluateTemplate(labelTemplate);
		}

		public _ReferenceLineLabelView _labelView()
		{
			return referenceLabelView;
		}

		private void setLegendLabel(string text)
		{
			legendLabel = text;
		}

		protected override void _drawView(IRender render, IRenderContext context)
		{
			// The two render passes are chosen by context._renderLabel: the line is drawn when it
			// is false, the label view when it is true.
			if (currentValue.HasValue && !TypeScript.Functions.isNaN(currentValue))
			{
				if (!context._renderLabel)
				{
					render.beginTransform();
					_StyleUtility._applyStyle(render, _getStyle());
					if (___shape != null)
					{
						List<double> xs = TypeScript.ArrayExtension.map(_ShapeUtil._getShapePoints(___shape), (IPoint point) => point.x);
						List<double> ys = TypeScript.ArrayExtension.map(_ShapeUtil._getShapePoints(___shape), (IPoint point) => point.y);
						// A two-point shape is drawn as one segment; any other point count goes
						// through drawLines.
						if (xs.Count == 2)
						{
							render.drawLine(TypeScript.ArrayExtension.get(xs, 0), TypeScript.ArrayExtension.get(ys, 0), TypeScript.ArrayExtension.get(xs, 1), TypeScript.ArrayExtension.get(ys, 1));
						}
						else
						{
							render.drawLines(xs, ys);
						}
					}
					render.restoreTransform();
				}
				else
				{
					referenceLabelView?._render(render, context);
				}
			}
		}

		public override void _layout(IRender render, IRenderContext context)
		{
			if (currentValue.HasValue && !TypeScript.Functions.isNaN(currentValue))
			{
				_layoutContent(render, context);
				// The label view is created only when the label is visible and a layouter was
				// injected, and it is then kept for later layouts.
				if (isLabelVisible() && labelLayouter != null)
				{
					if (referenceLabelView == null)
					{
						referenceLabelView = createLabelView();
					}
					labelLayouter.layout(render, context);
				}
			}
		}

		private _ReferenceLineLabelView createLabelView()
		{
			return new _ReferenceLineLabelView(this, _label(), labelOption.textStyle, labelOption.style);
		}

		public override bool _hasLegend()
		{
			return legendText != null;
		}

		/// <summary>
		/// True only when a label option exists, the current label text is neither null nor empty,
		/// and the option's display flag is set.
		/// </summary>
		private bool isLabelVisible()
		{
			if (labelOption != null)
			{
				if (_label() != null)
				{
					if (_label() != "")
					{
						return labelOption.display;
					}
					return false;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// A null template yields null; otherwise the template is parsed and evaluated with this
		/// item as context and with the plot config plugins and plugin collection.
		/// </summary>
		private string evaluateTemplate(string template)
		{
			if (template == null)
			{
				return null;
			}
			_TemplateSyntaxEngine engine = _TemplateSyntaxEngine._defaultSyntaxEngine();
			ITemplateSyntaxExpression syntaxExpression = engine.parse(template);
			string text = engine.evaluate(syntaxExpression, this, _owner._getOverlayDefinition()._getPlotConfigOption().plugins, _owner._getOverlayDefinition()._pluginCollection);
			// The evaluated text is split into parts, each part is reduced to the concatenated
			// values of its parsed string objects, and the parts are joined with no separator.
			List<string> parts = flattenTextParts(text);
			if (parts != null)
			{
				return TypeScript.ArrayExtension.join(parts, "");
			}
			return template;
		}

		private List<string> flattenTextParts(string text)
		{
			List<string> result = new List<string>();
			if (text != null)
			{
				result = TypeScript.StringExtension.split(text, dq.j("", 60980));
				for (int index = 0; index < result.Count; index += 1)
				{
					List<IStringObject> stringObjects = _StringObject._parse(TypeScript.ArrayExtension.get(result, index));
					string joined = "";
					foreach (IStringObject stringObject in stringObjects)
					{
						joined += stringObject.value;
					}
					TypeScript.ArrayExtension.set(result, index, joined);
				}
			}
			return result;
		}

		public IReferenceLineCartesianOverlayView _cartesianReferenceLineOverlayView()
		{
			return (IReferenceLineCartesianOverlayView)base._owner;
		}

		/// <summary>
		/// Uses the series color when the slice has a series view and the item has no legend;
		/// otherwise it falls back to the shader's base color, which _initializeStyle sets from the
		/// palette.
		/// </summary>
		private IColor getLineColor()
		{
			if (dataSlice._seriesView() != null && !_hasLegend())
			{
				ICartesianSeriesView iCartesianSeriesView = dataSlice._seriesView();
				if (iCartesianSeriesView != null)
				{
					return iCartesianSeriesView._getSeriesColor();
				}
			}
			return overlayShader._baseColor;
		}

		public double? getStrokeWidth()
		{
			return _getStyle().strokeWidth;
		}

		/// <summary>
		/// Rebuilt on each call, in layers: a base stroke style, then the option's style, then the
		/// line color only if no stroke was set, and last the internal style option model, which
		/// overrides the rest.
		/// </summary>
		public IStyle _getStyle()
		{
			double? strokeWidth = null;
			IStyle style = _StyleUtility._buildStrokeStyle(strokeWidth, null, 1);
			_OptionUtility._applyStyleOption(style, _getOption().style);
			if (style.stroke == null)
			{
				style.stroke = getLineColor();
			}
			_OptionUtility._applyStyleOption(style, _internalStyleOptionModel);
			return style;
		}

		public override IQueryInterface queryInterface(string name)
		{
			if (name == dq.j("", 58557))
			{
				return this;
			}
			return base.queryInterface(name);
		}

		/// <summary>
		/// Matches only at the item's own z level; a stroke hit that the prediction rejects returns
		/// null without falling back to the base hit test.
		/// </summary>
		public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
		{
			if (_zLevel != currentZLevel)
			{
				return null;
			}
			if (_ShapeUtil._shapeStrokeContainsPoint(___shape, point))
			{
				IHitTestResult result = new HitTestResult(point, this, this, ElementType.ReferenceLineOverlayItem);
				if (prediction != null && !prediction.predicate(result))
				{
					return null;
				}
				return result;
			}
			return base._hitTest(point, currentZLevel, prediction);
		}

		public List<double> _xs()
		{
			return ___xs;
		}

		public List<double> _ys()
		{
			return ___ys;
		}

		/// <summary>
		/// The default format is always the numeric one, whatever the expression.
		/// </summary>
		public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
		{
			return stringFormatting.defaultFormat(DataType.Number, false);
		}

		public string _getDefaultFormatType()
		{
			return null;
		}

		public IStringFormatting _getStringFormatting()
		{
			return stringFormatting;
		}

		/// <summary>
		/// Returns true once any cartesian group's encoding for the given axis, whether the X
		/// encoding or the Y value definition, points to a date data field through any of the three
		/// encoding kinds checked; an axis type other than X or Y yields no definition and is
		/// skipped.
		/// </summary>
		private bool isDateAxis(ICartesianPlotView plotView, AxisType axisType)
		{
			foreach (ICartesianGroupData groupData in plotView._getCartesianPlotDataModel()._getCartesianGroupsData())
			{
				IEncodingDefinition encodingDefinition = null;
				if (axisType == AxisType.X)
				{
					encodingDefinition = groupData._xEncodingDefinition();
				}
				else if (axisType == AxisType.Y)
				{
					encodingDefinition = groupData._yValueDefinition();
				}
				if (encodingDefinition == null)
				{
					continue;
				}
				IXFieldEncodingDefinition iXFieldEncodingDefinition = encodingDefinition as IXFieldEncodingDefinition;
				if (iXFieldEncodingDefinition != null && iXFieldEncodingDefinition._getXDataFieldDefinition() != null && iXFieldEncodingDefinition._getXDataFieldDefinition()._getDataField() is IDateDataField)
				{
					return true;
				}
				IAggregateValueEncodingDefinition aggregateValueEncodingDefinition = encodingDefinition as IAggregateValueEncodingDefinition;
				if (aggregateValueEncodingDefinition != null && aggregateValueEncodingDefinition._fieldDefinition != null && aggregateValueEncodingDefinition._fieldDefinition._getDataField() is IDateDataField)
				{
					return true;
				}
				IXyValueEncodingDefinition iXyValueEncodingDefinition = encodingDefinition as IXyValueEncodingDefinition;
				if (iXyValueEncodingDefinition != null && iXyValueEncodingDefinition._getDataFieldDefinition() != null && iXyValueEncodingDefinition._getDataFieldDefinition()._getDataField() is IDateDataField)
				{
					return true;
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
			if (token == dq.j("", 58366))
			{
				// The slice's value field name is wrapped as a data value, with an empty string
				// standing in for null.
				return new _DataValueInfo((DataValueType)(_slice()._valueField() ?? ""), stringFormatting);
			}
			if (token == dq.j("", 58614))
			{
				if (_slice()._detailKey() != null)
				{
					return new _DataValueInfo(_slice()._detailKey(), stringFormatting);
				}
			}
			else if (token == dq.j("", 61287))
			{
				// When the option's axis is a date axis, the number is wrapped as a Date so it is
				// formatted as a date rather than as a number.
				if (currentValue.HasValue)
				{
					DataValueType dataValue = (DataValueType)currentValue;
					if (isDateAxis(_overlayGroupView._getCartesianGroupView()._getCartesianPlotView(), _getOption().axis))
					{
						dataValue = (DataValueType)new TypeScript.Date(currentValue);
					}
					return new _DataValueInfo(dataValue, stringFormatting);
				}
			}
			return null;
		}

		public object getIdentifierValue(string identifier)
		{
			// One fixed identifier resolves to the item itself.
			if (identifier == dq.j("", 57783))
			{
				return this;
			}
			// An identifier longer than a set length that starts with a fixed prefix has its
			// remainder after the prefix bound through _AnyValueBinding and read from this item;
			// anything else yields null.
			if (identifier.Length > dp.a(31))
			{
				if (TypeScript.StringExtension.substring(identifier, dp.d(0), dp.d(55)) == dq.j("", 59021))
				{
					_AnyValueBinding obj = new _AnyValueBinding(TypeScript.StringExtension.substring(identifier, dp.d(55)));
					return obj._getValue(this);
				}
			}
			return null;
		}
	}
}
