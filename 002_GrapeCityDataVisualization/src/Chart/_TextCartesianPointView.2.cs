/*
 * Renders one data point of a text-style cartesian plot as its value written as a label, with an
 * optional legend symbol drawn to the left of the text. _layoutContent fills the cached state
 * (symbol definition, value and format string from the group's y encoding), so it has to run
 * before _measure or _drawShape read that state. _measure and _drawShape build the same style and
 * text and do the same symbol sizing, so the measured size matches the drawn size. The update
 * animation rewrites the cached number between two caches, and the stored rectangle is used for
 * drawing, bounds, adorners and hit testing.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    public class _TextCartesianPointView : _BaseCartesianPointView<ICartesianSeriesView, ICartesianPointData>, ITextCartesianPointView, ICartesianPointView, IPointView, IView, IQueryInterface, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, IViewModel, IModel, IWithDataPointStyleOption, IWithSelectedStyleOption, IWithUnselectedStyleOption, IRectangleView, IBoundingRectangle, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy, IGraphicsShapeView, IUpdateAnimationGraphicsShapeView, IAnimationGraphicsShapeView, INumberTextGraphicsShape, ISymbolGraphicsShape, IRectangleGraphicsShape1, IGraphicsShape1, IWithStyle, ICartesianPointModel, IPointModel, IXyCartesianPointModel
    {
        /// <summary>
        /// Formatter passed to _getText by _measure and _drawShape; when it is null the value is
        /// written with plain number formatting.
        /// </summary>
        private readonly IStringFormatting _stringFormatting;

        /// <summary>
        /// Layout rectangle of the label; drawing, the bounding rectangle, the shape and hit
        /// testing all read it, and _drawShape and _shape need it to be non-null.
        /// </summary>
        private IRectangle _rect;

        /// <summary>
        /// Set in _layoutContent; null means no symbol is drawn and _measure reserves no width for
        /// one.
        /// </summary>
        private ISymbolDefinition _symbolDefinition;

        /// <summary>
        /// Value shown as text; filled from the data in layout and replaced by animated values
        /// while an update animation runs.
        /// </summary>
        private double? _number;

        /// <summary>
        /// Format string from the y field definition, or null when that field has none.
        /// </summary>
        private string _format;

        /// <summary>
        /// Horizontal offset that the "xOffset" rule action or the property sets; null means no
        /// value was supplied.
        /// </summary>
        private double? _xOffset;

        private double? _yOffset;

        public IGraphicsShape1 _getGraphicsShape()
        {
            return this;
        }

        public IRectangle _getRect()
        {
            return _rect;
        }

        public void _setRect(IRectangle value)
        {
            _rect = value;
        }

        /// <summary>
        /// Always null, so the symbol policy is given no default shape to fall back on.
        /// </summary>
        public string _getDefaultShape()
        {
            return default(string);
        }

        public ISymbolDefinition _getSymbolDef()
        {
            return _symbolDefinition;
        }

        public double? _getNumber()
        {
            return _number;
        }

        public string _getFormat()
        {
            return _format;
        }

        /// <summary>
        /// A supplied formatter always wins and gets the cached format and value; without one, a
        /// missing value gives an empty string rather than a number.
        /// </summary>
        public string _getText(IStringFormatting stringFormatting)
        {
            if (stringFormatting != null)
            {
                return stringFormatting.format(_format, (DataValueType)_number, default(string));
            }

            if (!_number.HasValue)
            {
                return "";
            }

            return GrapeCity.DataVisualization.TypeScript.NumberExtension.toString(_number);
        }

        /// <summary>
        /// Style for the symbol only: the point color sets fill and stroke first, then the
        /// calculated style overrides them, and finally only fill and stroke of the external style
        /// are applied, so other external properties never reach the symbol.
        /// </summary>
        public IStyle _getSymbolStyle(IRenderContext context)
        {
            IStyle style = default(IStyle);
            IColor color = default(IColor);
            style = _StyleUtility._buildStyle(default(double?), null, default(double?), null, default(double?), null, default(bool?));
            color = _pointStyleBuilder._buildColor(this);
            _StyleUtility._applyFill(style, color);
            _StyleUtility._applyStroke(style, color);
            _StyleUtility._applyStyle(style, _calculateStyle(context));
            if (_externalStyle != null)
            {
                if (_externalStyle.fill != null)
                {
                    _StyleUtility._applyFill(style, _externalStyle.fill);
                }
                if (_externalStyle.stroke != null)
                {
                    _StyleUtility._applyStroke(style, _externalStyle.stroke);
                }
            }
            return style;
        }

        public IStyle _getStyle(IRenderContext context)
        {
            IStyle style = default(IStyle);
            style = _StyleUtility._buildStyle(default(double?), null, default(double?), null, default(double?), null, default(bool?));
            // Font size and text fill are reset to null, so any value for them comes from the
            // calculated style or the external data point style.
            style.fontSize = default(string);
            style.textFill = default(string);
            _StyleUtility._applyAllStyle(style, _calculateStyle(context));
            // Calls the override below, which also copies an external fill or opacity onto the
            // text.
            _applyDataPointExternalStyle(style);
            return style;
        }

        /// <summary>
        /// Draws the symbol and then the text inside one transform. Example: rect left 10, width
        /// 100, text 40x20, symbol size 16. The symbol area starts at top + 2 with width 60 and
        /// height 16, is squared to 16x16 at left 32, and the text rect moves to left 29 with width
        /// 84.
        /// </summary>
        public void _drawShape(IRender render, IRenderContext context)
        {
            IRectangle rect = default(IRectangle);
            string text = default(string);
            ISize textSizeOfSymbol = default(ISize);
            IRectangle rect1 = default(IRectangle);
            render.beginTransform();

            _StyleUtility._clearAllStyle(render);
            _StyleUtility._applyAllStyle(render, _getStyle(context));

            // Works on a clone so shifting and scaling for this draw never change the stored
            // rectangle.
            rect = _getRect().clone();

            text = _getText(_stringFormatting);

            if (_getSymbolDef() != null)
            {
                ISize textSize = render.measureSingleLineString(text);
                textSizeOfSymbol = _calculateTextSizeOfSymbol(textSize);
                // Vertically centers the symbol against the text height; the width left after the
                // text is narrowed to a square by _scaleSymbolRect.
                rect1 = _scaleSymbolRect(DrawingFactory.buildRectangle(rect.left, rect.top + (textSize.height - textSizeOfSymbol.height) / 2, rect.width - textSize.width, textSizeOfSymbol.height));
                // Nested transform with cleared style so the symbol style does not leak into the
                // text drawn afterwards.
                render.beginTransform();
                _StyleUtility._clearStyle(render);
                _getSymbolDef().createSymbol(rect1, _getSymbolStyle(context), default(double?), default(SymbolLayout?)).render(render, context);
                render.restoreTransform();
                // Leaves a 3-unit gap after the symbol, but the width shrinks only by the symbol
                // width, matching the measure only in total width.
                rect.left += textSizeOfSymbol.width + 3.0;
                rect.width -= textSizeOfSymbol.width;
            }
            // While hovered only the text rectangle is scaled by _scale; the symbol has already
            // been drawn at normal size.
            if (_isHover())
            {
                rect = _RectangleUtility._scaleRectangle(rect, _scale);
            }

            render.drawMultiLineString(text, rect, TextOverflow.Clip, HAlign.Center, default(VAlign?), default(double?), default(double?));
            render.restoreTransform();
        }

        public IAnimationViewCache _getCache()
        {
            return new _TextCartesianPointAnimationViewCache(this);
        }

        /// <summary>
        /// Three cases: with only a target cache the value grows from 0 to the target number; with
        /// two text caches it moves from the source number to the target number by scale; anything
        /// else, including a missing number on either side, leaves the value unchanged.
        /// </summary>
        public void _runUpdateAnimation(IAnimationViewCache from, IAnimationViewCache to, double scale)
        {
            double? number = default(double?);
            ITextCartesianPointAnimationViewCache a = default(ITextCartesianPointAnimationViewCache);
            ITextCartesianPointAnimationViewCache a1 = default(ITextCartesianPointAnimationViewCache);
            double? number1 = default(double?);
            double? number2 = default(double?);

            if (from == null && to != null)
            {
                if (to is ITextCartesianPointAnimationViewCache)
                {
                    number = ((ITextCartesianPointAnimationViewCache)to)._getNumber();
                    if (number.HasValue)
                    {
                        _number = _Utility._number(0.0, number.Value, scale);
                        // Marks the shape as changed so the new intermediate number is picked up.
                        _afterShapeChanged();
                    }
                }
                return;
            }

            if (from != null && to != null && from is ITextCartesianPointAnimationViewCache)
            {
                if (to is ITextCartesianPointAnimationViewCache)
                {
                    a = ((ITextCartesianPointAnimationViewCache)from);
                    a1 = ((ITextCartesianPointAnimationViewCache)to);
                    number1 = a._getNumber();
                    number2 = a1._getNumber();
                    if (number1.HasValue && number2.HasValue)
                    {
                        _number = _Utility._number(number1.Value, number2.Value, scale);
                        _afterShapeChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Finds the format string of the y field: aggregate encodings expose the field definition
        /// directly, xy encodings through a getter; any other encoding or a field with no format
        /// gives null.
        /// </summary>
        private string _getText()
        {
            IValueEncodingDefinition definition = _getCartesianGroupView()._getCartesianGroupDataModel()._yValueDefinition();
            IDataFieldDefinition definition1 = null;
            if (definition is IAggregateValueEncodingDefinition)
            {
                definition1 = ((IAggregateValueEncodingDefinition)definition)._fieldDefinition;
            }
            else if (definition is IXyValueEncodingDefinition)
            {
                definition1 = ((IXyValueEncodingDefinition)definition)._getDataFieldDefinition();
            }

            if (definition1 != null)
            {
                if (definition1._format != null)
                {
                    return definition1._format;
                }
            }

            return default(string);
        }

        /// <summary>
        /// A string value is parsed as a number, another non-null value is converted, and null
        /// clears the offset; properties other than the two offsets go to the base class.
        /// </summary>
        protected override void _setRuleActionValue(string property, object value)
        {
            if (property == "xOffset")
            {
                if (_Utility._anyObjectIsString(value))
                {
                    _xOffset = _Utility._parseStringToNumber(_Utility._anyObjectToString(value));
                    return;
                }
                _xOffset = ((value != null) ? new double?(_Utility._anyObjectToNumber(value)) : default(double?));
                return;
            }

            if (property != "yOffset")
            {
                base._setRuleActionValue(property, value);
            }
            else
            {
                if (_Utility._anyObjectIsString(value))
                {
                    _yOffset = _Utility._parseStringToNumber(_Utility._anyObjectToString(value));
                    return;
                }
                _yOffset = ((value != null) ? new double?(_Utility._anyObjectToNumber(value)) : default(double?));
            }
        }

        /// <summary>
        /// Adorner handles are the rectangle corners in the order top-left, bottom-left,
        /// bottom-right, top-right.
        /// </summary>
        protected override List<IPoint> _createAdornerLocations()
        {
            IRectangle rect = default(IRectangle);
            List<IPoint> points = new List<IPoint>();
            rect = _getBoundingRectangle();
            // A zero or negative size is raised to 24 so the handles never collapse onto one
            // point; the clone keeps this change away from the stored rectangle.
            if (rect.width <= 0.0)
            {
                rect.width = 24.0;
            }

            if (rect.height <= 0.0)
            {
                rect.height = 24.0;
            }

            points.push(DrawingFactory.buildPoint(rect.left, rect.top));
            points.push(DrawingFactory.buildPoint(rect.left, rect.bottom));
            points.push(DrawingFactory.buildPoint(rect.right, rect.bottom));
            points.push(DrawingFactory.buildPoint(rect.right, rect.top));
            return points;
        }

        /// <summary>
        /// Returns a copy, or null before a rectangle has been set, so callers may change the
        /// result freely.
        /// </summary>
        public override IRectangle _getBoundingRectangle()
        {
            if (_getRect() == null)
            {
                return null;
            }

            return _getRect().clone();
        }

        public override IShape _shape()
        {
            // Rectangle shape centered on the label rectangle, with no rotation.
            return new _RectangleShape(_getRect().center.x, _getRect().center.y, _getRect().width, _getRect().height, 0.0);
        }

        public override IViewModel parent
        {
            get
            {
                return _getCartesianSeriesView();
            }
        }

        public double? xOffset
        {
            get
            {
                return _xOffset;
            }

            set
            {
                _xOffset = value;
            }
        }

        public double? yOffset
        {
            get
            {
                return _yOffset;
            }

            set
            {
                _yOffset = value;
            }
        }

        /// <summary>
        /// Uses one attachment agent, which ties the overlay item views of this point to its
        /// rectangle.
        /// </summary>
        public override _AttachmentAgentManager _getAttachmentAgentManager()
        {
            return new _AttachmentAgentManager(
                new _AttachmentAgent[] {
                new _TextPointViewRectangleOverlayItemViewAttachmentAgent(this, _overlayItemViews())
                });
        }

        /// <summary>
        /// Resolves a symbol only when the plot reports showSymbol. When the shape legend encoding
        /// is an aggregate field, the aggregated value of that field for this point picks the
        /// symbol; otherwise the value stays at its default and the policy relies on the style,
        /// legend and default shapes.
        /// </summary>
        private ISymbolDefinition _resolveSymbolDefinition()
        {
            DataValueType value = default(DataValueType);
            string styleShape = default(string);
            string legendShape = default(string);
            string defaultShape = default(string);
            ITextCartesianPlotView _Plot = _getPlotView() as ITextCartesianPlotView;
            if (_Plot.showSymbol())
            {
                ICartesianPlotDefinition definition = _Plot._getCartesianPlotDefinition();
                value = default(DataValueType);
                IEncodingLegendDefinition shapeEncodingDefinition = definition._getGenericEncodingsDefinition()._getShapeEncodingDefinition();
                if (shapeEncodingDefinition is IAggregateFieldEncodingLegendDefinition)
                {
                    IAggregateFieldEncodingLegendDefinition encodingLegendDefinition = ((IAggregateFieldEncodingLegendDefinition)shapeEncodingDefinition);
                    value = _getAggregateValue(encodingLegendDefinition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._getDataField(), encodingLegendDefinition._getAggregateFieldLegendEncodingDefinition()._aggregate);
                }

                styleShape = _getStyleSymbolShape();
                legendShape = _getLegendShape();
                defaultShape = _getDefaultShape();
                return SymbolDefinitionGetPolicy.defaultSymbolDefinitionGetPolicy().getSymbolDefinition(definition._getSymbolDefinitionProviderList(), value, styleShape, legendShape, defaultShape);
            }

            return default(ISymbolDefinition);
        }

        public IDimensionValue _getXDimensionValue()
        {
            return _data._xValue();
        }

        /// <summary>
        /// Width is symbol + gap + text, height is the larger of the two. Example: text 40x20 and
        /// symbol 16x16 give 16 + 3 + 40 = 59 by 20; without a symbol, 40 by 20.
        /// </summary>
        public IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            ISize textSize = default(ISize);
            ISize symbolSize = default(ISize);
            render.beginTransform();

            _StyleUtility._clearAllStyle(render);
            // A fresh render context is used because measuring has no context of its own; the
            // style must be applied before measuring so the font matches drawing.
            _StyleUtility._applyAllStyle(render, _getStyle(new _RenderContext()));

            textSize = render.measureSingleLineString(_getText(_stringFormatting));
            if (_getSymbolDef() != null)
            {
                symbolSize = _calculateTextSizeOfSymbol(textSize);
            }
            else
            {
                symbolSize = DrawingFactory.buildSize(0.0, 0.0);
            }

            render.restoreTransform();
            return new _RectangleViewMetricsResult(DrawingFactory.buildSize(symbolSize.width + textSize.width + ((symbolSize.width > 0.0) ? 3.0 : 0.0), System.Math.Max(symbolSize.height, textSize.height)));
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // The base layout runs first; then the symbol, value and format are refreshed before
            // the shape is marked as changed, so measuring and drawing see current data.
            base._layoutContent(render, context);

            _symbolDefinition = _resolveSymbolDefinition();
            _number = _data._value();

            _format = _getText();

            _afterShapeChanged();
        }

        protected override IGraphicsShape _buildBackgroundGraphicsShape()
        {
            return _TextCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
        }

        /// <summary>
        /// Returns the largest square centered in the rectangle. Example: 60x16 gives a 16x16
        /// square with left moved by (60 - 16) / 2 = 22; a square input is returned unchanged.
        /// </summary>
        private IRectangle _scaleSymbolRect(IRectangle rect)
        {
            IRectangle square = rect.clone();
            double side = rect.width < rect.height ? rect.width : rect.height;
            if (rect.width > rect.height)
            {
                square.left = rect.left + (rect.width - rect.height) / 2;
            }
            else
            {
                if (rect.height > rect.width)
                {
                    square.top = rect.top + (rect.height - rect.width) / 2;
                }
            }

            square.height = side;
            square.width = side;
            return square;
        }

        /// <summary>
        /// Drawing goes through the graphics shape, which is this view, so _drawShape does the
        /// work.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            _getGraphicsShape()._drawShape(render, context);
        }

        /// <summary>
        /// The symbol side is 80% of the text height, or 15 when the text has no height, scaled by
        /// the style symbol size relative to 15. Example: text height 20 gives 16; a symbol size of
        /// 15 keeps 16, a symbol size of 30 gives 32.
        /// </summary>
        private ISize _calculateTextSizeOfSymbol(ISize textSize)
        {
            double height = 15;
            double baseHeight = 15;
            if (textSize.height > 0.0)
            {
                height = textSize.height * 0.8;
            }
            double scale = _getStyleSymbolSize();
            double size = height * scale / baseHeight;
            return DrawingFactory.buildSize(size, size);
        }

        /// <summary>
        /// After the base applies the external style, an external fill that left a CSS color in the
        /// style also becomes the text color, and an external opacity is copied to the text opacity
        /// so label and point match.
        /// </summary>
        protected override void _applyDataPointExternalStyle(IStyle style)
        {
            base._applyDataPointExternalStyle(style);
            if (_externalStyle != null)
            {
                if (_externalStyle.fill != null)
                {
                    if (style.fill is ICssColor)
                    {
                        style.textFill = (style.fill as _CssColor).color;
                    }
                }

                if (_externalStyle.fillOpacity.HasValue)
                {
                    style.textOpacity = style.fillOpacity;
                }
            }
        }

        /// <summary>
        /// A value outside the axes range hides the label whatever the base visibility says.
        /// </summary>
        public override bool _isVisible()
        {
            if (valueIsOutOfAxesRange)
            {
                return false;
            }

            return base._isVisible();
        }

        /// <summary>
        /// Only views on the current z level can be hit; a point inside the rectangle gives a plot
        /// area result, which a supplied prediction can still reject by returning false.
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            IRectangle rect = _getRect();
            if (rect != null)
            {
                if (rect.contains(point))
                {
                    IHitTestResult hitTestResult = new HitTestResult(point, this, this, ElementType.PlotArea, default(IModel));
                    if (prediction != null)
                    {
                        if (prediction != null && !prediction.predicate(hitTestResult))
                        {
                            return null;
                        }
                    }

                    return hitTestResult;
                }
            }

            return null;
        }
    }
}
