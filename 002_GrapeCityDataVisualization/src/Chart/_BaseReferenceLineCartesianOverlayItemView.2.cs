/*
 * Draws one reference line of a cartesian overlay and its optional label, and turns a numeric
 * value into legend and label text through the template engine. The constructor captures the data
 * slice, the overlay's label options, a shader and a string formatter built from the overlay's
 * plugins. _updateData stores the value and re-evaluates the legend and label templates, and
 * during evaluation the engine calls back into getTokenValue and getIdentifierValue on this item.
 * _layout and _drawView do nothing while the value is missing or NaN. Otherwise _layout lays out
 * the content, creates the label view and hands label layout to an injected layouter, and
 * _drawView draws either the line or the label, depending on which pass the context is in.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// This class never assigns ___shape, ___xs or ___ys. It only reads them when drawing, hit
    /// testing and answering _shape, _xs and _ys.
    /// </summary>
    public abstract class _BaseReferenceLineCartesianOverlayItemView : _CartesianOverlayItemView<IReferenceLineCartesianOverlayView>, IReferenceLineCartesianOverlayItemView, ITemplateProxy
    {
        /// <summary>
        /// _label1 holds the current label text. _labelTemplate keeps the raw template so it can be
        /// evaluated again each time the value changes.
        /// </summary>
        private string _label1;
        private string _labelTemplate;
        /// <summary>
        /// _semanticLabel is the legend template set by _setLegendText, and _legendLabel is its
        /// evaluated text. A non-null _semanticLabel is also what makes _hasLegend true.
        /// </summary>
        private string _legendLabel;
        private string _semanticLabel;
        private _ReferenceLineLabelView _referenceLineLabelView;
        private IReferenceLineLabelLayout _labelLayouter;
        private readonly _OverlayShader _shader;
        private readonly IOverlayLabelOption _overlayLabelOption;
        protected IPolylineShape ___shape;

        protected List<double> ___xs;
        protected List<double> ___ys;
        private double? _value1;
        private readonly _CartesianOverlayDataSlice _slice_;
        private readonly IStringFormatting _stringFormatting;

        public _BaseReferenceLineCartesianOverlayItemView(IReferenceLineCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView, _CartesianOverlayDataSlice slice) : base(overlayView, overlayGroupView)
        {
            this._slice_ = slice;
            this._overlayLabelOption=overlayView._referenceLineOverlayDefinition()._getReferenceLineOverlayOption().label;
            this._shader=new _OverlayShader(overlayView);
            _stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _cartesianReferenceLineOverlayView()._referenceLineOverlayDefinition()._pluginCollection);
        }

        public List<IShape> shapes
        {
            // A new one-element list is built on every read. It contains null while no shape has
            // been set.
            get { return new List<IShape>(){_shape()}; }
        }

        public override void _initializeStyle()
        {
            this._shader._applyPaletteColor();
        }

        public void _injectLabelLayouter(IReferenceLineLabelLayout layouter)
        {
            // Only the first layouter injected is kept, and later calls are ignored.
            if (_labelLayouter == null)
            {
                _labelLayouter = layouter;
            }
        }

        public override ElementType type
        {
            get
            {
                return ElementType.ReferenceLineOverlayItem;
            }
        }

        public _CartesianOverlayDataSlice _slice()
        {
            return this._slice_;
        }

        /// <summary>
        /// This method both reads and writes the label. A non-null value replaces the template and
        /// the current text together, so the raw template is shown until _updateData evaluates it.
        /// Passing null only reads.
        /// </summary>
        public string _label(string value = null)
        {
            if (value != null)
            {
                _labelTemplate = value;
                _label1 = value;
            }
            return _label1;
        }

        public string _getLegendLabel()
        {
            return _legendLabel;
        }

        public void _setLegendText(string value)
        {
            // The text set here stays unevaluated in the legend until the next _updateData runs it
            // through the template engine.
            this._semanticLabel = value;
            this.__updateLegendLabel(value);
        }

        public double? _value()
        {
            return _value1;
        }

        public IShape _shape()
        {
            return ___shape;
        }

        public void _updateData(double? value)
        {
            this._value1 = value;

            // The value is stored before either template is evaluated because the "value" token
            // reads _value1. In the other order, the text would format the previous value.
            this.__updateLegendLabel(_template(_semanticLabel));
            _label1 = _template(_labelTemplate);
        }

        public _ReferenceLineLabelView _labelView()
        {
            return this._referenceLineLabelView;
        }

        private void __updateLegendLabel(string value)
        {
            _legendLabel = value;
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // A missing or NaN value suppresses both the line and the label.
            if (!this._value1.HasValue || Functions.isNaN(this._value1))
                return;

            // The same view is drawn in two passes. The non-label pass draws the line, and the
            // label pass draws only the label view, which exists only once _layout has created it.
            if (!context._renderLabel)
            {
                render.beginTransform();
                _StyleUtility._applyStyle(render, this._getStyle());
                if (this.___shape != null)
                {
                    var points = _ShapeUtil._getShapePoints(this.___shape);
                    var xs = points.map(p => p.x);
                    var ys = points.map(p => p.y);
                    // A two-point shape is drawn as a single segment. Any other number of points
                    // goes through drawLines as a polyline.
                    switch (xs.Count)
                    {
                        case 2:
                            render.drawLine(xs[0], ys[0], xs[1], ys[1]);
                            break;
                        default:
                            render.drawLines(xs, ys);
                            break;
                    }
                }
                render.restoreTransform();
            }
            else
            {
                if (_referenceLineLabelView != null)
                {
                    _referenceLineLabelView._render(render, context);
                }
            }
        }

        public override void _layout(IRender render, IRenderContext context)
        {
            if (!this._value1.HasValue || Functions.isNaN(this._value1))
                return;
            this._layoutContent(render, context);
            // No label view is created unless the label can be displayed and a layouter has been
            // injected.
            if (!this._hasLabel() || this._labelLayouter == null)
                return;

            // The label view is created on the first layout that needs it and is reused by later
            // layouts.
            if (this._referenceLineLabelView == null)
            {
                this._referenceLineLabelView = this._createLabelView();
            }

            this._labelLayouter.layout(render, context);
        }

        private _ReferenceLineLabelView _createLabelView()
        {
            return new _ReferenceLineLabelView(this, this._label(),_overlayLabelOption.textStyle,_overlayLabelOption.style);
        }

        public override bool _hasLegend()
        {
            return this._semanticLabel != null;
        }

        private bool _hasLabel()
        {
            // A label counts only when label options exist, their display flag is on, and the text
            // is neither null nor empty.
            if (this._overlayLabelOption != null && this._label() != null && this._label() != "" && this._overlayLabelOption.display)
            {
                return true;
            }
            return false;
        }

        private string _template(string text)
        {
            // A null template evaluates to null, so an unset legend or label stays unset.
            var label = text;
            if (label == null)
            {
                return null;
            }
            var syntax = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var expression = syntax.parse(label);
            // The engine resolves tokens and identifiers by calling back into getTokenValue and
            // getIdentifierValue on this item, which is passed as the context.
            var info = syntax.evaluate(expression, this, _owner._referenceLineOverlayDefinition()._getPlotDefinition()._plotConfigOption.plugins, _owner._referenceLineOverlayDefinition()._pluginCollection);
            var format = this._formatInfo(info);
            if (format != null)
            {
                return format.join("");
            }
            return label;
        }

        private List<string> _formatInfo(string text)
        {
            if (text != null)
            {
                // The evaluated text is split on the "{{}}" marker, for example "a{{}}b" gives two
                // pieces. Each piece is parsed into string objects whose values are concatenated,
                // and the caller joins the pieces with no separator, so the marker itself
                // disappears.
                var strArrF = text.split("{{}}");
                for (int i = 0; i < strArrF.Count; i++)
                {
                    List<IStringObject> stringObjectA = StringObject._parse(strArrF[i]);
                    string plainString = "";
                    foreach (var element in stringObjectA)
                    {
                        plainString += element.value;
                    }
                    strArrF[i] = plainString;
                }
                return strArrF;
            }
            // A null evaluation result becomes an empty list, which joins to an empty string.
            return new List<string>();
        }

        public IReferenceLineCartesianOverlayView _cartesianReferenceLineOverlayView()
        {
            return base._owner;
        }

        private IColor __defaultColor()
        {
            // With a series view and no legend, the line takes the series colour. In every other
            // case it uses the shader's base colour, which _initializeStyle sets from the palette.
            if (this._slice_._seriesView() != null && !this._hasLegend())
            {
                var view = this._slice_._seriesView();
                if ((view) != null)
                {
                    return view._getSeriesColor();
                }
            }
            return this._shader._baseColor;
        }


        public double? getStrokeWidth()
        {
            return _getStyle().strokeWidth;
        }


        /// <summary>
        /// The style is built in layers. A base stroke style comes first, then the overlay's style
        /// option. The default colour is used only if no stroke is set by then. The item's internal
        /// style option is applied last, so it overrides everything before it.
        /// </summary>
        public IStyle _getStyle()
        {
            IStyle style = null;
            double? strokeStyle = null;
            {
                style = _StyleUtility._buildStrokeStyle(strokeStyle, null, 1, null);
            }
            {
                _OptionUtility._applyStyleOption(style, this._cartesianReferenceLineOverlayView()._referenceLineOverlayDefinition()._getReferenceLineOverlayOption().style);
            }
            if (style.stroke == null)
            {
                style.stroke = this.__defaultColor();
            }
            _OptionUtility._applyStyleOption(style, this._internalStyleOptionModel);
            return style;
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IReferenceLineCartesianOverlayItemView")
            {
                return this;
            }
            return base.queryInterface(name);
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only items on the z-level being tested can match, and others return null at once.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }
            // A hit requires the point to lie on the shape's stroke. A hit that the prediction
            // rejects returns null instead of falling through to the base test.
            if (_ShapeUtil._shapeStrokeContainsPoint(this.___shape, point))
            {
                var result = new HitTestResult(point, this, this, ElementType.ReferenceLineOverlayItem);
                if (prediction != null)
                {
                    if (prediction != null && !prediction.predicate(result))
                    {
                        return null;
                    }
                }
                return result;
            }
            else
            {
                return base._hitTest(point, currentZLevel, prediction);
            }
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
            // The default numeric format is returned whatever the expression is.
            return this._stringFormatting.defaultFormat(DataType.Number, false);
        }

        public string _getDefaultFormatType()
        {
            return null;
        }

        public IStringFormatting _getStringFormatting()
        {
            return this._stringFormatting;
        }

        /// <summary>
        /// Returns true as soon as any cartesian group's encoding for the given axis is bound to a
        /// date field. The encoding is checked as an x-field definition, then as an aggregate value
        /// definition, then as an xy value definition. For an axis other than X or Y no encoding is
        /// read, and false results.
        /// </summary>
        private bool __checkAxis(ICartesianPlotView plotView, AxisType axisType)
        {
            foreach (var element in plotView._getCartesianPlotDataModel()._getCartesianGroupsData())
            {
                IEncodingDefinition encodingDefinition = null;
                if (axisType == AxisType.X)
                {
                    encodingDefinition = element._xEncodingDefinition();
                }
                else if (axisType == AxisType.Y)
                {
                    encodingDefinition = element._yValueDefinition();
                }
                if (encodingDefinition != null)
                {
                    {
                        IXFieldEncodingDefinition xFieldDefinition = (encodingDefinition is IXFieldEncodingDefinition) ? (IXFieldEncodingDefinition)encodingDefinition : null;
                        if (xFieldDefinition != null && xFieldDefinition._getXDataFieldDefinition() != null && xFieldDefinition._getXDataFieldDefinition()._getDataField() is IDateDataField)
                        {

                            return true;
                        }
                    }
                    {
                        Object aggregateDefinition = (encodingDefinition is IAggregateValueEncodingDefinition) ? (IAggregateValueEncodingDefinition)encodingDefinition : null;
                        if (aggregateDefinition != null && (aggregateDefinition as IAggregateValueEncodingDefinition)._fieldDefinition != null && (aggregateDefinition as IAggregateValueEncodingDefinition)._fieldDefinition._getDataField() is IDateDataField)
                        {
                            return true;
                        }
                        {
                            IXyValueEncodingDefinition xyDefinition = (encodingDefinition is IXyValueEncodingDefinition) ? (IXyValueEncodingDefinition)encodingDefinition : null;
                            if (xyDefinition != null && xyDefinition._getDataFieldDefinition() != null && xyDefinition._getDataFieldDefinition()._getDataField() is IDateDataField)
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
            if (token == "valueField")
            {
                // A missing value field becomes an empty string rather than null.
                return new _DataValueInfo((DataValueType)(_slice()._valueField() == null ? "" : _slice()._valueField()), _stringFormatting);
            }
            else if (token == "detailKey")
            {
                if (_slice()._detailKey() != null)
                {
                    return new _DataValueInfo(_slice()._detailKey(), _stringFormatting);
                }
            }
            else if (token == "value")
            {
                if (_value1.HasValue)
                {
                    DataValueType value = (DataValueType)_value1;
                    // When the overlay's axis is bound to date data, the numeric value is wrapped
                    // as a Date so the formatter treats it as a date. Otherwise it stays a number.
                    if (this.__checkAxis(this._overlayGroupView._getCartesianGroupView()._getCartesianPlotView(), this._cartesianReferenceLineOverlayView()._referenceLineOverlayDefinition()._getReferenceLineOverlayOption().axis))
                    {
                        value = (DataValueType)new Date(_value1);
                    }
                    return new _DataValueInfo(value, _stringFormatting);
                }
            }
            // Unknown tokens, a missing detail key and a missing value all yield null.
            return null;
        }

        public object getIdentifierValue(string identifier)
        {
                // "global" on its own returns this item. A longer identifier that starts with
                // "global" has its first seven characters dropped, which is the prefix plus one
                // separator, and the rest is resolved as a binding on this item, so "global.value"
                // resolves "value".
                if (identifier == "global")
                {
                    return this;
                }
                else if (identifier.Length > 6)
                {
                    if (identifier.substring(0, 6) == "global")
                    {
                        var binding = new _AnyValueBinding(identifier.substring(7));
                        return binding._getValue(this);
                    }
                }
            return null;
        }
    }
}
